/*
 * Restores a SQL Server database from a backup file and sets up an application login for it, and
 * separately edits an INI-style text file one line at a time. On the "Baza" tab, each database
 * method rebuilds the shared connStr from the connection text boxes before it connects. A
 * successful restore is followed by four steps in a fixed order: create the login, drop any
 * same-named database user, re-add that user, then grant db_owner. On the "Ini" tab, lines live in
 * lbTresc and each edit goes through FormSzyfrowanieSzczegoly with the chosen algorithm and
 * password. The fields otwartyPlik, zmieniony and akcja track the open file, unsaved changes and
 * new-versus-edit mode, and they decide which save buttons are enabled and when the user is asked
 * to save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using GalleLio;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET;

using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using static KOLKaP_Admin.Szyfrowanie;

namespace KOLKaP_Admin
{
	/// <summary>
	/// Main window of the tool. It uses imageList, which is not declared in this class and so comes
	/// from the KForm base, for its button icons.
	/// </summary>
	public class FormGlowna : KForm
	{
		/// <summary>
		/// Holds the last connection string built. It is overwritten by every database method, and
		/// TestujPolaczenie shows it in its failure message.
		/// </summary>
		private string connStr;
		/// <summary>
		/// These four properties read the text boxes live and untrimmed, so every call sees the
		/// current input, including any spaces.
		/// </summary>
		private string serwer { get { return teSerwer.Text; } }
		private string login { get { return teLogin.Text; } }
		private string baza { get { return teBaza.Text; } }
		private string haslo { get { return teHaslo.Text; } }

		/// <summary>
		/// Application login data. Both password boxes must match exactly, case-sensitively, before
		/// a login is created.
		/// </summary>
		private string loginAplikacji { get { return teAplikacjaLogin.Text; } }
		private string hasloAplikacji { get { return teAplikacjaHaslo.Text; } }
		private string hasloAplikacji2 { get { return teAplikacjaHaslo2.Text; } }

		/// <summary>
		/// Logical file names read from RESTORE FILELISTONLY and used in the MOVE clauses. A value
		/// stays from an earlier restore if a later backup has no row of that type.
		/// </summary>
		private string logicznyDane;
		private string logicznyLog;

		private DevExpress.XtraEditors.TextEdit teBackup;
		private DevExpress.XtraEditors.SimpleButton sbOdtworzBaze;
		private DevExpress.XtraEditors.TextEdit teData;
		private DevExpress.XtraEditors.TextEdit teLog;
		private DevExpress.XtraEditors.SimpleButton sbLog;
		private DevExpress.XtraEditors.SimpleButton sbData;
		private KLabel kLabel1;
		private KLabel lblData;
		private KLabel kLabel3;
		private KPanel pnDolny;
		private DevExpress.XtraEditors.TextEdit teBaza;
		private DevExpress.XtraEditors.TextEdit teSerwer;
		private KLabel kLabel2;
		private KLabel kLabel4;
		private KGroupBox gbPolaczenie;
		private DevExpress.XtraEditors.TextEdit teHaslo;
		private KLabel kLabel5;
		private KLabel kLabel6;
		private KGroupBox gbOdtwarzanie;
		private DevExpress.XtraEditors.SimpleButton sbTestuj;
		private DevExpress.XtraEditors.TextEdit teLogin;
		private KGroupBox gbWersje;
		private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski pnPrzyciskiWersje;
		private GridControl gcWersje;
		private GridView gvListyPlac;
		private SqlCommand cmdKonfiguracjaPersonel;
		private SqlCommand cmdKonfiguracjaPersonelBatch;
		private DevExpress.XtraEditors.SimpleButton sbBackup;
		private DsAdmin dsAdmin;
		private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
		private System.Windows.Forms.TabControl tpAdministracja;
		private System.Windows.Forms.TabPage tpBaza;
		private GalleLio.Windows.Forms.KPanel pnGorny;
		private DevExpress.XtraEditors.SimpleButton sbNowyPlik;
		private DevExpress.XtraEditors.SimpleButton sbOtworzPlik;
		private GalleLio.Windows.Forms.KLabel lblPlik;
		private GalleLio.Windows.Forms.KPanel kPanel1;
		private DevExpress.XtraEditors.SimpleButton sbNowaLinia;
		private DevExpress.XtraEditors.SimpleButton sbUsunLinie;
		private DevExpress.XtraEditors.SimpleButton sbEdytujLinie;
		private DevExpress.XtraEditors.SimpleButton sbZapisz;
		private DevExpress.XtraEditors.SimpleButton sbZapiszJako;

		// zmiana danych
		private int timeout=600;
		/// <summary>
		/// Path used by Zapisz. It stays empty until a file is opened or saved with ZapiszJako.
		/// </summary>
		private string otwartyPlik="";
		/// <summary>
		/// Set by every list edit and cleared by a successful save or open. It drives the save
		/// prompts in PrzelaczAkcje and OnClosing and whether the save buttons are enabled.
		/// </summary>
		private bool zmieniony = false;
		/// <summary>
		/// One of "nowy", "edycja" or "" (the empty value is set by PrzelaczAkcje). While it is
		/// "nowy" there is no target path, so only "Save as" is enabled.
		/// </summary>
		private string akcja="nowy";

		private DevExpress.XtraEditors.ListBoxControl lbTresc;
		private KLabel kLabel7;
		private KLabel lblHaslo;
		private DevExpress.XtraEditors.TextEdit teSzyfrowaniePHaslo;
		private DevExpress.XtraEditors.TextEdit teSzyfrowanieHaslo;
		private DevExpress.XtraEditors.ComboBoxEdit cbAlgorytm;
		private KLabel kLabel11;

		/// <summary>
		/// Algorithm passed to every line-detail dialog. It is set to TRIPLEDES on load and changes
		/// only through the combo box.
		/// </summary>
		private AlgorytmySzyfrowania algorytm;
		private DevExpress.XtraEditors.SimpleButton sbWGore;
		private DevExpress.XtraEditors.SimpleButton sbWDol;
		private DevExpress.XtraEditors.TextEdit teAplikacjaLogin;
		private DevExpress.XtraEditors.TextEdit teAplikacjaHaslo;
		private DevExpress.XtraEditors.TextEdit teAplikacjaHaslo2;
		private KLabel kLabel8;
		private KLabel kLabel9;
		private KLabel kLabel10;
		private System.Windows.Forms.TabPage tpIni;
		private KLabel kLabel12;
		private DevExpress.XtraEditors.SpinEdit seTimeout;
		private DevExpress.XtraEditors.SimpleButton sbNazwaSekcji;
		private DevExpress.XtraEditors.SimpleButton sbDodajUzytkownika;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The versions panel is only used for list and detail operations here, so its OK button is
        /// hidden.
        /// </summary>
        public FormGlowna()
		{
			InitializeComponent();

			pnPrzyciskiWersje.btnOk.Visible=false;
		}

		/// <summary>
		/// Enables the database buttons from the server and login boxes, then starts the editor as
		/// an empty new file with TRIPLEDES.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);

            UstawPrzyciski();

			lblPlik.TextAlign=ContentAlignment.TopLeft;
			lblPlik.Text="[nowy plik]";
			akcja="nowy";
			zmieniony=false;
			lbTresc.Items.Clear();

			algorytm=AlgorytmySzyfrowania.TRIPLEDES;
			SzyfrowanieUstawPrzyciski();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns true only after RESTORE DATABASE succeeds. Each validation failure shows its own
		/// message and returns false before any connection is opened.
		/// </summary>
		private bool OdtworzBaze()
		{
			string backup=teBackup.Text;
			string data=teData.Text;
			string log=teLog.Text;

			// The empty path is rejected before FileInfo is built, because FileInfo throws on an
			// empty path.
			if (backup=="") 
			{
                OknoKomunikatu.Wyswietl("Nie zdefiniowano pliku z bazą.", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			FileInfo fi=new FileInfo(backup);
			if (!fi.Exists)
			{
                OknoKomunikatu.Wyswietl("Plik: "+backup+" nie został odnaleziony.", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			if (baza==null || baza.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Baza", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			if (serwer==null || serwer.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Serwer", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			if (login==null || login.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Login", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			if (backup==null || backup.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Backup", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}
			if (data==null || data.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Data", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}
			if (log==null || log.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Log", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}


			// ToUpper makes the check case-insensitive, so "master" and "Master" are both
			// rejected.
			if (baza.ToUpper() == "MASTER" || baza.ToUpper() == "TEMPDB" || baza.ToUpper() == "MSDB" || baza.ToUpper() == "MODEL")
			{
                OknoKomunikatu.Wyswietl("Baza " + baza + " jest bazą systemową i nie może zostać zastąpiona", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			if (loginAplikacji.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Użytkownik Aplikacji", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}
			if (hasloAplikacji.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Hasło użytkownika aplikacji", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}
			if (hasloAplikacji2.Length==0)
			{
                OknoKomunikatu.Wyswietl("Błędny parametr Hasło powtórzone użytkownika aplikacji", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			if (hasloAplikacji!=hasloAplikacji2)
			{
                OknoKomunikatu.Wyswietl("Hasło użytkownika aplikacji i powtórzone hasło użytkownika aplikacji różnią się", "", OknoKomunikatu.Rodzaj.Blad);
				return false;
			}

			// Connects to MASTER because the target database may not exist yet or is about to be
			// replaced. The spin-edit timeout is used for both the connect and the command.
			connStr="User id="+login+";data source="+serwer+";password="+haslo+";initial catalog=MASTER;packet size=4096;persist security info=True; Connect Timeout="+timeout+";";

			SqlCommand cmd=new SqlCommand();
			cmd.CommandTimeout=timeout;
			cmd.Connection=new SqlConnection(connStr);
			try
			{
				bool bazaIstnieje=false;
				// TestujPolaczenie overwrites connStr with its own 30-second string.
				// cmd.Connection was already built from the string above, so the restore still
				// uses this timeout.
				if (!TestujPolaczenie(ref bazaIstnieje))
					return false;

				if (bazaIstnieje)
				{
					if (OknoKomunikatu.Wyswietl("Baza "+baza+" już istnieje, nadpisać?", "", OknoKomunikatu.Rodzaj.Pytanie)!=DialogResult.Yes)
						return false;
				}

				DataTable dt=new DataTable();


				cmd.CommandText = "RESTORE FILELISTONLY FROM DISK=@backup";
				cmd.Parameters.AddWithValue("@backup", backup);
				// If the file list cannot be read, the method stops here without restoring.
				if (!GalleLio.Data.GetTable(cmd, dt, timeout))
					return false;

				if (dt.Rows.Count>0)
				{
					// In the FILELISTONLY result, column 0 is the logical name and column 2 the
					// file type: D for data, L for log. If a backup has several data files, the
					// last D row wins.
					for(int i=0;i<dt.Rows.Count;i++)
						if (dt.Rows[i][2].ToString()=="D")
							logicznyDane=dt.Rows[i][0].ToString();
						else if (dt.Rows[i][2].ToString()=="L")
							logicznyLog=dt.Rows[i][0].ToString();
				}
				else
				{
                    OknoKomunikatu.Wyswietl("Zapytanie " + cmd.CommandText + " nie zwróciło żadnego rekordu", "", OknoKomunikatu.Rodzaj.Blad);
					return false;
				}

				// Appends the extension unless it is already there, ignoring case. For example
				// "C:\db\x_log" becomes "C:\db\x_log.ldf", "X.LDF" is kept, and "ab" becomes
				// "ab.ldf". Empty values were already rejected above.
				if (log.Length>=4)
				{
					if (log.Substring(log.Length-4, 4).ToLower()!=".ldf")
						log=log+".ldf";
				}
				else if (log.Length > 0)
					log=log+".ldf";

				if (data.Length>=4)
				{
					if (data.Substring(data.Length-4, 4).ToLower()!=".mdf")
						data=data+".mdf";
				}
				else if (data.Length > 0)
					data=data+".mdf";


				// REPLACE overwrites an existing database of that name. The MOVE paths are handed
				// to SQL Server, which resolves them on its own machine. The parameters are
				// cleared first because @backup is added again.
				cmd.CommandText = "RESTORE DATABASE @baza FROM DISK=@backup WITH REPLACE, MOVE @logicznyDane TO @data, MOVE @logicznyLog TO @log";
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@baza", baza);
				cmd.Parameters.AddWithValue("@backup", backup);
				cmd.Parameters.AddWithValue("@logicznyDane", logicznyDane);
				cmd.Parameters.AddWithValue("@data", data);
				cmd.Parameters.AddWithValue("@logicznyLog", logicznyLog);
				cmd.Parameters.AddWithValue("@log", log);
				try
				{
					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close(); 
				}
				catch(Exception err)
				{
					// Closes the connection so it is not left open when the method returns false.
					if (cmd.Connection.State!=ConnectionState.Closed)
						cmd.Connection.Close();

                    OknoKomunikatu.Wyswietl("Błąd w czasie odtwarzania bazy. ",err);
					return false;
				}
			}
			catch(Exception err)
			{
                OknoKomunikatu.Wyswietl("Błąd odtwarzania bazy. ",err);
				return false;
			}

			OknoKomunikatu.Wyswietl("Odtwarzanie bazy zakończono", "", OknoKomunikatu.Rodzaj.Informacja);
			return true;
		}

		/// <summary>
		/// Only the backup path box is toggled.
		/// </summary>
		private void WyszarzPola(bool enable)
		{
			teBackup.Enabled=enable;
		}

		/// <summary>
		/// After a successful restore, creates the login if it is missing and removes any user of
		/// that name the restored database already holds. It then maps a user of the same name to
		/// the login and adds it to db_owner. Each step reports its own error, and the later steps
		/// run even if an earlier one fails.
		/// </summary>
		private void sbOdtworzBaze_Click(object sender, EventArgs e)
		{
			if (OknoKomunikatu.Wyswietl("Baza "+baza+" zostanie odtworzona, użytkownik "+loginAplikacji+" zostanie dodany', kontynuować?", "", OknoKomunikatu.Rodzaj.Pytanie)==DialogResult.Yes)
				if (OdtworzBaze())
				{
					DodajLogin(loginAplikacji, hasloAplikacji, baza);
					UsunUzytkownika(loginAplikacji, baza);
					DodajUzytkownika(loginAplikacji, loginAplikacji,  baza);
					DodajUprawnienia(loginAplikacji);
				}
		}

		#region " Components Desigener "

		/// <summary>
		/// Runs the same four steps against the existing database without restoring. Only the
		/// password fields are checked here.
		/// </summary>
		private void sbDodajUzytkownika_Click(object sender, EventArgs e)
		{
			if (OknoKomunikatu.Wyswietl("Użytkownik "+loginAplikacji+" zostanie dodany, kontynuować?", "", OknoKomunikatu.Rodzaj.Pytanie)==DialogResult.Yes)
			{
				if (hasloAplikacji.Length==0)
					OknoKomunikatu.Wyswietl("Błędny parametr Hasło użytkownika aplikacji", "", OknoKomunikatu.Rodzaj.Blad);
				else if (hasloAplikacji!=hasloAplikacji2)
					OknoKomunikatu.Wyswietl("Hasło użytkownika aplikacji i powtórzone hasło użytkownika aplikacji różnią się", "", OknoKomunikatu.Rodzaj.Blad);
				else
				{
					DodajLogin(loginAplikacji, hasloAplikacji, baza);
					UsunUzytkownika(loginAplikacji, baza);
					DodajUzytkownika(loginAplikacji, loginAplikacji,  baza);
					DodajUprawnienia(loginAplikacji);
				}
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGlowna));
			this.teBackup = new DevExpress.XtraEditors.TextEdit();
			this.teData = new DevExpress.XtraEditors.TextEdit();
			this.teLog = new DevExpress.XtraEditors.TextEdit();
			this.sbOdtworzBaze = new DevExpress.XtraEditors.SimpleButton();
			this.sbBackup = new DevExpress.XtraEditors.SimpleButton();
			this.sbLog = new DevExpress.XtraEditors.SimpleButton();
			this.sbData = new DevExpress.XtraEditors.SimpleButton();
			this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
			this.lblData = new GalleLio.Windows.Forms.KLabel();
			this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
			this.gbPolaczenie = new GalleLio.Windows.Forms.KGroupBox();
			this.sbTestuj = new DevExpress.XtraEditors.SimpleButton();
			this.teHaslo = new DevExpress.XtraEditors.TextEdit();
			this.teLogin = new DevExpress.XtraEditors.TextEdit();
			this.kLabel5 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel6 = new GalleLio.Windows.Forms.KLabel();
			this.teBaza = new DevExpress.XtraEditors.TextEdit();
			this.teSerwer = new DevExpress.XtraEditors.TextEdit();
			this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel4 = new GalleLio.Windows.Forms.KLabel();
			this.pnDolny = new GalleLio.Windows.Forms.KPanel();
			this.gbWersje = new GalleLio.Windows.Forms.KGroupBox();
			this.gcWersje = new DevExpress.XtraGrid.GridControl();
			this.dsAdmin = new DsAdmin();
			this.gvListyPlac = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnPrzyciskiWersje = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski();
			this.cmdKonfiguracjaPersonelBatch = new System.Data.SqlClient.SqlCommand();
			this.cmdKonfiguracjaPersonel = new System.Data.SqlClient.SqlCommand();
			this.gbOdtwarzanie = new GalleLio.Windows.Forms.KGroupBox();
			this.kLabel12 = new GalleLio.Windows.Forms.KLabel();
			this.seTimeout = new DevExpress.XtraEditors.SpinEdit();
			this.kLabel10 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel9 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel8 = new GalleLio.Windows.Forms.KLabel();
			this.teAplikacjaHaslo2 = new DevExpress.XtraEditors.TextEdit();
			this.teAplikacjaHaslo = new DevExpress.XtraEditors.TextEdit();
			this.teAplikacjaLogin = new DevExpress.XtraEditors.TextEdit();
			this.tpAdministracja = new System.Windows.Forms.TabControl();
			this.tpBaza = new System.Windows.Forms.TabPage();
			this.tpIni = new System.Windows.Forms.TabPage();
			this.lbTresc = new DevExpress.XtraEditors.ListBoxControl();
			this.kPanel1 = new GalleLio.Windows.Forms.KPanel();
			this.sbNazwaSekcji = new DevExpress.XtraEditors.SimpleButton();
			this.sbWDol = new DevExpress.XtraEditors.SimpleButton();
			this.sbWGore = new DevExpress.XtraEditors.SimpleButton();
			this.sbZapiszJako = new DevExpress.XtraEditors.SimpleButton();
			this.sbZapisz = new DevExpress.XtraEditors.SimpleButton();
			this.sbEdytujLinie = new DevExpress.XtraEditors.SimpleButton();
			this.sbUsunLinie = new DevExpress.XtraEditors.SimpleButton();
			this.sbNowaLinia = new DevExpress.XtraEditors.SimpleButton();
			this.pnGorny = new GalleLio.Windows.Forms.KPanel();
			this.teSzyfrowaniePHaslo = new DevExpress.XtraEditors.TextEdit();
			this.kLabel11 = new GalleLio.Windows.Forms.KLabel();
			this.teSzyfrowanieHaslo = new DevExpress.XtraEditors.TextEdit();
			this.lblHaslo = new GalleLio.Windows.Forms.KLabel();
			this.lblPlik = new GalleLio.Windows.Forms.KLabel();
			this.sbOtworzPlik = new DevExpress.XtraEditors.SimpleButton();
			this.sbNowyPlik = new DevExpress.XtraEditors.SimpleButton();
			this.kLabel7 = new GalleLio.Windows.Forms.KLabel();
			this.cbAlgorytm = new DevExpress.XtraEditors.ComboBoxEdit();
			this.sbDodajUzytkownika = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.teBackup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teData.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teLog.Properties)).BeginInit();
			this.gbPolaczenie.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teHaslo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teLogin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teBaza.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSerwer.Properties)).BeginInit();
			this.pnDolny.SuspendLayout();
			this.gbWersje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcWersje)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAdmin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvListyPlac)).BeginInit();
			this.gbOdtwarzanie.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.seTimeout.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teAplikacjaHaslo2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teAplikacjaHaslo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teAplikacjaLogin.Properties)).BeginInit();
			this.tpAdministracja.SuspendLayout();
			this.tpBaza.SuspendLayout();
			this.tpIni.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbTresc)).BeginInit();
			this.kPanel1.SuspendLayout();
			this.pnGorny.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teSzyfrowaniePHaslo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSzyfrowanieHaslo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbAlgorytm.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			// 
			// teBackup
			// 
            this.teBackup.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.teBackup.EditValue = "";
			this.teBackup.Location = new System.Drawing.Point(8, 32);
			this.teBackup.Name = "teBackup";
			this.teBackup.Size = new System.Drawing.Size(240, 20);
			this.teBackup.TabIndex = 1;
			// 
			// teData
			// 
            this.teData.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.teData.EditValue = "";
			this.teData.Location = new System.Drawing.Point(8, 80);
			this.teData.Name = "teData";
			this.teData.Size = new System.Drawing.Size(240, 20);
			this.teData.TabIndex = 4;
			// 
			// teLog
			// 
            this.teLog.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.teLog.EditValue = "";
			this.teLog.Location = new System.Drawing.Point(8, 128);
			this.teLog.Name = "teLog";
			this.teLog.Size = new System.Drawing.Size(240, 20);
			this.teLog.TabIndex = 7;
			// 
			// sbOdtworzBaze
			// 
			this.sbOdtworzBaze.Location = new System.Drawing.Point(8, 271);
			this.sbOdtworzBaze.Name = "sbOdtworzBaze";
			this.sbOdtworzBaze.Size = new System.Drawing.Size(112, 23);
			this.sbOdtworzBaze.TabIndex = 15;
			this.sbOdtworzBaze.Text = "Odtwórz baze";
			this.sbOdtworzBaze.Click += new System.EventHandler(this.sbOdtworzBaze_Click);
			// 
			// sbBackup
			// 
            this.sbBackup.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.sbBackup.Location = new System.Drawing.Point(256, 32);
			this.sbBackup.Name = "sbBackup";
			this.sbBackup.Size = new System.Drawing.Size(24, 23);
			this.sbBackup.TabIndex = 2;
			this.sbBackup.Text = "...";
			this.sbBackup.Click += new System.EventHandler(this.sbBackup_Click);
			// 
			// sbLog
			// 
            this.sbLog.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.sbLog.Location = new System.Drawing.Point(256, 128);
			this.sbLog.Name = "sbLog";
			this.sbLog.Size = new System.Drawing.Size(24, 23);
			this.sbLog.TabIndex = 8;
			this.sbLog.Text = "...";
			this.sbLog.Click += new System.EventHandler(this.sbLog_Click);
			// 
			// sbData
			// 
            this.sbData.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.sbData.Location = new System.Drawing.Point(256, 80);
			this.sbData.Name = "sbData";
			this.sbData.Size = new System.Drawing.Size(24, 23);
			this.sbData.TabIndex = 5;
			this.sbData.Text = "...";
			this.sbData.Click += new System.EventHandler(this.sbData_Click);
			// 
			// kLabel1
			// 
			this.kLabel1.AutoSize = true;
			this.kLabel1.Location = new System.Drawing.Point(8, 16);
			this.kLabel1.Name = "kLabel1";
			this.kLabel1.Size = new System.Drawing.Size(42, 16);
			this.kLabel1.TabIndex = 0;
			this.kLabel1.Text = "Backup";
			this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblData
			// 
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(8, 64);
			this.lblData.Name = "lblData";
			this.lblData.Size = new System.Drawing.Size(28, 16);
			this.lblData.TabIndex = 3;
			this.lblData.Text = "Data";
			this.lblData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel3
			// 
			this.kLabel3.AutoSize = true;
			this.kLabel3.Location = new System.Drawing.Point(8, 112);
			this.kLabel3.Name = "kLabel3";
			this.kLabel3.Size = new System.Drawing.Size(23, 16);
			this.kLabel3.TabIndex = 6;
			this.kLabel3.Text = "Log";
			this.kLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbPolaczenie
			// 
			this.gbPolaczenie.Controls.Add(this.sbTestuj);
			this.gbPolaczenie.Controls.Add(this.teHaslo);
			this.gbPolaczenie.Controls.Add(this.teLogin);
			this.gbPolaczenie.Controls.Add(this.kLabel5);
			this.gbPolaczenie.Controls.Add(this.kLabel6);
			this.gbPolaczenie.Controls.Add(this.teBaza);
			this.gbPolaczenie.Controls.Add(this.teSerwer);
			this.gbPolaczenie.Controls.Add(this.kLabel2);
			this.gbPolaczenie.Controls.Add(this.kLabel4);
			this.gbPolaczenie.Dock = DockStyle.Top;
			this.gbPolaczenie.Location = new System.Drawing.Point(0, 0);
			this.gbPolaczenie.Name = "gbPolaczenie";
			this.gbPolaczenie.Size = new System.Drawing.Size(560, 96);
			this.gbPolaczenie.TabIndex = 0;
			this.gbPolaczenie.TabStop = false;
			this.gbPolaczenie.Text = "Połączenie";
			// 
			// sbTestuj
			// 
			this.sbTestuj.Location = new System.Drawing.Point(424, 48);
			this.sbTestuj.Name = "sbTestuj";
			this.sbTestuj.Size = new System.Drawing.Size(104, 23);
			this.sbTestuj.TabIndex = 8;
			this.sbTestuj.Text = "Testuj połączenie";
			this.sbTestuj.Click += new System.EventHandler(this.sbTestuj_Click);
			// 
			// teHaslo
			// 
			this.teHaslo.EditValue = "";
			this.teHaslo.Location = new System.Drawing.Point(72, 64);
			this.teHaslo.Name = "teHaslo";
			this.teHaslo.Properties.PasswordChar = '*';
			this.teHaslo.Size = new System.Drawing.Size(184, 20);
			this.teHaslo.TabIndex = 7;
			// 
			// teLogin
			// 
			this.teLogin.EditValue = "";
			this.teLogin.Location = new System.Drawing.Point(72, 40);
			this.teLogin.Name = "teLogin";
			this.teLogin.Size = new System.Drawing.Size(184, 20);
			this.teLogin.TabIndex = 5;
			this.teLogin.TextChanged += new System.EventHandler(this.SerwerLogin_TextChanged);
			// 
			// kLabel5
			// 
			this.kLabel5.AutoSize = true;
			this.kLabel5.Location = new System.Drawing.Point(32, 64);
			this.kLabel5.Name = "kLabel5";
			this.kLabel5.Size = new System.Drawing.Size(36, 16);
			this.kLabel5.TabIndex = 6;
			this.kLabel5.Text = "Hasło:";
			this.kLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel6
			// 
			this.kLabel6.AutoSize = true;
			this.kLabel6.Location = new System.Drawing.Point(0, 40);
			this.kLabel6.Name = "kLabel6";
			this.kLabel6.Size = new System.Drawing.Size(65, 16);
			this.kLabel6.TabIndex = 4;
			this.kLabel6.Text = "Użytkownik:";
			this.kLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// teBaza
			// 
			this.teBaza.EditValue = "";
			this.teBaza.Location = new System.Drawing.Point(344, 16);
			this.teBaza.Name = "teBaza";
			this.teBaza.Size = new System.Drawing.Size(184, 20);
			this.teBaza.TabIndex = 3;
			// 
			// teSerwer
			// 
			this.teSerwer.EditValue = "";
			this.teSerwer.Location = new System.Drawing.Point(72, 16);
			this.teSerwer.Name = "teSerwer";
			this.teSerwer.Size = new System.Drawing.Size(184, 20);
			this.teSerwer.TabIndex = 1;
			this.teSerwer.TextChanged += new System.EventHandler(this.SerwerLogin_TextChanged);
			// 
			// kLabel2
			// 
			this.kLabel2.AutoSize = true;
			this.kLabel2.Location = new System.Drawing.Point(304, 16);
			this.kLabel2.Name = "kLabel2";
			this.kLabel2.Size = new System.Drawing.Size(33, 16);
			this.kLabel2.TabIndex = 2;
			this.kLabel2.Text = "Baza:";
			this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel4
			// 
			this.kLabel4.AutoSize = true;
			this.kLabel4.Location = new System.Drawing.Point(24, 16);
			this.kLabel4.Name = "kLabel4";
			this.kLabel4.Size = new System.Drawing.Size(43, 16);
			this.kLabel4.TabIndex = 0;
			this.kLabel4.Text = "Serwer:";
			this.kLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnDolny
			// 
			this.pnDolny.Controls.Add(this.gbWersje);
			this.pnDolny.Controls.Add(this.gbOdtwarzanie);
			this.pnDolny.Dock = DockStyle.Fill;
			this.pnDolny.Location = new System.Drawing.Point(0, 96);
			this.pnDolny.Name = "pnDolny";
			this.pnDolny.Size = new System.Drawing.Size(560, 332);
			this.pnDolny.TabIndex = 11;
			this.pnDolny.SizeChanged += new System.EventHandler(this.pnDolny_SizeChanged);
			// 
			// gbWersje
			// 
			this.gbWersje.Controls.Add(this.gcWersje);
			this.gbWersje.Controls.Add(this.pnPrzyciskiWersje);
			this.gbWersje.Dock = DockStyle.Fill;
			this.gbWersje.Location = new System.Drawing.Point(288, 0);
			this.gbWersje.Name = "gbWersje";
			this.gbWersje.Size = new System.Drawing.Size(272, 332);
			this.gbWersje.TabIndex = 1;
			this.gbWersje.TabStop = false;
			this.gbWersje.Text = "Wersje";
			// 
			// gcWersje
			// 
			this.gcWersje.DataMember = "KONFIGURACJA_PERSONEL_LIST";
			this.gcWersje.DataSource = this.dsAdmin;
			this.gcWersje.Dock = DockStyle.Fill;
			//
			// Embedded navigator
			//
			this.gcWersje.EmbeddedNavigator.Name = "";
			this.gcWersje.Location = new System.Drawing.Point(3, 16);
			this.gcWersje.MainView = this.gvListyPlac;
			this.gcWersje.Name = "gcWersje";
			this.gcWersje.Size = new System.Drawing.Size(146, 313);
			this.gcWersje.Styles.AddReplace("Empty", new DevExpress.Utils.ViewStyleEx("Empty", "Grid", System.Drawing.SystemColors.Info, System.Drawing.SystemColors.Window, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gcWersje.Styles.AddReplace("SelectedRow", new DevExpress.Utils.ViewStyleEx("SelectedRow", "Grid", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238))), DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseImage, System.Drawing.SystemColors.Desktop, System.Drawing.SystemColors.HighlightText, System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gcWersje.Styles.AddReplace("FocusedRow", new DevExpress.Utils.ViewStyleEx("FocusedRow", "Grid", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238))), DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseImage, System.Drawing.Color.RoyalBlue, System.Drawing.SystemColors.HighlightText, System.Drawing.Color.DodgerBlue, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gcWersje.Styles.AddReplace("Row", new DevExpress.Utils.ViewStyleEx("Row", "Grid", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238))), DevExpress.Utils.StyleOptions.StyleEnabled, System.Drawing.SystemColors.Info, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gcWersje.TabIndex = 1;
			this.gcWersje.Text = "gridControl1";
			// 
			// dsAdmin
			// 
			this.dsAdmin.DataSetName = "DsAdmin";
			this.dsAdmin.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// gvListyPlac
			// 
			this.gvListyPlac.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {this.colNazwa});
			this.gvListyPlac.GridControl = this.gcWersje;
			this.gvListyPlac.Name = "gvListyPlac";
			this.gvListyPlac.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvListyPlac.OptionsBehavior.Editable = false;
			this.gvListyPlac.OptionsView.ShowGroupPanel = false;
			// 
			// colNazwa
			// 
			this.colNazwa.Caption = "Nazwa";
			this.colNazwa.FieldName = "WARTOSC_VARCHAR";
			this.colNazwa.Name = "colNazwa";
			this.colNazwa.Options=DevExpress.XtraGrid.Columns.ColumnOptions.CanFiltered | DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved | DevExpress.XtraGrid.Columns.ColumnOptions.CanGrouped | DevExpress.XtraGrid.Columns.ColumnOptions.CanResized | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted | DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly | DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.ShowInCustomizationForm;
			this.colNazwa.VisibleIndex = 0;
			// 
			// pnPrzyciskiWersje
			// 
			this.pnPrzyciskiWersje.BatchCommand = this.cmdKonfiguracjaPersonelBatch;
			this.pnPrzyciskiWersje.DataMember = "KONFIGURACJA_PERSONEL_LIST";
			this.pnPrzyciskiWersje.DataSource = this.dsAdmin;
			this.pnPrzyciskiWersje.Dock = DockStyle.Right;
			this.pnPrzyciskiWersje.Enabled = false;
			this.pnPrzyciskiWersje.FormSzczegoly = null;
			this.pnPrzyciskiWersje.KluczPrawa = null;
			this.pnPrzyciskiWersje.ListCommand = this.cmdKonfiguracjaPersonel;
			this.pnPrzyciskiWersje.Location = new System.Drawing.Point(149, 16);
			this.pnPrzyciskiWersje.Name = "pnPrzyciskiWersje";
			this.pnPrzyciskiWersje.ObslugaDanych = false;
			this.pnPrzyciskiWersje.Orientacja = System.Windows.Forms.Orientation.Vertical;
			this.pnPrzyciskiWersje.Size = new System.Drawing.Size(120, 313);
			this.pnPrzyciskiWersje.TabIndex = 0;
			// 
			// cmdKonfiguracjaPersonelBatch
			// 
			this.cmdKonfiguracjaPersonelBatch.CommandText = "dbo.[KONFIGURACJA_PERSONEL_BATCH]";
			this.cmdKonfiguracjaPersonelBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdKonfiguracjaPersonelBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdKonfiguracjaPersonelBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONFIGURACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_KONFIGURACJI"));
			this.cmdKonfiguracjaPersonelBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 100, "NAZWA"));
			this.cmdKonfiguracjaPersonelBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WARTOSC_VARCHAR", System.Data.SqlDbType.VarChar, 256, "WARTOSC_VARCHAR"));
			this.cmdKonfiguracjaPersonelBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WARTOSC_NUMERIC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(18)), ((System.Byte)(0)), "WARTOSC_NUMERIC", System.Data.DataRowVersion.Current, null));
			this.cmdKonfiguracjaPersonelBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.VarChar, 256, "OPIS"));
			this.cmdKonfiguracjaPersonelBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
			// 
			// cmdKonfiguracjaPersonel
			// 
			this.cmdKonfiguracjaPersonel.CommandText = "dbo.[KONFIGURACJA_PERSONEL_LIST]";
			this.cmdKonfiguracjaPersonel.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdKonfiguracjaPersonel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// gbOdtwarzanie
			// 
			this.gbOdtwarzanie.Controls.Add(this.sbDodajUzytkownika);
			this.gbOdtwarzanie.Controls.Add(this.kLabel12);
			this.gbOdtwarzanie.Controls.Add(this.seTimeout);
			this.gbOdtwarzanie.Controls.Add(this.kLabel10);
			this.gbOdtwarzanie.Controls.Add(this.kLabel9);
			this.gbOdtwarzanie.Controls.Add(this.kLabel8);
			this.gbOdtwarzanie.Controls.Add(this.teAplikacjaHaslo2);
			this.gbOdtwarzanie.Controls.Add(this.teAplikacjaHaslo);
			this.gbOdtwarzanie.Controls.Add(this.teAplikacjaLogin);
			this.gbOdtwarzanie.Controls.Add(this.sbData);
			this.gbOdtwarzanie.Controls.Add(this.sbLog);
			this.gbOdtwarzanie.Controls.Add(this.sbBackup);
			this.gbOdtwarzanie.Controls.Add(this.sbOdtworzBaze);
			this.gbOdtwarzanie.Controls.Add(this.teLog);
			this.gbOdtwarzanie.Controls.Add(this.teData);
			this.gbOdtwarzanie.Controls.Add(this.teBackup);
			this.gbOdtwarzanie.Controls.Add(this.kLabel3);
			this.gbOdtwarzanie.Controls.Add(this.kLabel1);
			this.gbOdtwarzanie.Controls.Add(this.lblData);
			this.gbOdtwarzanie.Dock = DockStyle.Left;
			this.gbOdtwarzanie.Location = new System.Drawing.Point(0, 0);
			this.gbOdtwarzanie.Name = "gbOdtwarzanie";
			this.gbOdtwarzanie.Size = new System.Drawing.Size(288, 332);
			this.gbOdtwarzanie.TabIndex = 0;
			this.gbOdtwarzanie.TabStop = false;
			this.gbOdtwarzanie.Text = "Odtwarzanie ";
			// 
			// kLabel12
			// 
			this.kLabel12.AutoSize = true;
			this.kLabel12.Location = new System.Drawing.Point(133, 256);
			this.kLabel12.Name = "kLabel12";
			this.kLabel12.Size = new System.Drawing.Size(130, 16);
			this.kLabel12.TabIndex = 17;
			this.kLabel12.Text = "Timout odtwarzania bazy";
			this.kLabel12.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// seTimeout
			// 
			this.seTimeout.EditValue = new decimal(new int[] {600, 0, 0, 0});
			this.seTimeout.Location = new System.Drawing.Point(136, 272);
			this.seTimeout.Name = "seTimeout";
			this.seTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.seTimeout.Properties.UseCtrlIncrement = false;
			this.seTimeout.Size = new System.Drawing.Size(112, 20);
			this.seTimeout.TabIndex = 16;
			this.seTimeout.EditValueChanged += new System.EventHandler(this.seTimeout_EditValueChanged);
			// 
			// kLabel10
			// 
			this.kLabel10.AutoSize = true;
			this.kLabel10.Location = new System.Drawing.Point(133, 208);
			this.kLabel10.Name = "kLabel10";
			this.kLabel10.Size = new System.Drawing.Size(75, 16);
			this.kLabel10.TabIndex = 13;
			this.kLabel10.Text = "Powtórz hasło";
			this.kLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel9
			// 
			this.kLabel9.AutoSize = true;
			this.kLabel9.Location = new System.Drawing.Point(8, 208);
			this.kLabel9.Name = "kLabel9";
			this.kLabel9.Size = new System.Drawing.Size(33, 16);
			this.kLabel9.TabIndex = 11;
			this.kLabel9.Text = "Hasło";
			this.kLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel8
			// 
			this.kLabel8.AutoSize = true;
			this.kLabel8.Location = new System.Drawing.Point(3, 160);
			this.kLabel8.Name = "kLabel8";
			this.kLabel8.Size = new System.Drawing.Size(105, 16);
			this.kLabel8.TabIndex = 9;
			this.kLabel8.Text = "Użytkownik aplikacji";
			this.kLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// teAplikacjaHaslo2
			// 
            this.teAplikacjaHaslo2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.teAplikacjaHaslo2.EditValue = "";
			this.teAplikacjaHaslo2.Location = new System.Drawing.Point(136, 224);
			this.teAplikacjaHaslo2.Name = "teAplikacjaHaslo2";
			this.teAplikacjaHaslo2.Properties.PasswordChar = '*';
			this.teAplikacjaHaslo2.Size = new System.Drawing.Size(112, 20);
			this.teAplikacjaHaslo2.TabIndex = 14;
			// 
			// teAplikacjaHaslo
			// 
			this.teAplikacjaHaslo.EditValue = "";
			this.teAplikacjaHaslo.Location = new System.Drawing.Point(8, 224);
			this.teAplikacjaHaslo.Name = "teAplikacjaHaslo";
			this.teAplikacjaHaslo.Properties.PasswordChar = '*';
			this.teAplikacjaHaslo.Size = new System.Drawing.Size(112, 20);
			this.teAplikacjaHaslo.TabIndex = 12;
			// 
			// teAplikacjaLogin
			// 
            this.teAplikacjaLogin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.teAplikacjaLogin.EditValue = "";
			this.teAplikacjaLogin.Location = new System.Drawing.Point(8, 176);
			this.teAplikacjaLogin.Name = "teAplikacjaLogin";
			this.teAplikacjaLogin.Size = new System.Drawing.Size(240, 20);
			this.teAplikacjaLogin.TabIndex = 10;
			// 
			// tpAdministracja
			// 
			this.tpAdministracja.Controls.Add(this.tpBaza);
			this.tpAdministracja.Controls.Add(this.tpIni);
			this.tpAdministracja.Dock = DockStyle.Fill;
			this.tpAdministracja.Location = new System.Drawing.Point(0, 0);
			this.tpAdministracja.Name = "tpAdministracja";
			this.tpAdministracja.SelectedIndex = 0;
			this.tpAdministracja.Size = new System.Drawing.Size(568, 454);
			this.tpAdministracja.TabIndex = 12;
			// 
			// tpBaza
			// 
			this.tpBaza.Controls.Add(this.pnDolny);
			this.tpBaza.Controls.Add(this.gbPolaczenie);
			this.tpBaza.Location = new System.Drawing.Point(4, 22);
			this.tpBaza.Name = "tpBaza";
			this.tpBaza.Size = new System.Drawing.Size(560, 428);
			this.tpBaza.TabIndex = 0;
			this.tpBaza.Text = "Baza";
			// 
			// tpIni
			// 
			this.tpIni.Controls.Add(this.lbTresc);
			this.tpIni.Controls.Add(this.kPanel1);
			this.tpIni.Controls.Add(this.pnGorny);
			this.tpIni.Location = new System.Drawing.Point(4, 22);
			this.tpIni.Name = "tpIni";
			this.tpIni.Size = new System.Drawing.Size(560, 404);
			this.tpIni.TabIndex = 1;
			this.tpIni.Text = "Ini";
			// 
			// lbTresc
			// 
			this.lbTresc.Dock = DockStyle.Fill;
			this.lbTresc.ItemHeight = 15;
			this.lbTresc.Location = new System.Drawing.Point(0, 80);
			this.lbTresc.Name = "lbTresc";
			this.lbTresc.Size = new System.Drawing.Size(440, 324);
			this.lbTresc.TabIndex = 2;
			this.lbTresc.DoubleClick += new System.EventHandler(this.lbTresc_DoubleClick);
			this.lbTresc.SelectedIndexChanged += new System.EventHandler(this.lbTresc_SelectedIndexChanged);
			// 
			// kPanel1
			// 
			this.kPanel1.Controls.Add(this.sbNazwaSekcji);
			this.kPanel1.Controls.Add(this.sbWDol);
			this.kPanel1.Controls.Add(this.sbWGore);
			this.kPanel1.Controls.Add(this.sbZapiszJako);
			this.kPanel1.Controls.Add(this.sbZapisz);
			this.kPanel1.Controls.Add(this.sbEdytujLinie);
			this.kPanel1.Controls.Add(this.sbUsunLinie);
			this.kPanel1.Controls.Add(this.sbNowaLinia);
			this.kPanel1.Dock = DockStyle.Right;
			this.kPanel1.Location = new System.Drawing.Point(440, 80);
			this.kPanel1.Name = "kPanel1";
			this.kPanel1.Size = new System.Drawing.Size(120, 324);
			this.kPanel1.TabIndex = 1;
			// 
			// sbNazwaSekcji
			// 
			this.sbNazwaSekcji.ImageIndex = 2;
			this.sbNazwaSekcji.ImageList = this.imageList;
			this.sbNazwaSekcji.Location = new System.Drawing.Point(10, 8);
			this.sbNazwaSekcji.Name = "sbNazwaSekcji";
			this.sbNazwaSekcji.Size = new System.Drawing.Size(102, 24);
			this.sbNazwaSekcji.TabIndex = 7;
			this.sbNazwaSekcji.Text = "&Nowa sekcja";
			this.sbNazwaSekcji.Click += new System.EventHandler(this.sbNazwaSekcji_Click);
			// 
			// sbWDol
			// 
			this.sbWDol.Image = ((System.Drawing.Image)(resources.GetObject("sbWDol.Image")));
			this.sbWDol.Location = new System.Drawing.Point(10, 180);
			this.sbWDol.Name = "sbWDol";
			this.sbWDol.Size = new System.Drawing.Size(24, 32);
			this.sbWDol.TabIndex = 6;
			this.sbWDol.Click += new System.EventHandler(this.sbWDol_Click);
			// 
			// sbWGore
			// 
			this.sbWGore.Image = ((System.Drawing.Image)(resources.GetObject("sbWGore.Image")));
			this.sbWGore.Location = new System.Drawing.Point(10, 148);
			this.sbWGore.Name = "sbWGore";
			this.sbWGore.Size = new System.Drawing.Size(24, 32);
			this.sbWGore.TabIndex = 5;
			this.sbWGore.Click += new System.EventHandler(this.sbWGore_Click);
			// 
			// sbZapiszJako
			// 
            this.sbZapiszJako.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.sbZapiszJako.ImageIndex = 1;
			this.sbZapiszJako.ImageList = this.imageList;
			this.sbZapiszJako.Location = new System.Drawing.Point(10, 293);
			this.sbZapiszJako.Name = "sbZapiszJako";
			this.sbZapiszJako.Size = new System.Drawing.Size(102, 24);
			this.sbZapiszJako.TabIndex = 4;
			this.sbZapiszJako.Text = "&Zapisz jako";
			this.sbZapiszJako.Click += new System.EventHandler(this.sbZapiszJako_Click);
			// 
			// sbZapisz
			// 
			this.sbZapisz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.sbZapisz.ImageIndex = 1;
			this.sbZapisz.ImageList = this.imageList;
			this.sbZapisz.Location = new System.Drawing.Point(10, 262);
			this.sbZapisz.Name = "sbZapisz";
			this.sbZapisz.Size = new System.Drawing.Size(102, 24);
			this.sbZapisz.TabIndex = 3;
			this.sbZapisz.Text = "&Zapisz";
			this.sbZapisz.Click += new System.EventHandler(this.sbZapisz_Click);
			// 
			// sbEdytujLinie
			// 
			this.sbEdytujLinie.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.sbEdytujLinie.ImageIndex = 1;
			this.sbEdytujLinie.ImageList = this.imageList;
			this.sbEdytujLinie.Location = new System.Drawing.Point(10, 98);
			this.sbEdytujLinie.Name = "sbEdytujLinie";
			this.sbEdytujLinie.Size = new System.Drawing.Size(102, 24);
			this.sbEdytujLinie.TabIndex = 2;
			this.sbEdytujLinie.Text = "&Edytuj linię";
			this.sbEdytujLinie.Click += new System.EventHandler(this.sbEdytujLinie_Click);
			// 
			// sbUsunLinie
			// 
			this.sbUsunLinie.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.sbUsunLinie.ImageIndex = 3;
			this.sbUsunLinie.ImageList = this.imageList;
			this.sbUsunLinie.Location = new System.Drawing.Point(10, 68);
			this.sbUsunLinie.Name = "sbUsunLinie";
			this.sbUsunLinie.Size = new System.Drawing.Size(102, 24);
			this.sbUsunLinie.TabIndex = 1;
			this.sbUsunLinie.Text = "&Usuń linię";
			this.sbUsunLinie.Click += new System.EventHandler(this.sbUsunLinie_Click);
			// 
			// sbNowaLinia
			// 
			this.sbNowaLinia.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.sbNowaLinia.ImageIndex = 2;
			this.sbNowaLinia.ImageList = this.imageList;
			this.sbNowaLinia.Location = new System.Drawing.Point(10, 38);
			this.sbNowaLinia.Name = "sbNowaLinia";
			this.sbNowaLinia.Size = new System.Drawing.Size(102, 24);
			this.sbNowaLinia.TabIndex = 0;
			this.sbNowaLinia.Text = "&Nowa linia";
			this.sbNowaLinia.Click += new System.EventHandler(this.sbNowaLinia_Click);
			// 
			// pnGorny
			// 
			this.pnGorny.Controls.Add(this.teSzyfrowaniePHaslo);
			this.pnGorny.Controls.Add(this.kLabel11);
			this.pnGorny.Controls.Add(this.teSzyfrowanieHaslo);
			this.pnGorny.Controls.Add(this.lblHaslo);
			this.pnGorny.Controls.Add(this.lblPlik);
			this.pnGorny.Controls.Add(this.sbOtworzPlik);
			this.pnGorny.Controls.Add(this.sbNowyPlik);
			this.pnGorny.Controls.Add(this.kLabel7);
			this.pnGorny.Controls.Add(this.cbAlgorytm);
			this.pnGorny.Dock = DockStyle.Top;
			this.pnGorny.Location = new System.Drawing.Point(0, 0);
			this.pnGorny.Name = "pnGorny";
			this.pnGorny.Size = new System.Drawing.Size(560, 80);
			this.pnGorny.TabIndex = 0;
			// 
			// teSzyfrowaniePHaslo
			// 
			this.teSzyfrowaniePHaslo.EditValue = "";
			this.teSzyfrowaniePHaslo.Location = new System.Drawing.Point(440, 48);
			this.teSzyfrowaniePHaslo.Name = "teSzyfrowaniePHaslo";
			this.teSzyfrowaniePHaslo.Properties.PasswordChar = '*';
			this.teSzyfrowaniePHaslo.Size = new System.Drawing.Size(112, 20);
			this.teSzyfrowaniePHaslo.TabIndex = 9;
			// 
			// kLabel11
			// 
			this.kLabel11.Location = new System.Drawing.Point(360, 48);
			this.kLabel11.Name = "kLabel11";
			this.kLabel11.Size = new System.Drawing.Size(72, 23);
			this.kLabel11.TabIndex = 8;
			this.kLabel11.Text = "Powtórzone hasło";
			this.kLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// teSzyfrowanieHaslo
			// 
			this.teSzyfrowanieHaslo.EditValue = "";
			this.teSzyfrowanieHaslo.Location = new System.Drawing.Point(248, 48);
			this.teSzyfrowanieHaslo.Name = "teSzyfrowanieHaslo";
			this.teSzyfrowanieHaslo.Properties.PasswordChar = '*';
			this.teSzyfrowanieHaslo.Size = new System.Drawing.Size(112, 20);
			this.teSzyfrowanieHaslo.TabIndex = 7;
			// 
			// lblHaslo
			// 
			this.lblHaslo.Location = new System.Drawing.Point(200, 48);
			this.lblHaslo.Name = "lblHaslo";
			this.lblHaslo.Size = new System.Drawing.Size(40, 16);
			this.lblHaslo.TabIndex = 6;
			this.lblHaslo.Text = "Hasło";
			this.lblHaslo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPlik
			// 
            this.lblPlik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPlik.Location = new System.Drawing.Point(200, 8);
			this.lblPlik.Name = "lblPlik";
			this.lblPlik.Size = new System.Drawing.Size(360, 40);
			this.lblPlik.TabIndex = 3;
			this.lblPlik.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// sbOtworzPlik
			// 
			this.sbOtworzPlik.ImageIndex = 6;
			this.sbOtworzPlik.ImageList = this.imageList;
			this.sbOtworzPlik.Location = new System.Drawing.Point(104, 8);
			this.sbOtworzPlik.Name = "sbOtworzPlik";
			this.sbOtworzPlik.Size = new System.Drawing.Size(90, 24);
			this.sbOtworzPlik.TabIndex = 2;
			this.sbOtworzPlik.Text = "&Otwórz plik";
			this.sbOtworzPlik.Click += new System.EventHandler(this.sbOtworzPlik_Click);
			// 
			// sbNowyPlik
			// 
			this.sbNowyPlik.ImageIndex = 2;
			this.sbNowyPlik.ImageList = this.imageList;
			this.sbNowyPlik.Location = new System.Drawing.Point(8, 8);
			this.sbNowyPlik.Name = "sbNowyPlik";
			this.sbNowyPlik.Size = new System.Drawing.Size(90, 24);
			this.sbNowyPlik.TabIndex = 1;
			this.sbNowyPlik.Text = "&Nowy plik";
			this.sbNowyPlik.Click += new System.EventHandler(this.sbNowyPlik_Click);
			// 
			// kLabel7
			// 
			this.kLabel7.Location = new System.Drawing.Point(-8, 48);
			this.kLabel7.Name = "kLabel7";
			this.kLabel7.Size = new System.Drawing.Size(104, 16);
			this.kLabel7.TabIndex = 5;
			this.kLabel7.Text = "Algorytm szyfrujący";
			this.kLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbAlgorytm
			// 
			this.cbAlgorytm.EditValue = "TRIPLEDES";
			this.cbAlgorytm.Location = new System.Drawing.Point(104, 48);
			this.cbAlgorytm.Name = "cbAlgorytm";
			this.cbAlgorytm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbAlgorytm.Properties.DropDownRows = 5;
			this.cbAlgorytm.Properties.Items.AddRange(new object[] {
																	   "DES",
																	   "RC2",
																	   "TRIPLEDES"});
			this.cbAlgorytm.Properties.NullText = "TRIPLEDES";
			this.cbAlgorytm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbAlgorytm.Size = new System.Drawing.Size(88, 20);
			this.cbAlgorytm.TabIndex = 4;
			this.cbAlgorytm.SelectedValueChanged += new System.EventHandler(this.cbAlgorytm_SelectedValueChanged);
			// 
			// sbDodajUzytkownika
			// 
			this.sbDodajUzytkownika.Location = new System.Drawing.Point(8, 304);
			this.sbDodajUzytkownika.Name = "sbDodajUzytkownika";
			this.sbDodajUzytkownika.Size = new System.Drawing.Size(112, 23);
			this.sbDodajUzytkownika.TabIndex = 18;
			this.sbDodajUzytkownika.Text = "Dodaj użytkownika";
			this.sbDodajUzytkownika.Click += new System.EventHandler(this.sbDodajUzytkownika_Click);
			// 
			// FormGlowna
			// 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 454);
			this.Controls.Add(this.tpAdministracja);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(576, 488);
			this.Name = "FormGlowna";
			this.ShowInTaskbar = true;
			this.Text = "KOLKaP Administracja";
			((System.ComponentModel.ISupportInitialize)(this.teBackup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teData.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teLog.Properties)).EndInit();
			this.gbPolaczenie.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.teHaslo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teLogin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teBaza.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSerwer.Properties)).EndInit();
			this.pnDolny.ResumeLayout(false);
			this.gbWersje.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcWersje)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAdmin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvListyPlac)).EndInit();
			this.gbOdtwarzanie.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.seTimeout.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teAplikacjaHaslo2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teAplikacjaHaslo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teAplikacjaLogin.Properties)).EndInit();
			this.tpAdministracja.ResumeLayout(false);
			this.tpBaza.ResumeLayout(false);
			this.tpIni.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lbTresc)).EndInit();
			this.kPanel1.ResumeLayout(false);
			this.pnGorny.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.teSzyfrowaniePHaslo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSzyfrowanieHaslo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbAlgorytm.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Starts the message loop with this form as the main window.
			Application.Run(new FormGlowna());
		}

		/// <summary>
		/// FilterIndex 2 preselects "All files", so backups without a .bak extension are listed.
		/// </summary>
		private void sbBackup_Click(object sender, EventArgs e)
		{
            OpenFileDialog openfiledialog = new OpenFileDialog();
			openfiledialog.Filter = "bak (*.bak)|*.bak|All files (*.*)|*.*";
			openfiledialog.FilterIndex = 2 ;
			openfiledialog.RestoreDirectory = true ;

			if (openfiledialog.ShowDialog() == DialogResult.OK && openfiledialog.FileName != null)
				teBackup.Text=openfiledialog.FileName;

		}

		/// <summary>
		/// Only picks a path: the .mdf file is created by SQL Server during the restore, and
		/// OdtworzBaze adds the extension if it is missing.
		/// </summary>
		private void sbData_Click(object sender, EventArgs e)
		{
            SaveFileDialog savefiledialog = new SaveFileDialog();
			savefiledialog.Filter = "mdf files (*.mdf)|*.mdf|All files (*.*)|*.*";
			savefiledialog.FilterIndex = 2 ;
			savefiledialog.RestoreDirectory = true ;

			if (savefiledialog.ShowDialog() == DialogResult.OK && savefiledialog.FileName != null)
				teData.Text=savefiledialog.FileName;
		
		}

		/// <summary>
		/// Like sbData_Click, but for the log file path.
		/// </summary>
		private void sbLog_Click(object sender, EventArgs e)
		{
            SaveFileDialog savefiledialog = new SaveFileDialog();
			savefiledialog.Filter = "ldf files (*.ldf)|*.ldf|All files (*.*)|*.*";
			savefiledialog.FilterIndex = 2 ;
			savefiledialog.RestoreDirectory = true ;

			if (savefiledialog.ShowDialog() == DialogResult.OK && savefiledialog.FileName != null)
				teLog.Text=savefiledialog.FileName;
		}

		/// <summary>
		/// Enables the versions panel only when the connection works and the named database exists.
		/// Any other outcome disables it.
		/// </summary>
		private void sbTestuj_Click(object sender, EventArgs e)
		{
			bool bazaIstnieje=false;
			if (TestujPolaczenie(ref bazaIstnieje))
				if (bazaIstnieje)
                {
                    OknoKomunikatu.Wyswietl("Test zakończony powodzeniem.\nISTNIEJE już baza o podanej nazwie", "", OknoKomunikatu.Rodzaj.Informacja);
					UstawPanelPrzyciski(true);
                }
				else
				{
                    OknoKomunikatu.Wyswietl("Test zakończony powodzeniem.\nBRAK bazy o podanej nazwie", "", OknoKomunikatu.Rodzaj.Informacja);
					UstawPanelPrzyciski(false);
				}
			else
				UstawPanelPrzyciski(false);
		}

		/// <summary>
		/// Returns false if the server cannot be reached or queried, and true otherwise, with
		/// bazaIstnieje telling whether the database was found. Pooling=False makes each test open
		/// a new physical connection.
		/// </summary>
		private bool TestujPolaczenie(ref bool bazaIstnieje)
		{
			bazaIstnieje=false;
			object count=0;
			using(SqlCommand cmd = new SqlCommand())
			{
				cmd.CommandTimeout=30;
				connStr="User id="+login+";data source="+serwer+";password="+haslo+";initial catalog=MASTER;packet size=4096;persist security info=True; Connect Timeout=30; Pooling=False;";
				using(SqlConnection con = new SqlConnection(connStr))
				{
					// taka bazę testujemy

					try
					{
						con.Open();
						con.Close();
					}
					catch(Exception err)
					{
						if (con.State!=ConnectionState.Closed)
							con.Close();

                        OknoKomunikatu.Wyswietl("Nieudana próba połączenia do bazy","connection string:\n"+this.connStr+"\nerror:\n"+err.Message, OknoKomunikatu.Rodzaj.Blad);
						return false;
					}

					// czy istnieje baza

					cmd.CommandText = "SELECT 1 FROM MASTER..SYSDATABASES WHERE NAME LIKE @baza";
					// The name is matched with LIKE, so % and _ in it act as wildcards. For
					// example "KOL_" also matches a database named "KOLX".
					cmd.Parameters.AddWithValue("@baza", baza);
					cmd.CommandType = CommandType.Text;
					cmd.Connection  =con;
					try
					{
						cmd.Connection.Open();
						count = cmd.ExecuteScalar();
						cmd.Connection.Close();        
					}
					catch(Exception err)
					{
						if (cmd.Connection.State!=ConnectionState.Closed)
							cmd.Connection.Close();

                        OknoKomunikatu.Wyswietl("Błąd podczas pytania o bazę. ",err);
						return false;
					}
				}
			}

			// ExecuteScalar returns 1 when a row matched and null when no row matched.
			if (count!=null && count != DBNull.Value && count.ToString()=="1")
				bazaIstnieje=true;
			else
				bazaIstnieje=false;


			return true;
		}

		/// <summary>
		/// Connects straight to the given database and revokes the user only if it exists, so a
		/// missing user is not an error. The name is bracket-quoted with ] doubled: "a]b" becomes
		/// "[a]]b]".
		/// </summary>
		private bool UsunUzytkownika(string uzytkownik, string baza)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.CommandTimeout=timeout;
			connStr="User id="+login+";data source="+serwer+";password="+haslo+";initial catalog="+baza+";packet size=4096;persist security info=True; Connect Timeout="+timeout+";Pooling=False;";
			SqlConnection con=new SqlConnection(connStr);
			object o=0;

			cmd.CommandText = "IF EXISTS (SELECT 1 FROM ["+baza.Replace("]", "]]")+"]..SYSUSERS WHERE NAME=@uzytkownik) ";
			cmd.CommandText = cmd.CommandText + "EXEC sp_revokedbaccess @uzytkownik";
			cmd.Parameters.AddWithValue("@uzytkownik", uzytkownik);

			cmd.CommandType = CommandType.Text;
			cmd.Connection  =con;
			try
			{
				cmd.Connection.Open();
				o = cmd.ExecuteScalar();
				cmd.Connection.Close();        
			}
			catch(Exception err)
			{
				if (cmd.Connection.State!=ConnectionState.Closed)
					cmd.Connection.Close();

                OknoKomunikatu.Wyswietl("Błąd podczas usuwania użytkownika. ",err);
				return false;
			}

			return true;
		}

		/// <summary>
		/// The IF NOT EXISTS guard makes this a no-op when the user already exists.
		/// sp_grantdbaccess maps the login to the user name, and both callers pass the same string
		/// for the two.
		/// </summary>
		private bool DodajUzytkownika(string newUzytkownik, string newLogin, string baza)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.CommandTimeout=timeout;
			connStr="User id="+login+";data source="+serwer+";password="+haslo+";initial catalog="+baza+";packet size=4096;persist security info=True; Connect Timeout="+timeout+"; Pooling=False;";
			SqlConnection con=new SqlConnection(connStr);
			object o=0;

			cmd.CommandText = "IF NOT EXISTS (SELECT 1 FROM ["+baza.Replace("]", "]]")+"]..SYSUSERS WHERE NAME=@newUzytkownik) ";
			cmd.CommandText = cmd.CommandText+"EXEC sp_grantdbaccess @newLogin, @newUzytkownik";
			cmd.Parameters.AddWithValue("@newUzytkownik", newUzytkownik);
			cmd.Parameters.AddWithValue("@newLogin", newLogin);

			cmd.CommandType = CommandType.Text;
			cmd.Connection  =con;
			try
			{
				cmd.Connection.Open();
				o = cmd.ExecuteScalar();
				cmd.Connection.Close();        
			}
			catch(Exception err)
			{
				if (cmd.Connection.State!=ConnectionState.Closed)
					cmd.Connection.Close();

                OknoKomunikatu.Wyswietl("Błąd dodawania użytkownika. ",err);
				return false;
			}

			return true;
		}



		/// <summary>
		/// Skipped when the login already exists, so an existing login keeps its old password and
		/// default database. The connection opens with the form's baza as initial catalog, so that
		/// database must already exist.
		/// </summary>
		private bool DodajLogin(string newLogin, string newHaslo, string newBaza)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.CommandTimeout=timeout;
			connStr="User id="+login+";data source="+serwer+";password="+haslo+";initial catalog="+baza+";packet size=4096;persist security info=True; Connect Timeout="+timeout+";Pooling=False;";
			SqlConnection con=new SqlConnection(connStr);
			object o=0;

			cmd.CommandText = "IF NOT EXISTS (SELECT 1 FROM MASTER..SYSLOGINS WHERE NAME=@newLogin) ";
			cmd.CommandText = cmd.CommandText+"EXEC sp_addlogin @newLogin, @newHaslo, @newBaza";
			cmd.Parameters.AddWithValue("@newLogin", newLogin);
			cmd.Parameters.AddWithValue("@newHaslo", newHaslo);
			cmd.Parameters.AddWithValue("@newBaza", newBaza);

			cmd.CommandType = CommandType.Text;
			cmd.Connection  =con;
			try
			{
				cmd.Connection.Open();
				o = cmd.ExecuteNonQuery();
				cmd.Connection.Close();        
			}
			catch(Exception err)
			{
				if (cmd.Connection.State!=ConnectionState.Closed)
					cmd.Connection.Close();

                OknoKomunikatu.Wyswietl("Błąd podczas dodawania loginu. ",err);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Adds the user to the db_owner role of the database named in the form.
		/// </summary>
		private bool DodajUprawnienia(string uzytkownik)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.CommandTimeout=timeout;
			connStr="User id="+login+";data source="+serwer+";password="+haslo+";initial catalog="+baza+";packet size=4096;persist security info=True; Connect Timeout="+timeout+";Pooling=False;";
			SqlConnection con=new SqlConnection(connStr);
			object o=0;

			cmd.CommandText = "EXEC SP_ADDROLEMEMBER 'DB_OWNER', @uzytkownik ";
			cmd.Parameters.AddWithValue("@uzytkownik", uzytkownik);

			cmd.CommandType = CommandType.Text;
			cmd.Connection  =con;
			try
			{
				cmd.Connection.Open();
				o = cmd.ExecuteScalar();
				cmd.Connection.Close();        
			}
			catch(Exception err)
			{
				if (cmd.Connection.State!=ConnectionState.Closed)
					cmd.Connection.Close();

                OknoKomunikatu.Wyswietl("Błąd podczas nadawania praw. ",err);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Toggles the three buttons that need a server connection.
		/// </summary>
		private void UstawEnable(bool enable)
		{
			this.sbOdtworzBaze.Enabled=enable;
			this.sbTestuj.Enabled=enable;
			this.sbDodajUzytkownika.Enabled = enable;
		}

		private void SerwerLogin_TextChanged(object sender, EventArgs e)
		{
			UstawPrzyciski();
		}

		/// <summary>
		/// Requires only the server and login. An empty password is allowed through to the
		/// connection attempt.
		/// </summary>
		private void UstawPrzyciski()
		{
			if (teSerwer.Text != "" && teLogin.Text != "")
				UstawEnable(true);
			else
				UstawEnable(false);
		}

		/// <summary>
		/// Builds a separate local connection string, with a 60-second timeout, for the panel's
		/// list and batch commands. It then enables the panel and loads the list. The detail form
		/// is reassigned in both branches.
		/// </summary>
		private void UstawPanelPrzyciski(bool enable)
		{
			if (enable)
			{
				// This local connStr hides the field, so the shared connection string is left
				// unchanged.
				string connStr="User id="+this.login+";data source="+this.serwer+";password="+this.haslo+";initial catalog="+this.baza+";packet size=4096;persist security info=True; Connect Timeout="+60+"; Pooling=False;";
				this.cmdKonfiguracjaPersonel.Connection = new SqlConnection(connStr);
				this.cmdKonfiguracjaPersonelBatch.Connection = new SqlConnection(connStr);
				this.pnPrzyciskiWersje.ObslugaDanych = true;
				this.pnPrzyciskiWersje.Enabled = true;

				try
				{
					this.pnPrzyciskiWersje.OdswiezDane();
				}
				catch(Exception err)
				{
                    OknoKomunikatu.Wyswietl("Błąd podczas odświeżania wersji", err);
				}
			}
			else
			{
				this.pnPrzyciskiWersje.ObslugaDanych = false;
				this.pnPrzyciskiWersje.Enabled = false;
			}
			this.pnPrzyciskiWersje.FormSzczegoly = new FormWersjeSzczegoly();

		}

		/// <summary>
		/// Keeps the restore group at half of the lower panel's width, leaving the other half to
		/// the versions grid.
		/// </summary>
		private void pnDolny_SizeChanged(object sender, EventArgs e)
		{
			this.gbOdtwarzanie.Width = this.pnDolny.ClientSize.Width / 2;
		}

		/// <summary>
		/// Ustawienie przycisków szyfrowania
		/// </summary>
		private void SzyfrowanieUstawPrzyciski()
		{
			// Up is enabled only above index 0, and down only below the last index. With 3 items:
			// index 0 gives up off and down on, index 2 gives up on and down off, and index 1
			// enables both.
			if (lbTresc.SelectedIndex!=-1)
			{
				if (lbTresc.Items.Count>0)
				{
					if (lbTresc.SelectedIndex>0)
						sbWGore.Enabled = true;
					else sbWGore.Enabled = false;
				
					if (lbTresc.SelectedIndex<(lbTresc.Items.Count-1))
						sbWDol.Enabled = true;    
					else sbWDol.Enabled = false;
				}
			}
			else
			{
				sbWGore.Enabled = false;
				sbWDol.Enabled = false;    
			}


			if (lbTresc.Items.Count>0 && zmieniony)
			{
				// A new file has no path yet, so only "Save as" is offered until it has been saved
				// once.
				if (akcja == "nowy") 
					sbZapisz.Enabled = false;
				else
					sbZapisz.Enabled = true;    
			
				sbZapiszJako.Enabled = true;
			}
			else
			{
				sbZapisz.Enabled = false;
				sbZapiszJako.Enabled = false;    
			}


			if (lbTresc.SelectedIndex==-1)
			{
				sbUsunLinie.Enabled=false;
				sbEdytujLinie.Enabled=false;
			}
			else
			{
				sbUsunLinie.Enabled = true;
				sbEdytujLinie.Enabled = true;    
			}


		}

		/// <summary>
		/// Wybór algorytmu
		/// </summary>
		private AlgorytmySzyfrowania WybierzAlgorytm(string algorytm)
		{
			// Unknown names fall through to TRIPLEDES. The combo offers DES, RC2 and TRIPLEDES, so
			// RSA is reached only by passing that text directly.
			AlgorytmySzyfrowania wynik=AlgorytmySzyfrowania.DES;

			switch(algorytm)
			{
				case "DES":
                    wynik = AlgorytmySzyfrowania.DES;
					break;

				case "RC2":
                    wynik = AlgorytmySzyfrowania.RC2; 
					break;

				case "RSA":
					wynik = AlgorytmySzyfrowania.RSA;
					break;

				case "TRIPLEDES":
                    wynik = AlgorytmySzyfrowania.TRIPLEDES; 
					break;

				default:
					wynik = AlgorytmySzyfrowania.TRIPLEDES;
					break;
			}

			return wynik;
		}

		/// <summary>
		/// Przełączenie akcji przy wykryciu zmian
		/// </summary>
		private bool PrzelaczAkcje()
		{
			// Returns false if the user cancels, or chooses Yes and the "Save as" dialog is
			// cancelled or fails. Choosing No discards the changes. On true it clears the list,
			// the passwords and akcja, and callers then set their own mode. Saving here always
			// goes through ZapiszJako, so a path is asked for.
			bool wynik=true;
			DialogResult dr=DialogResult.None;

			if (zmieniony)
			{
				dr=
					MessageBox.Show("Zapisać zmiany?",
					"",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);

				if (dr==DialogResult.Yes)
				{
					if (!ZapiszJako())
						wynik=false;
				}
				else if (dr==DialogResult.Cancel)
					wynik=false;
			}

			if (wynik)
			{
				akcja="";
				teSzyfrowanieHaslo.Text="";
				teSzyfrowaniePHaslo.Text="";
				lbTresc.Items.Clear();
			}

			return wynik;
		}

		/// <summary>
		/// Zapisanie zawartości pliku.
		/// </summary>
		public void Zapisz()
		{
			// Joins the lines with CRLF and no trailing newline: ["[a]","b=1"] gives "[a]\r\nb=1".
			// An empty list only shows a message.
			string tekst="";
			for(int i=0;i<lbTresc.Items.Count;i++)
				if (i==lbTresc.Items.Count-1)
					tekst=tekst+lbTresc.GetItemText(i);
				else
					tekst=tekst+lbTresc.GetItemText(i)+"\r\n";
					
			if (tekst!="")
			{
				try
				{
					// Overwrites the file (append is false) and writes UTF-16 text through
					// Encoding.Unicode.
					StreamWriter sw = new StreamWriter(otwartyPlik, false, Encoding.Unicode);
					sw.Write(tekst);
					sw.Close();

					MessageBox.Show("Zmiany zostały pomyślnie wprowadzone.",
						"",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);

					zmieniony=false;
					if (akcja=="nowy")
						akcja="edycja";

					lblPlik.Text="[edycja]-"+otwartyPlik;
				}
				catch(Exception err)
				{
					MessageBox.Show("Bład podczas zapisu do pliku!\r\n"+err.Message,
						"",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			else
				MessageBox.Show("Nie wprowadzono żadnych danych!\r\n",
					"",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
		}

		/// <summary>
		/// Zapisanie zawartości pliku.
		/// </summary>
		public bool ZapiszJako()
		{
			// Returns false only when the dialog is cancelled or the write fails. An empty list
			// shows a message and still returns true. On success, otwartyPlik takes the chosen
			// path, so later plain saves write there.
			string tekst="";
			for(int i=0;i<lbTresc.Items.Count;i++)
				if (i==lbTresc.Items.Count-1)
					tekst=tekst+lbTresc.GetItemText(i);
				else
					tekst=tekst+lbTresc.GetItemText(i)+"\r\n";
    
			if (tekst!="")
			{

				SaveFileDialog savefiledialog = new SaveFileDialog();
				savefiledialog.Filter = "INI | *.ini";
				savefiledialog.DefaultExt = ".ini";

				if (savefiledialog.ShowDialog()==DialogResult.OK)
				{
					try
					{
						StreamWriter sw = new StreamWriter(savefiledialog.FileName, false, Encoding.Unicode);
						sw.Write(tekst);
						sw.Close();

						MessageBox.Show("Zmiany zostały pomyślnie wprowadzone.",
							"",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);

						zmieniony=false;
						otwartyPlik=savefiledialog.FileName;
						if (akcja=="nowy")
							akcja="edycja";

						SzyfrowanieUstawPrzyciski();
						lblPlik.Text="[edycja]-"+otwartyPlik;
					}
					catch(Exception err)
					{
						MessageBox.Show("Bład podczas zapisu do pliku!\r\n"+err.Message,
							"",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						return false;
					}
				}
				else
					return false;
			}
			else
				MessageBox.Show("Nie wprowadzono żadnych danych!\r\n",
					"",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			return true;
		}

		/// <summary>
		/// A password is passed only when both boxes are filled and equal. If just one box is
		/// filled, the line opens without a password. The dialog always treats the line as a key
		/// line, not a section name.
		/// </summary>
		private void lbTresc_DoubleClick(object sender, EventArgs e)
		{
			if (lbTresc.SelectedItem == null)
				return;

			bool ustawHaslo = false;
			bool ok = true;
			if (teSzyfrowanieHaslo.Text != "" && teSzyfrowaniePHaslo.Text != "")
				if (teSzyfrowanieHaslo.Text == teSzyfrowaniePHaslo.Text)
					ustawHaslo = true;
				else
					ok = false;
			else
				ustawHaslo = false;

			if (ok)
			{
				using (FormSzyfrowanieSzczegoly frm = new FormSzyfrowanieSzczegoly(lbTresc.SelectedItem.ToString(),	algorytm, teSzyfrowanieHaslo.Text, ustawHaslo))
				{
					frm.NazwaSekcji = false;
					frm.ShowDialog();
					
					if (frm.DialogResult == DialogResult.OK)
					{
						// Replaces the text at the selected index in place.
						lbTresc.SetItemValue(frm.Dane, lbTresc.SelectedIndex);
						zmieniony = true;
					}
				}
				SzyfrowanieUstawPrzyciski();
			}
			else
				MessageBox.Show("Podano różne hasła!",
					"",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
		}

		/// <summary>
		/// Asks to save pending changes first and does nothing if that is cancelled. otwartyPlik is
		/// set before the read, and the list is cleared inside the try before reading.
		/// </summary>
		private void sbOtworzPlik_Click(object sender, EventArgs e)
		{
			if (PrzelaczAkcje())
			{
				string tekst="";

				OpenFileDialog openfiledialog = new OpenFileDialog();
				openfiledialog.InitialDirectory = "c:\\" ;
				openfiledialog.Filter = "ini filters (*.ini)|*.ini";
				openfiledialog.FilterIndex = 1 ;
				openfiledialog.RestoreDirectory = true ;

				if (openfiledialog.ShowDialog() == DialogResult.OK)
				{
					otwartyPlik=openfiledialog.FileName;

					try
					{
						// This StreamReader constructor detects byte order marks, so UTF-16 files
						// written by Zapisz are read back correctly despite the UTF-8 default.
						StreamReader sr = new StreamReader(openfiledialog.FileName, Encoding.UTF8);

						akcja="edycja";
						lbTresc.Items.Clear();
						teSzyfrowanieHaslo.Text="";
						teSzyfrowaniePHaslo.Text="";
    
						tekst=sr.ReadToEnd();
						sr.Close();

						// Splits only on CRLF, so an LF-only file stays one item. "a\r\nb\r\n"
						// becomes ["a","b",""]: a trailing CRLF adds an empty last line.
						Regex r = new Regex("\r\n");
						string[] wiersze = r.Split(tekst);
						
						for(int i=0;i<wiersze.Length;i++)
							lbTresc.Items.Add(wiersze[i]);

						zmieniony=false;

						lblPlik.Text="[edycja]-"+otwartyPlik;
					}
					catch(Exception err)
					{
						MessageBox.Show("Bład podczas odczytu z pliku!\r\n"+err.Message,
							"",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
                

				SzyfrowanieUstawPrzyciski();

			}
		}

		/// <summary>
		/// Both boxes empty means no password, equal values mean a password is used, and any
		/// difference blocks the dialog. Unlike line editing, one filled and one empty box counts
		/// as a mismatch.
		/// </summary>
		private void sbNowaLinia_Click(object sender, EventArgs e)
		{
			bool ustawHaslo=false;
			bool ok=true;
		
			if (teSzyfrowanieHaslo.Text == "" && teSzyfrowaniePHaslo.Text=="")
			{
				ustawHaslo=false;
			}
			else if (teSzyfrowanieHaslo.Text == teSzyfrowaniePHaslo.Text)
				ustawHaslo=true;
			else
				ok=false;
			
			if (ok)
			{
				using (FormSzyfrowanieSzczegoly frm = new FormSzyfrowanieSzczegoly("",	algorytm, teSzyfrowanieHaslo.Text, ustawHaslo))
				{
					frm.NazwaSekcji = false;
					frm.ShowDialog();

					if (frm.DialogResult == DialogResult.OK)
					{
						lbTresc.Items.Add(frm.Dane);
						zmieniony = true;
					}
				}
				SzyfrowanieUstawPrzyciski();
			}
			else
				MessageBox.Show("Podano różne hasła!",
					"",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
					
		}

		/// <summary>
		/// Removes the selected line. The button is enabled only while a line is selected.
		/// </summary>
		private void sbUsunLinie_Click(object sender, EventArgs e)
		{
			lbTresc.Items.RemoveAt(lbTresc.SelectedIndex);
			zmieniony = true;
		}

		/// <summary>
		/// Takes the same password rules as a double-click. It also decides the dialog mode from
		/// the line itself.
		/// </summary>
		private void sbEdytujLinie_Click(object sender, EventArgs e)
		{
			bool ustawHaslo=false;
			bool ok=true;

			if (teSzyfrowanieHaslo.Text != "" && teSzyfrowaniePHaslo.Text != "")
				if (teSzyfrowanieHaslo.Text == teSzyfrowaniePHaslo.Text)
					ustawHaslo=true;
				else
					ok=false;
			else
				ustawHaslo=false;

			if (ok)
			{
			
				using (FormSzyfrowanieSzczegoly frm = new FormSzyfrowanieSzczegoly(lbTresc.SelectedValue.ToString(),	algorytm, teSzyfrowanieHaslo.Text, ustawHaslo))
				{
					Regex r = new Regex("=");
					// Splits at the first '=' only: "klucz=a=b" gives ["klucz","a=b"] and opens as
					// a key line, while "[Sekcja]" gives one part and opens as a section name.
					string[] para = r.Split(lbTresc.SelectedValue.ToString(), 2);

					if (para.Length>1)
						frm.NazwaSekcji = false;
					else
						frm.NazwaSekcji = true;

					frm.ShowDialog();

					if (frm.DialogResult == DialogResult.OK)
					{
						lbTresc.SetItemValue(frm.Dane, lbTresc.SelectedIndex);
						zmieniony = true;
					}
				}
				SzyfrowanieUstawPrzyciski();
			}
			else
				MessageBox.Show("Podano różne hasła!",
					"",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
		}

		private void sbZapisz_Click(object sender, EventArgs e)
		{
			Zapisz();
		}

		private void sbZapiszJako_Click(object sender, EventArgs e)
		{
			ZapiszJako();
		}

		/// <summary>
		/// Resets to an unsaved new file after the pending changes have been handled.
		/// </summary>
		private void sbNowyPlik_Click(object sender, EventArgs e)
		{
			if (PrzelaczAkcje())
			{
				lblPlik.Text="[nowy plik]";
				akcja="nowy";
				zmieniony=false;
				lbTresc.Items.Clear();
				teSzyfrowanieHaslo.Text="";
				teSzyfrowaniePHaslo.Text="";
				SzyfrowanieUstawPrzyciski();
			}
		}

		/// <summary>
		/// Swaps the selected line with the one above and moves the selection with it. With
		/// items[1]="b" and items[2]="c" selected, the result is items[1]="c" and items[2]="b",
		/// with index 1 selected.
		/// </summary>
		private void sbWGore_Click(object sender, EventArgs e)
		{
			string text=(lbTresc.SelectedItem).ToString();
			string val=lbTresc.GetItemText(lbTresc.SelectedIndex - 1).ToString();

			lbTresc.SetItemValue(val, lbTresc.SelectedIndex);
			lbTresc.SetItemValue(text, lbTresc.SelectedIndex - 1);
			lbTresc.SelectedIndex = lbTresc.SelectedIndex - 1;
			zmieniony = true;

			SzyfrowanieUstawPrzyciski();
		}

		/// <summary>
		/// Mirror of sbWGore_Click: swaps with the line below and moves the selection down.
		/// </summary>
		private void sbWDol_Click(object sender, EventArgs e)
		{
			string text=(lbTresc.SelectedItem).ToString();
			string val=lbTresc.GetItemText(lbTresc.SelectedIndex + 1).ToString();

			lbTresc.SetItemValue(val, lbTresc.SelectedIndex);
			lbTresc.SetItemValue(text, lbTresc.SelectedIndex + 1);
			lbTresc.SelectedIndex = lbTresc.SelectedIndex + 1;
			zmieniony = true;

			SzyfrowanieUstawPrzyciski();
		}

		/// <summary>
		/// Adds a section line. The password flag is always false here, whatever the password boxes
		/// hold.
		/// </summary>
		private void sbNazwaSekcji_Click(object sender, EventArgs e)
		{
			using (FormSzyfrowanieSzczegoly frm = new FormSzyfrowanieSzczegoly("",	algorytm, teSzyfrowanieHaslo.Text, false))
			{
				frm.NazwaSekcji = true;
				frm.ShowDialog();

				if (frm.DialogResult == DialogResult.OK)
				{
					lbTresc.Items.Add(frm.Dane);
					zmieniony = true;
				}
			}
			SzyfrowanieUstawPrzyciski();
		}

		private void lbTresc_SelectedIndexChanged(object sender, EventArgs e)
		{
			SzyfrowanieUstawPrzyciski();
		}

		/// <summary>
		/// The algorithm changes only while akcja is "nowy" or "edycja". While it is "" (for
		/// example after PrzelaczAkcje when the open dialog is then cancelled), picking a value has
		/// no effect.
		/// </summary>
		private void cbAlgorytm_SelectedValueChanged(object sender, EventArgs e)
		{
			if (akcja == "nowy")
				algorytm=WybierzAlgorytm(cbAlgorytm.Text);
			else if (akcja == "edycja")
				algorytm=WybierzAlgorytm(cbAlgorytm.Text);
		}

		/// <summary>
		/// Wyrzucenie okna
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Runs the base handler first and then overwrites e.Cancel. Closing is stopped only
			// when the user cancels the prompt or the "Save as" does not complete.
			bool wynik=true;
			base.OnClosing (e);

			DialogResult dr=DialogResult.None;

			if (zmieniony)
			{
				dr=
					MessageBox.Show("Zapisać zmiany?",
					"",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);

				if (dr==DialogResult.Yes)
				{
					if (!ZapiszJako())
						wynik=false;
				}
				else if (dr==DialogResult.Cancel)
					wynik=false;
			}

			e.Cancel = !wynik;
		}

		/// <summary>
		/// Updates the timeout used by the restore and the login and user methods. A value that
		/// cannot be converted leaves the previous timeout in place, and the connection test keeps
		/// its fixed 30 seconds.
		/// </summary>
		private void seTimeout_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
				timeout=Convert.ToInt32(seTimeout.EditValue);
			}
			catch(Exception){}
		}



	}
}
