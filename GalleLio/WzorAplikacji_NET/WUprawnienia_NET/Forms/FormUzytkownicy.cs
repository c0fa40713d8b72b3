/*
 * Shows the users of the current company in a read-only grid and lets the caller browse, add,
 * edit, delete or pick one. The grid is filtered by surname, login and CSK text through the
 * W_UZYTK_LISTA procedure, whose results fill dtUzytkownicy. Callers open the form in one of three
 * modes: Otworz, Wybierz or WybierzZInnychFirm. Each mode wires its own handlers and a Load
 * handler, then blocks in ShowDialog. A chosen user is handed back through UstawParametr and read
 * by the caller with OdczytajParametr. Adding a user from another company opens a second instance
 * of this form in the third mode, then assigns that user and group with
 * W_FIRMY_PRZYPISZ_UZYTKOWNIKA.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using GalleLio;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using static GalleLio.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	/// <summary>
	/// Słownik użytkowników.
	/// </summary>
	public class FormUzytkownicy: KForm
	{
		private GalleLio.Windows.Forms.KPanel pnPrawyPodPrzyciski;
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski pnPrzyciski;
		private GalleLio.Windows.Forms.KPanel pnFiltr;
		private GalleLio.Windows.Forms.KPanel pnNaglowek;
		private GalleLio.Windows.Forms.KPanel pnStopka;
		private GalleLio.Windows.Forms.KPanel pnPodGrida;
		private GalleLio.Windows.Forms.KDataGrid dgUzytkownicy;
		private GalleLio.Windows.Forms.KTextBox tbNazwisko;
		private GalleLio.Windows.Forms.KTextBox tbLogin;
		private GalleLio.Windows.Forms.KButton kButton1;
		private GalleLio.Windows.Forms.KLabel kLabel1;
		private GalleLio.Windows.Forms.KLabel kLabel2;

	
		/// <summary>
		/// The table name "UZYTKOWNICY" must match the name used with dsUzytkownicy.Tables,
		/// SetDataBinding and BindingContext elsewhere, because the code reaches the same table by
		/// all four routes.
		/// </summary>
		private DataTable dtUzytkownicy = new DataTable("UZYTKOWNICY");
		private DataSet dsUzytkownicy = new DataSet();
		private System.Data.SqlClient.SqlCommand cmdUzytkownicyList;
		private GalleLio.Windows.Forms.KTextBox tbCsk;
		private GalleLio.Windows.Forms.KLabel kLabel3;
		private GalleLio.Actions.KActionList alUzytkownicy;
		private GalleLio.Windows.Forms.KTableStyle dgtsUzytkownicy;
		private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcNazwisko;
		private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcImie;
		private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcLogin;
		private GalleLio.Windows.Forms.KLabel lbNiezgodnoscWarunkow;
		private GalleLio.Actions.KAction actTextBoxChange;
		private System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// parametry supplies ID_FIRMY, the current company, and CONNECTION, which the details form
		/// uses. prawa supplies the rights keys read in the Load handler.
		/// </summary>
		private GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry parametry=Parametry.PodlaczInstancje();
		private Prawa prawa=Prawa.PodlaczInstancje();

		private GalleLio.Actions.KAction actFiltruj;
		private System.Data.SqlClient.SqlCommand cmdZInnychFirm;
		private GalleLio.Windows.Forms.KContextMenu cmUzytkownicy;
		private GalleLio.Actions.KAction actDodajZFirmy;
		private GalleLio.Actions.KAction actDodajNowego;
		private System.Windows.Forms.MenuItem miNowy;
		private System.Windows.Forms.MenuItem miZFirmy;
		private System.Data.SqlClient.SqlCommand cmdUzytkownicyBatch;
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Konstruktor
		/// <summary>
		/// The connection goes both to the base form and to conn, which is passed on to the group
		/// picker and the nested user picker. InitializeComponent must run before pnPrzyciski is
		/// touched.
		/// </summary>
		public FormUzytkownicy(SqlConnection connection)
			: base(connection)
		{
			conn = connection;
			InitializeComponent();
			dsUzytkownicy.Tables.Add(dtUzytkownicy);
			// actOk_OnExecute decides its mode by comparing this caption with "Wybierz", so
			// "Zamknij" means plain close until Wybierz or WybierzZInnychFirm overwrite it.
			pnPrzyciski.btnOk.Text="Zamknij";
			pnPrzyciski.actOk.OnExecute+=new EventHandler(actOk_OnExecute);
			pnPrzyciski.actOk.AddEventToControls();
		}
		#endregion
		#region Odśwież Dane
		/// <summary>
		/// Metoda używane do Wyszukiwania danych na liście
		/// Wyniki converowane do pola dgUzytkownicy używającego obiektu dtUzytkownicy i dsUzytkownicy
		/// </summary>
		/// <param name="idU">ID_UZYTKOWNIKA - IN - Parametr do zastosowania "FIND"</param>
		private void OdswiezDane(String idU) {
			//Ustawianie parametrów do procedury
			cmdUzytkownicyList.Parameters["@P_ID_KONTRAHENTA"].Value=this.tbCsk.Text+"%";
			// Each filter gets a trailing "%" appended, so typing "Kow" sends "Kow%" and an empty
			// box sends just "%".
			cmdUzytkownicyList.Parameters["@P_NAZWISKO"].Value=this.tbNazwisko.Text+"%";
			cmdUzytkownicyList.Parameters["@P_LOGIN"].Value=this.tbLogin.Text+"%";
			// ID_FIRMY is turned into text and parsed back into a Guid, which throws a
			// FormatException if the stored value is not GUID text.
			cmdUzytkownicyList.Parameters["@P_ID_FIRMY"].Value=new Guid(parametry.Odczytaj("ID_FIRMY").ToString());

			//Wykonanie metody WykonajSP()
			this.WykonajSP(cmdUzytkownicyList);

			//Jeśli ustawiono parametr "idU", to wyszukanie zadanego elementu w DataGrid - UWAGA - element musi już istnieć lub jest nowododany
			if (idU!=null){
				// Find runs only when the refresh returned rows; idU is the ID_UZYTKOWNIKA text of
				// the row to select.
				if (dsUzytkownicy.Tables["UZYTKOWNICY"].Rows.Count>0) {
					dgUzytkownicy.Find("ID_UZYTKOWNIKA",idU);
				}
			}
			//Ustaw enabled przycisków "Edytuj", "Usuń", "Przeglądaj"
			this.UstawEnabledPrzyciskow();
		}
		/// <summary>
		/// Uses the same filters as OdswiezDane but sends DBNull for the company, does not search
		/// for a row and does not update the button states.
		/// </summary>
		private void OdswiezDaneZInnychFirm() {
			//Ustawianie parametrów do procedury
			cmdUzytkownicyList.Parameters["@P_ID_KONTRAHENTA"].Value=this.tbCsk.Text+"%";
			cmdUzytkownicyList.Parameters["@P_NAZWISKO"].Value=this.tbNazwisko.Text+"%";
			cmdUzytkownicyList.Parameters["@P_LOGIN"].Value=this.tbLogin.Text+"%";
			cmdUzytkownicyList.Parameters["@P_ID_FIRMY"].Value=System.DBNull.Value;
			this.WykonajSP(cmdUzytkownicyList);
		}
		#endregion
		#region Metody Klasy
		/// <summary>
		/// Metoda wykonuje procedurę W_UZYTK_LISTA z wywołania w metodzie OdswiezDane(string idU) lub OdswiezDaneZInnychFirm()
		/// </summary>
		/// 
		private void WykonajSP(SqlCommand command)
		{
			// The grid is detached while Data.GetTable refills the table and reattached
			// afterwards, even when the call fails.
			this.dgUzytkownicy.SetDataBinding(null, null);
			try{
				Data.GetTable(command, dsUzytkownicy.Tables["UZYTKOWNICY"]);
			}
			catch (SqlException se){
				// A SqlException is shown to the user, not rethrown, so the grid is still rebound
				// and shows whatever rows the table holds.
				OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql",se.Procedure.ToString()+"\n\n"+se.Message+"\n"+this.ToString(),OknoKomunikatu.Rodzaj.Blad);
			}
			this.dgUzytkownicy.SetDataBinding(this.dsUzytkownicy, "UZYTKOWNICY");

			// Hides the label that actTextBoxChange_OnExecute shows, because the grid now matches
			// the current filter text.
			lbNiezgodnoscWarunkow.Visible=false;
		}
		#endregion
		#region Otwarcie formy
		/// <summary>
		/// Otwórz formę w trybie "Okno Listy" - standardowe uruchomienie z menu "Pliki"
		/// </summary>
		public void Otworz()
		{
			
			// List mode wires the browse, add, edit and delete actions, then blocks until the
			// dialog closes.
			pnPrzyciski.actPrzegladaj.OnExecute+=new EventHandler(actPrzegladaj_OnExecute);
			pnPrzyciski.actDodaj.OnExecute+=new EventHandler(actDodaj_OnExecute);
			pnPrzyciski.actEdytuj.OnExecute+=new EventHandler(actEdytuj_OnExecute);
			pnPrzyciski.actUsun.OnExecute+=new EventHandler(actUsun_OnExecute);

			pnPrzyciski.actDodaj.AddEventToControls();
			pnPrzyciski.actEdytuj.AddEventToControls();
			pnPrzyciski.actUsun.AddEventToControls();
			pnPrzyciski.actPrzegladaj.AddEventToControls();
			this.Load+=new EventHandler(FormSlownikUzytkownikow_Load);
			this.ShowDialog();
		}
		/// <summary>
		/// Otwórz formę w trybie "Wybierz" - otwarcie podczas wyboru użytkownika w "GRUPACH UŻYTKOWNIKÓW"  
		/// </summary>
		public void Wybierz()
		{
			// The "Wybierz" caption switches actOk into selection mode. Cancel closes without
			// storing any parameters, so the caller finds no ID_UZYTKOWNIKA.
			pnPrzyciski.btnOk.Text="Wybierz";
			pnPrzyciski.btnAnuluj.Visible=true;

			pnPrzyciski.actAnuluj.OnExecute+=new EventHandler(actAnuluj_OnExecute);
			pnPrzyciski.actAnuluj.AddEventToControls();
			this.Load+=new EventHandler(FormSlownikUzytkownikow_Load);
			this.ShowDialog();
		}
		/// <summary>
		/// Otwórz formę w trybie "Wybierz z innych firm" - otwarcie podczas wyboru nowego użytkownika wywołanego w oknie głównym
		/// </summary>
		public void WybierzZInnychFirm()
		{
			pnPrzyciski.btnOk.Text="Wybierz";
			this.Text=this.Text+" - wybór z innych firm";
			pnPrzyciski.btnAnuluj.Visible=true;

			pnPrzyciski.actAnuluj.OnExecute+=new EventHandler(actAnuluj_OnExecute);
			pnPrzyciski.actAnuluj.AddEventToControls();

			// Hiding btnDodaj also acts as the mode flag: actOk_OnExecute sees it invisible and
			// demands a group choice.
			pnPrzyciski.btnDodaj.Visible=false;
			pnPrzyciski.btnEdytuj.Visible=false;
			pnPrzyciski.btnPrzegladaj.Visible=false;
			pnPrzyciski.btnUsun.Visible=false;

			// This Load handler binds the filter action to the refresh that ignores the company.
			this.Load+=new EventHandler(FormSlownikUzytkownikowZInnychFirm_Load);
			this.ShowDialog();
		}
		#endregion
		#region Procedura Usuń
		/// <summary>
		/// Metoda używana do usunięcia danych z bazy danych za pomocą W_UZYTK_EDYCJA
		/// </summary>
		private void Usun()
		{
			DialogResult dialogResult=OknoKomunikatu.Wyswietl("Wybrany użytkownik zostanie usunięty\nChcesz kontynuować?","",OknoKomunikatu.Rodzaj.Pytanie);
			if (dialogResult==DialogResult.Yes)
			{
				// The row to delete is the BindingContext's current row, and its ID text is parsed
				// into a Guid.
				cmdUzytkownicyBatch.Parameters["@P_ID_UZYTKOWNIKA"].Value=new Guid(((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["ID_UZYTKOWNIKA"].ToString());
				cmdUzytkownicyBatch.Parameters["@P_ID_FIRMY"].Value=parametry.Odczytaj("ID_FIRMY");
				// Only the user ID, the company and AKTYWNY come from the row or settings. The
				// other fields get fixed values, and P_OPERACJA set to DELETE selects the
				// operation.
				cmdUzytkownicyBatch.Parameters["@P_LOGIN"].Value="?";
				cmdUzytkownicyBatch.Parameters["@P_HASLO"].Value="?";
				cmdUzytkownicyBatch.Parameters["@P_ID_DRZEWA"].Value=Guid.NewGuid();
				cmdUzytkownicyBatch.Parameters["@P_AKTYWNY"].Value=((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current)["AKTYWNY"];
				cmdUzytkownicyBatch.Parameters["@P_NAZWISKO"].Value="?";
				cmdUzytkownicyBatch.Parameters["@P_IMIE"].Value="?";
				cmdUzytkownicyBatch.Parameters["@P_OPERACJA"].Value="DELETE";

				// The refresh that follows passes no ID, so no row is searched for afterwards.
				Data.WykonajCommand(cmdUzytkownicyBatch);
				this.OdswiezDane(null);
			}
		}
		#endregion
		#region Metody Prywatne
		/// <summary>
		///Akcja otwierania formy szczegółów - nowy element, edycja, przegladanie istniejącego
		/// </summary>
		private void FormatkaSzczegolow(AkcjaOtwierania akcjaOtwieraniaFormatki)
		{
			// The details form takes the connection stored under CONNECTION in parametry, not
			// conn.
			FormUzytkownicySzczegoly formUzytkownicySzczegoly=new FormUzytkownicySzczegoly((SqlConnection)parametry.Odczytaj("CONNECTION"));
			// Adding passes no row. Edit and browse pass the current row's ID, first name and
			// surname.
			if ((int)akcjaOtwieraniaFormatki!=(int)AkcjaOtwierania.actDodaj) 
			{
				formUzytkownicySzczegoly.UstawParametr("idUzytkownika",((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["ID_UZYTKOWNIKA"].ToString());
				formUzytkownicySzczegoly.UstawParametr("imie",((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["IMIE"].ToString());
				formUzytkownicySzczegoly.UstawParametr("nazwisko",((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["NAZWISKO"].ToString());
			}
			formUzytkownicySzczegoly.UstawParametr("AKCJA",akcjaOtwieraniaFormatki);
			formUzytkownicySzczegoly.ShowDialog();
			// After the details dialog closes, the list is refreshed and the grid jumps to
			// whatever idUzytkownika the details form holds. This is how a newly added user gets
			// selected.
			this.OdswiezDane(formUzytkownicySzczegoly.OdczytajParametr("idUzytkownika").ToString());
		}
		#endregion
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnPrawyPodPrzyciski = new GalleLio.Windows.Forms.KPanel();
			this.pnPrzyciski = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski();
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.pnPodGrida = new GalleLio.Windows.Forms.KPanel();
			this.dgUzytkownicy = new GalleLio.Windows.Forms.KDataGrid();
			this.dgtsUzytkownicy = new GalleLio.Windows.Forms.KTableStyle();
			this.dgcNazwisko = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.dgcImie = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.dgcLogin = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.pnStopka = new GalleLio.Windows.Forms.KPanel();
			this.pnNaglowek = new GalleLio.Windows.Forms.KPanel();
			this.lbNiezgodnoscWarunkow = new GalleLio.Windows.Forms.KLabel();
			this.pnFiltr = new GalleLio.Windows.Forms.KPanel();
			this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
			this.tbCsk = new GalleLio.Windows.Forms.KTextBox();
			this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
			this.kButton1 = new GalleLio.Windows.Forms.KButton();
			this.tbLogin = new GalleLio.Windows.Forms.KTextBox();
			this.tbNazwisko = new GalleLio.Windows.Forms.KTextBox();
			this.cmdUzytkownicyList = new System.Data.SqlClient.SqlCommand();
			this.alUzytkownicy = new GalleLio.Actions.KActionList(this.components);
			this.actFiltruj = new GalleLio.Actions.KAction();
			this.actDodajZFirmy = new GalleLio.Actions.KAction();
			this.actDodajNowego = new GalleLio.Actions.KAction();
			this.miNowy = new System.Windows.Forms.MenuItem();
			this.miZFirmy = new System.Windows.Forms.MenuItem();
			this.actTextBoxChange = new GalleLio.Actions.KAction();
			this.cmdZInnychFirm = new System.Data.SqlClient.SqlCommand();
			this.cmUzytkownicy = new GalleLio.Windows.Forms.KContextMenu();
			this.cmdUzytkownicyBatch = new System.Data.SqlClient.SqlCommand();
			this.pnPrawyPodPrzyciski.SuspendLayout();
			this.pnGlowny.SuspendLayout();
			this.pnPodGrida.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgUzytkownicy)).BeginInit();
			this.pnNaglowek.SuspendLayout();
			this.pnFiltr.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnPrawyPodPrzyciski
			// 
			this.pnPrawyPodPrzyciski.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.pnPrzyciski});
			this.pnPrawyPodPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnPrawyPodPrzyciski.Location = new System.Drawing.Point(420, 0);
			this.pnPrawyPodPrzyciski.Name = "pnPrawyPodPrzyciski";
			this.pnPrawyPodPrzyciski.Size = new System.Drawing.Size(116, 309);
			this.pnPrawyPodPrzyciski.TabIndex = 0;
			// 
			// pnPrzyciski
			// 
			this.pnPrzyciski.BatchCommand = null;
			this.pnPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPrzyciski.FormSzczegoly = null;
			this.pnPrzyciski.KluczPrawa = null;
			this.pnPrzyciski.ListCommand = null;
			this.pnPrzyciski.Location = new System.Drawing.Point(0, 0);
			this.pnPrzyciski.Name = "pnPrzyciski";
			this.pnPrzyciski.ObslugaDanych = false;
			this.pnPrzyciski.Size = new System.Drawing.Size(116, 309);
			this.pnPrzyciski.TabIndex = 0;
			// 
			// pnGlowny
			// 
			this.pnGlowny.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pnPodGrida,
																				   this.pnStopka,
																				   this.pnNaglowek,
																				   this.pnFiltr});
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(420, 309);
			this.pnGlowny.TabIndex = 1;
			// 
			// pnPodGrida
			// 
			this.pnPodGrida.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.dgUzytkownicy});
			this.pnPodGrida.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPodGrida.Location = new System.Drawing.Point(0, 72);
			this.pnPodGrida.Name = "pnPodGrida";
			this.pnPodGrida.Size = new System.Drawing.Size(420, 219);
			this.pnPodGrida.TabIndex = 3;
			// 
			// dgUzytkownicy
			// 
			this.dgUzytkownicy.AllowInsert = false;
			this.dgUzytkownicy.BackgroundColor = System.Drawing.SystemColors.Info;
			this.dgUzytkownicy.CaptionVisible = false;
			this.dgUzytkownicy.DataMember = "";
			this.dgUzytkownicy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgUzytkownicy.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgUzytkownicy.Location = new System.Drawing.Point(0, 0);
			this.dgUzytkownicy.Name = "dgUzytkownicy";
			this.dgUzytkownicy.ReadOnly = true;
			this.dgUzytkownicy.RowHeaderWidth = 15;
			this.dgUzytkownicy.RowMinHeight = 16;
			this.dgUzytkownicy.RowResize = true;
			this.dgUzytkownicy.RowSelect = false;
			this.dgUzytkownicy.Size = new System.Drawing.Size(420, 219);
			this.dgUzytkownicy.TabIndex = 0;
			this.dgUzytkownicy.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									  this.dgtsUzytkownicy});
			this.dgUzytkownicy.Tabs = false;
			// 
			// dgtsUzytkownicy
			// 
			this.dgtsUzytkownicy.AllowColumnMoving = true;
			this.dgtsUzytkownicy.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgtsUzytkownicy.ConditionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgtsUzytkownicy.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgtsUzytkownicy.ConditionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgtsUzytkownicy.DataGrid = this.dgUzytkownicy;
			this.dgtsUzytkownicy.Footer = null;
			this.dgtsUzytkownicy.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											  this.dgcNazwisko,
																											  this.dgcImie,
																											  this.dgcLogin});
			this.dgtsUzytkownicy.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgtsUzytkownicy.MappingName = "Uzytkownicy";
			this.dgtsUzytkownicy.ReadOnly = true;
			this.dgtsUzytkownicy.RowHeaderWidth = 15;
			this.dgtsUzytkownicy.RowMinHeight = 16;
			this.dgtsUzytkownicy.RowResize = true;
			this.dgtsUzytkownicy.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgtsUzytkownicy.SelectionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgtsUzytkownicy.SelectRow = false;
			// 
			// dgcNazwisko
			// 
			this.dgcNazwisko.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.dgcNazwisko.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcNazwisko.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.dgcNazwisko.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcNazwisko.AllowSorting = true;
			this.dgcNazwisko.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgcNazwisko.AutoSearch = true;
			this.dgcNazwisko.AutoWidth = true;
			this.dgcNazwisko.MaxWidth = 0;
			this.dgcNazwisko.MinWidth = 50;
			this.dgcNazwisko.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgcNazwisko.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgcNazwisko.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcNazwisko.HeaderText = "Nazwisko";
			this.dgcNazwisko.MappingName = "NAZWISKO";
			this.dgcNazwisko.ReadOnly = true;
			this.dgcNazwisko.Width = 108;
			this.dgcNazwisko.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left;
			// 
			// dgcImie
			// 
			this.dgcImie.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.dgcImie.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcImie.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.dgcImie.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcImie.AllowSorting = true;
			this.dgcImie.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgcImie.AutoSearch = true;
			this.dgcImie.AutoWidth = true;
			this.dgcImie.MaxWidth = 0;
			this.dgcImie.MinWidth = 50;
			this.dgcImie.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgcImie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgcImie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcImie.HeaderText = "Imię";
			this.dgcImie.MappingName = "IMIE";
			this.dgcImie.ReadOnly = true;
			this.dgcImie.Width = 108;
			this.dgcImie.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left;
			// 
			// dgcLogin
			// 
			this.dgcLogin.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.dgcLogin.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcLogin.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.dgcLogin.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcLogin.AllowSorting = true;
			this.dgcLogin.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgcLogin.AutoSearch = true;
			this.dgcLogin.AutoWidth = true;
			this.dgcLogin.MaxWidth = 0;
			this.dgcLogin.MinWidth = 50;
			this.dgcLogin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgcLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgcLogin.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcLogin.HeaderText = "Login";
			this.dgcLogin.MappingName = "LOGIN";
			this.dgcLogin.ReadOnly = true;
			this.dgcLogin.Width = 108;
			this.dgcLogin.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left;
			// 
			// pnStopka
			// 
			this.pnStopka.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnStopka.Location = new System.Drawing.Point(0, 291);
			this.pnStopka.Name = "pnStopka";
			this.pnStopka.Size = new System.Drawing.Size(420, 18);
			this.pnStopka.TabIndex = 2;
			// 
			// pnNaglowek
			// 
			this.pnNaglowek.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lbNiezgodnoscWarunkow});
			this.pnNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnNaglowek.Location = new System.Drawing.Point(0, 57);
			this.pnNaglowek.Name = "pnNaglowek";
			this.pnNaglowek.Size = new System.Drawing.Size(420, 15);
			this.pnNaglowek.TabIndex = 1;
			// 
			// lbNiezgodnoscWarunkow
			// 
			this.lbNiezgodnoscWarunkow.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lbNiezgodnoscWarunkow.AutoSize = true;
			this.lbNiezgodnoscWarunkow.ForeColor = System.Drawing.Color.Red;
			this.lbNiezgodnoscWarunkow.Location = new System.Drawing.Point(256, 0);
			this.lbNiezgodnoscWarunkow.Name = "lbNiezgodnoscWarunkow";
			this.lbNiezgodnoscWarunkow.Size = new System.Drawing.Size(159, 16);
			this.lbNiezgodnoscWarunkow.TabIndex = 0;
			this.lbNiezgodnoscWarunkow.Text = "Lista nie odpowiada warunkom";
			this.lbNiezgodnoscWarunkow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnFiltr
			// 
			this.pnFiltr.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.kLabel3,
																				  this.tbCsk,
																				  this.kLabel2,
																				  this.kLabel1,
																				  this.kButton1,
																				  this.tbLogin,
																				  this.tbNazwisko});
			this.pnFiltr.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnFiltr.Location = new System.Drawing.Point(0, 0);
			this.pnFiltr.Name = "pnFiltr";
			this.pnFiltr.Size = new System.Drawing.Size(420, 57);
			this.pnFiltr.TabIndex = 0;
			// 
			// kLabel3
			// 
			this.kLabel3.AutoSize = true;
			this.kLabel3.Location = new System.Drawing.Point(262, 3);
			this.kLabel3.Name = "kLabel3";
			this.kLabel3.Size = new System.Drawing.Size(64, 16);
			this.kLabel3.TabIndex = 6;
			this.kLabel3.Text = "Numer &CSK";
			this.kLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.kLabel3.Visible = false;
			// 
			// tbCsk
			// 
			this.tbCsk.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tbCsk.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tbCsk.Location = new System.Drawing.Point(262, 19);
			this.tbCsk.Mask = null;
			this.tbCsk.Name = "tbCsk";
			this.tbCsk.Required = false;
			this.tbCsk.TabIndex = 5;
			this.tbCsk.Text = "";
			this.tbCsk.Visible = false;
			this.tbCsk.TextChanged += new System.EventHandler(this.actTextBoxChange_OnExecute);
			// 
			// kLabel2
			// 
			this.kLabel2.AutoSize = true;
			this.kLabel2.Location = new System.Drawing.Point(121, 3);
			this.kLabel2.Name = "kLabel2";
			this.kLabel2.Size = new System.Drawing.Size(32, 16);
			this.kLabel2.TabIndex = 4;
			this.kLabel2.Text = "L&ogin";
			this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel1
			// 
			this.kLabel1.AutoSize = true;
			this.kLabel1.Location = new System.Drawing.Point(1, 3);
			this.kLabel1.Name = "kLabel1";
			this.kLabel1.Size = new System.Drawing.Size(53, 16);
			this.kLabel1.TabIndex = 3;
			this.kLabel1.Text = "&Nazwisko";
			this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kButton1
			// 
			this.alUzytkownicy.SetAkcja(this.kButton1, this.actFiltruj);
			this.kButton1.ImageIndex = 0;
			this.kButton1.Location = new System.Drawing.Point(236, 17);
			this.kButton1.Name = "kButton1";
			this.alUzytkownicy.SetPrzypisujAtrybuty(this.kButton1, false);
			this.kButton1.Size = new System.Drawing.Size(23, 23);
			this.kButton1.TabIndex = 2;
			// 
			// tbLogin
			// 
			this.tbLogin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tbLogin.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tbLogin.Location = new System.Drawing.Point(121, 19);
			this.tbLogin.Mask = null;
			this.tbLogin.Name = "tbLogin";
			this.tbLogin.Required = false;
			this.tbLogin.Size = new System.Drawing.Size(113, 20);
			this.tbLogin.TabIndex = 1;
			this.tbLogin.Text = "";
			this.tbLogin.TextChanged += new System.EventHandler(this.actTextBoxChange_OnExecute);
			// 
			// tbNazwisko
			// 
			this.tbNazwisko.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tbNazwisko.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tbNazwisko.Location = new System.Drawing.Point(1, 19);
			this.tbNazwisko.Mask = null;
			this.tbNazwisko.Name = "tbNazwisko";
			this.tbNazwisko.Required = false;
			this.tbNazwisko.Size = new System.Drawing.Size(113, 20);
			this.tbNazwisko.TabIndex = 0;
			this.tbNazwisko.Text = "";
			this.tbNazwisko.TextChanged += new System.EventHandler(this.actTextBoxChange_OnExecute);
			// 
			// cmdUzytkownicyList
			// 
			this.cmdUzytkownicyList.CommandText = "W_UZYTK_LISTA";
			this.cmdUzytkownicyList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUzytkownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(30)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUzytkownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.NVarChar, 100));
			this.cmdUzytkownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGIN", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(30)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUzytkownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier));
			// 
			// alUzytkownicy
			// 
			this.alUzytkownicy.Akcje.AddRange(new GalleLio.Actions.KAction[] {
																			  this.actFiltruj,
																			  this.actDodajZFirmy,
																			  this.actDodajNowego});
			// 
			// actFiltruj
			// 
			this.actFiltruj.ImageList = null;
			this.actFiltruj.Name = "actFiltruj";
			this.actFiltruj.Text = null;
			this.actFiltruj.AddEventToControls();
			// 
			// actDodajZFirmy
			// 
			this.actDodajZFirmy.ImageList = null;
			this.actDodajZFirmy.Name = "actDodajZFirmy";
			this.actDodajZFirmy.Text = null;
			this.actDodajZFirmy.OnExecute += new System.EventHandler(this.actDodajZFirmy_OnExecute);
			this.actDodajZFirmy.AddEventToControls();
			// 
			// actDodajNowego
			// 
			this.actDodajNowego.ImageList = null;
			this.actDodajNowego.Name = "actDodajNowego";
			this.actDodajNowego.Text = null;
			this.actDodajNowego.OnExecute += new System.EventHandler(this.actDodajNowego_OnExecute);
			this.actDodajNowego.AddEventToControls();
			// 
			// miNowy
			// 
			this.alUzytkownicy.SetAkcja(this.miNowy, this.actDodajNowego);
			this.miNowy.Index = 0;
			this.alUzytkownicy.SetPrzypisujAtrybuty(this.miNowy, false);
			this.miNowy.Text = "Nowego";
			// 
			// miZFirmy
			// 
			this.alUzytkownicy.SetAkcja(this.miZFirmy, this.actDodajZFirmy);
			this.miZFirmy.Index = 1;
			this.alUzytkownicy.SetPrzypisujAtrybuty(this.miZFirmy, false);
			this.miZFirmy.Text = "Z innej firmy";
			// 
			// actTextBoxChange
			// 
			this.actTextBoxChange.ImageList = null;
			this.actTextBoxChange.Name = "actTextBoxChange";
			this.actTextBoxChange.Text = null;
			this.actTextBoxChange.OnExecute += new System.EventHandler(this.actTextBoxChange_OnExecute);
			this.actTextBoxChange.AddEventToControls();
			// 
			// cmdZInnychFirm
			// 
			this.cmdZInnychFirm.CommandText = "W_FIRMY_PRZYPISZ_UZYTKOWNIKA";
			this.cmdZInnychFirm.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdZInnychFirm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdZInnychFirm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdZInnychFirm.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmUzytkownicy
			// 
			this.cmUzytkownicy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.miNowy,
																						  this.miZFirmy});
			// 
			// cmdUzytkownicyBatch
			// 
			this.cmdUzytkownicyBatch.CommandText = "dbo.[W_UZYTK_EDYCJA]";
			this.cmdUzytkownicyBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGIN", System.Data.SqlDbType.NVarChar, 30));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_HASLO", System.Data.SqlDbType.NVarChar, 30));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNY", System.Data.SqlDbType.NVarChar, 1));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.NVarChar, 30));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.NVarChar, 20));
			this.cmdUzytkownicyBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, "DELETE"));
			// 
			// FormUzytkownicy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(536, 309);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnGlowny,
																		  this.pnPrawyPodPrzyciski});
			this.MinimumSize = new System.Drawing.Size(488, 208);
			this.Name = "FormUzytkownicy";
			this.Text = "Użytkownicy";
			this.pnPrawyPodPrzyciski.ResumeLayout(false);
			this.pnGlowny.ResumeLayout(false);
			this.pnPodGrida.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgUzytkownicy)).EndInit();
			this.pnNaglowek.ResumeLayout(false);
			this.pnFiltr.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Obsługa zdarzeń
		/// <summary>
		/// Załadowanie formy i ustalenie kluczu praw oraz wykonanie Filtr()
		/// </summary>
		private void FormSlownikUzytkownikow_Load(object sender, System.EventArgs e)
		{
			// The rights key on the button panel governs the standard buttons. The "Z innej firmy"
			// menu item is enabled only when ADM__UZYTKOWNICY_Z_FIRM.Wykonanie is true.
			this.pnPrzyciski.KluczPrawa=prawa.ADM__UZYTKOWNICY;
			this.miZFirmy.Enabled=prawa.ADM__UZYTKOWNICY_Z_FIRM.Wykonanie;

			//AddOn - Enter powoduje wykonanie metody Filtruj( odświeżenie )  - Przypisanie AddEventToControls
			actFiltruj.OnExecute+=new EventHandler(actFiltruj_OnExecute);
			actFiltruj.AddEventToControls();

			// The first load passes no ID, so the list is filled and the buttons are set without
			// selecting any row.
			this.OdswiezDane(null);
		}
		/// <summary>
		/// Załadowanie formy w trybie wyboru z innych firm oraz wykonanie Filtr()
		/// </summary>
		private void FormSlownikUzytkownikowZInnychFirm_Load(object sender, System.EventArgs e)
		{
			// In this mode KluczPrawa is not set here, and every filter refresh ignores the
			// company.
			actFiltruj.OnExecute+=new EventHandler(actFiltrujZinnychFirm_OnExecute);
			actFiltruj.AddEventToControls();
			this.OdswiezDaneZInnychFirm();
		}
		/// <summary>
		/// Potrzebnem do prawidłowego działania tbNazwisko,tbLogin,tbCsk - TextChanged
		/// </summary>
		private void actTextBoxChange_OnExecute(object sender, System.EventArgs e)
		{
			// Any typing in a filter box shows the warning label until the next WykonajSP hides
			// it.
			this.lbNiezgodnoscWarunkow.Visible=true;
		}
		/// <summary>
		/// Btn Ok - zamknięcie lub wybór użytkownika
		/// </summary>
		private void actOk_OnExecute(object sender, System.EventArgs e)
		{
			// Any caption other than "Wybierz" skips straight to Close.
			if (this.pnPrzyciski.btnOk.Text=="Wybierz"){
				//Jeżeli nie wybrano rekordu - komunikat
				if (dtUzytkownicy.DefaultView.Count==0 || dtUzytkownicy.DefaultView[dgUzytkownicy.CurrentRowIndex]["ID_UZYTKOWNIKA"]==null){
					OknoKomunikatu.Wyswietl("Żaden rekord nie został wybrany","",OknoKomunikatu.Rodzaj.Informacja);
					return;
				}
				// The four values are stored as strings for the caller to read after ShowDialog
				// returns.
				this.UstawParametr("ID_UZYTKOWNIKA",((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["ID_UZYTKOWNIKA"].ToString());
				this.UstawParametr("NAZWISKO",((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["NAZWISKO"].ToString());
				this.UstawParametr("IMIE",((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["IMIE"].ToString());
				this.UstawParametr("LOGIN",((DataRowView)this.BindingContext[dsUzytkownicy,"UZYTKOWNICY"].Current).Row["LOGIN"].ToString());
				//Podczas wyboru użytkownika z innych firm - wybór grupy
				if (!pnPrzyciski.btnDodaj.Visible){
					FormGrupyUzytkownikow grupyUzytkownikow=new FormGrupyUzytkownikow(conn);
					grupyUzytkownikow.Wybierz();
					if (grupyUzytkownikow.OdczytajParametr("ID_DRZEWA")!=null)
						this.UstawParametr("ID_DRZEWA",grupyUzytkownikow.OdczytajParametr("ID_DRZEWA"));
					else
						return;
				}
			}
			this.Close();
		}
		/// <summary>
		/// Btn Przegladaj - widoczny w Prawy-panel
		/// </summary>
		private void actPrzegladaj_OnExecute(object sender, System.EventArgs e)
		{
			this.FormatkaSzczegolow(AkcjaOtwierania.actPrzegladaj);
		}
		/// <summary>
		/// Btn Dodaj - Wyświetlenie MenuOdKontekstem cmUzytkownicy 
		/// </summary>
		private void actDodaj_OnExecute(object sender, System.EventArgs e)
		{
			// The point (0, button height) is relative to btnDodaj, so the menu opens at the
			// button's bottom-left corner.
			Point point=new Point(0,this.pnPrzyciski.btnDodaj.Height);
			this.cmUzytkownicy.Show(this.pnPrzyciski.btnDodaj,point);
		}
		/// <summary>
		/// Btn Edytuj - widoczny w Prawy-panel
		/// </summary>
		private void actEdytuj_OnExecute(object sender, System.EventArgs e)
		{
			this.FormatkaSzczegolow(AkcjaOtwierania.actEdytuj);
		}
		/// <summary>
		/// Btn Usuń
		/// </summary>
		private void actUsun_OnExecute(object sender, System.EventArgs e)
		{
			Usun();
		}
		/// <summary>
		/// Btn Wyszukaj
		/// </summary>
		private void actFiltruj_OnExecute(object sender, System.EventArgs e)
		{
			OdswiezDane(null);
		}
		private void actFiltrujZinnychFirm_OnExecute(object sender, System.EventArgs e)
		{
			OdswiezDaneZInnychFirm();
		}
		/// <summary>
		/// Btn Anuluj - widoczny w Prawy-panel
		/// </summary>
		private void actAnuluj_OnExecute(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Pozycja "Nowego" w menu kontekstowym cmUzytkownicy
		/// </summary>
		private void actDodajNowego_OnExecute(object sender, System.EventArgs e)
		{
			this.FormatkaSzczegolow(AkcjaOtwierania.actDodaj);
		}
		private void actDodajZFirmy_OnExecute(object sender, System.EventArgs e)
		{
			// The nested instance gets a different Name and runs in the other-company mode. This
			// call blocks until that dialog closes.
			FormUzytkownicy formUzytkownicy=new FormUzytkownicy(conn);
			formUzytkownicy.Name="FormUzytkownicyZInnychFirm";
			formUzytkownicy.WybierzZInnychFirm();

			// The assignment runs only when the nested form returned both a user and a group.
			if (formUzytkownicy.OdczytajParametr("ID_UZYTKOWNIKA")!=null && formUzytkownicy.OdczytajParametr("ID_DRZEWA")!=null){
				this.cmdZInnychFirm.Parameters["@P_ID_UZYTKOWNIKA"].Value=new Guid((string)formUzytkownicy.OdczytajParametr("ID_UZYTKOWNIKA"));
				// Unlike OdswiezDane, ID_FIRMY is cast straight to Guid here, so the stored value
				// must already be a Guid object.
				this.cmdZInnychFirm.Parameters["@P_ID_FIRMY"].Value=(Guid)parametry.Odczytaj("ID_FIRMY");
				this.cmdZInnychFirm.Parameters["@P_ID_DRZEWA"].Value=new Guid((string)formUzytkownicy.OdczytajParametr("ID_DRZEWA"));

				Data.WykonajCommand(this.cmdZInnychFirm);

				// Refreshes the current company's list and selects the user just assigned.
				this.OdswiezDane((string)formUzytkownicy.OdczytajParametr("ID_UZYTKOWNIKA"));
			}
		}
		#endregion
		/// <summary>
		/// Edit, delete and browse are disabled first and re-enabled only when the table has at
		/// least one row. The other-company refresh does not call this method.
		/// </summary>
		private void UstawEnabledPrzyciskow()
		{
			this.pnPrzyciski.btnEdytuj.Enabled=false;
			this.pnPrzyciski.btnUsun.Enabled=false;
			this.pnPrzyciski.btnPrzegladaj.Enabled=false;

			if (dtUzytkownicy.Rows.Count>0)
			{
				this.pnPrzyciski.btnEdytuj.Enabled=true;
				this.pnPrzyciski.btnUsun.Enabled=true;
				this.pnPrzyciski.btnPrzegladaj.Enabled=true;
			}
		}
	}
}
