/*
 * Fills the selected user from Parametry with the logged-in user and enables each choice from the
 * Prawa permission flags. The picker action can replace the stored user id and names. The Ok
 * action passes the "G" or "U" mode code and those three values to
 * FormKonfiguracjaOpcjiUzytkownika, which it shows as a modal dialog. Closing this form takes no
 * other step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalleLio.Actions;
using static GalleLio.Forms;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	/// <summary>
	/// Lets the user pick company-wide ("G") or per-user ("U") option configuration and opens the
	/// options form with that choice.
	/// </summary>
	public class FormKonfiguracja : GalleLio.Windows.Forms.KForm
	{
		private GalleLio.Windows.Forms.KPanel pnDolny;
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KGroupBox gbKonfiguracja;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnAnuluj;
		private GalleLio.Windows.Forms.KRadioButton rbOgolne;
		private GalleLio.Windows.Forms.KRadioButton rbUzytkownik;
		private GalleLio.Windows.Forms.KTextBox tbUzytkownik;
		private DevExpress.XtraEditors.SimpleButton btnUzytkownicy;
		private GalleLio.Actions.KActionList alKonfiguracja;
		private GalleLio.Actions.KAction actAnuluj;
		private GalleLio.Actions.KAction actOk;
		private GalleLio.Actions.KAction actUzytkownik;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Supplies the logged-in user's id and names, and the connection passed to both child
		/// forms.
		/// </summary>
		Parametry parametry = Parametry.PodlaczInstancje();
		/// <summary>
		/// These three fields hold the user whose configuration will be opened. They start as the
		/// logged-in user and change only when the picker returns an id.
		/// </summary>
		String idUzytkownika;
		String imie;
		String nazwisko;
		Prawa prawa = Prawa.PodlaczInstancje();

		#region Konstruktory
		public FormKonfiguracja(System.Data.SqlClient.SqlConnection conn) : base(conn)
		{
			InitializeComponent();
		}
		#endregion

		#region Metody prywatne
		/// <summary>
		/// Starts from the logged-in user held in Parametry. The name box is read-only, so another
		/// user can be chosen only through the picker.
		/// </summary>
		private void Wyswietl()
		{
			idUzytkownika = parametry.Odczytaj("ID_UZYTKOWNIKA").ToString();
			imie = parametry.Odczytaj("IMIE").ToString();
			nazwisko = parametry.Odczytaj("NAZWISKO").ToString();
			// The three-space separator matches the text that the picker handler writes.
			tbUzytkownik.Text = imie + "   " + nazwisko;
			GalleLio.Forms.FormUtils.UstawDoPrzegladaj(tbUzytkownik);
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Kod generowany przez projektanta formularzy Windows
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormKonfiguracja));
            this.pnDolny = new GalleLio.Windows.Forms.KPanel();
            this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
            this.gbKonfiguracja = new GalleLio.Windows.Forms.KGroupBox();
            this.btnUzytkownicy = new DevExpress.XtraEditors.SimpleButton();
            this.tbUzytkownik = new GalleLio.Windows.Forms.KTextBox();
            this.rbUzytkownik = new GalleLio.Windows.Forms.KRadioButton();
            this.rbOgolne = new GalleLio.Windows.Forms.KRadioButton();
            this.alKonfiguracja = new GalleLio.Actions.KActionList(this.components);
            this.actAnuluj = new GalleLio.Actions.KAction();
            this.actOk = new GalleLio.Actions.KAction();
            this.actUzytkownik = new GalleLio.Actions.KAction();
            this.pnDolny.SuspendLayout();
            this.pnGlowny.SuspendLayout();
            this.gbKonfiguracja.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            // 
            // pnDolny
            // 
            this.pnDolny.Controls.Add(this.btnAnuluj);
            this.pnDolny.Controls.Add(this.btnOk);
            this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnDolny.Location = new System.Drawing.Point(0, 113);
            this.pnDolny.Name = "pnDolny";
            this.pnDolny.Size = new System.Drawing.Size(342, 40);
            this.pnDolny.TabIndex = 0;
            // 
            // btnAnuluj
            // 
            this.alKonfiguracja.SetAkcja(this.btnAnuluj, this.actAnuluj);
            this.btnAnuluj.ImageIndex = 7;
            this.btnAnuluj.ImageList = this.imageList;
            this.btnAnuluj.Location = new System.Drawing.Point(240, 8);
            this.btnAnuluj.Name = "btnAnuluj";
            this.alKonfiguracja.SetPrzypisujAtrybuty(this.btnAnuluj, false);
            this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Zamknij";
            // 
            // btnOk
            // 
            this.alKonfiguracja.SetAkcja(this.btnOk, this.actOk);
            this.btnOk.ImageIndex = 13;
            this.btnOk.ImageList = this.imageList;
            this.btnOk.Location = new System.Drawing.Point(144, 8);
            this.btnOk.Name = "btnOk";
            this.alKonfiguracja.SetPrzypisujAtrybuty(this.btnOk, false);
            this.btnOk.Size = new System.Drawing.Size(90, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Konfiguruj";
            // 
            // pnGlowny
            // 
            this.pnGlowny.Controls.Add(this.gbKonfiguracja);
            this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnGlowny.Location = new System.Drawing.Point(0, 0);
            this.pnGlowny.Name = "pnGlowny";
            this.pnGlowny.Size = new System.Drawing.Size(342, 113);
            this.pnGlowny.TabIndex = 1;
            // 
            // gbKonfiguracja
            // 
            this.gbKonfiguracja.Controls.Add(this.btnUzytkownicy);
            this.gbKonfiguracja.Controls.Add(this.tbUzytkownik);
            this.gbKonfiguracja.Controls.Add(this.rbUzytkownik);
            this.gbKonfiguracja.Controls.Add(this.rbOgolne);
            this.gbKonfiguracja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbKonfiguracja.Location = new System.Drawing.Point(0, 0);
            this.gbKonfiguracja.Name = "gbKonfiguracja";
            this.gbKonfiguracja.Size = new System.Drawing.Size(342, 113);
            this.gbKonfiguracja.TabIndex = 0;
            this.gbKonfiguracja.TabStop = false;
            // 
            // btnUzytkownicy
            // 
            this.alKonfiguracja.SetAkcja(this.btnUzytkownicy, this.actUzytkownik);
            this.btnUzytkownicy.ImageIndex = 0;
            this.btnUzytkownicy.Location = new System.Drawing.Point(304, 66);
            this.btnUzytkownicy.Name = "btnUzytkownicy";
            this.alKonfiguracja.SetPrzypisujAtrybuty(this.btnUzytkownicy, false);
            this.btnUzytkownicy.Size = new System.Drawing.Size(23, 23);
            this.btnUzytkownicy.TabIndex = 3;
            this.btnUzytkownicy.Text = "...";
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.tbUzytkownik.Location = new System.Drawing.Point(112, 67);
            this.tbUzytkownik.Mask = null;
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.ReadOnly = true;
            this.tbUzytkownik.Required = false;
            this.tbUzytkownik.Size = new System.Drawing.Size(192, 20);
            this.tbUzytkownik.TabIndex = 2;
            this.tbUzytkownik.Text = "";
            // 
            // rbUzytkownik
            // 
            this.rbUzytkownik.Checked = true;
            this.rbUzytkownik.Location = new System.Drawing.Point(16, 64);
            this.rbUzytkownik.Name = "rbUzytkownik";
            this.rbUzytkownik.TabIndex = 1;
            this.rbUzytkownik.TabStop = true;
            this.rbUzytkownik.Text = "&Użytkownika";
            // 
            // rbOgolne
            // 
            this.rbOgolne.Location = new System.Drawing.Point(16, 24);
            this.rbOgolne.Name = "rbOgolne";
            this.rbOgolne.TabIndex = 0;
            this.rbOgolne.Text = "&Firmy";
            // 
            // alKonfiguracja
            // 
            this.alKonfiguracja.Akcje.AddRange(new GalleLio.Actions.KAction[] {
                this.actAnuluj,
                this.actOk,
                this.actUzytkownik});
            // 
            // actAnuluj
            // 
            this.actAnuluj.ImageList = null;
            this.actAnuluj.Name = "actAnuluj";
            this.actAnuluj.Text = "Anuluj";
            this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
            this.actAnuluj.AddEventToControls();
            // 
            // actOk
            // 
            this.actOk.ImageList = null;
            this.actOk.Name = "actOk";
            this.actOk.Text = "Ok";
            this.actOk.OnExecute += new System.EventHandler(this.actOk_OnExecute);
            this.actOk.AddEventToControls();
            // 
            // actUzytkownik
            // 
            this.actUzytkownik.ImageList = null;
            this.actUzytkownik.Name = "actUzytkownik";
            this.actUzytkownik.Text = "...";
            this.actUzytkownik.OnExecute += new System.EventHandler(this.actUzytkownik_OnExecute);
            this.actUzytkownik.AddEventToControls();
            // 
            // FormKonfiguracja
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(342, 153);
            this.Controls.Add(this.pnGlowny);
            this.Controls.Add(this.pnDolny);
            this.MinimumSize = new System.Drawing.Size(350, 180);
            this.Name = "FormKonfiguracja";
            this.Text = "Konfiguracja";
            this.pnDolny.ResumeLayout(false);
            this.pnGlowny.ResumeLayout(false);
            this.gbKonfiguracja.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Obsługa zdarzeń
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Wyswietl runs before the permission flags are applied, so the user box is filled
			// even when every option ends up disabled.
			Wyswietl();
			// Each choice is enabled only when the matching permission allows execution. Picking
			// another user needs its own permission.
			rbOgolne.Enabled = prawa.ADM__KONFIG__OGOLNE.Wykonanie;
			rbUzytkownik.Enabled = prawa.ADM__KONFIG__UZYTK.Wykonanie;
			// The picker has its own permission, so it can be enabled while rbUzytkownik is
			// disabled. rbUzytkownik is checked by default, so if it is disabled and rbOgolne is
			// unchecked, Ok opens nothing.
			btnUzytkownicy.Enabled = prawa.ADM__KONFIG__UZYTK__INNYCH.Wykonanie;
		}

		private void actUzytkownik_OnExecute(object sender, System.EventArgs e)
		{
			// A null ID_UZYTKOWNIKA after Wybierz means no user was chosen, and the previous user
			// is kept.
			FormUzytkownicy formUzytkownicy = new FormUzytkownicy((System.Data.SqlClient.SqlConnection)parametry.Odczytaj("CONNECTION"));
			//przeglądanie użytkownika
			formUzytkownicy.Wybierz();
			//sprawdzam, czy zarejestrowany został jakiś użytkownik
			if (formUzytkownicy.OdczytajParametr("ID_UZYTKOWNIKA") != null)
			{
				// The id and both names come from the same picker result, so the displayed name
				// and the id passed on by Ok stay consistent.
				idUzytkownika = formUzytkownicy.OdczytajParametr("ID_UZYTKOWNIKA").ToString();
				nazwisko = formUzytkownicy.OdczytajParametr("NAZWISKO").ToString();
				imie = formUzytkownicy.OdczytajParametr("IMIE").ToString();
				tbUzytkownik.Text = imie + "   " + nazwisko;
			}
		}

		/// <summary>
		/// Nothing chosen on this form is stored, so closing discards it.
		/// </summary>
		private void actAnuluj_OnExecute(object sender, System.EventArgs e)
		{
			Close();
		}

		private void actOk_OnExecute(object sender, System.EventArgs e)
		{
			// The options form is created before the mode check, so it is built even on the early
			// return.
			FormKonfiguracjaOpcjiUzytkownika formKonfiguracja = new FormKonfiguracjaOpcjiUzytkownika((System.Data.SqlClient.SqlConnection)parametry.Odczytaj("CONNECTION"));
			// If neither enabled option is checked, no configuration is opened.
			if (rbUzytkownik.Checked && rbUzytkownik.Enabled)
				formKonfiguracja.UstawParametr("G_U", "U");
			else if (rbOgolne.Checked)
				formKonfiguracja.UstawParametr("G_U", "G");
			else
				return;
			// The user's id and name are passed in both modes, including the company-wide one.
			formKonfiguracja.UstawParametr("ID_UZYTKOWNIKA", idUzytkownika);
			formKonfiguracja.UstawParametr("IMIE", imie);
			formKonfiguracja.UstawParametr("NAZWISKO", nazwisko);
			// ShowDialog blocks until the options form closes. This form stays open afterwards, so
			// another mode or user can be configured.
			formKonfiguracja.ShowDialog();
		}
		#endregion
	}
}
