/*
 * Shows a tree of permission operations filled from a stored procedure and lets the user change it
 * through a details dialog. Adding goes through a context menu shown under the panel's Add button;
 * each menu item opens the dialog with a type letter. Edit and view open the same dialog for the
 * selected node, and delete runs a second stored procedure on a childless node. OnLoad fills the
 * tree first and only then wires the button panel's actions. Every handler reads the selected node
 * as a TreeItem, so a node must be selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using GalleLio;
using GalleLio.Windows.Forms;
using static GalleLio.Forms;
using GalleLio.Actions;

using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	/// <summary>
	/// Składa się z dwóch paneli w panelu głównym i jednego w panelu bocznym. 
	/// Przyciski są przypisane do akcji typu KAction.
	/// </summary>
	public class FormPrawa : GalleLio.Windows.Forms.KForm
	{
    private GalleLio.Windows.Forms.KPanel pnPodPrzyciski;
    private GalleLio.Windows.Forms.KPanel pnGlowny;
    private GalleLio.Windows.Forms.KPanel pnNaglowek;
    private GalleLio.Windows.Forms.KPanel pnPodGrida;
    private GalleLio.Windows.Forms.KTreeView tvPrawa;
    private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski panelPrzyciski;
    /// <summary>
    /// Filled again on each reload by cmdPrawa; the tree nests its rows by the ID_OPERACJI and
    /// ID_OPERACJI_NADRZ columns and shows NAZWA.
    /// </summary>
    private DataTable dtPrawa = new DataTable("W_PRAWA_DRZEWO");
    private SqlCommand cmdPrawa;
    private GalleLio.Windows.Forms.KContextMenu cmPrawa;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.MenuItem menuItem4;
    private SqlCommand cmdPrawaUsun;
    private Parametry parametry = Parametry.PodlaczInstancje();
    private Prawa prawa = Prawa.PodlaczInstancje();
		private GalleLio.Actions.KActionList alPrawa;
		private GalleLio.Actions.KAction actDodajGrupe;
		private GalleLio.Actions.KAction actDodajPodgrupe;
		private GalleLio.Actions.KAction actDodajOpcje;
		private GalleLio.Actions.KAction actDodajTabele;    
    private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Konstruktor formatki, 
		/// wskazanie połaczenia do bazy danych </summary>
		/// <param name="conn"> połączenie do bazy danych
		/// </param>
		/// 
		/// <seealso cref="GalleLio.Windows.Forms.KForm">KForm</seealso>
		public FormPrawa(SqlConnection conn) : base(conn)
    {
      InitializeComponent();
    }

		/// <summary> 
		/// Funkcja wczytuje dane do formy
		/// </summary>
    public void WczytajDane()
    {
      // wczytanie danych do tablic
			Data.GetTableAdapter(cmdPrawa, dtPrawa);
      // BuildTree turns the flat table into nodes, putting each row under the row whose id equals
      // its parent id.
      tvPrawa.DataSource = dtPrawa;               
		  tvPrawa.BuildTree();
      tvPrawa.Select();      
    }

		/// <summary> Funkcja odświeża dane na formatce  </summary>
    private void Odswiez()
    {    
      // BuildTree recreates the nodes, so the selected id and its expanded state are saved before
      // the reload and looked up again afterwards with FindItem.
      string tmpIdPozycji = (tvPrawa.SelectedNode as TreeItem).Id;
      bool tmpEksp = tvPrawa.SelectedNode.IsExpanded;
      // BeginUpdate and EndUpdate stop the tree repainting while its nodes are rebuilt.
      tvPrawa.BeginUpdate();
			Data.GetTableAdapter(cmdPrawa, dtPrawa);
      tvPrawa.BuildTree();
      tvPrawa.EndUpdate();
      tvPrawa.SelectedNode = tvPrawa.FindItem(tmpIdPozycji);
      if(tmpEksp)
        tvPrawa.SelectedNode.Expand();
      tvPrawa.Select();
    }

		#region Metody generowane przez projektanta - nie zmieniać
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.pnPodPrzyciski = new GalleLio.Windows.Forms.KPanel();
      this.panelPrzyciski = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski();
      this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
      this.pnPodGrida = new GalleLio.Windows.Forms.KPanel();
      this.tvPrawa = new GalleLio.Windows.Forms.KTreeView();
      this.pnNaglowek = new GalleLio.Windows.Forms.KPanel();
      this.cmdPrawa = new System.Data.SqlClient.SqlCommand();
      this.cmdPrawaUsun = new System.Data.SqlClient.SqlCommand();
      this.cmPrawa = new GalleLio.Windows.Forms.KContextMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.menuItem4 = new System.Windows.Forms.MenuItem();
      this.alPrawa = new GalleLio.Actions.KActionList(this.components);
      this.actDodajGrupe = new GalleLio.Actions.KAction();
      this.actDodajPodgrupe = new GalleLio.Actions.KAction();
      this.actDodajTabele = new GalleLio.Actions.KAction();
      this.actDodajOpcje = new GalleLio.Actions.KAction();
      this.pnPodPrzyciski.SuspendLayout();
      this.pnGlowny.SuspendLayout();
      this.pnPodGrida.SuspendLayout();
      this.SuspendLayout();
      this.pnPodPrzyciski.Controls.Add(this.panelPrzyciski);
      this.pnPodPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnPodPrzyciski.Location = new System.Drawing.Point(296, 0);
      this.pnPodPrzyciski.Name = "pnPodPrzyciski";
      this.pnPodPrzyciski.Size = new System.Drawing.Size(120, 309);
      this.pnPodPrzyciski.TabIndex = 0;
      this.panelPrzyciski.BatchCommand = null;
      this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelPrzyciski.FormSzczegoly = null;
      this.panelPrzyciski.KluczPrawa = null;
      this.panelPrzyciski.ListCommand = null;
      this.panelPrzyciski.Location = new System.Drawing.Point(0, 0);
      this.panelPrzyciski.Name = "panelPrzyciski";
      this.panelPrzyciski.ObslugaDanych = false;
      this.panelPrzyciski.Size = new System.Drawing.Size(120, 309);
      this.panelPrzyciski.TabIndex = 0;
      this.pnGlowny.Controls.Add(this.pnPodGrida);
      this.pnGlowny.Controls.Add(this.pnNaglowek);
      this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnGlowny.Location = new System.Drawing.Point(0, 0);
      this.pnGlowny.Name = "pnGlowny";
      this.pnGlowny.Size = new System.Drawing.Size(296, 309);
      this.pnGlowny.TabIndex = 1;
      this.pnPodGrida.Controls.Add(this.tvPrawa);
      this.pnPodGrida.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnPodGrida.Location = new System.Drawing.Point(0, 15);
      this.pnPodGrida.Name = "pnPodGrida";
      this.pnPodGrida.Size = new System.Drawing.Size(296, 294);
      this.pnPodGrida.TabIndex = 1;
      this.tvPrawa.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
      this.tvPrawa.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvPrawa.FieldId = "ID_OPERACJI";
      this.tvPrawa.FieldName = "NAZWA";
      this.tvPrawa.FieldParentId = "ID_OPERACJI_NADRZ";
      this.tvPrawa.HideSelection = false;
      this.tvPrawa.ImageIndex = -1;
      this.tvPrawa.Location = new System.Drawing.Point(0, 0);
      this.tvPrawa.Name = "tvPrawa";
      this.tvPrawa.SelectedImageIndex = -1;
      this.tvPrawa.Size = new System.Drawing.Size(296, 294);
      this.tvPrawa.TabIndex = 0;
      this.pnNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnNaglowek.Location = new System.Drawing.Point(0, 0);
      this.pnNaglowek.Name = "pnNaglowek";
      this.pnNaglowek.Size = new System.Drawing.Size(296, 15);
      this.pnNaglowek.TabIndex = 0;
      this.cmdPrawa.CommandText = "dbo.[W_PRAWA_DRZEWO]";
      this.cmdPrawa.CommandType = System.Data.CommandType.StoredProcedure;
      this.cmdPrawa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
      this.cmdPrawaUsun.CommandText = "dbo.[W_PRAWA_USUN]";
      this.cmdPrawaUsun.CommandType = System.Data.CommandType.StoredProcedure;
      this.cmdPrawaUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
      this.cmdPrawaUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
      this.cmPrawa.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.menuItem1,
                                                                            this.menuItem2,
                                                                            this.menuItem3,
                                                                            this.menuItem4});
      this.alPrawa.SetAkcja(this.menuItem1, this.actDodajGrupe);
      this.menuItem1.Index = 0;
      this.alPrawa.SetPrzypisujAtrybuty(this.menuItem1, false);
      this.menuItem1.Text = "Dodaj &grupę";
      this.alPrawa.SetAkcja(this.menuItem2, this.actDodajPodgrupe);
      this.menuItem2.Index = 1;
      this.alPrawa.SetPrzypisujAtrybuty(this.menuItem2, false);
      this.menuItem2.Text = "Dodaj &podgrupę";
      this.alPrawa.SetAkcja(this.menuItem3, this.actDodajTabele);
      this.menuItem3.Index = 2;
      this.alPrawa.SetPrzypisujAtrybuty(this.menuItem3, false);
      this.menuItem3.Text = "Dodaj poz. - &tabela";
      this.alPrawa.SetAkcja(this.menuItem4, this.actDodajOpcje);
      this.menuItem4.Index = 3;
      this.alPrawa.SetPrzypisujAtrybuty(this.menuItem4, false);
      this.menuItem4.Text = "Dodaj poz. - &opcja";
      this.alPrawa.Akcje.AddRange(new GalleLio.Actions.KAction[] {
                                                                this.actDodajGrupe,
                                                                this.actDodajPodgrupe,
                                                                this.actDodajOpcje,
                                                                this.actDodajTabele});
      this.actDodajGrupe.ImageList = null;
      this.actDodajGrupe.Name = "actDodajGrupe";
      this.actDodajGrupe.Text = null;
      this.actDodajGrupe.OnExecute += new System.EventHandler(this.actDodajGrupe_OnExecute);
      this.actDodajGrupe.AddEventToControls();
      this.actDodajPodgrupe.ImageList = null;
      this.actDodajPodgrupe.Name = "actDodajPodgrupe";
      this.actDodajPodgrupe.Text = null;
      this.actDodajPodgrupe.OnExecute += new System.EventHandler(this.actDodajPodgrupe_OnExecute);
      this.actDodajPodgrupe.AddEventToControls();
      this.actDodajTabele.ImageList = null;
      this.actDodajTabele.Name = "actDodajTabele";
      this.actDodajTabele.Text = null;
      this.actDodajTabele.OnExecute += new System.EventHandler(this.actDodajTabele_OnExecute);
      this.actDodajTabele.AddEventToControls();
      this.actDodajOpcje.ImageList = null;
      this.actDodajOpcje.Name = "actDodajOpcje";
      this.actDodajOpcje.Text = null;
      this.actDodajOpcje.OnExecute += new System.EventHandler(this.actDodajOpcje_OnExecute);
      this.actDodajOpcje.AddEventToControls();
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(416, 309);
      this.Controls.Add(this.pnGlowny);
      this.Controls.Add(this.pnPodPrzyciski);
      this.MinimumSize = new System.Drawing.Size(350, 210);
      this.Name = "FormPrawa";
      this.Text = "Prawa";
      this.pnPodPrzyciski.ResumeLayout(false);
      this.pnGlowny.ResumeLayout(false);
      this.pnPodGrida.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion

		/// <summary> Funkcja wywołana przy wczytaniu formatki </summary>
		protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      WczytajDane();
      // The panel's actions are wired here, after the tree is loaded; each OnExecute handler is
      // attached before AddEventToControls, the same order used for the menu actions in
      // InitializeComponent.
      this.panelPrzyciski.actDodaj.OnExecute += new EventHandler(actDodaj_OnExecute);
      this.panelPrzyciski.actEdytuj.OnExecute += new EventHandler(actEdytuj_OnExecute);
      this.panelPrzyciski.actPrzegladaj.OnExecute += new EventHandler(actPrzegladaj_OnExecute);
      this.panelPrzyciski.actUsun.OnExecute += new EventHandler(actUsun_OnExecute);
      this.panelPrzyciski.actOk.OnExecute += new EventHandler(actOk_OnExecute);
      this.panelPrzyciski.actDodaj.AddEventToControls();
      this.panelPrzyciski.actEdytuj.AddEventToControls();
      this.panelPrzyciski.actPrzegladaj.AddEventToControls();
      this.panelPrzyciski.actUsun.AddEventToControls();
      this.panelPrzyciski.actOk.AddEventToControls();      
      // Gives the button panel the permission key for maintaining the permission list.
      panelPrzyciski.KluczPrawa = prawa.ADM__SL_PRAW;
    }

		/// <summary> Funkcja wywołująca formatkę szczegółów</summary>
    private void FormatkaSzczegolow(AkcjaOtwierania akcjaOtwieraniaFormatki, char typ)
    {
      // The dialog gets its connection from the shared Parametry entry "CONNECTION", not from the
      // connection passed to this form.
      FormPrawaSzczegoly szczegoly = new FormPrawaSzczegoly((SqlConnection)parametry.Odczytaj("CONNECTION"));
			// The selected node's id is passed as a string; typ is ' ' for edit and view, and 'G',
			// 'P', 'T' or 'O' for the four add variants.
			szczegoly.UstawParametr("ID_OPERACJI",(tvPrawa.SelectedNode as TreeItem).Id.ToString());
			szczegoly.UstawParametr("AKCJA", akcjaOtwieraniaFormatki);
      szczegoly.UstawParametr("TYP", typ);
			// ShowDialog blocks, so callers that refresh afterwards see the changes saved in the
			// dialog.
			szczegoly.ShowDialog();
    }

    /// <summary>Edycja parametrów -> akcja actEdytuj_OnExecute </summary>
    private void actEdytuj_OnExecute(object sender, EventArgs e)
    {
      FormatkaSzczegolow(AkcjaOtwierania.actEdytuj,' ');
      this.Odswiez();
    }

		/// <summary> Podgląd danych -> akcja actPrzegladaj_OnExecute </summary>
    private void actPrzegladaj_OnExecute(object sender, EventArgs e)
    {
      // Unlike edit and the add handlers, viewing is not followed by a refresh.
      FormatkaSzczegolow(AkcjaOtwierania.actPrzegladaj,' ');
    }

		/// <summary> Usunięcie rekordu -> akcja actUsun_OnExecute </summary>
    private void actUsun_OnExecute(object sender, EventArgs e)
    {
      // GetNodeCount(false) counts direct children only, so only leaf nodes reach the delete
      // prompt.
      if(tvPrawa.SelectedNode.GetNodeCount(false) == 0) // sprawdza czy nie ma dzieci
      {
        DialogResult tmpResult = 
          OknoKomunikatu.Wyswietl("Wybrany rekord zostanie usunięty\nChcesz kontynuować?", "", OknoKomunikatu.Rodzaj.Pytanie);

        if(tmpResult == DialogResult.Yes)
        {
          // The node's string id is parsed into a Guid to match the UniqueIdentifier parameter;
          // this parse runs before the try block.
          cmdPrawaUsun.Parameters["@P_ID_OPERACJI"].Value = 
            new Guid((tvPrawa.SelectedNode as TreeItem).Id.ToString());
      
          try
          {
            cmdPrawaUsun.Connection.Open();
            cmdPrawaUsun.ExecuteNonQuery();
            // The node is removed from the tree directly, with no reload, and only after
            // ExecuteNonQuery returns without an exception.
            tvPrawa.SelectedNode.Remove();                                         
          }
          catch(SqlException ex)
          {
            // The error details show the failing procedure's name and the server's message.
            OknoKomunikatu.Wyswietl("Usunięcie rekordu nie powiodło się", 
              ex.Procedure.ToString()+"\n\n" + ex.Message + "\n" + this.ToString(), 
              OknoKomunikatu.Rodzaj.Blad);
          }
          finally
          {
            // The connection is closed in finally, so it is closed whether the delete succeeds or
            // throws.
            cmdPrawaUsun.Connection.Close();
          }
        }
      }
      else
        OknoKomunikatu.Wyswietl("Wybrany rekord nie może zostać usunięty.", "", OknoKomunikatu.Rodzaj.Informacja);
    }

		/// <summary> Zamknięcie formatki -> akcja actOk_OnExecute </summary>
    private void actOk_OnExecute(object sender, EventArgs e)
    {
      // Closes the form.
      Close();
    }

		/// <summary> Dodawanie grupy -> akcja actDodajGrupe_OnExecute </summary>
    private void actDodajGrupe_OnExecute(object sender, EventArgs e)
    {
      // 'G' asks the dialog for a group; the refresh afterwards restores the selected node and its
      // expanded state.
      FormatkaSzczegolow(AkcjaOtwierania.actDodaj,'G');
      this.Odswiez();
    }

		/// <summary> Dodawanie podgrupy -> akcja actDodajPodgrupe_OnExecute </summary>
    private void actDodajPodgrupe_OnExecute(object sender, EventArgs e)
    {
      // 'P' asks for a subgroup.
      FormatkaSzczegolow(AkcjaOtwierania.actDodaj,'P');
      this.Odswiez();
    }

		/// <summary> Dodawanie tabeli -> akcja actDodajTabele_OnExecute </summary>
    private void actDodajTabele_OnExecute(object sender, EventArgs e)
    {
      // 'T' asks for a table position.
      FormatkaSzczegolow(AkcjaOtwierania.actDodaj,'T');
      this.Odswiez();
    }

		/// <summary> Dodawanie opcji -> akcja actDodajOpcje_OnExecute </summary>
    private void actDodajOpcje_OnExecute(object sender, EventArgs e)
    {
      // 'O' asks for an option position.
      FormatkaSzczegolow(AkcjaOtwierania.actDodaj,'O');
      this.Odswiez();
    }

		/// <summary> Dodawanie rekordu -> akcja actDodaj_OnExecute </summary>
    private void actDodaj_OnExecute(object sender, EventArgs e)
    {
      // A y offset equal to the button's height puts the menu's top left corner at the button's
      // bottom left corner.
      Point popUpPoint = new Point(0,panelPrzyciski.btnDodaj.Height);
      cmPrawa.Show(panelPrzyciski.btnDodaj, popUpPoint);      
    }
	}
}
