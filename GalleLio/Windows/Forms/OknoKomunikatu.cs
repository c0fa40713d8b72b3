/*
 * Shows modal message windows of three kinds (error, information, question) and returns the button
 * the user pressed as a DialogResult; error messages are also written to the database through the
 * W_BLEDY stored procedure. Each static Wyswietl overload builds a fresh form in the shared static
 * field oknoKomunikatu. It collapses unwanted button panels by setting their Height to 0, fills
 * the label and details box, then lets UstawRozmiarOkna size the form to the visible panels before
 * ShowDialog. The details handler toggles pnSzczegoly and reuses UstawRozmiarOkna, so it relies on
 * oknoKomunikatu still pointing at the shown form. ZapiszBlad runs before the form is shown, so a
 * logged SqlException appears in its own message box first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using GalleLio.WzorAplikacji_NET.WParametry_NET;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Okno do wyœwietlania komunikatw w systemie.
	/// </summary>
	/// <remarks>OknoKomunikatu jest trybu modalnego. Posiada dwie systemowe wersje.
	/// Pierwsza do wyœwietlania komunikatw typu b³¹d, druga do wyœwietlania informacji i uzyskania potwierdzenia.
	/// </remarks>
	public class OknoKomunikatu : KForm
	{
        /// <summary>
        /// Parametry do odczytu wersji aplikacji.
        /// </summary>
        private static Parametry parametry = Parametry.PodlaczInstancje();

        /// <summary>
        /// Definicja typu komunikatu.
        /// </summary>
        public enum Rodzaj
        {
            /// <summary>
            /// komunikat typu: b³¹d.
            /// </summary>
            Blad,
            /// <summary>
            /// informacja.
            /// </summary>
            Informacja,
            /// <summary>
            /// zapytanie.
            /// </summary>
            Pytanie
        }

		/// <summary>
		/// Bottom-docked panel with the read-only details text; Height 0 hides it and 100 shows it,
		/// toggled by actBladSzczegoly_OnExecute.
		/// </summary>
		private KPanel pnSzczegoly;
        /// <summary>
        /// Button panel for the error layout (OK, Przerwij, Szczegóły) used by the three-argument
        /// and Exception overloads.
        /// </summary>
        private KPanel pnBlad;
        /// <summary>
        /// Button panel for the question layout (Tak, Nie) used by the three-argument overload.
        /// </summary>
        private KPanel pnPytanie;
        /// <summary>
        /// Button panel for the information layout (a single OK) used by the three-argument
        /// overload.
        /// </summary>
        private KPanel pnInformacja;
        /// <summary>
        /// Buttons on the fixed panels close the modal dialog by their designer-set DialogResult:
        /// Nie gives No, Tak gives Yes, both OK buttons give OK.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnNie;
        private DevExpress.XtraEditors.SimpleButton btnTak;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnBladOK;
        /// <summary>
        /// Action list binding buttons to actions; of the actions below, only actBladSzczegoly has
        /// an OnExecute handler attached.
        /// </summary>
        private GalleLio.Actions.KActionList alAkcje;
        /// <summary>
        /// Action for the error OK button; no OnExecute handler is attached, so the button's own
        /// DialogResult closes the window.
        /// </summary>
        private GalleLio.Actions.KAction actBladOK;
        /// <summary>
        /// Shared action behind all three "Szczegóły &gt;&gt;" buttons (simpleButton1,
        /// sbSzczegoly1, sbSzczegoly2); runs actBladSzczegoly_OnExecute.
        /// </summary>
        private GalleLio.Actions.KAction actBladSzczegoly;
        private GalleLio.Actions.KAction actInformacjaOK;
        private GalleLio.Actions.KAction actPytanieTak;
        private GalleLio.Actions.KAction actPytanieNie;
        /// <summary>
        /// Multiline, read-only text box with vertical scroll bar that shows the detailed message
        /// inside pnSzczegoly.
        /// </summary>
        private GalleLio.Windows.Forms.KTextBox tbSzczegoly;
        /// <summary>
        /// Image list of 50x50 images loaded from resources, with white treated as transparent.
        /// </summary>
        private System.Windows.Forms.ImageList ilObrazki;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        /// <summary>
        /// "Szczegóły &gt;&gt;" button on pnBlad, bound to actBladSzczegoly rather than closing the
        /// dialog.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        /// <summary>
        /// Przerwij button on pnBlad; its DialogResult is Cancel.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnPrzerwij;

        /// <summary>
        /// Aktualnie wyswietlane okno komunikatu
        /// </summary>
        private static OknoKomunikatu oknoKomunikatu;
        /// <summary>
        /// Bottom-docked panel holding the configurable buttons of the five-argument overload; each
        /// button is shown or hidden to match the Przyciski value.
        /// </summary>
        private KPanel pnWszystkie;
        /// <summary>
        /// Configurable buttons: Przerwij returns Cancel, Nie returns No, Tak returns Yes, OK
        /// returns OK.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbPrzerwij1;
        private DevExpress.XtraEditors.SimpleButton sbNie1;
        private DevExpress.XtraEditors.SimpleButton sbTak1;
        private DevExpress.XtraEditors.SimpleButton sbOK1;
        private DevExpress.XtraEditors.SimpleButton sbCancel1;
        /// <summary>
        /// Fill-docked area with the main message label between two picture boxes; it takes
        /// whatever height the bottom-docked panels leave.
        /// </summary>
        private KPanel pnKomunikat;
        /// <summary>
        /// Label showing komunikatGlowny, centred both ways.
        /// </summary>
        private KLabel lbKomunikat;
        private KPictureBox pbPrawy;
        private KPictureBox pbLewy;
        /// <summary>
        /// Details toggle on pnWszystkie, bound to actBladSzczegoly.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbSzczegoly1;
        /// <summary>
        /// Separate bottom-docked panel for the SzczegolyKontynuujZakoncz layout, shown instead of
        /// pnWszystkie.
        /// </summary>
        private KPanel pnKontynuujZakoncz;
        /// <summary>
        /// Zakończ returns Cancel from the dialog.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbZakoncz;
        /// <summary>
        /// Details toggle for the Kontynuuj/Zakończ layout, bound to actBladSzczegoly.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbSzczegoly2;
        /// <summary>
        /// Kontynuuj returns OK from the dialog.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbKontynuuj;

        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Prywatny konstruktor, aby format klasy pozostal systemowy, a wiec ciagle wywolywalna statyczna metoda Wyswietla tworzy przy ka¿dym wywolaniu nowy obiekt klasy OknoKomunikatu
        /// tym samym wyswietlajac jedno okno po drugim.
        /// </summary>
        private OknoKomunikatu()
		{
			//
			// Wymagane dla obsugi projektanta
			//
			InitializeComponent();

            //schowaj panel szczegolow poniewaz wyswietlenie go nastepuje dopiero po zacisnieciu przycisku "Szczegoly >>"
            pnSzczegoly.Height = 0;
		}


        /// <summary>
        /// Wywola Komunikat typu Blad, Informacja lub Pytanie.
        /// System sam zapisuje wszystkie bledy w tabeli w bazie daynch i doczepia do nich aktualna wersje aplikacji. Wersja aplikacji pojawia sie w oknie rejestru bledow. Tam mozna wyswietlic szczegoly.
        /// </summary>
        /// <param name="komunikatGlowny">Krotki komunikat glowny</param>
        /// <param name="komunikatSzczegoly">Szczegolowy opis komunikatu glownego</param>
        /// <param name="rodzajKomunikatu">Rodzaj komunikatu</param>
        /// <returns>Rezultat DialogResult</returns>
        public static DialogResult Wyswietl(String komunikatGlowny, string komunikatSzczegoly, Rodzaj rodzajKomunikatu)
        {
            // Each call replaces the shared reference, so handlers and UstawRozmiarOkna always
            // work on the newest window.
            if (oknoKomunikatu != null) oknoKomunikatu = null; //aby wszystkie zasoby sie zwolnily
		    oknoKomunikatu = new OknoKomunikatu();

            //zapisz blad jesli rodzaj okna to blad
            if (rodzajKomunikatu == Rodzaj.Blad) ZapiszBlad(komunikatGlowny, komunikatSzczegoly);

			//wylacz formatowanie okna do momentu gdy kod wypelni je odpowiednimi wartociami
			oknoKomunikatu.SuspendLayout();       

			//schowaj wszystkie panele 
			oknoKomunikatu.pnBlad.Height = 0;
			// Every optional panel is collapsed first so that only the one chosen by the switch
			// below contributes to the height.
			oknoKomunikatu.pnInformacja.Height = 0;
			oknoKomunikatu.pnPytanie.Height = 0;
			oknoKomunikatu.pnSzczegoly.Height = 0;
            oknoKomunikatu.pnWszystkie.Height = 0;
            oknoKomunikatu.pnKontynuujZakoncz.Height = 0;
            oknoKomunikatu.pnKomunikat.Height = 100;

			//ustaw panel na widoczny
			switch(rodzajKomunikatu)
			{
				// Each kind gets a fixed caption and opens only its own 50-pixel button panel; a
				// Rodzaj value outside the three cases leaves every button panel at 0.
				case Rodzaj.Blad:
									oknoKomunikatu.Text = "Błąd";
									oknoKomunikatu.pnBlad.Height = 50;
									break;
				case Rodzaj.Informacja:
									oknoKomunikatu.Text = "Informacja";
									oknoKomunikatu.pnInformacja.Height = 50;
									break;
				case Rodzaj.Pytanie:
									oknoKomunikatu.Text = "Pytanie";
									oknoKomunikatu.pnPytanie.Height = 50;
									break;
			}

            // The details text is loaded even while pnSzczegoly is collapsed, so the toggle only
            // needs to change a height.
            oknoKomunikatu.lbKomunikat.Text = komunikatGlowny;
			oknoKomunikatu.tbSzczegoly.Text = komunikatSzczegoly;

			// With one 50-pixel panel open the window height becomes 100 + 50 = 150.
			UstawRozmiarOkna();

			//wlacz formatowanie
			oknoKomunikatu.ResumeLayout(false);            
            // ShowDialog refuses a form that is already visible, so any visible state is cleared
            // before showing it modally.
            if (oknoKomunikatu.Visible)
            {
                oknoKomunikatu.Visible = false;
                oknoKomunikatu.Close();
            }
            
            //wywo³aj okno gdzie komunikat sie automatycznie zaladuje informacjami ktore tu ustawilismy
            oknoKomunikatu.ShowDialog();
            // Set by whichever button closed the window; closing it with the title-bar button
            // gives Cancel.
            return oknoKomunikatu.DialogResult;
        }
        

        /// <summary>
        /// schowaj wszystkie przyciski
        /// </summary>
	    private static void schowajWszyskiePrzyciski()
	    {
	        // Hides only the buttons on pnWszystkie; the Kontynuuj/Zakończ buttons live on their
	        // own panel and are not touched here.
	        oknoKomunikatu.sbOK1.Visible = false;
	        oknoKomunikatu.sbCancel1.Visible = false;
            oknoKomunikatu.sbNie1.Visible = false;
            oknoKomunikatu.sbPrzerwij1.Visible = false;
            oknoKomunikatu.sbTak1.Visible = false;
            oknoKomunikatu.sbSzczegoly1.Visible = false;
	    }


        /// <summary> Funkcja metoda wywoluje komunikaty typu opisanego w parametrze rodzajKomunikatu
        /// przy pomocy jednego okna. Wybierane przyciski sa ustawiane od razu przy wywolaniu funkcji.
        /// </summary>
        /// <remarks>
        /// Przyciski sa widoczne lub nie i dzieki temu okienko "zwija" sie do widocznych przyciskow
        /// Szczegolny jest komunikat z przyciskami SzczegolyKontynuujZakoncz, wyswietlany na osobnym panelu.
        /// </remarks>
        /// <param name="komunikatGlowny">Krotki komunikat glowny</param>
        /// <param name="komunikatSzczegoly">Szczegolowy opis komunikatu glownego</param>
        /// <param name="rodzajKomunikatu">Rodzaj komunikatu</param>
        /// <param name="widocznePrzyciski">Widoczne przyciski programu</param>
        /// <param name="naglowek">Naglowek okna; jesli pusty, uzywany jest domyslny dla rodzaju komunikatu</param>
        /// <returns>Rezultat DialogResult</returns>
        public static DialogResult Wyswietl(String komunikatGlowny, string komunikatSzczegoly, Rodzaj rodzajKomunikatu, Przyciski widocznePrzyciski, String naglowek)
        {
            // Same per-call replacement of the shared window as in the three-argument overload.
            if (oknoKomunikatu != null) oknoKomunikatu = null; //aby wszystkie zasoby sie zwolnily
		    oknoKomunikatu = new OknoKomunikatu();

            //zapisz blad jesli rodzaj okna to blad
            if (rodzajKomunikatu == Rodzaj.Blad) ZapiszBlad(komunikatGlowny, komunikatSzczegoly);

			//wylacz formatowanie okna do momentu gdy kod wypelni je odpowiednimi wartociami
			oknoKomunikatu.SuspendLayout();       

			//schowaj wszystkie panele i domyslnie wlaczony ten zwykly
			oknoKomunikatu.pnBlad.Height = 0;
			// Unlike the other overloads, pnWszystkie starts open at 50 and all per-kind panels
			// stay closed; the button set is chosen by widocznePrzyciski instead of by
			// rodzajKomunikatu.
			oknoKomunikatu.pnInformacja.Height = 0;
			oknoKomunikatu.pnPytanie.Height = 0;
			oknoKomunikatu.pnSzczegoly.Height = 0;
            oknoKomunikatu.pnKontynuujZakoncz.Height = 0;
            oknoKomunikatu.pnWszystkie.Height = 50;
            oknoKomunikatu.pnKomunikat.Height = 100;

            // All configurable buttons must be hidden before the switch, because each case only
            // turns its own buttons on.
            schowajWszyskiePrzyciski();

            // A Przyciski value with no case leaves pnWszystkie open at 50 pixels with no button
            // visible.
            switch(widocznePrzyciski)
            {
                case Przyciski.OK:
                    oknoKomunikatu.sbOK1.Visible = true;
                    break;
                case Przyciski.OKPrzerwij:
                    oknoKomunikatu.sbOK1.Visible = true;
                    oknoKomunikatu.sbPrzerwij1.Visible = true;
                    break;
                case Przyciski.SzczegolyOKPrzerwij:
                    oknoKomunikatu.sbOK1.Visible = true;
                    oknoKomunikatu.sbPrzerwij1.Visible = true;
                    oknoKomunikatu.sbSzczegoly1.Visible = true;
                    break;
                case Przyciski.SzczegolyPrzerwij:
                    oknoKomunikatu.sbPrzerwij1.Visible = true;
                    oknoKomunikatu.sbSzczegoly1.Visible = true;
                    break;
                case Przyciski.TakNie:
                    oknoKomunikatu.sbTak1.Visible = true;
                    oknoKomunikatu.sbNie1.Visible = true;
                    break;
                // This layout swaps panels: pnWszystkie closes and pnKontynuujZakoncz opens, so
                // the height stays 100 + 50 = 150.
                case Przyciski.SzczegolyKontynuujZakoncz:
                    oknoKomunikatu.pnWszystkie.Height = 0;
                    oknoKomunikatu.pnKontynuujZakoncz.Height = 50;
                    //wld przyciski kotynuuj, zakoncz aplikacje i szczegoly
                    oknoKomunikatu.sbKontynuuj.Visible = true;
                    oknoKomunikatu.sbZakoncz.Visible = true;
                    break;
            }

            //jesli chce wyswietlic naglowek komunikatu o innym tekscie niz domyslny to na poczatku to oznaczam i poda go jako parametr typu String
            //jesli nie to domniemany

            if ((naglowek == null) || (naglowek == ""))
            {
                //ustaw panel na widoczny
                switch (rodzajKomunikatu)
                {
                    // The default caption depends only on rodzajKomunikatu; for a non-null,
                    // non-empty naglowek the given text is used as is.
                    case Rodzaj.Blad:
                        oknoKomunikatu.Text = "Błąd";
                        break;
                    case Rodzaj.Informacja:
                        oknoKomunikatu.Text = "Informacja";
                        break;
                    case Rodzaj.Pytanie:
                        oknoKomunikatu.Text = "Pytanie";
                        break;
                }
            }
            else
                oknoKomunikatu.Text = naglowek;

			oknoKomunikatu.lbKomunikat.Text = komunikatGlowny;
			oknoKomunikatu.tbSzczegoly.Text = komunikatSzczegoly;

			// Sums the panel heights set above; for example OK with details closed gives 150, and
			// opening details adds 100 for 250.
			UstawRozmiarOkna();

			//wlacz formatowanie
			oknoKomunikatu.ResumeLayout(false);            
            if (oknoKomunikatu.Visible)
            {
                oknoKomunikatu.Visible = false;
                oknoKomunikatu.Close();
            }
            
            //wywo³aj okno gdzie komunikat sie automatycznie zaladuje znformacjami ktore tu ustawilismy
            oknoKomunikatu.ShowDialog();
            return oknoKomunikatu.DialogResult;
        }

        /// <summary>
        /// Prosta metoda wyuswietlajaca komunikat typu Exception image generowany przy bledach
        /// </summary>
        /// <remarks>
        /// Jest to komunikat z dostepnym detail dla kazdego bledu. Tresc tego bledu jest zapisywana w rejestrze bledow.
        /// </remarks>
        /// <param name="komunikatGlowny">Krotki komunikat glowny</param>
        /// <param name="ex">Obiekt typu Exception. Zawiera peï¿½ny komunikat bï¿½eda. </param>
        /// <returns>typ</returns>
        public static DialogResult Wyswietl(String komunikatGlowny, Exception ex)
        {
            // Always treated as an error: the exception is logged and the error panel is used
            // regardless of anything else.
            if (oknoKomunikatu != null) oknoKomunikatu = null; //aby wszystkie zasoby sie zwolnily
		    oknoKomunikatu = new OknoKomunikatu();

            // A null main message becomes empty so the logged text is "  " followed by ex.Message;
            // ex itself must not be null, since its members are read directly.
            if (komunikatGlowny == null) komunikatGlowny = "";
            // The stack trace goes to @P_MIEJSCE and the combined message to @P_KOMUNIKAT.
            ZapiszBlad(ex.StackTrace, komunikatGlowny + "  " + ex.Message);

			//wylacz formatowanie okna do momentu gdy kod wypelni je odpowiednimi wartociami
			oknoKomunikatu.SuspendLayout();       

			//schowaj wszystkie panele i ustaw Blad jako domyslny
			oknoKomunikatu.pnBlad.Height = 0;
			oknoKomunikatu.pnInformacja.Height = 0;
			oknoKomunikatu.pnPytanie.Height = 0;
			oknoKomunikatu.pnSzczegoly.Height = 0;
            oknoKomunikatu.pnWszystkie.Height = 0;
            oknoKomunikatu.pnKontynuujZakoncz.Height = 0;
            oknoKomunikatu.pnKomunikat.Height = 100;

			//ustaw panel na widoczny dla bledu typu Exception jako blad
			oknoKomunikatu.Text = "Błąd";
			oknoKomunikatu.pnBlad.Height = 50;
			
			oknoKomunikatu.lbKomunikat.Text = komunikatGlowny;
			// The details box shows only ex.Message, not the stack trace that was logged.
			oknoKomunikatu.tbSzczegoly.Text = ex.Message;

			UstawRozmiarOkna();

			//wlacz formatowanie
			oknoKomunikatu.ResumeLayout(false);            
            if (oknoKomunikatu.Visible)
            {
                oknoKomunikatu.Visible = false;
                oknoKomunikatu.Close();
            }
            
            //wywo³aj okno gdzie komunikat sie automatycznie zaladuje znformacjami ktore tu ustawilismy
            oknoKomunikatu.ShowDialog();
            return oknoKomunikatu.DialogResult;
        }


        /// <summary>
        /// Inserts one error record through the W_BLEDY stored procedure, using a new GUID as its
        /// identifier and the application version read from parametry.
        /// </summary>
        private static void ZapiszBlad(String miejsce, String komunikatSzczegoly)
        {
            SqlCommand SqlCommand1 = new SqlCommand();
            SqlCommand1.CommandText = "dbo.[W_BLEDY]";
            SqlCommand1.CommandType = System.Data.CommandType.StoredProcedure;

            // Without a CONNECTION_STRING parameter the command keeps no connection, and the check
            // further down skips the database call entirely.
            if (parametry.Odczytaj("CONNECTION_STRING") != null) SqlCommand1.Connection = new SqlConnection(parametry.Odczytaj("CONNECTION_STRING").ToString());            

            // The return value is declared so the procedure's integer result can be captured; it
            // is not read afterwards.
            SqlCommand1.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            SqlCommand1.Parameters.Add(new SqlParameter("@P_ID_BLEDU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // Column sizes limit the text: 256 characters for the place, 4000 for the message, 12
            // for the version.
            SqlCommand1.Parameters.Add(new SqlParameter("@P_MIEJSCE", System.Data.SqlDbType.VarChar, 256));
            SqlCommand1.Parameters.Add(new SqlParameter("@P_KOMUNIKAT", System.Data.SqlDbType.VarChar, 4000));
            SqlCommand1.Parameters.Add(new SqlParameter("@P_WERSJA", System.Data.SqlDbType.VarChar, 12));

            SqlCommand1.Parameters["@P_ID_BLEDU"].Value = Guid.NewGuid();
            SqlCommand1.Parameters["@P_MIEJSCE"].Value = miejsce;
            SqlCommand1.Parameters["@P_KOMUNIKAT"].Value = komunikatSzczegoly;

            // A missing or DBNull version is stored as DBNull.
            if ((parametry.Odczytaj("WERSJA_APLIKACJI") != null) && (parametry.Odczytaj("WERSJA_APLIKACJI") != System.DBNull.Value))
                SqlCommand1.Parameters["@P_WERSJA"].Value = parametry.Odczytaj("WERSJA_APLIKACJI").ToString();
            else
                SqlCommand1.Parameters["@P_WERSJA"].Value = System.DBNull.Value;



            if (SqlCommand1.Connection != null)
            {
                try
                {
                    // Opens the connection only if it is not already open, then runs the procedure
                    // once.
                    if (SqlCommand1.Connection.State != System.Data.ConnectionState.Open) SqlCommand1.Connection.Open();
                    SqlCommand1.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    // A database error is shown to the user in a plain message box instead of
                    // being rethrown, so the caller's message window still appears afterwards.
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    // Runs whether or not the insert succeeded, so the connection is always closed
                    // after a call that had one.
                    SqlCommand1.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Posprz¹tanie po zasobach.
        /// </summary>
        /// <param name="disposing">Zwalnia wszystkie u¿ywane zasoby.</param>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components only when called from Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Kod generowany przez Projektanta formularzy systemu Windows
		/// <summary>
		/// Wymagana metoda obsugi projektanta. Nie naley modyfikowa
		/// jej zawartoci w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OknoKomunikatu));
            this.pnSzczegoly = new GalleLio.Windows.Forms.KPanel();
            this.tbSzczegoly = new GalleLio.Windows.Forms.KTextBox();
            this.pnBlad = new GalleLio.Windows.Forms.KPanel();
            this.btnPrzerwij = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnBladOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnPytanie = new GalleLio.Windows.Forms.KPanel();
            this.btnNie = new DevExpress.XtraEditors.SimpleButton();
            this.btnTak = new DevExpress.XtraEditors.SimpleButton();
            this.pnInformacja = new GalleLio.Windows.Forms.KPanel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.alAkcje = new GalleLio.Actions.KActionList(this.components);
            this.actBladSzczegoly = new GalleLio.Actions.KAction();
            this.actBladOK = new GalleLio.Actions.KAction();
            this.actInformacjaOK = new GalleLio.Actions.KAction();
            this.actPytanieTak = new GalleLio.Actions.KAction();
            this.actPytanieNie = new GalleLio.Actions.KAction();
            this.sbPrzerwij1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbSzczegoly1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbNie1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbTak1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbOK1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbCancel1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbZakoncz = new DevExpress.XtraEditors.SimpleButton();
            this.sbSzczegoly2 = new DevExpress.XtraEditors.SimpleButton();
            this.sbKontynuuj = new DevExpress.XtraEditors.SimpleButton();
            this.ilObrazki = new System.Windows.Forms.ImageList(this.components);
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.pnWszystkie = new GalleLio.Windows.Forms.KPanel();
            this.pnKomunikat = new GalleLio.Windows.Forms.KPanel();
            this.lbKomunikat = new GalleLio.Windows.Forms.KLabel();
            this.pbPrawy = new GalleLio.Windows.Forms.KPictureBox();
            this.pbLewy = new GalleLio.Windows.Forms.KPictureBox();
            this.pnKontynuujZakoncz = new GalleLio.Windows.Forms.KPanel();
            this.pnSzczegoly.SuspendLayout();
            this.pnBlad.SuspendLayout();
            this.pnPytanie.SuspendLayout();
            this.pnInformacja.SuspendLayout();
            this.pnWszystkie.SuspendLayout();
            this.pnKomunikat.SuspendLayout();
            this.pnKontynuujZakoncz.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            // 
            // pnSzczegoly
            // 
            this.pnSzczegoly.Controls.Add(this.tbSzczegoly);
            this.pnSzczegoly.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnSzczegoly.Location = new System.Drawing.Point(0, 331);
            this.pnSzczegoly.Name = "pnSzczegoly";
            this.pnSzczegoly.Size = new System.Drawing.Size(394, 100);
            this.pnSzczegoly.TabIndex = 3;
            // 
            // tbSzczegoly
            // 
            this.tbSzczegoly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tbSzczegoly.Location = new System.Drawing.Point(8, 8);
            this.tbSzczegoly.Mask = null;
            this.tbSzczegoly.Multiline = true;
            this.tbSzczegoly.Name = "tbSzczegoly";
            this.tbSzczegoly.ReadOnly = true;
            this.tbSzczegoly.Required = false;
            this.tbSzczegoly.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSzczegoly.Size = new System.Drawing.Size(376, 80);
            this.tbSzczegoly.TabIndex = 0;
            this.tbSzczegoly.Text = "";
            // 
            // pnBlad
            // 
            this.pnBlad.Controls.Add(this.btnPrzerwij);
            this.pnBlad.Controls.Add(this.simpleButton1);
            this.pnBlad.Controls.Add(this.btnBladOK);
            this.pnBlad.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBlad.Location = new System.Drawing.Point(0, 281);
            this.pnBlad.Name = "pnBlad";
            this.pnBlad.Size = new System.Drawing.Size(394, 50);
            this.pnBlad.TabIndex = 2;
            // 
            // btnPrzerwij
            // 
            this.alAkcje.SetAkcja(this.btnPrzerwij, null);
            this.btnPrzerwij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPrzerwij.ImageIndex = 1;
            this.btnPrzerwij.Location = new System.Drawing.Point(296, 12);
            this.btnPrzerwij.Name = "btnPrzerwij";
            this.alAkcje.SetPrzypisujAtrybuty(this.btnPrzerwij, false);
            this.btnPrzerwij.Size = new System.Drawing.Size(90, 25);
            this.btnPrzerwij.TabIndex = 3;
            this.btnPrzerwij.Text = "&Przerwij";
            // 
            // simpleButton1
            // 
            this.alAkcje.SetAkcja(this.simpleButton1, this.actBladSzczegoly);
            this.simpleButton1.Location = new System.Drawing.Point(8, 13);
            this.simpleButton1.Name = "simpleButton1";
            this.alAkcje.SetPrzypisujAtrybuty(this.simpleButton1, false);
            this.simpleButton1.Size = new System.Drawing.Size(90, 25);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "Szczegóły >>";
            // 
            // btnBladOK
            // 
            this.alAkcje.SetAkcja(this.btnBladOK, null);
            this.btnBladOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnBladOK.ImageIndex = 1;
            this.btnBladOK.Location = new System.Drawing.Point(200, 12);
            this.btnBladOK.Name = "btnBladOK";
            this.alAkcje.SetPrzypisujAtrybuty(this.btnBladOK, false);
            this.btnBladOK.Size = new System.Drawing.Size(90, 25);
            this.btnBladOK.TabIndex = 0;
            this.btnBladOK.Text = "&OK";
            // 
            // pnPytanie
            // 
            this.pnPytanie.Controls.Add(this.btnNie);
            this.pnPytanie.Controls.Add(this.btnTak);
            this.pnPytanie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnPytanie.Location = new System.Drawing.Point(0, 231);
            this.pnPytanie.Name = "pnPytanie";
            this.pnPytanie.Size = new System.Drawing.Size(394, 50);
            this.pnPytanie.TabIndex = 1;
            // 
            // btnNie
            // 
            this.alAkcje.SetAkcja(this.btnNie, null);
            this.btnNie.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNie.ImageIndex = 0;
            this.btnNie.Location = new System.Drawing.Point(296, 12);
            this.btnNie.Name = "btnNie";
            this.alAkcje.SetPrzypisujAtrybuty(this.btnNie, false);
            this.btnNie.Size = new System.Drawing.Size(90, 25);
            this.btnNie.TabIndex = 0;
            this.btnNie.Text = "&Nie";
            // 
            // btnTak
            // 
            this.alAkcje.SetAkcja(this.btnTak, null);
            this.btnTak.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnTak.ImageIndex = 1;
            this.btnTak.Location = new System.Drawing.Point(200, 12);
            this.btnTak.Name = "btnTak";
            this.alAkcje.SetPrzypisujAtrybuty(this.btnTak, false);
            this.btnTak.Size = new System.Drawing.Size(90, 25);
            this.btnTak.TabIndex = 1;
            this.btnTak.Text = "&Tak";
            // 
            // pnInformacja
            // 
            this.pnInformacja.Controls.Add(this.btnOK);
            this.pnInformacja.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnInformacja.Location = new System.Drawing.Point(0, 181);
            this.pnInformacja.Name = "pnInformacja";
            this.pnInformacja.Size = new System.Drawing.Size(394, 50);
            this.pnInformacja.TabIndex = 0;
            // 
            // btnOK
            // 
            this.alAkcje.SetAkcja(this.btnOK, null);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageIndex = 1;
            this.btnOK.Location = new System.Drawing.Point(296, 12);
            this.btnOK.Name = "btnOK";
            this.alAkcje.SetPrzypisujAtrybuty(this.btnOK, false);
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            // 
            // alAkcje
            // 
            this.alAkcje.Akcje.AddRange(new GalleLio.Actions.KAction[] {
                                                                        this.actBladOK,
                                                                        this.actBladSzczegoly,
                                                                        this.actInformacjaOK,
                                                                        this.actPytanieTak,
                                                                        this.actPytanieNie});
            // 
            // actBladSzczegoly
            // 
            this.actBladSzczegoly.ImageList = null;
            this.actBladSzczegoly.Name = "actBladSzczegoly";
            this.actBladSzczegoly.Text = null;
            this.actBladSzczegoly.OnExecute += new System.EventHandler(this.actBladSzczegoly_OnExecute);
            this.actBladSzczegoly.AddEventToControls();
            // 
            // actBladOK
            // 
            this.actBladOK.ImageList = null;
            this.actBladOK.Name = "actBladOK";
            this.actBladOK.Text = null;
            this.actBladOK.AddEventToControls();
            // 
            // actInformacjaOK
            // 
            this.actInformacjaOK.ImageList = null;
            this.actInformacjaOK.Name = "actInformacjaOK";
            this.actInformacjaOK.Text = null;
            this.actInformacjaOK.AddEventToControls();
            // 
            // actPytanieTak
            // 
            this.actPytanieTak.ImageList = null;
            this.actPytanieTak.Name = "actPytanieTak";
            this.actPytanieTak.Text = null;
            this.actPytanieTak.AddEventToControls();
            // 
            // actPytanieNie
            // 
            this.actPytanieNie.ImageList = null;
            this.actPytanieNie.Name = "actPytanieNie";
            this.actPytanieNie.Text = null;
            this.actPytanieNie.AddEventToControls();
            // 
            // sbPrzerwij1
            // 
            this.alAkcje.SetAkcja(this.sbPrzerwij1, null);
            this.sbPrzerwij1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbPrzerwij1.ImageIndex = 1;
            this.sbPrzerwij1.Location = new System.Drawing.Point(296, 13);
            this.sbPrzerwij1.Name = "sbPrzerwij1";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbPrzerwij1, false);
            this.sbPrzerwij1.Size = new System.Drawing.Size(90, 25);
            this.sbPrzerwij1.TabIndex = 5;
            this.sbPrzerwij1.Text = "&Przerwij";
            // 
            // sbSzczegoly1
            // 
            this.alAkcje.SetAkcja(this.sbSzczegoly1, this.actBladSzczegoly);
            this.sbSzczegoly1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbSzczegoly1.Location = new System.Drawing.Point(8, 13);
            this.sbSzczegoly1.Name = "sbSzczegoly1";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbSzczegoly1, false);
            this.sbSzczegoly1.Size = new System.Drawing.Size(90, 25);
            this.sbSzczegoly1.TabIndex = 4;
            this.sbSzczegoly1.Text = "Szczegóły >>";
            // 
            // sbNie1
            // 
            this.alAkcje.SetAkcja(this.sbNie1, null);
            this.sbNie1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbNie1.DialogResult = System.Windows.Forms.DialogResult.No;
            this.sbNie1.ImageIndex = 0;
            this.sbNie1.Location = new System.Drawing.Point(296, 13);
            this.sbNie1.Name = "sbNie1";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbNie1, false);
            this.sbNie1.Size = new System.Drawing.Size(90, 25);
            this.sbNie1.TabIndex = 2;
            this.sbNie1.Text = "&Nie";
            // 
            // sbTak1
            // 
            this.alAkcje.SetAkcja(this.sbTak1, null);
            this.sbTak1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbTak1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.sbTak1.ImageIndex = 1;
            this.sbTak1.Location = new System.Drawing.Point(200, 13);
            this.sbTak1.Name = "sbTak1";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbTak1, false);
            this.sbTak1.Size = new System.Drawing.Size(90, 25);
            this.sbTak1.TabIndex = 3;
            this.sbTak1.Text = "&Tak";
            // 
            // sbOK1
            // 
            this.alAkcje.SetAkcja(this.sbOK1, null);
            this.sbOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbOK1.ImageIndex = 1;
            this.sbOK1.Location = new System.Drawing.Point(200, 13);
            this.sbOK1.Name = "sbOK1";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbOK1, false);
            this.sbOK1.Size = new System.Drawing.Size(90, 25);
            this.sbOK1.TabIndex = 0;
            this.sbOK1.Text = "&OK";
            // 
            // sbCancel1
            // 
            this.alAkcje.SetAkcja(this.sbCancel1, null);
            this.sbCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbCancel1.ImageIndex = 1;
            this.sbCancel1.Location = new System.Drawing.Point(296, 13);
            this.sbCancel1.Name = "sbCancel1";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbCancel1, false);
            this.sbCancel1.Size = new System.Drawing.Size(90, 25);
            this.sbCancel1.TabIndex = 5;
            this.sbCancel1.Text = "&Przerwij";
            // 
            // sbZakoncz
            // 
            this.alAkcje.SetAkcja(this.sbZakoncz, null);
            this.sbZakoncz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbZakoncz.ImageIndex = 1;
            this.sbZakoncz.Location = new System.Drawing.Point(296, 13);
            this.sbZakoncz.Name = "sbZakoncz";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbZakoncz, false);
            this.sbZakoncz.Size = new System.Drawing.Size(90, 25);
            this.sbZakoncz.TabIndex = 5;
            this.sbZakoncz.Text = "&Zakończ";
            // 
            // sbSzczegoly2
            // 
            this.alAkcje.SetAkcja(this.sbSzczegoly2, this.actBladSzczegoly);
            this.sbSzczegoly2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbSzczegoly2.Location = new System.Drawing.Point(8, 13);
            this.sbSzczegoly2.Name = "sbSzczegoly2";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbSzczegoly2, false);
            this.sbSzczegoly2.Size = new System.Drawing.Size(90, 25);
            this.sbSzczegoly2.TabIndex = 4;
            this.sbSzczegoly2.Text = "Szczegóły >>";
            // 
            // sbKontynuuj
            // 
            this.alAkcje.SetAkcja(this.sbKontynuuj, null);
            this.sbKontynuuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbKontynuuj.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbKontynuuj.ImageIndex = 1;
            this.sbKontynuuj.Location = new System.Drawing.Point(200, 13);
            this.sbKontynuuj.Name = "sbKontynuuj";
            this.alAkcje.SetPrzypisujAtrybuty(this.sbKontynuuj, false);
            this.sbKontynuuj.Size = new System.Drawing.Size(90, 25);
            this.sbKontynuuj.TabIndex = 3;
            this.sbKontynuuj.Text = "&Kontynuuj";
            // 
            // ilObrazki
            // 
            this.ilObrazki.ImageSize = new System.Drawing.Size(50, 50);
            this.ilObrazki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilObrazki.ImageStream")));
            this.ilObrazki.TransparentColor = System.Drawing.Color.White;
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "workstation id=STACJA1;packet size=4096;user id=uzytkownik1;data source=dbserver.example;persis" +
                "t security info=False;initial catalog=BazaDanych";
            // 
            // pnWszystkie
            // 
            this.pnWszystkie.Controls.Add(this.sbPrzerwij1);
            this.pnWszystkie.Controls.Add(this.sbSzczegoly1);
            this.pnWszystkie.Controls.Add(this.sbNie1);
            this.pnWszystkie.Controls.Add(this.sbTak1);
            this.pnWszystkie.Controls.Add(this.sbOK1);
            this.pnWszystkie.Controls.Add(this.sbCancel1);
            this.pnWszystkie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnWszystkie.Location = new System.Drawing.Point(0, 131);
            this.pnWszystkie.Name = "pnWszystkie";
            this.pnWszystkie.Size = new System.Drawing.Size(394, 50);
            this.pnWszystkie.TabIndex = 6;
            // 
            // pnKomunikat
            // 
            this.pnKomunikat.Controls.Add(this.lbKomunikat);
            this.pnKomunikat.Controls.Add(this.pbPrawy);
            this.pnKomunikat.Controls.Add(this.pbLewy);
            this.pnKomunikat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnKomunikat.Location = new System.Drawing.Point(0, 0);
            this.pnKomunikat.Name = "pnKomunikat";
            this.pnKomunikat.Size = new System.Drawing.Size(394, 81);
            this.pnKomunikat.TabIndex = 7;
            // 
            // lbKomunikat
            // 
            this.lbKomunikat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbKomunikat.Location = new System.Drawing.Point(100, 0);
            this.lbKomunikat.Name = "lbKomunikat";
            this.lbKomunikat.Size = new System.Drawing.Size(194, 81);
            this.lbKomunikat.TabIndex = 8;
            this.lbKomunikat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbPrawy
            // 
            this.pbPrawy.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbPrawy.Location = new System.Drawing.Point(294, 0);
            this.pbPrawy.Name = "pbPrawy";
            this.pbPrawy.Size = new System.Drawing.Size(100, 81);
            this.pbPrawy.TabIndex = 7;
            this.pbPrawy.TabStop = false;
            // 
            // pbLewy
            // 
            this.pbLewy.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbLewy.Location = new System.Drawing.Point(0, 0);
            this.pbLewy.Name = "pbLewy";
            this.pbLewy.Size = new System.Drawing.Size(100, 81);
            this.pbLewy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLewy.TabIndex = 6;
            this.pbLewy.TabStop = false;
            // 
            // pnKontynuujZakoncz
            // 
            this.pnKontynuujZakoncz.Controls.Add(this.sbZakoncz);
            this.pnKontynuujZakoncz.Controls.Add(this.sbSzczegoly2);
            this.pnKontynuujZakoncz.Controls.Add(this.sbKontynuuj);
            this.pnKontynuujZakoncz.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnKontynuujZakoncz.Location = new System.Drawing.Point(0, 81);
            this.pnKontynuujZakoncz.Name = "pnKontynuujZakoncz";
            this.pnKontynuujZakoncz.Size = new System.Drawing.Size(394, 50);
            this.pnKontynuujZakoncz.TabIndex = 8;
            // 
            // OknoKomunikatu
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(394, 431);
            this.Controls.Add(this.pnKomunikat);
            this.Controls.Add(this.pnKontynuujZakoncz);
            this.Controls.Add(this.pnWszystkie);
            this.Controls.Add(this.pnInformacja);
            this.Controls.Add(this.pnPytanie);
            this.Controls.Add(this.pnBlad);
            this.Controls.Add(this.pnSzczegoly);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 100);
            this.Name = "OknoKomunikatu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Komunikat";
            this.ZapisujPolozenie = false;
            this.Load += new System.EventHandler(this.OknoKomunikatu_Load);
            this.pnSzczegoly.ResumeLayout(false);
            this.pnBlad.ResumeLayout(false);
            this.pnPytanie.ResumeLayout(false);
            this.pnInformacja.ResumeLayout(false);
            this.pnWszystkie.ResumeLayout(false);
            this.pnKomunikat.ResumeLayout(false);
            this.pnKontynuujZakoncz.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Metoda wyliczajaca rozmiar okna. Jest wywolywana po kazdym ustawieniu przyciskow, obrazkow, tekstow.
        /// </summary>
        private static void UstawRozmiarOkna()
        {
            // The fixed 100 covers the message area and window frame; each bottom-docked panel
            // adds its current height, whether 0, 50 or 100.
            int wysokosc = 100;

            wysokosc += oknoKomunikatu.pnInformacja.Height;
            wysokosc += oknoKomunikatu.pnPytanie.Height;
            wysokosc += oknoKomunikatu.pnBlad.Height;
            wysokosc += oknoKomunikatu.pnSzczegoly.Height;
            wysokosc += oknoKomunikatu.pnKontynuujZakoncz.Height;
            wysokosc += oknoKomunikatu.pnWszystkie.Height;

            // The form's minimum and maximum sizes keep the result between 100 and 600 pixels.
            oknoKomunikatu.Height = wysokosc;
            oknoKomunikatu.Refresh();
        }


        /// <summary>Przyjmuje 6 rodzajow widocznych przyciskow.
        /// </summary>
        public enum Przyciski
        {
            /// <summary>
            /// Przycisk typu OK (wyswietla tylko przycisk OK);
            /// </summary>
            OK,
            /// <summary>
            /// Przycisk typu Tak/Nie (wyswietla tylko przyciski Tak I Nie);
            /// </summary>
            TakNie,
            /// <summary>
            /// Przycisk typu OK Przerwij (wyswietla tylko przyciski OK i Przerwij);
            /// </summary>
            OKPrzerwij,
            /// <summary>
            /// Przycisk typu OK Przerwij Szczegoly (wyswietla tylko przyciski OK, Przerwij i Szczegoly);
            /// </summary>
            SzczegolyOKPrzerwij,
            /// <summary>
            /// Przycisk typu Przerwij Szczegoly (wyswietla tylko przyciski Przerwij i Szczegoly);
            /// </summary>
            SzczegolyPrzerwij,
            /// <summary>
            /// Przycisk typu Szczegoly Zakoncz Kontynuuj
            /// </summary>
            SzczegolyKontynuujZakoncz

        }

        /// <summary>
        /// Zdarzenie wywoływane przy naciśnięciu przycisku szczegóły.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie (akcja).</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private void actBladSzczegoly_OnExecute(object sender, EventArgs e)
        {
            // Uses the shared static reference for layout suspension but the instance's own panel
            // for the height; both refer to the same window while it is shown modally.
            oknoKomunikatu.SuspendLayout();

            // Toggles between collapsed (0) and expanded (100), so repeated clicks alternate the
            // window between, for example, 150 and 250 pixels.
            if (pnSzczegoly.Height == 0) pnSzczegoly.Height = 100;
            else pnSzczegoly.Height = 0;

            // Recomputes the window height so the details panel grows or shrinks the dialog
            // instead of squeezing the message area.
            UstawRozmiarOkna();

            oknoKomunikatu.ResumeLayout(false);

        }

        /// <summary>
        /// Attached to the form's Load event but empty, because every Wyswietl overload fills the
        /// window before calling ShowDialog.
        /// </summary>
        private void OknoKomunikatu_Load(object sender, EventArgs e)
        {

        }
	}
}
