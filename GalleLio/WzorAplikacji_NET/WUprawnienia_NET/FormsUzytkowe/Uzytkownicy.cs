/*
 * A Windows Forms user control that shows, adds and edits one user detail row, bound column by
 * column to its text boxes and check box. Wyswietl must run first: it stores the open mode, fills
 * or creates the single row in W_UZYTK_SZCZEG, and records the user id that the save and restore
 * paths reuse later. Edits in bound controls enable the Apply and Restore buttons through
 * UstawPrzyciski. Zapisz validates the fields with SprawdzCzyWpisane, asks for confirmation, and
 * sends the changes through daUzytkSzczeg.Update. It then switches the mode to browsing and can
 * run the rights-restore procedure. The password has no bound text box; it reaches the row only
 * through the change-password dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Resources;

using GalleLio.Windows.Forms;
using GalleLio.Actions;

using GalleLio.WzorAplikacji_NET.WParametry_NET;

using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.DataSets;



namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{
	/// <summary>
	/// Klasa dziedzicząca po UserControl, która służy do wyświetlania, dodawania i edycji danych szczegółowych użytkownika.
	/// 
	/// Dane użytkownika są pobierane i zapisywane za pomocą adaptera daUzytkSzczeg
	/// (procedury W_UZYTK_SZCZEG oraz W_UZYTK_EDYCJA). Po zapisie można nadpisać prawa
	/// użytkownika prawami domyślnymi grupy (procedura W_UZYTK_PRAWA_PRZYWROC).
	/// </summary>
	/// <seealso cref="GalleLio.WzorAplikacji_NET.WUprawnienia_NET.DataSets.DsUzytkownicy"/>
	/// <seealso cref="SqlDataAdapter"/>
	public class Uzytkownicy : UserControl
	{
		#region Zmienne modułu

		/// <summary>
		/// Shared settings instance; ID_FIRMY is read as Guid text (a non-Guid value makes new Guid
		/// throw FormatException) and CONNECTION as the SqlConnection for the group picker.
		/// </summary>
		private GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry parametry = GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry.PodlaczInstancje();

		/// <summary>
		/// Zmienna modułu zawierająca identyfikator użytkownika
		/// </summary>
		private string idUzytkownika;

		/// <summary>
		/// Zmienna modułu zawierająca tryb użytkownika: wyswietlenie, dodawanie, edytowanie.
		/// </summary>
		private GalleLio.Forms.AkcjaOtwierania akcjaFormatki;

		/// <summary>
		/// Surname given to Wyswietl; SprawdzCzyWpisane skips the password rule when it is exactly
		/// SUPERADMIN or ADMINISTRATOR, and actAnuluj passes it back to Wyswietl.
		/// </summary>
		private string nazw;

		/// <summary>
		/// Password chosen in the change-password dialog; starts empty, so a user being added fails
		/// validation until a password is set, and Wyswietl never resets it.
		/// </summary>
		private string haslo = "";

		#endregion Zmienne modułu

		#region Konstruktor

		/// <summary>
		/// Podstawowy konstruktor klasy wywołuje metodę, która inicjuje dostęp do komponentów (kontrolek), 
		/// inicjuje wartość jednego pola - nie będzie mogło być ono edytowane przez user-a - ReadOnly = True;
		/// </summary>
		public Uzytkownicy()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Login starts locked; only the add branch of Wyswietl unlocks it, and
			// tbLogin_BackColorChanged keeps the locked box in the inactive colour.
			tbLogin.ReadOnly = true;
		}
		#endregion Konstruktor

		#region Metody publiczne

		/// <summary>
		/// Metoda otwierająca Użytkownika.
		/// </summary>
		/// <param name="idUzytkownika">Id zaznaczonego użytkownika</param>
		/// <param name="nazwisko">Nazwisko użytkownika</param>
		/// <param name="akcja">Sposób otwierania</param>
		/// <returns>Identyfikator użytkownika</returns>
		public string Wyswietl(string idUzytkownika, string nazwisko, GalleLio.Forms.AkcjaOtwierania akcja)
		{
			nazw = nazwisko;

			akcjaFormatki = akcja;

			// Any mode other than the three handled cases loads nothing and only disables the
			// buttons.
			switch (akcja)
			{
				case GalleLio.Forms.AkcjaOtwierania.actPrzegladaj:
					// Browse and edit both load the row by user id and company id, so
					// idUzytkownika must be Guid text here.
					daUzytkSzczeg.SelectCommand.Parameters["@P_ID_UZYTKOWNIKA"].Value = new System.Guid(idUzytkownika);
					daUzytkSzczeg.SelectCommand.Parameters["@P_ID_FIRMY"].Value = new System.Guid(parametry.Odczytaj("ID_FIRMY").ToString());
					daUzytkSzczeg.Fill(dsUzytkownicy.W_UZYTK_SZCZEG);
					break;
				case GalleLio.Forms.AkcjaOtwierania.actEdytuj:
					daUzytkSzczeg.SelectCommand.Parameters["@P_ID_UZYTKOWNIKA"].Value = new System.Guid(idUzytkownika);
					daUzytkSzczeg.SelectCommand.Parameters["@P_ID_FIRMY"].Value = new System.Guid(parametry.Odczytaj("ID_FIRMY").ToString());
					daUzytkSzczeg.Fill(dsUzytkownicy.W_UZYTK_SZCZEG);
					// Edit differs from browse only by marking required fields.
					GalleLio.Forms.KolorujWymagane(this);
					break;
				case GalleLio.Forms.AkcjaOtwierania.actDodaj:
					// The parameter is overwritten with a new Guid, so the id stored and returned
					// is the new user's id, not the argument.
					idUzytkownika = System.Guid.NewGuid().ToString();
					System.Data.DataRow dr = dsUzytkownicy.W_UZYTK_SZCZEG.NewRow();
					dr["ID_UZYTKOWNIKA"] = new System.Guid(idUzytkownika);
					dr["ID_FIRMY"] = new System.Guid(parametry.Odczytaj("ID_FIRMY").ToString());
					dr["NAZWISKO"] = "";
					dr["IMIE"] = "";
					dr["HASLO"] = "";
					dr["LOGIN"] = "";
					dr["AKTYWNY"] = "T";
					dr["ID_DRZEWA"] = "";
					dr["NAZWA_GRUPY"] = "";
					dr["ADMINISTRATOR"] = "N";
					// The row is left in Added state, so GetChanges in Zapisz returns it and
					// Update sends it through the insert command with @P_OPERACJA set to INSERT.
					dsUzytkownicy.W_UZYTK_SZCZEG.Rows.Add(dr);					

					// Login nowego użytkownika trzeba wpisać (jest wymagany); zmienić można go tylko przy dodawaniu.
					tbLogin.ReadOnly = false;
					this.cbAktywny.Checked = true;
					GalleLio.Forms.KolorujWymagane(this);
					break;
			}
			// Runs after loading so that change events raised by the bound controls during the
			// fill do not leave the form looking as if it had unsaved edits.
			WyszarzPrzyciski();
			this.idUzytkownika = idUzytkownika;
			return idUzytkownika;
		}
		

		/// <summary>
		/// Entry point for the host form: Yes saves without asking, None shows the question, and
		/// any other value discards nothing but leaves the row unsaved and returns false.
		/// </summary>
		public bool WprowadzZmiany(System.Windows.Forms.DialogResult dialogResult)
		{
			return Zapisz(dialogResult);
		}

		#endregion Metody publiczne

		#region Metody prywatne

		/// <summary>
		/// Metoda usuwająca ikonki wykrzykników przy kontrolkach.
		/// </summary>
		private void UsunIkonkiBledow()
		{
			// Clears the icons on all five validated controls so that stale marks from an earlier
			// check do not remain.
			this.epUzytkownicy.SetError(this.tbLogin, "");
			this.epUzytkownicy.SetError(this.tbNazwisko, "");
			this.epUzytkownicy.SetError(this.tbImie, "");
			this.epUzytkownicy.SetError(this.tbNazwaGrupy, "");
			this.epUzytkownicy.SetError(this.sbZmianaHasla, "");		
		}

		/// <summary>
		/// Metoda sprawdzajaca, czy odpowiednie pola zostały wypełnione
		/// </summary>
		/// <returns>Stan wypełnienia </returns>
		public bool SprawdzCzyWpisane()
		{
			UsunIkonkiBledow();

			bool Stan = true;
			// The checks do not stop at the first empty field, so every missing field is marked in
			// one pass.
			if (tbLogin.Text == "")
			{
				this.epUzytkownicy.SetError(this.tbLogin, "Login jest wymagany");
				Stan = false;
			}
			if (this.tbNazwisko.Text == "")
			{
				this.epUzytkownicy.SetError(this.tbNazwisko, "Nazwisko jest wymagane");
				Stan = false;
			}
			if (this.tbImie.Text == "")
			{
				this.epUzytkownicy.SetError(this.tbImie, "Imię jest wymagane");
				Stan = false;
			}
			if (tbNazwaGrupy.Text == "")
			{
				this.epUzytkownicy.SetError(this.tbNazwaGrupy, "Grupa jest wymaga");
				Stan = false;
			}
            if ((nazw != "SUPERADMIN") && (nazw != "ADMINISTRATOR"))
            {
                // Fails when the stored password equals the fixed value, or when adding and no
                // password was chosen; an existing user edited without opening the dialog passes,
                // because haslo is empty and the mode is not add.
                if ((haslo == "d41d8cd98f00b204e9800998ecf8427e") || ((akcjaFormatki == GalleLio.Forms.AkcjaOtwierania.actDodaj) && (haslo == "")))
                {
                    this.epUzytkownicy.SetError(this.sbZmianaHasla, "Hasło jest wymagane");
                    // Returns at once, but icons already set by the checks above stay visible.
                    return false;
                }
            }
             
			return Stan;
		}


		/// <summary>
		/// Metoda sprawdzająca, czy nastąpiła jakakolwiek edycja danych.
		/// </summary>
		/// <returns> Stan edycji </returns>
		public bool DoZapisu()
		{
			// EndEdit pushes the pending binding edit into the row so that GetChanges can see it,
			// and BeginEdit reopens it; an empty table reports nothing to save.
			if (this.dsUzytkownicy.Tables["W_UZYTK_SZCZEG"].Rows.Count > 0)
			{
				((DataRowView)this.BindingContext[this.dsUzytkownicy, "W_UZYTK_SZCZEG"].Current).EndEdit();
				DataTable zmiany = dsUzytkownicy.W_UZYTK_SZCZEG.GetChanges();
				((DataRowView)this.BindingContext[this.dsUzytkownicy, "W_UZYTK_SZCZEG"].Current).BeginEdit();
				return zmiany != null;
			}
			else
				return false;
		}

		/// <summary>
		/// Funkcja sprawdza, czy wszystko jest wypełnione i zdał sprawdzian,
		/// a następnie pyta użytkownika czy na pewno chce zmiany wprwoadzić albo nie. Podajemy parametr dialogResult
		/// w którym instrukcje tylko Zaakceptuj albo tylko Anuluj.
		/// </summary>
		/// <param name="dialogResult">Podany rezultat</param>
		private bool Zapisz(System.Windows.Forms.DialogResult dialogResult)
		{
			bool Stan = false;
			if (SprawdzCzyWpisane())
			{
				Stan = true;

                // Moving focus off the field being typed in lets its binding write the text into
                // the row before EndEdit commits it.
                if (akcjaFormatki == GalleLio.Forms.AkcjaOtwierania.actDodaj)
                    this.tbData.Focus();

				((DataRowView)this.BindingContext[this.dsUzytkownicy, "W_UZYTK_SZCZEG"].Current).EndEdit();
				DataTable zmiany = dsUzytkownicy.W_UZYTK_SZCZEG.GetChanges();

				// With no changes the method returns true without asking anything or touching the
				// database.
				if (zmiany != null)
				{
					if (dialogResult == DialogResult.None)
						dialogResult = OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany\nna zakładce " + this.Parent.Text + "?",
							"", OknoKomunikatu.Rodzaj.Pytanie);

					if (dialogResult == DialogResult.Yes)
					{
						try
						{
							// Update receives the change copy, so AcceptChanges on the real table
							// is needed to mark the row unchanged; it runs only when Update
							// succeeds, so after an error the row stays modified.
							daUzytkSzczeg.Update(zmiany);
							
							dsUzytkownicy.W_UZYTK_SZCZEG.AcceptChanges();

							WyszarzPrzyciski();

							// After a new user is saved, the cancel action of the host details
							// form is hidden.
							if (akcjaFormatki == GalleLio.Forms.AkcjaOtwierania.actDodaj)
								if (this.FindForm() is FormUzytkownicySzczegoly)
									((FormUzytkownicySzczegoly)this.FindForm()).actAnuluj.Visible = false;
						}
						catch (System.Data.SqlClient.SqlException exc)
						{
							OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)",
								exc.Procedure.ToString() + "\n\n" + exc.Message + "\n" + this.ToString(),
								OknoKomunikatu.Rodzaj.Blad);
							// Returns before the mode switch, so a retry after an insert error
							// still treats the row as new.
							return false;
						}
						// From now on the add-only password rule no longer applies, and Restore
						// reloads the row from the database.
						akcjaFormatki = GalleLio.Forms.AkcjaOtwierania.actPrzegladaj;


						// Asked after every successful save, not only after adding; answering no
						// keeps the rights as they are.
						if ((OknoKomunikatu.Wyswietl("Czy nadpisać prawa \nużytkownika na podstawie praw domyślych grupy?",
							"", OknoKomunikatu.Rodzaj.Pytanie)) == DialogResult.Yes)
						{
							this.cmdUzytkPrawaPrzywroc.Parameters["@P_ID_FIRMY"].Value = new System.Guid(parametry.Odczytaj("ID_FIRMY").ToString());
							this.cmdUzytkPrawaPrzywroc.Parameters["@P_ID_UZYTKOWNIKA"].Value = new System.Guid(this.idUzytkownika);
							try
							{
								// The command has its own connection, opened only if closed and
								// always closed in finally; a failure is shown but the save still
								// counts as successful.
								if (cmdUzytkPrawaPrzywroc.Connection.State == System.Data.ConnectionState.Closed)
									cmdUzytkPrawaPrzywroc.Connection.Open();
								cmdUzytkPrawaPrzywroc.ExecuteNonQuery();
							}
							catch (System.Data.SqlClient.SqlException exc)
							{
								OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql",
								exc.Procedure.ToString() + "\n\n" + exc.Message + "\n" + this.ToString(),
								OknoKomunikatu.Rodzaj.Blad);
							}
							finally
							{
								cmdUzytkPrawaPrzywroc.Connection.Close();
							}
						}
					}
					else
					{
						// Declining keeps the changes in the row and reopens editing so later
						// edits build on them.
						Stan = false;
						((DataRowView)this.BindingContext[this.dsUzytkownicy, "W_UZYTK_SZCZEG"].Current).BeginEdit();
					}
				}
			}
			else
			{
				// Shown for any validation failure, including a missing password.
				OknoKomunikatu.Wyswietl("Pola: Nazwisko, Imię, Login, Hasło, Nazwa grupy \nsą wymagane",
								"", OknoKomunikatu.Rodzaj.Informacja);
				Stan = false;
			}

			return Stan;
		}		

		#endregion Metody prywatne

		#region Metody chronione

		/// <summary>
		/// A clean-up function.
		/// </summary>
		/// <param name="disposing">Disposing.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Metody chronione

		#region Kod wygenerowany przez projektanta formularzy systemu Windows

		/// <summary>
		/// Kontrolki, oraz akcje oraz DataSety wykorzystywane w formatce.
		/// </summary>
		private GalleLio.Windows.Forms.KPanel pnPrawyPodPrzyciski;
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KGroupBox gbDaneOgolne;
		private GalleLio.Windows.Forms.KGroupBox gbGrupa;
		private GalleLio.Windows.Forms.KGroupBox gbDataLogowania;
		private GalleLio.Windows.Forms.KButton btnZapisz;
		private GalleLio.Windows.Forms.KButton btnAnuluj;
		private GalleLio.Windows.Forms.KTextBox tbNazwisko;
		private GalleLio.Windows.Forms.KTextBox tbImie;
		private GalleLio.Windows.Forms.KTextBox tbLogin;
		private GalleLio.Windows.Forms.KLabel kLabel1;
		private GalleLio.Windows.Forms.KLabel kLabel2;
		private GalleLio.Windows.Forms.KLabel kLabel3;
		private GalleLio.Windows.Forms.KLabel kLabel4;
		private GalleLio.Windows.Forms.KTextBox tbNazwaGrupy;
		private GalleLio.Windows.Forms.KButton btnNazwaGrupy;
		private GalleLio.Windows.Forms.KLabel kLabel5;
		private GalleLio.Windows.Forms.KTextBox tbData;
		private GalleLio.Windows.Forms.KCheckBox cbAktywny;
		private GalleLio.Windows.Forms.KLabel kLabel6;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private SqlCommand sqlInsertCommand1;
        private SqlCommand sqlUpdateCommand1;
		private DsUzytkownicy dsUzytkownicy;
		private GalleLio.Actions.KActionList alUzytkownicy;
		private GalleLio.Actions.KAction actZapisz;
		private GalleLio.Actions.KAction actAnuluj;

		/// <summary>
		/// Wymagane zmienne projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private GalleLio.Actions.KAction actGrupyUzytkownikow;
		private System.Windows.Forms.ImageList ilUzytkownicy;
		private System.Data.SqlClient.SqlDataAdapter daUzytkSzczeg;
		private System.Windows.Forms.ErrorProvider epUzytkownicy;
		private System.Data.SqlClient.SqlConnection sqlConnection1;
		private System.Data.SqlClient.SqlCommand cmdUzytkPrawaPrzywroc;
		private DevExpress.XtraEditors.SimpleButton sbZmianaHasla;
		private KAction actZmienHaslo;
		#endregion

        /// <summary>
        /// Besides layout, this wires the bindings: the Aktywny box maps checked to T and unchecked
        /// to N, and the group box binds both Text and Tag to NAZWA_GRUPY.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Uzytkownicy));
            this.pnPrawyPodPrzyciski = new GalleLio.Windows.Forms.KPanel();
            this.btnAnuluj = new GalleLio.Windows.Forms.KButton();
            this.ilUzytkownicy = new System.Windows.Forms.ImageList(this.components);
            this.btnZapisz = new GalleLio.Windows.Forms.KButton();
            this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
            this.gbDataLogowania = new GalleLio.Windows.Forms.KGroupBox();
            this.kLabel6 = new GalleLio.Windows.Forms.KLabel();
            this.cbAktywny = new GalleLio.Windows.Forms.KCheckBox();
            this.dsUzytkownicy = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.DataSets.DsUzytkownicy();
            this.tbData = new GalleLio.Windows.Forms.KTextBox();
            this.gbGrupa = new GalleLio.Windows.Forms.KGroupBox();
            this.kLabel5 = new GalleLio.Windows.Forms.KLabel();
            this.btnNazwaGrupy = new GalleLio.Windows.Forms.KButton();
            this.tbNazwaGrupy = new GalleLio.Windows.Forms.KTextBox();
            this.gbDaneOgolne = new GalleLio.Windows.Forms.KGroupBox();
            this.kLabel4 = new GalleLio.Windows.Forms.KLabel();
            this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
            this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
            this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
            this.tbLogin = new GalleLio.Windows.Forms.KTextBox();
            this.tbImie = new GalleLio.Windows.Forms.KTextBox();
            this.tbNazwisko = new GalleLio.Windows.Forms.KTextBox();
            this.daUzytkSzczeg = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            this.alUzytkownicy = new GalleLio.Actions.KActionList(this.components);
            this.actGrupyUzytkownikow = new GalleLio.Actions.KAction();
            this.actZapisz = new GalleLio.Actions.KAction();
            this.actAnuluj = new GalleLio.Actions.KAction();
            this.epUzytkownicy = new System.Windows.Forms.ErrorProvider();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.cmdUzytkPrawaPrzywroc = new System.Data.SqlClient.SqlCommand();
            this.sbZmianaHasla = new DevExpress.XtraEditors.SimpleButton();
            this.actZmienHaslo = new GalleLio.Actions.KAction();
            this.pnPrawyPodPrzyciski.SuspendLayout();
            this.pnGlowny.SuspendLayout();
            this.gbDataLogowania.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsUzytkownicy)).BeginInit();
            this.gbGrupa.SuspendLayout();
            this.gbDaneOgolne.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnPrawyPodPrzyciski
            // 
            this.pnPrawyPodPrzyciski.Controls.Add(this.btnAnuluj);
            this.pnPrawyPodPrzyciski.Controls.Add(this.btnZapisz);
            this.pnPrawyPodPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnPrawyPodPrzyciski.Location = new System.Drawing.Point(426, 0);
            this.pnPrawyPodPrzyciski.Name = "pnPrawyPodPrzyciski";
            this.pnPrawyPodPrzyciski.Size = new System.Drawing.Size(104, 324);
            this.pnPrawyPodPrzyciski.TabIndex = 0;
            // 
            // btnAnuluj
            // 
            this.alUzytkownicy.SetAkcja(this.btnAnuluj, null);
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.ImageIndex = 0;
            this.btnAnuluj.ImageList = this.ilUzytkownicy;
            this.btnAnuluj.Location = new System.Drawing.Point(8, 40);
            this.btnAnuluj.Name = "btnAnuluj";
            this.alUzytkownicy.SetPrzypisujAtrybuty(this.btnAnuluj, false);
            this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Przywróć";
            this.btnAnuluj.Click += new System.EventHandler(this.actAnuluj_OnExecute);
            // 
            // ilUzytkownicy
            // 
            this.ilUzytkownicy.ImageSize = new System.Drawing.Size(16, 16);
            this.ilUzytkownicy.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUzytkownicy.ImageStream")));
            this.ilUzytkownicy.TransparentColor = System.Drawing.Color.White;
            // 
            // btnZapisz
            // 
            this.alUzytkownicy.SetAkcja(this.btnZapisz, null);
            this.btnZapisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZapisz.ImageIndex = 1;
            this.btnZapisz.ImageList = this.ilUzytkownicy;
            this.btnZapisz.Location = new System.Drawing.Point(8, 8);
            this.btnZapisz.Name = "btnZapisz";
            this.alUzytkownicy.SetPrzypisujAtrybuty(this.btnZapisz, false);
            this.btnZapisz.Size = new System.Drawing.Size(90, 25);
            this.btnZapisz.TabIndex = 0;
            this.btnZapisz.Text = "&Zastosuj";
            this.btnZapisz.Click += new System.EventHandler(this.actZapisz_OnExecute);
            // 
            // pnGlowny
            // 
            this.pnGlowny.Controls.Add(this.gbDataLogowania);
            this.pnGlowny.Controls.Add(this.gbGrupa);
            this.pnGlowny.Controls.Add(this.gbDaneOgolne);
            this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnGlowny.Location = new System.Drawing.Point(0, 0);
            this.pnGlowny.Name = "pnGlowny";
            this.pnGlowny.Size = new System.Drawing.Size(426, 324);
            this.pnGlowny.TabIndex = 1;
            // 
            // gbDataLogowania
            // 
            this.gbDataLogowania.Controls.Add(this.kLabel6);
            this.gbDataLogowania.Controls.Add(this.cbAktywny);
            this.gbDataLogowania.Controls.Add(this.tbData);
            this.gbDataLogowania.Location = new System.Drawing.Point(8, 196);
            this.gbDataLogowania.Name = "gbDataLogowania";
            this.gbDataLogowania.Size = new System.Drawing.Size(400, 57);
            this.gbDataLogowania.TabIndex = 2;
            this.gbDataLogowania.TabStop = false;
            // 
            // kLabel6
            // 
            this.kLabel6.AutoSize = true;
            this.kLabel6.Location = new System.Drawing.Point(8, 12);
            this.kLabel6.Name = "kLabel6";
            this.kLabel6.Size = new System.Drawing.Size(82, 16);
            this.kLabel6.TabIndex = 2;
            this.kLabel6.Text = "&Data logowania";
            this.kLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbAktywny
            // 
            this.alUzytkownicy.SetAkcja(this.cbAktywny, null);
            this.cbAktywny.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsUzytkownicy, "W_UZYTK_SZCZEG.AKTYWNY"));
            this.cbAktywny.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cbAktywny.Location = new System.Drawing.Point(193, 25);
            this.cbAktywny.Name = "cbAktywny";
            this.alUzytkownicy.SetPrzypisujAtrybuty(this.cbAktywny, false);
            this.cbAktywny.TabIndex = 1;
            this.cbAktywny.Text = "Ak&tywny";
            this.cbAktywny.Value = "N";
            this.cbAktywny.ValueChecked = "T";
            this.cbAktywny.ValueNull = "";
            this.cbAktywny.ValueUnchecked = "N";
            this.cbAktywny.CheckStateChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // dsUzytkownicy
            // 
            this.dsUzytkownicy.DataSetName = "DsUzytkownicy";
            this.dsUzytkownicy.Locale = new System.Globalization.CultureInfo("pl-PL");
            // 
            // tbData
            // 
            this.tbData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkownicy, "W_UZYTK_SZCZEG.DATA_LOGOWANIA"));
            this.tbData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tbData.Location = new System.Drawing.Point(8, 28);
            this.tbData.Mask = null;
            this.tbData.Name = "tbData";
            this.tbData.ReadOnly = true;
            this.tbData.Required = false;
            this.tbData.Size = new System.Drawing.Size(128, 20);
            this.tbData.TabIndex = 0;
            this.tbData.Text = "";
            this.tbData.TextChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // gbGrupa
            // 
            this.gbGrupa.Controls.Add(this.kLabel5);
            this.gbGrupa.Controls.Add(this.btnNazwaGrupy);
            this.gbGrupa.Controls.Add(this.tbNazwaGrupy);
            this.gbGrupa.Location = new System.Drawing.Point(8, 121);
            this.gbGrupa.Name = "gbGrupa";
            this.gbGrupa.Size = new System.Drawing.Size(400, 65);
            this.gbGrupa.TabIndex = 1;
            this.gbGrupa.TabStop = false;
            this.gbGrupa.Text = "Grupa";
            // 
            // kLabel5
            // 
            this.kLabel5.AutoSize = true;
            this.kLabel5.Location = new System.Drawing.Point(8, 17);
            this.kLabel5.Name = "kLabel5";
            this.kLabel5.Size = new System.Drawing.Size(70, 16);
            this.kLabel5.TabIndex = 2;
            this.kLabel5.Text = "Nazwa &grupy";
            this.kLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNazwaGrupy
            // 
            this.alUzytkownicy.SetAkcja(this.btnNazwaGrupy, this.actGrupyUzytkownikow);
            this.btnNazwaGrupy.Location = new System.Drawing.Point(369, 33);
            this.btnNazwaGrupy.Name = "btnNazwaGrupy";
            this.alUzytkownicy.SetPrzypisujAtrybuty(this.btnNazwaGrupy, false);
            this.btnNazwaGrupy.Size = new System.Drawing.Size(20, 20);
            this.btnNazwaGrupy.TabIndex = 1;
            this.btnNazwaGrupy.Text = "...";
            // 
            // tbNazwaGrupy
            // 
            this.tbNazwaGrupy.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.dsUzytkownicy, "W_UZYTK_SZCZEG.NAZWA_GRUPY"));
            this.tbNazwaGrupy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkownicy, "W_UZYTK_SZCZEG.NAZWA_GRUPY"));
            this.tbNazwaGrupy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tbNazwaGrupy.Location = new System.Drawing.Point(8, 33);
            this.tbNazwaGrupy.Mask = null;
            this.tbNazwaGrupy.Name = "tbNazwaGrupy";
            this.tbNazwaGrupy.ReadOnly = true;
            this.tbNazwaGrupy.Required = false;
            this.tbNazwaGrupy.Size = new System.Drawing.Size(359, 20);
            this.tbNazwaGrupy.TabIndex = 0;
            this.tbNazwaGrupy.Text = "";
            this.tbNazwaGrupy.TextChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // gbDaneOgolne
            // 
            this.gbDaneOgolne.Controls.Add(this.sbZmianaHasla);
            this.gbDaneOgolne.Controls.Add(this.kLabel4);
            this.gbDaneOgolne.Controls.Add(this.kLabel3);
            this.gbDaneOgolne.Controls.Add(this.kLabel2);
            this.gbDaneOgolne.Controls.Add(this.kLabel1);
            this.gbDaneOgolne.Controls.Add(this.tbLogin);
            this.gbDaneOgolne.Controls.Add(this.tbImie);
            this.gbDaneOgolne.Controls.Add(this.tbNazwisko);
            this.gbDaneOgolne.Location = new System.Drawing.Point(8, 6);
            this.gbDaneOgolne.Name = "gbDaneOgolne";
            this.gbDaneOgolne.Size = new System.Drawing.Size(400, 105);
            this.gbDaneOgolne.TabIndex = 0;
            this.gbDaneOgolne.TabStop = false;
            this.gbDaneOgolne.Text = "Użytkownik - dane ogólne";
            // 
            // kLabel4
            // 
            this.kLabel4.AutoSize = true;
            this.kLabel4.Location = new System.Drawing.Point(8, 54);
            this.kLabel4.Name = "kLabel4";
            this.kLabel4.Size = new System.Drawing.Size(32, 16);
            this.kLabel4.TabIndex = 7;
            this.kLabel4.Text = "&Login";
            this.kLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kLabel3
            // 
            this.kLabel3.AutoSize = true;
            this.kLabel3.Location = new System.Drawing.Point(205, 54);
            this.kLabel3.Name = "kLabel3";
            this.kLabel3.Size = new System.Drawing.Size(33, 16);
            this.kLabel3.TabIndex = 6;
            this.kLabel3.Text = "&Hasło";
            this.kLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kLabel2
            // 
            this.kLabel2.AutoSize = true;
            this.kLabel2.Location = new System.Drawing.Point(205, 16);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.Size = new System.Drawing.Size(26, 16);
            this.kLabel2.TabIndex = 5;
            this.kLabel2.Text = "&Imię";
            this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kLabel1
            // 
            this.kLabel1.AutoSize = true;
            this.kLabel1.Location = new System.Drawing.Point(8, 17);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Size = new System.Drawing.Size(53, 16);
            this.kLabel1.TabIndex = 4;
            this.kLabel1.Text = "Naz&wisko";
            this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbLogin
            // 
            this.tbLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tbLogin.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkownicy, "W_UZYTK_SZCZEG.LOGIN"));
            this.tbLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tbLogin.Location = new System.Drawing.Point(8, 70);
            this.tbLogin.Mask = null;
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Required = false;
            this.tbLogin.Size = new System.Drawing.Size(177, 20);
            this.tbLogin.TabIndex = 2;
            this.tbLogin.Text = "";
            this.tbLogin.BackColorChanged += new System.EventHandler(this.tbLogin_BackColorChanged);
            this.tbLogin.TextChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // tbImie
            // 
            this.tbImie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tbImie.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkownicy, "W_UZYTK_SZCZEG.IMIE"));
            this.tbImie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tbImie.Location = new System.Drawing.Point(205, 33);
            this.tbImie.Mask = null;
            this.tbImie.Name = "tbImie";
            this.tbImie.Required = false;
            this.tbImie.Size = new System.Drawing.Size(177, 20);
            this.tbImie.TabIndex = 1;
            this.tbImie.Text = "";
            this.tbImie.TextChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // tbNazwisko
            // 
            this.tbNazwisko.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tbNazwisko.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkownicy, "W_UZYTK_SZCZEG.NAZWISKO"));
            this.tbNazwisko.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tbNazwisko.Location = new System.Drawing.Point(8, 33);
            this.tbNazwisko.Mask = null;
            this.tbNazwisko.Name = "tbNazwisko";
            this.tbNazwisko.Required = false;
            this.tbNazwisko.Size = new System.Drawing.Size(177, 20);
            this.tbNazwisko.TabIndex = 0;
            this.tbNazwisko.Text = "";
            this.tbNazwisko.TextChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // daUzytkSzczeg
            // 
            this.daUzytkSzczeg.InsertCommand = this.sqlInsertCommand1;
            this.daUzytkSzczeg.SelectCommand = this.sqlSelectCommand1;
            this.daUzytkSzczeg.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "W_UZYTK_SZCZEG", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                new System.Data.Common.DataColumnMapping("NAZWISKO", "NAZWISKO"),
                                                                                                                                new System.Data.Common.DataColumnMapping("IMIE", "IMIE"),
                                                                                                                                new System.Data.Common.DataColumnMapping("ADMINISTRATOR", "ADMINISTRATOR"),
                                                                                                                                new System.Data.Common.DataColumnMapping("LOGIN", "LOGIN"),
                                                                                                                                new System.Data.Common.DataColumnMapping("HASLO", "HASLO"),
                                                                                                                                new System.Data.Common.DataColumnMapping("AKTYWNY", "AKTYWNY"),
                                                                                                                                new System.Data.Common.DataColumnMapping("DATA_LOGOWANIA", "DATA_LOGOWANIA"),
                                                                                                                                new System.Data.Common.DataColumnMapping("ID_DRZEWA", "ID_DRZEWA"),
                                                                                                                                new System.Data.Common.DataColumnMapping("NAZWA_GRUPY", "NAZWA_GRUPY"),
                                                                                                                                new System.Data.Common.DataColumnMapping("ID_FIRMY", "ID_FIRMY"),
                                                                                                                                new System.Data.Common.DataColumnMapping("ID_UZYTKOWNIKA", "ID_UZYTKOWNIKA")})});
            this.daUzytkSzczeg.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[W_UZYTK_EDYCJA]";
            this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_UZYTKOWNIKA"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGIN", System.Data.SqlDbType.VarChar, 30, "LOGIN"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_HASLO", System.Data.SqlDbType.VarChar, 30, "HASLO"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_DRZEWA"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_FIRMY"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNY", System.Data.SqlDbType.VarChar, 1, "AKTYWNY"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30, "NAZWISKO"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20, "IMIE"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, "INSERT"));
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[W_UZYTK_SZCZEG]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[W_UZYTK_EDYCJA]";
            this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_UZYTKOWNIKA"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGIN", System.Data.SqlDbType.VarChar, 30, "LOGIN"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_HASLO", System.Data.SqlDbType.VarChar, 30, "HASLO"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_DRZEWA"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_FIRMY"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNY", System.Data.SqlDbType.VarChar, 1, "AKTYWNY"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30, "NAZWISKO"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20, "IMIE"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, "UPDATE"));
            // 
            // alUzytkownicy
            // 
            this.alUzytkownicy.Akcje.AddRange(new GalleLio.Actions.KAction[] {
            this.actZapisz,
            this.actAnuluj,
            this.actGrupyUzytkownikow,
            this.actZmienHaslo});
            // 
            // actGrupyUzytkownikow
            // 
            this.actGrupyUzytkownikow.ImageList = null;
            this.actGrupyUzytkownikow.Name = "actGrupyUzytkownikow";
            this.actGrupyUzytkownikow.Text = null;
            this.actGrupyUzytkownikow.OnExecute += new System.EventHandler(this.actGrupyUzytkownikow_OnExecute);
            this.actGrupyUzytkownikow.AddEventToControls();
            // 
            // actZapisz
            // 
            this.actZapisz.ImageList = null;
            this.actZapisz.Name = "actZapisz";
            this.actZapisz.Text = null;
            this.actZapisz.OnExecute += new System.EventHandler(this.actZapisz_OnExecute);
            this.actZapisz.AddEventToControls();
            // 
            // actAnuluj
            // 
            this.actAnuluj.ImageList = null;
            this.actAnuluj.Name = "actAnuluj";
            this.actAnuluj.Text = null;
            this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
            this.actAnuluj.AddEventToControls();
            // 
            // epUzytkownicy
            // 
            this.epUzytkownicy.ContainerControl = this;
            this.epUzytkownicy.DataMember = "";
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "workstation id=STACJA01;packet size=4096;user id=sa;data source=sqlserwer.example;persist secu" +
                "rity info=False;initial catalog=WZORAPLIKACJI_NET";
            // 
            // cmdUzytkPrawaPrzywroc
            // 
            this.cmdUzytkPrawaPrzywroc.CommandText = "dbo.[W_UZYTK_PRAWA_PRZYWROC]";
            this.cmdUzytkPrawaPrzywroc.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUzytkPrawaPrzywroc.Connection = this.sqlConnection1;
            this.cmdUzytkPrawaPrzywroc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUzytkPrawaPrzywroc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUzytkPrawaPrzywroc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // sbZmianaHasla
            // 
            this.alUzytkownicy.SetAkcja(this.sbZmianaHasla, this.actZmienHaslo);
            this.sbZmianaHasla.Location = new System.Drawing.Point(205, 69);
            this.sbZmianaHasla.Name = "sbZmianaHasla";
            this.alUzytkownicy.SetPrzypisujAtrybuty(this.sbZmianaHasla, false);
            this.sbZmianaHasla.TabIndex = 8;
            this.sbZmianaHasla.Text = "Zmień hasło";
            // 
            // actZmienHaslo
            // 
            this.actZmienHaslo.ImageIndex = 0;
            this.actZmienHaslo.ImageList = null;
            this.actZmienHaslo.Name = "actZmienHaslo";
            this.actZmienHaslo.Text = null;
            this.actZmienHaslo.OnExecute += new System.EventHandler(this.actZmienHaslo_OnExecute);
            this.actZmienHaslo.AddEventToControls();
            // 
            // Uzytkownicy
            // 
            this.Controls.Add(this.pnGlowny);
            this.Controls.Add(this.pnPrawyPodPrzyciski);
            this.Name = "Uzytkownicy";
            this.Size = new System.Drawing.Size(530, 324);
            this.pnPrawyPodPrzyciski.ResumeLayout(false);
            this.pnGlowny.ResumeLayout(false);
            this.gbDataLogowania.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsUzytkownicy)).EndInit();
            this.gbGrupa.ResumeLayout(false);
            this.gbDaneOgolne.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#region Akcje wywoływane przez kontrolki

		private void actZapisz_OnExecute(object sender, System.EventArgs e)
		{
			// Always asks for confirmation before saving.
			Zapisz(DialogResult.None);
		}

		private void actAnuluj_OnExecute(object sender, System.EventArgs e)
		{
			// Reverts the first row; a row still in Added state is detached, and Wyswietl then
			// rebuilds it in add mode with a new Guid.
			dsUzytkownicy.Tables[0].Rows[0].RejectChanges();

			Wyswietl(idUzytkownika, nazw, akcjaFormatki);

			UsunIkonkiBledow();
			WyszarzPrzyciski();
		}

		private void actGrupyUzytkownikow_OnExecute(object sender, System.EventArgs e)
		{
			// The picker returns a null ID_DRZEWA when nothing was chosen, and then the row is
			// left unchanged.
			FormGrupyUzytkownikow frmGrupaUz = new FormGrupyUzytkownikow((System.Data.SqlClient.SqlConnection)parametry.Odczytaj("CONNECTION"));
			frmGrupaUz.Wybierz();
			if (frmGrupaUz.OdczytajParametr("ID_DRZEWA") != null)
			{
				// The group id and name are written both to the row and to the box, so the change
				// is picked up by GetChanges and shown at once.
				dsUzytkownicy.W_UZYTK_SZCZEG.Rows[0]["ID_DRZEWA"] = new Guid(frmGrupaUz.OdczytajParametr("ID_DRZEWA").ToString());
				tbNazwaGrupy.Text = frmGrupaUz.OdczytajParametr("NAZWA").ToString();
				tbNazwaGrupy.Tag = frmGrupaUz.OdczytajParametr("NAZWA").ToString();
				dsUzytkownicy.Tables["W_UZYTK_SZCZEG"].Rows[0]["NAZWA_GRUPY"] = frmGrupaUz.OdczytajParametr("NAZWA").ToString();

			}
		}
		#endregion

		/// <summary>
		/// The id stored by Wyswietl; setting it changes which user Restore and the rights
		/// procedure use.
		/// </summary>
		public string IdUzytkownika
		{
			get { return idUzytkownika; }
			set { idUzytkownika = value; }
		}
		

		private void WyszarzPrzyciski()
		{
			this.btnZapisz.Enabled = false;
			this.btnAnuluj.Enabled = false;
		}

		private void UstawPrzyciski(object sender, System.EventArgs e)
		{
			this.btnZapisz.Enabled = true;
			this.btnAnuluj.Enabled = true;
		}

		/// <summary>
		/// Resets the colour whenever something recolours the locked login box, for example when
		/// required fields are marked.
		/// </summary>
		private void tbLogin_BackColorChanged(object sender, System.EventArgs e)
		{
			if (tbLogin.ReadOnly)
				tbLogin.BackColor = Colors.KolorPolaNieAktywnego;
		}

		private void actZmienHaslo_OnExecute(object sender, System.EventArgs e)
		{
			FormZmianaHaslaUzytkownika formZHasla = new FormZmianaHaslaUzytkownika();
			if (formZHasla.ShowDialog() == DialogResult.OK)
			{
				// The password is kept for validation and also written into the HASLO column of
				// the current row, so it is sent with the next update.
				haslo = formZHasla.Haslo;
				((DataRowView)this.BindingContext[dsUzytkownicy, "W_UZYTK_SZCZEG"].Current)["HASLO"] = haslo;
				formZHasla.Dispose();
				this.btnZapisz.Enabled = true;
				this.btnAnuluj.Enabled = true;
			}
		}
	}
}
