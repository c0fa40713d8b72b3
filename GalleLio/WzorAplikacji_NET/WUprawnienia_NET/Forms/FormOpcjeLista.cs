/*
 * Shows a list of options from the W_OPCJE_LISTA stored procedure in a read-only grid and lets the
 * user add, edit, view or delete them. OnLoad fills the grid first and then connects the
 * button-panel actions to handlers. Add, edit and view open FormOpcjeSzczegoly as a modal dialog,
 * then reload the list and reselect the row that dialog reports back. Delete asks for
 * confirmation, runs W_OPCJE_USUN and removes the row locally. Every handler reads the option id
 * from the current row of the "OPCJE" table in dsOpcje through the form's BindingContext.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using static GalleLio.Forms;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
  public class FormOpcjeLista : GalleLio.Windows.Forms.KForm
  {
    //--- zmienne niewizualne, sa to zmienne globalne dla pliku formy
    private DataTable dtOpcje = new DataTable("OPCJE");
    /// <summary>
    /// Holds dtOpcje under the name "OPCJE", the same name the grid binding, the table style
    /// mapping and every BindingContext lookup use.
    /// </summary>
    private DataSet dsOpcje = new DataSet();
    private Parametry parametry = Parametry.PodlaczInstancje();
    private Prawa prawa = Prawa.PodlaczInstancje();
    private System.ComponentModel.IContainer components = null;

    //--- kontrolki wizualne i niewizualne
    private GalleLio.Windows.Forms.KPanel pnGlowny;
    private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski panelPrzyciski;
    private GalleLio.Windows.Forms.KPanel pnNaglowek;
    private GalleLio.Windows.Forms.KPanel pnStopka;
    private GalleLio.Windows.Forms.KPanel pnPodGrida;
    private GalleLio.Windows.Forms.KDataGrid dgOpcje;
    private GalleLio.Windows.Forms.KTableStyle dgtsOpcje;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcIndeks;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcNazwa;
    private SqlCommand cmdOpcjeLista;
    private SqlCommand cmdOpcjeUsun;

    //---
    public FormOpcjeLista(SqlConnection conn) : base(conn)
    {
      InitializeComponent();
    }
    //---
    public void WczytajDane()
    {
      Data.GetTable(this.cmdOpcjeLista, this.dtOpcje);
      // A DataTable can belong to only one DataSet, so adding it a second time throws; later
      // reloads go through Odswiez, which refills the table already in the set.
      this.dsOpcje.Tables.Add(this.dtOpcje);
      this.dgOpcje.SetDataBinding(this.dsOpcje, "OPCJE");
    }
    //---
    private void Usun()
    {
      DialogResult vKom = OknoKomunikatu.Wyswietl("Wybrany rekord zostanie usunięty" + "\n" +
                                                  "Chcesz kontynuować?", "", OknoKomunikatu.Rodzaj.Pytanie);
      //--- 
      if (vKom == DialogResult.Yes)
      {
        // The id column is read as text and turned into a Guid because the delete parameter is
        // typed UniqueIdentifier.
        this.cmdOpcjeUsun.Parameters["@P_ID_OPCJI"].Value = new Guid(((DataRowView)this.BindingContext[this.dsOpcje, "OPCJE"].Current)["ID_OPCJI"].ToString());
        // The connection is opened only for this call; the finally block closes it whether the
        // delete succeeds or throws.
        this.cmdOpcjeUsun.Connection.Open();
        try
        {
        // The local row is deleted only after ExecuteNonQuery returns, so a SqlException leaves
        // the grid unchanged.
        this.cmdOpcjeUsun.ExecuteNonQuery();
        ((DataRowView)this.BindingContext[this.dsOpcje, "OPCJE"].Current).Delete();
      }
        catch (SqlException vExSql)
        {
          // The error text combines the failing procedure name, the server message and this form's
          // ToString().
          OknoKomunikatu.Wyswietl("Usunięcie rekordu nie powiodło się", vExSql.Procedure.ToString() + "\n\n" +
                          vExSql.Message + "\n" +
                           this.ToString(), OknoKomunikatu.Rodzaj.Blad);
        }
        finally
        {
          this.cmdOpcjeUsun.Connection.Close();
        }
      }
    }
    //---
    private void FormatkaSzczegolow(AkcjaOtwierania akcjaOtwieraniaFormatki)
    {
      // The details form gets the connection stored in Parametry under "CONNECTION", not the one
      // passed to this form's constructor.
      var vForm = new FormOpcjeSzczegoly((SqlConnection)this.parametry.Odczytaj("CONNECTION"));
      // For Dodaj the current row's id is still passed, or an empty id when the list is empty.
      vForm.UstawParametr("ID_OPCJI", (akcjaOtwieraniaFormatki == AkcjaOtwierania.actDodaj && this.BindingContext[this.dsOpcje, "OPCJE"].Count == 0) ? string.Empty : ((DataRowView)this.BindingContext[this.dsOpcje, "OPCJE"].Current)["ID_OPCJI"].ToString());
      vForm.UstawParametr("AKCJA", akcjaOtwieraniaFormatki);
      vForm.ShowDialog();
      // Runs after the modal dialog closes and reselects the id the details form hands back in
      // ID_OPCJI.
      Odswiez(vForm.OdczytajParametr("ID_OPCJI").ToString());
    }
    //---
    private void Odswiez(string idOpcji)
    {
      // The grid is detached while the table it shows is refilled, then rebound and moved to the
      // row whose ID_OPCJI equals idOpcji.
      this.dgOpcje.SetDataBinding(null, null);
      Data.GetTable(this.cmdOpcjeLista, this.dsOpcje.Tables["OPCJE"]);
      this.dgOpcje.SetDataBinding(this.dsOpcje, "OPCJE");
      this.dgOpcje.Find("ID_OPCJI", idOpcji);
    }
    //---
    protected override void Dispose(bool disposing)
    {
      // Only the components container is released, and only when disposing is true.
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    //---
    private void InitializeComponent()
    {
      this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
      this.pnPodGrida = new GalleLio.Windows.Forms.KPanel();
      this.dgOpcje = new GalleLio.Windows.Forms.KDataGrid();
      this.dgtsOpcje = new GalleLio.Windows.Forms.KTableStyle();
      this.dgcIndeks = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.dgcNazwa = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.pnStopka = new GalleLio.Windows.Forms.KPanel();
      this.pnNaglowek = new GalleLio.Windows.Forms.KPanel();
      this.panelPrzyciski = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski();
      this.cmdOpcjeLista = new System.Data.SqlClient.SqlCommand();
      this.cmdOpcjeUsun = new System.Data.SqlClient.SqlCommand();
      this.pnGlowny.SuspendLayout();
      this.pnPodGrida.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgOpcje)).BeginInit();
      this.SuspendLayout();
      // 
      // pnGlowny
      // 
      this.pnGlowny.Controls.Add(this.pnPodGrida);
      this.pnGlowny.Controls.Add(this.pnStopka);
      this.pnGlowny.Controls.Add(this.pnNaglowek);
      this.pnGlowny.Controls.Add(this.panelPrzyciski);
      this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnGlowny.Location = new System.Drawing.Point(0, 0);
      this.pnGlowny.Name = "pnGlowny";
      this.pnGlowny.Size = new System.Drawing.Size(368, 309);
      this.pnGlowny.TabIndex = 0;
      // 
      // pnPodGrida
      // 
      this.pnPodGrida.Controls.Add(this.dgOpcje);
      this.pnPodGrida.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnPodGrida.Location = new System.Drawing.Point(0, 15);
      this.pnPodGrida.Name = "pnPodGrida";
      this.pnPodGrida.Size = new System.Drawing.Size(248, 276);
      this.pnPodGrida.TabIndex = 3;
      // 
      // dgOpcje
      // 
      this.dgOpcje.AllowInsert = false;
      this.dgOpcje.BackColor = System.Drawing.SystemColors.Info;
      this.dgOpcje.BackgroundColor = System.Drawing.SystemColors.Info;
      this.dgOpcje.CaptionVisible = false;
      this.dgOpcje.DataMember = "";
      this.dgOpcje.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgOpcje.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgOpcje.Location = new System.Drawing.Point(0, 0);
      this.dgOpcje.Name = "dgOpcje";
      this.dgOpcje.ReadOnly = true;
      this.dgOpcje.RowHeaderWidth = 15;
      this.dgOpcje.Size = new System.Drawing.Size(248, 276);
      this.dgOpcje.TabIndex = 0;
      this.dgOpcje.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dgtsOpcje});
      // 
      // dgtsOpcje
      // 
      this.dgtsOpcje.AllowColumnMoving = true;
      this.dgtsOpcje.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
      this.dgtsOpcje.ConditionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
      this.dgtsOpcje.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.dgtsOpcje.ConditionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dgtsOpcje.DataGrid = this.dgOpcje;
      this.dgtsOpcje.Footer = null;
      this.dgtsOpcje.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgcIndeks,
            this.dgcNazwa});
      this.dgtsOpcje.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgtsOpcje.MappingName = "OPCJE";
      this.dgtsOpcje.ReadOnly = true;
      this.dgtsOpcje.RowHeaderWidth = 15;
      this.dgtsOpcje.SelectRow = false;
      // 
      // dgcIndeks
      // 
      this.dgcIndeks.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.dgcIndeks.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dgcIndeks.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
      this.dgcIndeks.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dgcIndeks.AllowSorting = true;
      this.dgcIndeks.AlternatingBackColor = System.Drawing.SystemColors.Info;
      this.dgcIndeks.AutoSearch = true;
      this.dgcIndeks.AutoWidth = false;
      this.dgcIndeks.MaxWidth = 0;
      this.dgcIndeks.MinWidth = 50;
      this.dgcIndeks.BackColor = System.Drawing.SystemColors.Info;
      this.dgcIndeks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.dgcIndeks.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dgcIndeks.HeaderText = "Indeks";
      this.dgcIndeks.MappingName = "INDEKS";
      this.dgcIndeks.ReadOnly = true;
      this.dgcIndeks.Width = 50;
      // 
      // dgcNazwa
      // 
      this.dgcNazwa.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.dgcNazwa.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dgcNazwa.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
      this.dgcNazwa.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dgcNazwa.AllowSorting = true;
      this.dgcNazwa.AlternatingBackColor = System.Drawing.SystemColors.Info;
      this.dgcNazwa.AutoSearch = true;
      this.dgcNazwa.AutoWidth = true;
      this.dgcNazwa.MaxWidth = 0;
      this.dgcNazwa.MinWidth = 50;
      this.dgcNazwa.BackColor = System.Drawing.SystemColors.Info;
      this.dgcNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.dgcNazwa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dgcNazwa.HeaderText = "Nazwa";
      this.dgcNazwa.MappingName = "NAZWA";
      this.dgcNazwa.ReadOnly = true;
      this.dgcNazwa.Width = 117;
      // 
      // pnStopka
      // 
      this.pnStopka.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnStopka.Location = new System.Drawing.Point(0, 291);
      this.pnStopka.Name = "pnStopka";
      this.pnStopka.Size = new System.Drawing.Size(248, 18);
      this.pnStopka.TabIndex = 2;
      // 
      // pnNaglowek
      // 
      this.pnNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnNaglowek.Location = new System.Drawing.Point(0, 0);
      this.pnNaglowek.Name = "pnNaglowek";
      this.pnNaglowek.Size = new System.Drawing.Size(248, 15);
      this.pnNaglowek.TabIndex = 1;
      // 
      // panelPrzyciski
      // 
      this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelPrzyciski.KluczPrawa = null;
      this.panelPrzyciski.Location = new System.Drawing.Point(248, 0);
      this.panelPrzyciski.Name = "panelPrzyciski";
      this.panelPrzyciski.Size = new System.Drawing.Size(120, 309);
      this.panelPrzyciski.TabIndex = 0;
      // 
      // cmdOpcjeLista
      // 
      this.cmdOpcjeLista.CommandText = "W_OPCJE_LISTA";
      this.cmdOpcjeLista.CommandType = System.Data.CommandType.StoredProcedure;
      this.cmdOpcjeLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.NVarChar));
      // 
      // cmdOpcjeUsun
      // 
      this.cmdOpcjeUsun.CommandText = "W_OPCJE_USUN";
      this.cmdOpcjeUsun.CommandType = System.Data.CommandType.StoredProcedure;
      this.cmdOpcjeUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier));
      // 
      // FormOpcjeLista
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(368, 309);
      this.Controls.Add(this.pnGlowny);
      this.MinimumSize = new System.Drawing.Size(320, 210);
      this.Name = "FormOpcjeLista";
      this.Text = "Opcje";
      this.pnGlowny.ResumeLayout(false);
      this.pnPodGrida.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgOpcje)).EndInit();
      this.ResumeLayout(false);

    }
    //---
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

       // Data is loaded before the actions are connected, so the first action can already read a
       // current row.
       WczytajDane();

      //--- tu są wpisywane zdarzebia do metod
      this.panelPrzyciski.actDodaj.OnExecute += new EventHandler(this.actDodaj_OnExecute);
      this.panelPrzyciski.actEdytuj.OnExecute += new EventHandler(this.actEdytuj_OnExecute);
      this.panelPrzyciski.actUsun.OnExecute += new EventHandler(this.actUsun_OnExecute);
      this.panelPrzyciski.actPrzegladaj.OnExecute += new EventHandler(this.actPrzegladaj_OnExecute);
      this.panelPrzyciski.actOk.OnExecute += new EventHandler(this.actOk_OnExecute);

      this.panelPrzyciski.actDodaj.AddEventToControls();
      this.panelPrzyciski.actEdytuj.AddEventToControls();
      this.panelPrzyciski.actUsun.AddEventToControls();
      this.panelPrzyciski.actPrzegladaj.AddEventToControls();
      this.panelPrzyciski.actOk.AddEventToControls();

      // The permission key is assigned after all five actions are connected.
      this.panelPrzyciski.KluczPrawa = this.prawa.ADM__SL_OPCJI;
    }
    //---
    private void actDodaj_OnExecute(object sender, EventArgs e)
    {
      FormatkaSzczegolow(AkcjaOtwierania.actDodaj);
    }
    //---
    private void actEdytuj_OnExecute(object sender, EventArgs e)
    {
      FormatkaSzczegolow(AkcjaOtwierania.actEdytuj);
    }
    //---
    private void actUsun_OnExecute(object sender, EventArgs e)
    {
      Usun();
    }
    //---
    private void actPrzegladaj_OnExecute(object sender, EventArgs e)
    {
      FormatkaSzczegolow(AkcjaOtwierania.actPrzegladaj);
    }
    //---
    private void actOk_OnExecute(object sender, EventArgs e)
    {
      // Closes the form without changing the data.
      this.Close();
    }
  }
  
}
