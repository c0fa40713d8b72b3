/*
 * Shows configuration options in a grid, either for one user through Wyswietl or for the global
 * settings through WyswietlGlobalne, and lets the operator browse or edit the value of the
 * selected option. Each view hands a stored-procedure command and a new named table in
 * dsKonfigOpcje to Data.GetTable, binds the grid to that table and records its name in
 * aktualnaTabela, which nearly every other method uses to find the current row. Each change of the
 * current row runs UstawAktualneDane, which copies the row into the detail fields and rebuilds a
 * value editor in edPole whose type follows the row's KONTROLKA code. The browse and edit actions
 * rebuild that editor read-only or editable. Zapisz validates the editor, passes the stored value,
 * the display text and the permission level to parametry.ZapiszOpcje, reloads the list and returns
 * to a read-only view.
 */
using System; 
using System.ComponentModel; 
using System.Data; 
using System.Data.SqlClient; 
using System.Drawing; 
using System.Windows.Forms; 
using GalleLio.WzorAplikacji_NET.WParametry_NET; 
using GalleLio.Actions; 
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{ 
	/// <summary>
	/// Zawiera opis klasy zaleznej KonfiguracjaOpcjiUzytkownikow.
	/// </summary> 
	public class KonfiguracjaOpcjiUzytkownikow : System.Windows.Forms.UserControl
	{ 
		/// <summary>
		/// Application parameters object: this control reads the SQL connection, the company and
		/// user ids and the GRUPA_ADMIN flag from it with Odczytaj, and writes a changed option
		/// through ZapiszOpcje.
		/// </summary>
		private Parametry parametry = Parametry.PodlaczInstancje();
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KPanel pnDane;
		/// <summary>
		/// Bottom panel holding the detail fields, the value editor built at run time and the save
		/// and cancel buttons. UstawPoleWartosc sets its height to 110 for memo editors and to 80
		/// for every other editor.
		/// </summary>
		private GalleLio.Windows.Forms.KPanel pnEdycja;
		/// <summary>
		/// Description panel, hidden at design time. The browse action hides it again while it
		/// shows the edit panel.
		/// </summary>
		private GalleLio.Windows.Forms.KPanel pnOpis;
		private GalleLio.Windows.Forms.KPanel pnPodGrida;
		/// <summary>
		/// Button and action images loaded from the control's resources. The image list is created
		/// with the components container, so it is disposed with that container.
		/// </summary>
		private System.Windows.Forms.ImageList ilKonfigOpcje;
		/// <summary>
		/// Links each of the four buttons to an action through SetAkcja. The actions' OnExecute
		/// handlers further down hold the logic that runs for each button.
		/// </summary>
		private GalleLio.Actions.KActionList alKonfigOpcje;
		private GalleLio.Actions.KAction actAnuluj;
		private GalleLio.Actions.KAction actZapisz;
		private GalleLio.Actions.KAction actPrzegladaj;
		private GalleLio.Actions.KAction actEdytuj;
		private GalleLio.Windows.Forms.KLabel kLabel1;
		private GalleLio.Windows.Forms.KLabel kLabel2;
		private GalleLio.Windows.Forms.KTextBox tbParametr;
		private GalleLio.Windows.Forms.KTextBox tbOpis;
		private DevExpress.XtraEditors.SimpleButton btnAnuluj;
		private DevExpress.XtraEditors.SimpleButton btnZapisz;
		private GalleLio.Windows.Forms.KLabel kLabel4;
		private GalleLio.Windows.Forms.KLabel lbOpis;
		/// <summary>
		/// Read-only grid for the active option list. Each table style's MappingName equals one of
		/// the two list table names, so the grid uses tsKonfigOpcje or tsKonfigOpcjeGlobalne
		/// depending on the table it is bound to.
		/// </summary>
		private GalleLio.Windows.Forms.KDataGrid dgKonfigOpcje;
		/// <summary>
		/// Holds every table this control loads: the per-user or global option list, the lookup
		/// values for "C" options in OPCJE_WARTOSCI, and the permission levels. The table names
		/// double as BindingContext keys, so they must match the strings used throughout the class.
		/// </summary>
		private System.Data.DataSet dsKonfigOpcje;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Codes for the items of the most recently built "C" combo. Only the "C" branch of
		/// UstawPoleWartosc fills this list, and only KontrolkaZwrocWartosc reads it.
		/// </summary>
		private System.Collections.ArrayList listaWartosci = new System.Collections.ArrayList();
                  /// <summary>
                  /// Name of the loaded option list. It stays empty until Wyswietl or
                  /// WyswietlGlobalne runs, and Zapisz skips the database write while it is empty.
                  /// </summary>
                  string aktualnaTabela="";
		/// <summary>
		/// Stored procedure for the per-user list, taking a group id and a user id. Odswiez runs it
		/// again with the parameter values that Wyswietl set.
		/// </summary>
		private System.Data.SqlClient.SqlCommand cmdKonfigOpcjeUzytkLista;
                  /// <summary>
                  /// User id string taken from the view call. It is sent to the shortcut uniqueness
                  /// query and to ZapiszOpcje.
                  /// </summary>
                  string idUzytkownika;
                  /// <summary>
                  /// Grid style for the per-user list. Its MappingName matches the table that
                  /// Wyswietl adds.
                  /// </summary>
                  private GalleLio.Windows.Forms.KTableStyle tsKonfigOpcje;
                  private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcNazwa;
                  private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcWartosc;
		/// <summary>
		/// Stored procedure for the global list, taking group, company and user ids. Odswiez reruns
		/// it with the values that WyswietlGlobalne set.
		/// </summary>
		private System.Data.SqlClient.SqlCommand cmdOpcjeGlobalneLista;
                  /// <summary>
                  /// Stored procedure returning permission levels. UstawPoziomUprawnien passes NULL
                  /// as the symbol.
                  /// </summary>
                  private System.Data.SqlClient.SqlCommand cmdSPoziomowUprawnienLista;
                  /// <summary>
                  /// Grid style for the global list. It is matched by the table name that
                  /// WyswietlGlobalne uses.
                  /// </summary>
                  private GalleLio.Windows.Forms.KTableStyle tsKonfigOpcjeGlobalne;
                  private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcGlobalneOpis;
                  private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcGlobalneWartosc;
                  /// <summary>
                  /// Permission level combo, hidden at design time. Only UstawPoziomUprawnien makes
                  /// it visible and fills it, and only when GRUPA_ADMIN is "S" and the global list
                  /// is loaded. Its text becomes the level that Zapisz saves.
                  /// </summary>
                  private GalleLio.Windows.Forms.KComboBox cbPoziom;
                  /// <summary>
                  /// True after WyswietlGlobalne and false after Wyswietl. It decides which list
                  /// UstawAktualneDane and the browse and edit guards look at.
                  /// </summary>
                  private bool globalne;
                  private System.Data.SqlClient.SqlCommand cmdOpcjeWartosci;
                  /// <summary>
                  /// Stored procedure that gives, for one option, the lookup query text, the table
                  /// and the field as output parameters.
                  /// </summary>
                  private System.Data.SqlClient.SqlCommand cmdKonfigOpcjaSzczeg;
		/// <summary>
		/// Value editor built at run time for the current row, and null until UstawPoleWartosc
		/// first runs. Its runtime type (combo, text box, check box, date picker or NumericUpDown)
		/// is what DoZapisu and the value and text getters switch on.
		/// </summary>
		private System.Windows.Forms.Control edPole;
		private GalleLio.Windows.Forms.KLabel lbWartosc;
                  /// <summary>
                  /// Lower limit for a real-number option, parsed from WARUNEK2. It is -1 when the
                  /// limits are missing or could not be read.
                  /// </summary>
                  private double wartoscMin;
                  /// <summary>
                  /// Upper limit for a real-number option. It is set and reset together with
                  /// wartoscMin and liczbaMiejscPoPrzecinku.
                  /// </summary>
                  private double wartoscMax;
                  /// <summary>
                  /// Number of decimals kept for a real-number option. A value below zero turns off
                  /// both the decimal cut in the getters and the range check in Zapisz.
                  /// </summary>
                  private int liczbaMiejscPoPrzecinku;
                  /// <summary>
                  /// Shows the validation messages that Zapisz produces, next to the value editor
                  /// or the shortcut combo.
                  /// </summary>
                  private System.Windows.Forms.ErrorProvider epKonfigOpcje;
                  private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcOpis;
                  private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcGlobalneNazwa;
                  /// <summary>
                  /// Holds the browse and edit buttons. The edit action hides it, and both save and
                  /// cancel show it again.
                  /// </summary>
                  private GalleLio.Windows.Forms.KPanel pnPrawy;
                  private DevExpress.XtraEditors.SimpleButton btnPrzegladaj;
                  private DevExpress.XtraEditors.SimpleButton btnEdytuj;
                  /// <summary>
                  /// Binding manager of the loaded list. Its CurrentChanged event drives the detail
                  /// refresh.
                  /// </summary>
                  private System.Windows.Forms.BindingManagerBase bmb;
		
		
		//---------------------------------------------------------------------- 
		public KonfiguracjaOpcjiUzytkownikow()
		{ 
			//Wywotanie wskazane przez projektanta formularzy Windows. 

                    InitializeComponent(); 
			
		}//KonfiguracjaOpcjiUzytkownikow 
		//---------------------------------------------------------------------- 
		/// <summary>
		/// Zwalnia wszystkie wykorzystywane zasoby. 
		/// </summary> 
		protected override void Dispose( bool disposing )
		{ 
                    // The owned components, which include the image list and the action list, are
                    // disposed only on an explicit dispose.
                    if (disposing) 
			{ 
				// The container is created at the start of InitializeComponent, so it is null only
				// if that method did not run.
				if (components != null) 
				{ 
					components.Dispose();
				} 
			} 
			// The base disposal releases the control itself along with its child controls.
			base.Dispose( disposing ); 
		}

		#region Component Designer generated code 

		/// <summary>
		/// Metoda wymagana do obsługi projektanta formularzy - w tej metodzie 
		/// nie zmienia się zawartości przy użyciu edytora kodu. 
		/// </summary> 
		private void InitializeComponent()
		{ 
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KonfiguracjaOpcjiUzytkownikow));
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.pnDane = new GalleLio.Windows.Forms.KPanel();
			this.pnPodGrida = new GalleLio.Windows.Forms.KPanel();
			this.dgKonfigOpcje = new GalleLio.Windows.Forms.KDataGrid();
			this.tsKonfigOpcje = new GalleLio.Windows.Forms.KTableStyle();
			this.dgcNazwa = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.dgcWartosc = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.dgcOpis = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.tsKonfigOpcjeGlobalne = new GalleLio.Windows.Forms.KTableStyle();
			this.dgcGlobalneNazwa = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.dgcGlobalneWartosc = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.dgcGlobalneOpis = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.pnOpis = new GalleLio.Windows.Forms.KPanel();
			this.lbOpis = new GalleLio.Windows.Forms.KLabel();
			this.kLabel4 = new GalleLio.Windows.Forms.KLabel();
			this.pnEdycja = new GalleLio.Windows.Forms.KPanel();
			this.pnPrawy = new GalleLio.Windows.Forms.KPanel();
			this.btnPrzegladaj = new DevExpress.XtraEditors.SimpleButton();
			this.ilKonfigOpcje = new System.Windows.Forms.ImageList(this.components);
			this.btnEdytuj = new DevExpress.XtraEditors.SimpleButton();
			this.btnZapisz = new DevExpress.XtraEditors.SimpleButton();
			this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
			this.cbPoziom = new GalleLio.Windows.Forms.KComboBox();
			this.tbOpis = new GalleLio.Windows.Forms.KTextBox();
			this.tbParametr = new GalleLio.Windows.Forms.KTextBox();
			this.lbWartosc = new GalleLio.Windows.Forms.KLabel();
			this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
			this.alKonfigOpcje = new GalleLio.Actions.KActionList(this.components);
			this.actPrzegladaj = new GalleLio.Actions.KAction();
			this.actEdytuj = new GalleLio.Actions.KAction();
			this.actZapisz = new GalleLio.Actions.KAction();
			this.actAnuluj = new GalleLio.Actions.KAction();
			this.dsKonfigOpcje = new System.Data.DataSet();
			this.cmdKonfigOpcjeUzytkLista = new System.Data.SqlClient.SqlCommand();
			this.cmdOpcjeGlobalneLista = new System.Data.SqlClient.SqlCommand();
			this.cmdSPoziomowUprawnienLista = new System.Data.SqlClient.SqlCommand();
			this.cmdOpcjeWartosci = new System.Data.SqlClient.SqlCommand();
			this.cmdKonfigOpcjaSzczeg = new System.Data.SqlClient.SqlCommand();
			this.epKonfigOpcje = new System.Windows.Forms.ErrorProvider();
			this.pnGlowny.SuspendLayout();
			this.pnDane.SuspendLayout();
			this.pnPodGrida.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.dgKonfigOpcje).BeginInit();
			this.pnOpis.SuspendLayout();
			this.pnEdycja.SuspendLayout();
			this.pnPrawy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.dsKonfigOpcje).BeginInit();
			this.SuspendLayout();
			// 
			// pnGlowny
			// 
			this.pnGlowny.Controls.Add(this.pnDane);
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(536, 336);
			this.pnGlowny.TabIndex = 0;
			// 
			// pnDane
			// 
			this.pnDane.Controls.Add(this.pnPodGrida);
			this.pnDane.Controls.Add(this.pnOpis);
			this.pnDane.Controls.Add(this.pnEdycja);
			this.pnDane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnDane.Location = new System.Drawing.Point(0, 0);
			this.pnDane.Name = "pnDane";
			this.pnDane.Size = new System.Drawing.Size(536, 336);
			this.pnDane.TabIndex = 1;
			// 
			// pnPodGrida
			// 
			this.pnPodGrida.Controls.Add(this.dgKonfigOpcje);
			this.pnPodGrida.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPodGrida.Location = new System.Drawing.Point(0, 0);
			this.pnPodGrida.Name = "pnPodGrida";
			this.pnPodGrida.Size = new System.Drawing.Size(536, 176);
			this.pnPodGrida.TabIndex = 2;
			// 
			// dgKonfigOpcje
			// 
			 this.dgKonfigOpcje.AllowInsert = false;
			this.dgKonfigOpcje.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dgKonfigOpcje.BackColor = System.Drawing.SystemColors.Info;
			this.dgKonfigOpcje.BackgroundColor = System.Drawing.SystemColors.Info;
			this.dgKonfigOpcje.CaptionVisible = false;
			this.dgKonfigOpcje.DataMember = "";
			this.dgKonfigOpcje.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgKonfigOpcje.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgKonfigOpcje.Location = new System.Drawing.Point(0, 0);
			this.dgKonfigOpcje.Name = "dgKonfigOpcje";
			this.dgKonfigOpcje.ReadOnly = true;
			this.dgKonfigOpcje.RowHeaderWidth = 15;
			this.dgKonfigOpcje.RowMinHeight = 16;
			this.dgKonfigOpcje.RowResize = true;
			this.dgKonfigOpcje.RowSelect = false;
			this.dgKonfigOpcje.Size = new System.Drawing.Size(536, 176);
			this.dgKonfigOpcje.TabIndex = 0;
			this.dgKonfigOpcje.Tabs = false;
			// 
			// tsKonfigOpcje
			// 
                  this.tsKonfigOpcje.AllowColumnMoving = true; 
                  this.tsKonfigOpcje.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230)); 
                  this.tsKonfigOpcje.ConditionBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.tsKonfigOpcje.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f); 
                  this.tsKonfigOpcje.ConditionForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.tsKonfigOpcje.DataGrid = this.dgKonfigOpcje;
                  this.tsKonfigOpcje.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                                   this.dgcNazwa,
                                                                                                                   this.dgcWartosc,
                                                                                                                   this.dgcOpis});
			this.tsKonfigOpcje.HeaderForeColor = System.Drawing.SystemColors.ControlText;
                  this.tsKonfigOpcje.InactiveSelectionBackColor = System.Drawing.Color.AliceBlue; 
                  this.tsKonfigOpcje.InactiveSelectionForeColor = System.Drawing.Color.Black;
			this.tsKonfigOpcje.MappingName = "W_KONFIG_OPCJE_UZYTK_LISTA";
			this.tsKonfigOpcje.ReadOnly = true;
			this.tsKonfigOpcje.RowHeaderWidth = 15;
			this.tsKonfigOpcje.RowMinHeight = 16;
			this.tsKonfigOpcje.RowResize = true;
                  this.tsKonfigOpcje.SelectionBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230)); 
                  this.tsKonfigOpcje.SelectionForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.tsKonfigOpcje.SelectRow = false; 
                  this.tsKonfigOpcje.CheckConditions += new GalleLio.Windows.Forms.CheckConditionsEventHandler(this.tsKonfigOpcje_CheckConditions);
			// 
			// dgcNazwa
			// 
                  this.dgcNazwa.ActiveCellEditBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(255));
                  this.dgcNazwa.ActiveCellEditForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.dgcNazwa.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb((System.Byte)(212), (System.Byte)(208), (System.Byte)(200));
                  this.dgcNazwa.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcNazwa.AllowSorting = true;
                  this.dgcNazwa.AlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcNazwa.AutoSearch = true; 
			this.dgcNazwa.AutoWidth = true;
                  this.dgcNazwa.BackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcNazwa.FitRowHeight = false; 
                  this.dgcNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
                  this.dgcNazwa.ForeColor = System.Drawing.SystemColors.WindowText;
			this.dgcNazwa.HeaderText = "Nazwa";
			this.dgcNazwa.MappingName = "NAZWA";
			this.dgcNazwa.MaxWidth = 0;
			this.dgcNazwa.MinWidth = 50;
			this.dgcNazwa.ReadOnly = true;
			this.dgcNazwa.Width = 147;
			this.dgcNazwa.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left; 
                  // 
                  // dgcWartosc 
                  // 
                  this.dgcWartosc.ActiveCellEditBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(255));
                  this.dgcWartosc.ActiveCellEditForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.dgcWartosc.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb((System.Byte)(212), (System.Byte)(208), (System.Byte)(200));
                  this.dgcWartosc.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcWartosc.AllowSorting = true;
                  this.dgcWartosc.AlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcWartosc.AutoSearch = true; 
                  this.dgcWartosc.AutoWidth = true;
                  this.dgcWartosc.BackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcWartosc.FitRowHeight = false; 
                  this.dgcWartosc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
                  this.dgcWartosc.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.dgcWartosc.HeaderText = "Wartość";
                  this.dgcWartosc.MappingName = "WARTOSC_WYSWIETL";
                  this.dgcWartosc.MaxWidth = 0;
                  this.dgcWartosc.MinWidth = 50;
                  this.dgcWartosc.ReadOnly = true;
                  this.dgcWartosc.Width = 147;
                  this.dgcWartosc.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left; 
			// 
			// dgcOpis
			// 
                  this.dgcOpis.ActiveCellEditBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(255));
                  this.dgcOpis.ActiveCellEditForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.dgcOpis.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb((System.Byte)(212), (System.Byte)(208), (System.Byte)(200));
                  this.dgcOpis.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcOpis.AllowSorting = true;
                  this.dgcOpis.AlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcOpis.AutoSearch = true; 
			this.dgcOpis.AutoWidth = true;
                  this.dgcOpis.BackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcOpis.FitRowHeight = false; 
                  this.dgcOpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
                  this.dgcOpis.ForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcOpis.HeaderText = "Opis";
			this.dgcOpis.MappingName = "OPIS_KROTKI";
			this.dgcOpis.MaxWidth = 0;
			this.dgcOpis.MinWidth = 50;
			this.dgcOpis.ReadOnly = true;
			this.dgcOpis.Width = 147;
			this.dgcOpis.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left; 
			// 
			// tsKonfigOpcjeGlobalne
			// 
                  this.tsKonfigOpcjeGlobalne.AllowColumnMoving = true; 
                  this.tsKonfigOpcjeGlobalne.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230)); 
                  this.tsKonfigOpcjeGlobalne.ConditionBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.tsKonfigOpcjeGlobalne.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f); 
                  this.tsKonfigOpcjeGlobalne.ConditionForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.tsKonfigOpcjeGlobalne.DataGrid = this.dgKonfigOpcje;
                  this.tsKonfigOpcjeGlobalne.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                                          this.dgcGlobalneNazwa,
                                                                                                                          this.dgcGlobalneWartosc,
                                                                                                                          this.dgcGlobalneOpis});
			this.tsKonfigOpcjeGlobalne.HeaderForeColor = System.Drawing.SystemColors.ControlText;
                  this.tsKonfigOpcjeGlobalne.InactiveSelectionBackColor = System.Drawing.Color.AliceBlue; 
                  this.tsKonfigOpcjeGlobalne.InactiveSelectionForeColor = System.Drawing.Color.Black;
			this.tsKonfigOpcjeGlobalne.MappingName = "W_KONFIG_OPCJE_GLOBALNE_LISTA";
			// Mono nie przyjmuje dwóch stylów o pustej nazwie.
			this.dgKonfigOpcje.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                                                                                                         this.tsKonfigOpcje,
                                                                                                         this.tsKonfigOpcjeGlobalne});
			this.tsKonfigOpcjeGlobalne.ReadOnly = true;
			this.tsKonfigOpcjeGlobalne.RowHeaderWidth = 15;
			this.tsKonfigOpcjeGlobalne.RowMinHeight = 16;
			this.tsKonfigOpcjeGlobalne.RowResize = true;
                  this.tsKonfigOpcjeGlobalne.SelectionBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230)); 
                  this.tsKonfigOpcjeGlobalne.SelectionForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.tsKonfigOpcjeGlobalne.SelectRow = false; 
                  this.tsKonfigOpcjeGlobalne.CheckConditions += new GalleLio.Windows.Forms.CheckConditionsEventHandler(this.tsKonfigOpcjeGlobalne_CheckConditions);
			// 
			// dgcGlobalneNazwa
			// 
                  this.dgcGlobalneNazwa.ActiveCellEditBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(255));
                  this.dgcGlobalneNazwa.ActiveCellEditForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.dgcGlobalneNazwa.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb((System.Byte)(212), (System.Byte)(208), (System.Byte)(200));
                  this.dgcGlobalneNazwa.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcGlobalneNazwa.AllowSorting = true;
                  this.dgcGlobalneNazwa.AlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcGlobalneNazwa.AutoSearch = true; 
			this.dgcGlobalneNazwa.AutoWidth = true;
                  this.dgcGlobalneNazwa.BackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcGlobalneNazwa.FitRowHeight = false; 
                  this.dgcGlobalneNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
                  this.dgcGlobalneNazwa.ForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcGlobalneNazwa.HeaderText = "Nazwa";
			this.dgcGlobalneNazwa.MappingName = "NAZWA";
			this.dgcGlobalneNazwa.MaxWidth = 0;
			this.dgcGlobalneNazwa.MinWidth = 50;
			this.dgcGlobalneNazwa.ReadOnly = true;
			this.dgcGlobalneNazwa.Width = 147;
			this.dgcGlobalneNazwa.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left; 
                  // 
                  // dgcGlobalneWartosc 
                  // 
                  this.dgcGlobalneWartosc.ActiveCellEditBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(255));
                  this.dgcGlobalneWartosc.ActiveCellEditForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.dgcGlobalneWartosc.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb((System.Byte)(212), (System.Byte)(208), (System.Byte)(200));
                  this.dgcGlobalneWartosc.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcGlobalneWartosc.AllowSorting = true;
                  this.dgcGlobalneWartosc.AlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcGlobalneWartosc.AutoSearch = true; 
                  this.dgcGlobalneWartosc.AutoWidth = true;
                  this.dgcGlobalneWartosc.BackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcGlobalneWartosc.FitRowHeight = false; 
                  this.dgcGlobalneWartosc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
                  this.dgcGlobalneWartosc.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.dgcGlobalneWartosc.HeaderText = "Wartość";
                  this.dgcGlobalneWartosc.MappingName = "WARTOSC_WYSWIETL";
                  this.dgcGlobalneWartosc.MaxWidth = 0;
                  this.dgcGlobalneWartosc.MinWidth = 50;
                  this.dgcGlobalneWartosc.ReadOnly = true;
                  this.dgcGlobalneWartosc.Width = 147;
                  this.dgcGlobalneWartosc.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left; 
			// 
			// dgcGlobalneOpis
			// 
                  this.dgcGlobalneOpis.ActiveCellEditBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(255));
                  this.dgcGlobalneOpis.ActiveCellEditForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
                  this.dgcGlobalneOpis.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb((System.Byte)(212), (System.Byte)(208), (System.Byte)(200));
                  this.dgcGlobalneOpis.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb((System.Byte)(0), (System.Byte)(0), (System.Byte)(0));
			this.dgcGlobalneOpis.AllowSorting = true;
                  this.dgcGlobalneOpis.AlternatingBackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcGlobalneOpis.AutoSearch = true; 
			this.dgcGlobalneOpis.AutoWidth = true;
                  this.dgcGlobalneOpis.BackColor = System.Drawing.Color.FromArgb((System.Byte)(255), (System.Byte)(255), (System.Byte)(230));
                  this.dgcGlobalneOpis.FitRowHeight = false; 
                  this.dgcGlobalneOpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
                  this.dgcGlobalneOpis.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.dgcGlobalneOpis.HeaderText = "Opis";
                  this.dgcGlobalneOpis.MappingName = "OPIS_KROTKI";
                  this.dgcGlobalneOpis.MaxWidth = 0;
                  this.dgcGlobalneOpis.MinWidth = 50;
                  this.dgcGlobalneOpis.ReadOnly = true;
                  this.dgcGlobalneOpis.Width = 147;
                  this.dgcGlobalneOpis.WyrownaniePoziome = GalleLio.Grids.HorizontalCellTextAlgin.Left; 
			// 
			// pnOpis
			// 
			this.pnOpis.Controls.Add(this.lbOpis);
			this.pnOpis.Controls.Add(this.kLabel4);
			this.pnOpis.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnOpis.Location = new System.Drawing.Point(0, 176);
			this.pnOpis.Name = "pnOpis";
			this.pnOpis.Size = new System.Drawing.Size(536, 80);
			this.pnOpis.TabIndex = 1;
			this.pnOpis.Visible = false;
			// 
			// lbOpis
			// 
			this.lbOpis.Location = new System.Drawing.Point(48, 24);
			this.lbOpis.Name = "lbOpis";
			this.lbOpis.Size = new System.Drawing.Size(344, 40);
			this.lbOpis.TabIndex = 1;
			this.lbOpis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// kLabel4
			// 
			this.kLabel4.AutoSize = true;
			this.kLabel4.Location = new System.Drawing.Point(16, 8);
			this.kLabel4.Name = "kLabel4";
			this.kLabel4.Size = new System.Drawing.Size(28, 16);
			this.kLabel4.TabIndex = 0;
			this.kLabel4.Text = "&Opis";
			this.kLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnEdycja
			// 
			this.pnEdycja.Controls.Add(this.pnPrawy);
			this.pnEdycja.Controls.Add(this.btnZapisz);
			this.pnEdycja.Controls.Add(this.btnAnuluj);
			this.pnEdycja.Controls.Add(this.cbPoziom);
			this.pnEdycja.Controls.Add(this.tbOpis);
			this.pnEdycja.Controls.Add(this.tbParametr);
			this.pnEdycja.Controls.Add(this.lbWartosc);
			this.pnEdycja.Controls.Add(this.kLabel2);
			this.pnEdycja.Controls.Add(this.kLabel1);
			this.pnEdycja.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnEdycja.Location = new System.Drawing.Point(0, 256);
			this.pnEdycja.Name = "pnEdycja";
			this.pnEdycja.Size = new System.Drawing.Size(536, 80);
			this.pnEdycja.TabIndex = 0;
			// 
			// pnPrawy
			// 
			this.pnPrawy.Controls.Add(this.btnPrzegladaj);
			this.pnPrawy.Controls.Add(this.btnEdytuj);
			this.pnPrawy.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnPrawy.Location = new System.Drawing.Point(426, 0);
			this.pnPrawy.Name = "pnPrawy";
			this.pnPrawy.Size = new System.Drawing.Size(110, 80);
			this.pnPrawy.TabIndex = 8;
			// 
			// btnPrzegladaj
			// 
			this.alKonfigOpcje.SetAkcja((System.ComponentModel.Component) (this.btnPrzegladaj), this.actPrzegladaj);
			this.btnPrzegladaj.ImageIndex = 0;
			this.btnPrzegladaj.ImageList = this.ilKonfigOpcje;
			this.btnPrzegladaj.Location = new System.Drawing.Point(12, 40);
			this.btnPrzegladaj.Name = "btnPrzegladaj";
			this.alKonfigOpcje.SetPrzypisujAtrybuty((System.ComponentModel.Component) (this.btnPrzegladaj), false);
			this.btnPrzegladaj.Size = new System.Drawing.Size(90, 25);
			this.btnPrzegladaj.TabIndex = 2;
			this.btnPrzegladaj.Text = "Przegladaj";
			this.btnPrzegladaj.Visible = false;
			// 
			// ilKonfigOpcje
			// 
			this.ilKonfigOpcje.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.ilKonfigOpcje.ImageSize = new System.Drawing.Size(16, 16);
			this.ilKonfigOpcje.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("ilKonfigOpcje.ImageStream")));
			this.ilKonfigOpcje.TransparentColor = System.Drawing.Color.FromArgb((System.Byte) (204), (System.Byte) (204), (System.Byte) (204));
			// 
			// btnEdytuj
			// 
			this.alKonfigOpcje.SetAkcja((System.ComponentModel.Component) (this.btnEdytuj), this.actEdytuj);
			this.btnEdytuj.ImageIndex = 1;
			this.btnEdytuj.ImageList = this.ilKonfigOpcje;
			this.btnEdytuj.Location = new System.Drawing.Point(12, 8);
			this.btnEdytuj.Name = "btnEdytuj";
			this.alKonfigOpcje.SetPrzypisujAtrybuty((System.ComponentModel.Component) (this.btnEdytuj), false);
			this.btnEdytuj.Size = new System.Drawing.Size(90, 25);
			this.btnEdytuj.TabIndex = 3;
			this.btnEdytuj.Text = "Edytuj";
			// 
			// btnZapisz
			// 
			this.alKonfigOpcje.SetAkcja((System.ComponentModel.Component) (this.btnZapisz), this.actZapisz);
			this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZapisz.ImageIndex = 3;
			this.btnZapisz.ImageList = this.ilKonfigOpcje;
			this.btnZapisz.Location = new System.Drawing.Point(438, 40);
			this.btnZapisz.Name = "btnZapisz";
			this.alKonfigOpcje.SetPrzypisujAtrybuty((System.ComponentModel.Component) (this.btnZapisz), false);
			this.btnZapisz.Size = new System.Drawing.Size(90, 25);
			this.btnZapisz.TabIndex = 7;
			this.btnZapisz.Text = "Zapisz";
			// 
			// btnAnuluj
			// 
			this.alKonfigOpcje.SetAkcja((System.ComponentModel.Component) (this.btnAnuluj), this.actAnuluj);
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.ImageIndex = 2;
			this.btnAnuluj.ImageList = this.ilKonfigOpcje;
			this.btnAnuluj.Location = new System.Drawing.Point(438, 8);
			this.btnAnuluj.Name = "btnAnuluj";
			this.alKonfigOpcje.SetPrzypisujAtrybuty((System.ComponentModel.Component) (this.btnAnuluj), false);
			this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
			this.btnAnuluj.TabIndex = 6;
			this.btnAnuluj.Text = "Anuluj";
			// 
			// cbPoziom
			// 
			this.cbPoziom.BackColor = System.Drawing.SystemColors.Window;
			this.cbPoziom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPoziom.ForeColor = System.Drawing.Color.FromArgb((System.Byte) (0), (System.Byte) (0), (System.Byte) (0));
			this.cbPoziom.Location = new System.Drawing.Point(248, 6);
			this.cbPoziom.Name = "cbPoziom";
			this.cbPoziom.Size = new System.Drawing.Size(121, 21);
			this.cbPoziom.TabIndex = 5;
			this.cbPoziom.Visible = false;
			// 
			// tbOpis
			// 
			this.tbOpis.BackColor = System.Drawing.Color.FromArgb((System.Byte) (255), (System.Byte) (255), (System.Byte) (255));
			this.tbOpis.ForeColor = System.Drawing.Color.FromArgb((System.Byte) (0), (System.Byte) (0), (System.Byte) (0));
			this.tbOpis.Location = new System.Drawing.Point(64, 30);
			this.tbOpis.Mask = null;
			this.tbOpis.Name = "tbOpis";
			this.tbOpis.ReadOnly = true;
			this.tbOpis.Required = false;
			this.tbOpis.Size = new System.Drawing.Size(304, 20);
			this.tbOpis.TabIndex = 4;
			this.tbOpis.Text = "";
			// 
			// tbParametr
			// 
			this.tbParametr.BackColor = System.Drawing.Color.FromArgb((System.Byte) (255), (System.Byte) (255), (System.Byte) (255));
			this.tbParametr.ForeColor = System.Drawing.Color.FromArgb((System.Byte) (0), (System.Byte) (0), (System.Byte) (0));
			this.tbParametr.Location = new System.Drawing.Point(64, 6);
			this.tbParametr.Mask = null;
			this.tbParametr.Name = "tbParametr";
			this.tbParametr.ReadOnly = true;
			this.tbParametr.Required = false;
			this.tbParametr.Size = new System.Drawing.Size(176, 20);
			this.tbParametr.TabIndex = 3;
			this.tbParametr.Text = "";
			// 
			// lbWartosc
			// 
			this.lbWartosc.AutoSize = true;
			this.lbWartosc.Location = new System.Drawing.Point(13, 56);
			this.lbWartosc.Name = "lbWartosc";
			this.lbWartosc.Size = new System.Drawing.Size(46, 16);
			this.lbWartosc.TabIndex = 2;
			this.lbWartosc.Text = "&Wartość";
			this.lbWartosc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// kLabel2
			// 
			this.kLabel2.AutoSize = true;
			this.kLabel2.Location = new System.Drawing.Point(31, 32);
			this.kLabel2.Name = "kLabel2";
			this.kLabel2.Size = new System.Drawing.Size(28, 16);
			this.kLabel2.TabIndex = 1;
			this.kLabel2.Text = "&Opis";
			this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// kLabel1
			// 
			this.kLabel1.AutoSize = true;
			this.kLabel1.Location = new System.Drawing.Point(8, 8);
			this.kLabel1.Name = "kLabel1";
			this.kLabel1.Size = new System.Drawing.Size(51, 16);
			this.kLabel1.TabIndex = 0;
			this.kLabel1.Text = "&Parametr";
			this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// alKonfigOpcje
			// 
			this.alKonfigOpcje.Akcje.AddRange(new GalleLio.Actions.KAction[] {
                                                                                         this.actAnuluj,
                                                                                         this.actZapisz,
                                                                                         this.actPrzegladaj,
                                                                                         this.actEdytuj});
			// 
			// actPrzegladaj
			// 
			this.actPrzegladaj.ImageIndex = 3;
			this.actPrzegladaj.ImageList = this.ilKonfigOpcje;
			this.actPrzegladaj.Name = "actPrzegladaj";
			this.actPrzegladaj.Text = "Przegladaj";
			this.actPrzegladaj.OnExecute += new System.EventHandler(this.actPrzegladaj_OnExecute);
			this.actPrzegladaj.AddEventToControls();
			// 
			// actEdytuj
			// 
			this.actEdytuj.ImageIndex = 2;
			this.actEdytuj.ImageList = this.ilKonfigOpcje;
			this.actEdytuj.Name = "actEdytuj";
			this.actEdytuj.Text = "Edytuj";
			this.actEdytuj.OnExecute += new System.EventHandler(this.actEdytuj_OnExecute);
			this.actEdytuj.AddEventToControls();
			// 
			// actZapisz
			// 
			this.actZapisz.ImageIndex = 1;
			this.actZapisz.ImageList = this.ilKonfigOpcje;
			this.actZapisz.Name = "actZapisz";
			this.actZapisz.Text = "Zapisz";
			this.actZapisz.OnExecute += new System.EventHandler(this.actZapisz_OnExecute);
			this.actZapisz.AddEventToControls();
			// 
			// actAnuluj
			// 
			this.actAnuluj.ImageIndex = 0;
			this.actAnuluj.ImageList = this.ilKonfigOpcje;
			this.actAnuluj.Name = "actAnuluj";
			this.actAnuluj.Text = "Anuluj";
			this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
			this.actAnuluj.AddEventToControls();
			// 
			// dsKonfigOpcje
			// 
			this.dsKonfigOpcje.DataSetName = "NewDataSet";
			this.dsKonfigOpcje.Locale = new System.Globalization.CultureInfo("pl-PL");
			// 
			// cmdKonfigOpcjeUzytkLista
			// 
			this.cmdKonfigOpcjeUzytkLista.CommandText = "dbo.[W_KONFIG_OPCJE_UZYTK_LISTA]";
			this.cmdKonfigOpcjeUzytkLista.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdKonfigOpcjeUzytkLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte) (0)), ((System.Byte) (0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdKonfigOpcjeUzytkLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_GRUPY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdKonfigOpcjeUzytkLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmdOpcjeGlobalneLista
			// 
			this.cmdOpcjeGlobalneLista.CommandText = "[W_KONFIG_OPCJE_GLOBALNE_LISTA]";
			this.cmdOpcjeGlobalneLista.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdOpcjeGlobalneLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte) (0)), ((System.Byte) (0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdOpcjeGlobalneLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_GRUPY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdOpcjeGlobalneLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdOpcjeGlobalneLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                  // 
                  // cmdSPoziomowUprawnienLista 
                  // 
                  this.cmdSPoziomowUprawnienLista.CommandText = "dbo.[W_S_POZIOMOW_UPRAWNIEN_LISTA]"; 
                  this.cmdSPoziomowUprawnienLista.CommandType = System.Data.CommandType.StoredProcedure;
                  this.cmdSPoziomowUprawnienLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte) (0)), ((System.Byte) (0)), "", System.Data.DataRowVersion.Current, null)); 
                  this.cmdSPoziomowUprawnienLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SYMBOL_POZ_UPR", System.Data.SqlDbType.VarChar, 5)); 
			this.cmdKonfigOpcjaSzczeg.CommandText = "dbo.[W_KONFIG_OPCJA_SZCZEG]";
			this.cmdKonfigOpcjaSzczeg.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdKonfigOpcjaSzczeg.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte) (0)), ((System.Byte) (0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdKonfigOpcjaSzczeg.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdKonfigOpcjaSzczeg.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdKonfigOpcjaSzczeg.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WARUNEK1", System.Data.SqlDbType.VarChar, 2000, System.Data.ParameterDirection.Output, false, ((System.Byte) (0)), ((System.Byte) (0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdKonfigOpcjaSzczeg.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_TABELA", System.Data.SqlDbType.VarChar, 100, System.Data.ParameterDirection.Output, false, ((System.Byte) (0)), ((System.Byte) (0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdKonfigOpcjaSzczeg.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POLE", System.Data.SqlDbType.VarChar, 100, System.Data.ParameterDirection.Output, false, ((System.Byte) (0)), ((System.Byte) (0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// epKonfigOpcje
			// 
			this.epKonfigOpcje.ContainerControl = this;
			// 
			// KonfiguracjaOpcjiUzytkownikow
			// 
			this.Controls.Add(this.pnGlowny);
			this.Name = "KonfiguracjaOpcjiUzytkownikow";
			this.Size = new System.Drawing.Size(536, 336);
			this.pnGlowny.ResumeLayout(false);
			this.pnDane.ResumeLayout(false);
			this.pnPodGrida.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) this.dgKonfigOpcje).EndInit();
			this.pnOpis.ResumeLayout(false);
			this.pnEdycja.ResumeLayout(false);
			this.pnPrawy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) this.dsKonfigOpcje).EndInit();
			this.ResumeLayout(false);
		} 
		#endregion
 

		#region publiczne
		//---------------------------------------------------------------------- 
                  public void Wyswietl(string idUzytk, string idGrupy)
                  {
					  // The global flag is cleared first because UstawAktualneDane, called below,
					  // chooses its table by this flag.
					  globalne=false;
                        idUzytkownika=idUzytk;
                        // Both detail fields get the inactive-field colour, matching the read-only
                        // state they have from the designer.
                        tbParametr.BackColor=Colors.KolorPolaNieAktywnego;
                        tbOpis.BackColor=Colors.KolorPolaNieAktywnego;
                        //ustawienie parametrów
                        cmdKonfigOpcjeUzytkLista.Connection=(SqlConnection)parametry.Odczytaj("CONNECTION");
                        // Both ids are parsed as Guids. A string that is not a Guid throws here,
                        // before anything is loaded.
                        cmdKonfigOpcjeUzytkLista.Parameters["@P_ID_GRUPY"].Value=new Guid(idGrupy);
                        // The next statement adds the table by name. DataTableCollection.Add
                        // throws when a table with that name already exists, so a second call of
                        // this method on the same control fails there.
                        cmdKonfigOpcjeUzytkLista.Parameters["@P_ID_UZYTKOWNIKA"].Value=new Guid(idUzytk);
                        //uaktualnienie danych
                        Data.GetTable(cmdKonfigOpcjeUzytkLista, dsKonfigOpcje.Tables.Add("W_KONFIG_OPCJE_UZYTK_LISTA"));
                        //ustawienie bindnigu
                        dgKonfigOpcje.SetDataBinding(dsKonfigOpcje, dsKonfigOpcje.Tables["W_KONFIG_OPCJE_UZYTK_LISTA"].TableName);
                        // aktualnaTabela must be set before UstawAktualneDane, because the editor
                        // setup reads the current row through it.
                        aktualnaTabela="W_KONFIG_OPCJE_UZYTK_LISTA";
                        
                        // Fills the detail fields and the editor from the first row. With an empty
                        // list, UstawAktualneDane finds no table and changes nothing.
                        UstawAktualneDane();
                        // In per-user mode the level combo stays disabled until the edit action
                        // enables it.
                        cbPoziom.Enabled=false;
                        //wylacza akcje edytuj i przegladaj jeżeli brak danych
                        if (BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_UZYTK_LISTA"].Count<=0)
                        {
                              btnEdytuj.Enabled=false;
                              btnPrzegladaj.Enabled=false;
                        }        
                        // The handler is attached after the first fill, so later row changes
                        // refresh the detail fields through bmb_CurrentChanged.
                        bmb=BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_UZYTK_LISTA"];
                        bmb.CurrentChanged+=new EventHandler(bmb_CurrentChanged);
                        
                  }//Wyswietl 
		//---------------------------------------------------------------------- 
                  public void WyswietlGlobalne(string idUzytk , string idGrupy)
                  {
					  // Set before loading so that UstawAktualneDane picks the global table.
					  globalne=true;
                        idUzytkownika=idUzytk;
                        // Only tbParametr goes through UstawDoPrzegladaj here. tbOpis only gets
                        // the inactive colour, as in the per-user view.
                        GalleLio.Forms.UstawDoPrzegladaj(tbParametr);
                        tbOpis.BackColor=Colors.KolorPolaNieAktywnego;
                        //ustawienie parametrów
                        cmdOpcjeGlobalneLista.Connection=(SqlConnection)parametry.Odczytaj("CONNECTION");
                        // Only the group id comes from the arguments. idUzytk is kept for saving
                        // but is not sent to this procedure.
                        cmdOpcjeGlobalneLista.Parameters["@P_ID_GRUPY"].Value=new Guid(idGrupy);
                        // In the global view, the company and user ids come from application
                        // parameters rather than from the arguments.
                        cmdOpcjeGlobalneLista.Parameters["@P_ID_FIRMY"].Value=new Guid(parametry.Odczytaj("ID_FIRMY").ToString());
                        // Odczytaj returns an object that is converted with ToString and parsed as
                        // a Guid, so the stored company and user ids must be Guid text. The table
                        // added next is subject to the same duplicate-name rule as in Wyswietl.
                        cmdOpcjeGlobalneLista.Parameters["@P_ID_UZYTKOWNIKA"].Value=new Guid(parametry.Odczytaj("ID_UZYTKOWNIKA").ToString());
                        //uaktualnienie danych
                        Data.GetTable(cmdOpcjeGlobalneLista, dsKonfigOpcje.Tables.Add("W_KONFIG_OPCJE_GLOBALNE_LISTA"));
                        //ustawienie bindnigu
                        dgKonfigOpcje.SetDataBinding(dsKonfigOpcje, dsKonfigOpcje.Tables["W_KONFIG_OPCJE_GLOBALNE_LISTA"].TableName);
                        aktualnaTabela="W_KONFIG_OPCJE_GLOBALNE_LISTA";
                        
                        UstawAktualneDane();
                        // Here the level combo is passed to UstawDoPrzegladaj instead of being
                        // disabled as it is in Wyswietl.
                        GalleLio.Forms.UstawDoPrzegladaj(cbPoziom);
                        //wylacza akcje edytuj i przegladaj jeżeli brak danych
                        if ((dsKonfigOpcje.Tables.Contains("W_KONFIG_OPCJE_UZYTK_LISTA") && BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_UZYTK_LISTA"].Count<=0)||(dsKonfigOpcje.Tables.Contains("W_KONFIG_OPCJE_GLOBALNE_LISTA") && BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_GLOBALNE_LISTA"].Count<=0))
                        {
                              // The test checks both list names, so an empty per-user list loaded
                              // earlier on the same control also disables these buttons in the
                              // global view.
                              btnEdytuj.Enabled=false;
                              btnPrzegladaj.Enabled=false;
                        }        
                        // bmb now points at the global list's binding manager. A handler attached
                        // to the per-user list's manager by an earlier Wyswietl call stays on that
                        // manager.
                        bmb=BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_GLOBALNE_LISTA"];
                        bmb.CurrentChanged+=new EventHandler(bmb_CurrentChanged);
                        
                  }//Wyswietl 
		//---------------------------------------------------------------------- 
                  private void Odswiez()
                  {
                        // An empty id means nothing is reselected after the reload.
                        string wartosc="";
                        // Mono: siatka związana podczas ponownego wypełnienia przestaje zmieniać bieżący wiersz, więc na ten czas jest odwiązana.
                        dgKonfigOpcje.SetDataBinding(null, null);
                        //pobranie ID aktualnego rekordu
                        if (dsKonfigOpcje.Tables.Contains("W_KONFIG_OPCJE_UZYTK_LISTA"))
                        {
                              // Current is read before the reload, so the list must have a current
                              // row at this point. When both tables are loaded, the per-user list
                              // takes priority.
                              wartosc=((DataRowView) BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_UZYTK_LISTA"].Current)["ID_OPCJI"].ToString();
                              //pobranie danych
                              Data.GetTable(cmdKonfigOpcjeUzytkLista,dsKonfigOpcje.Tables["W_KONFIG_OPCJE_UZYTK_LISTA"]);
                        }
                        else if (dsKonfigOpcje.Tables.Contains("W_KONFIG_OPCJE_GLOBALNE_LISTA"))
                        {
                              // The global list is used only when no per-user table has been added
                              // to the DataSet.
                              wartosc=((DataRowView) BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_GLOBALNE_LISTA"].Current)["ID_OPCJI"].ToString();
                              //pobranie danych
                              Data.GetTable(cmdOpcjeGlobalneLista,dsKonfigOpcje.Tables["W_KONFIG_OPCJE_GLOBALNE_LISTA"]);
                              
                        }           
                        // Rebinding uses aktualnaTabela, which names the table that was just
                        // refilled.
                        dgKonfigOpcje.SetDataBinding(dsKonfigOpcje, aktualnaTabela);
                        // After the table is reloaded, the row saved or edited before is found
                        // again by ID_OPCJI so the grid position is kept.
                        if (wartosc!="")
                              dgKonfigOpcje.Find("ID_OPCJI",wartosc);//odnalezienie poprzednio modyfikowanego rekordu
                        
                  }
		//---------------------------------------------------------------------- 
                  private void UstawPoleWartosc(bool tylkoDoOdczytu)
                  {
                        //przetwarzanie atrybutów z tabeli
                        string wartosc="";
                        // Letter code that chooses the editor type in the switch below.
                        string kontrolka="";
                        // Second condition text from the row: "code;display" column names for "C"
                        // rows, and "min;max" or "min;max;places" for numeric rows.
                        string warunek2="";
                        // Value type of the option. "I" and "R" turn on the range parsing at the
                        // end of this method.
                        string typWartosci="";
                        bool edycjaNiedostepna=true;
                        string aktTab="";

						//usuniecie edytowanego pola
                        if (edPole!=null)
                        {
                              // The previous editor is removed before a new one is built, so the
                              // panel never holds two value editors at once.
                              pnEdycja.Controls.Remove(edPole);
                              edPole=null;
                        }
                        //pobranie nazwy aktualnej tabeli
                        aktTab=aktualnaTabela;
                        
                        
                        // Everything below reads the row under the grid's current position in the
                        // table named by aktualnaTabela, so that field must already point at a
                        // loaded table with at least one row.
                        string idOpcji=((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["ID_OPCJI"].ToString();
                        // The stored value is text whatever the editor type, and each case
                        // converts it as needed.
                        wartosc=((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["WARTOSC"].ToString();//wartosc przechowywana w tabeli
                        kontrolka=((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["KONTROLKA"].ToString();
                        // Only "N" blocks editing. Any other value, including an empty one, leaves
                        // the editor changeable when tylkoDoOdczytu is false.
                        edycjaNiedostepna=(((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["EDYCJA_DOSTEPNA"].ToString()=="N")?true:false;
                        warunek2=((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["WARUNEK2"].ToString();
                        typWartosci=((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["TYP_WARTOSCI"].ToString();
                        //utworzenie kontrolki odpowiadającej kontrolce
                        switch (kontrolka)
                        {
                              //ComboBox
                              case "H":edPole=new KComboBox();
                                          // The combo lists every Shortcut name, and a stored
                                          // shortcut value is one of those names.
                                          WypelnijListeSkrotowKlawisz((edPole as KComboBox));
                                          // The stored shortcut is selected only when it matches a
                                          // listed name exactly.
                                          if ((edPole as KComboBox).Items.Contains(wartosc))
                                                (edPole as KComboBox).SelectedIndex=(edPole as KComboBox).Items.IndexOf(wartosc);
                                          (edPole as KComboBox).Enabled=(edycjaNiedostepna || tylkoDoOdczytu)?false:true;
                                          (edPole as KComboBox).DropDownStyle=ComboBoxStyle.DropDownList;
                                          break;
                              //TextBox
                              case "E":edPole=new KTextBox();
                                          (edPole as KTextBox).Text=wartosc;
                                          (edPole as KTextBox).ReadOnly=(edycjaNiedostepna||tylkoDoOdczytu)?true:false;
                                          (edPole as KTextBox).Width=tbOpis.Width;
                                          break;
                              //TextBox - haslo
                              case "P":edPole=new KTextBox();
                                          (edPole as KTextBox).Text=wartosc;
                                          (edPole as KTextBox).ReadOnly=(edycjaNiedostepna||tylkoDoOdczytu)?true:false;
                                          (edPole as KTextBox).PasswordChar='*';
                                          (edPole as KTextBox).Width=tbOpis.Width;
                                          // Same as "E" but masked with '*'. KontrolkaZwrocText
                                          // reports "*****" for this editor instead of the real
                                          // text.
                                          break;
                              //CheckBox
                              case "B":edPole=new KCheckBox();
                                          (edPole as KCheckBox).Value=wartosc;
                                          (edPole as KCheckBox).Enabled=(edycjaNiedostepna||tylkoDoOdczytu)?false:true;
                                          // KCheckBox takes the stored string as its Value.
                                          // KontrolkaZwrocText turns "T" into "Tak" and any other
                                          // value into "Nie".
                                          break;
                              //Memo
                              case "M":edPole=new KTextBox();
                                          (edPole as KTextBox).Text=wartosc;
                                          (edPole as KTextBox).ReadOnly=(edycjaNiedostepna||tylkoDoOdczytu)?true:false;
                                          (edPole as KTextBox).AutoSize=false;
                                          (edPole as KTextBox).AcceptsReturn=true;
                                          (edPole as KTextBox).AcceptsTab=true;
                                          (edPole as KTextBox).Multiline=true;
                                          (edPole as KTextBox).Width=tbOpis.Width;
                                          // The memo accepts Enter and Tab. Its height and the
                                          // panel height are enlarged after the switch.
                                          break;
                              //DateTimePicker
                              case "D":edPole=new KDateTimePicker();
                                          (edPole as KDateTimePicker).Value=Convert.ToDateTime(wartosc);
                                          (edPole as KDateTimePicker).Enabled=(edycjaNiedostepna||tylkoDoOdczytu)?false:true;
                                          // Convert.ToDateTime parses the stored text with the
                                          // current culture. It throws FormatException on text
                                          // that is not a date, including empty text.
                                          break;
                              //NumericUpDown
                              case "I":edPole=new System.Windows.Forms.NumericUpDown();
                                          (edPole as System.Windows.Forms.NumericUpDown).Value=Convert.ToInt32(wartosc);
                                          (edPole as System.Windows.Forms.NumericUpDown).Enabled=(edycjaNiedostepna||tylkoDoOdczytu)?false:true;
                                          // Convert.ToInt32 needs whole-number text. The
                                          // NumericUpDown limits from WARUNEK2 are applied after
                                          // the switch.
                                          break;
                              //TextBox - liczba rzeczywista
                              case "R":edPole=new KTextBox();
                                          (edPole as KTextBox).Text=wartosc;
                                          (edPole as KTextBox).ReadOnly=(edycjaNiedostepna||tylkoDoOdczytu)?true:false;
                                          (edPole as KTextBox).Width=tbOpis.Width;
                                          // Real-number text is not checked here. The limits and
                                          // the decimal count come from WARUNEK2 below and are
                                          // enforced by Zapisz and the getters.
                                          break;
                              //ComboBox - wartoŚci w innej tabeli
                              case "C":edPole=new KComboBox();
                                          (edPole as KComboBox).Enabled=(edycjaNiedostepna || tylkoDoOdczytu)?false:true;
                                          // For a lookup option, the detail procedure runs first
                                          // to obtain the lookup query. That query then fills
                                          // OPCJE_WARTOSCI, and the combo is built from the
                                          // result.
                                          cmdKonfigOpcjaSzczeg.Connection=(SqlConnection)parametry.Odczytaj("CONNECTION");
                                          // The option id is parsed as a Guid, so ID_OPCJI must
                                          // hold Guid text.
                                          cmdKonfigOpcjaSzczeg.Parameters["@P_ID_OPCJI"].Value=new Guid(((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["ID_OPCJI"].ToString());
                                          // A user id is sent only while the per-user list is
                                          // loaded. In the global view the procedure gets NULL.
                                          if (dsKonfigOpcje.Tables.Contains("W_KONFIG_OPCJE_UZYTK_LISTA"))
                                                cmdKonfigOpcjaSzczeg.Parameters["@P_ID_UZYTKOWNIKA"].Value=new Guid(((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["ID_UZYTKOWNIKA"].ToString());
                                          else
                                                cmdKonfigOpcjaSzczeg.Parameters["@P_ID_UZYTKOWNIKA"].Value=DBNull.Value;
                                          // The connection is opened and closed around this one
                                          // call. After a SQL error the message is shown and the
                                          // code goes on to build the list anyway.
                                          try
                                          {
                                                cmdKonfigOpcjaSzczeg.Connection.Open();
                                                // Only output parameters are read from this call,
                                                // and any result set is discarded by
                                                // ExecuteNonQuery.
                                                cmdKonfigOpcjaSzczeg.ExecuteNonQuery();
                                          }
                                          catch (SqlException ex)
                                          {
                                                // ex.Procedure is the name of the procedure that
                                                // raised the error. It is shown together with the
                                                // message and this control's ToString.
                                                OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql",ex.Procedure.ToString()+"\n\n"+ex.Message+"\n"+this.ToString(),OknoKomunikatu.Rodzaj.Blad);
                                          }
                                          finally 
                                          {
                                                cmdKonfigOpcjaSzczeg.Connection.Close();
                                          }
                                          //wypelnianie dodatkowej tabeli
                                          cmdOpcjeWartosci.Connection=(SqlConnection)parametry.Odczytaj("CONNECTION");
                                          // The lookup query text comes back from the procedure in
                                          // @P_WARUNEK1, so it is only valid after the call above
                                          // has run.
                                          cmdOpcjeWartosci.CommandText=cmdKonfigOpcjaSzczeg.Parameters["@P_WARUNEK1"].Value.ToString();
                                          //pobranie danych
                                          if (!dsKonfigOpcje.Tables.Contains("OPCJE_WARTOSCI"))
                                                dsKonfigOpcje.Tables.Add("OPCJE_WARTOSCI");
                                          // OPCJE_WARTOSCI is created on the first "C" row and
                                          // reused for every later one.
                                          Data.GetTable(cmdOpcjeWartosci,dsKonfigOpcje.Tables["OPCJE_WARTOSCI"]);
                                          // WARUNEK2 for a "C" option holds two column names as
                                          // "code;display". For "ID;NAZWA", kod becomes "ID" and
                                          // pole becomes "NAZWA".
                                          int sep=warunek2.IndexOf(";");
                                          string pole;
                                          pole=warunek2.Substring(sep+1,warunek2.Length-sep-1);
                                          // WARUNEK2 must contain a semicolon here. Without one,
                                          // sep is -1 and Substring(0,-1) throws
                                          // ArgumentOutOfRangeException.
                                          string  kod=warunek2.Substring(0,sep);
                                          // The list is cleared before filling, so the codes
                                          // always belong to the combo built last.
                                          listaWartosci.Clear();
                                          // Each pass adds one combo item and one code, so item
                                          // index i and listaWartosci[i] stay paired.
                                          // KontrolkaZwrocWartosc relies on that pairing when it
                                          // turns the selected index back into a stored code.
                                          for (int i=0; i<dsKonfigOpcje.Tables["OPCJE_WARTOSCI"].Rows.Count;i++)
                                          {
                                                (edPole as KComboBox).Items.Add(dsKonfigOpcje.Tables["OPCJE_WARTOSCI"].Rows[i][pole]);
                                                // Both column names taken from WARUNEK2 are read by
                                                // name, so they must be columns of the lookup
                                                // query's result.
                                                listaWartosci.Add(dsKonfigOpcje.Tables["OPCJE_WARTOSCI"].Rows[i][kod]);
                                          }
                                          int indx;
                                          // The item is matched by the displayed text, not by the
                                          // stored code. If no item matches, the index is -1 and
                                          // nothing is selected.
                                          indx=(edPole as KComboBox).FindStringExact(((DataRowView) BindingContext[dsKonfigOpcje,aktTab].Current)["WARTOSC_WYSWIETL"].ToString(), 0);
                                          (edPole as KComboBox).SelectedIndex=indx;
                                          (edPole as KComboBox).DropDownStyle=ComboBoxStyle.DropDownList;
                                          break;
                        }
                        //dodanie kontrolki i ustawienie wspolrzednych
                        pnEdycja.Controls.Add(edPole);
                        // The editor's left edge lines up with the description box above it.
                        edPole.Left=tbOpis.Left;
                        //pola memo maja aktywna wielkosc
                        if (kontrolka=="M")                
                        {
                              (edPole as KTextBox).Height=(edPole as KTextBox).Height+30;
                              (edPole as KTextBox).Width=tbOpis.Width;
                              //dopasowanie wielkosci okna edycji
                              pnEdycja.Height=110;
                              // A memo editor starts at the label's top instead of being centred,
                              // because it is taller than the label.
                              edPole.Top=lbWartosc.Top;
                        }
                        else
                        {
                              // The editor is centred vertically on the value label. With a label
                              // top of 56, a label height of 16 and an editor height of 20, this
                              // gives 56+8-10=54.
                              edPole.Top=lbWartosc.Top+lbWartosc.Height/2-edPole.Height/2;
                              // Every other editor sets the panel back to its design height of 80
                              // after a memo row has enlarged it to 110.
                              pnEdycja.Height=80;
                        }
                        //ustalanie zakresu dla wartosci
                        wartoscMin=-1;
                        // Resetting to -1 drops the previous row's limits before this row's limits
                        // are parsed.
                        wartoscMax=-1;
                        liczbaMiejscPoPrzecinku=-1;
						if (typWartosci!="" && warunek2!="")
                        {
                              // Range limits are applied only when both the value type and
                              // WARUNEK2 are present. Otherwise the editor keeps its default
                              // limits and the real-number limits stay marked as unusable.
                              if (typWartosci=="I" || typWartosci=="R")
                              {
                                    int indx;
                                    // For numeric options, WARUNEK2 holds the range as "min;max".
                                    // For "0;100", min is "0" and maks is "100", and a
                                    // NumericUpDown gets those bounds.
                                    indx=warunek2.IndexOf(";");
                                    // maks takes everything after the first ';' and min everything
                                    // before it. For "I" rows, a WARUNEK2 without ';' makes the
                                    // Substring for min throw.
                                    string maks=warunek2.Substring(indx+1,warunek2.Length-indx-1);
                                    string min=warunek2.Substring(0,indx);
                                    // Integer limits are applied only to a NumericUpDown editor.
                                    // For other editor types these two strings are not used in
                                    // this block.
                                    if (edPole is System.Windows.Forms.NumericUpDown)
                                    {
                                          (edPole as NumericUpDown).Maximum=Convert.ToInt32(maks);
                                          (edPole as NumericUpDown).Minimum=Convert.ToInt32(min);
                                    }
                                    // For "R" rows WARUNEK2 has three parts, "min;max;places", so
                                    // maks still contains a second ';' followed by the decimal
                                    // count.
                                    if (typWartosci=="R")
                                    {
                                          // indx becomes the index of the last character before
                                          // that ';'. For "0;99,5;2", maks is "99,5;2", IndexOf
                                          // returns 4, and indx becomes 3.
                                          indx=maks.IndexOf(";")-1;
                                          try
                                          {
                                                // In that example Substring(0,4) gives "99,5" as the
                                                // upper limit, parsed with the current culture's
                                                // decimal separator.
                                                wartoscMax=Convert.ToDouble(maks.Substring(0,indx+1));
                                                // The lower limit is parsed from the text before the
                                                // first ';', which is "0" in the example.
                                                wartoscMin=Convert.ToDouble(min);
                                                // Substring(5,1) gives "2" as the decimal count. If
                                                // maks has no second ';', indx is -2, so
                                                // Substring(0,-1) above throws and control moves to
                                                // the catch.
                                                liczbaMiejscPoPrzecinku=Convert.ToInt16(maks.Substring(indx+2,maks.Length-indx-2));
                                          }
                                          catch (Exception)
                                          {
                                                //ignoruje parametry jezeli sa zle 
                                                wartoscMax=-1;
                                                // -1 in all three fields marks the real-number
                                                // limits as unusable. A negative digit count makes
                                                // the text getters return the entered text uncut.
                                                wartoscMin=-1;
                                                liczbaMiejscPoPrzecinku=-1;
                                          }
                                    }
                              }
                        }
                  }
		//---------------------------------------------------------------------- 
                  private void UstawPoziomUprawnien(bool tylkoDoOdczytu)
                  {
                        //przeczytanie poziomow uprawnienia aktualnego operatora
                        cmdSPoziomowUprawnienLista.Connection=(SqlConnection)parametry.Odczytaj("CONNECTION");
                        
                        //jezeli operator jest administator to pobiera poziomy uprawnien da wszystkich domyslnych uprawnien operatorów
                        if (((string)parametry.Odczytaj("GRUPA_ADMIN")).CompareTo("S")==0 && dsKonfigOpcje.Tables.Contains("W_KONFIG_OPCJE_GLOBALNE_LISTA"))
                        {
                              // Levels are loaded only when GRUPA_ADMIN is "S" and the global list
                              // is loaded; otherwise the combo is left as it is. The level table
                              // is created on first use and refilled on each later call.
                              if (!dsKonfigOpcje.Tables.Contains("W_S_POZIOMOW_UPRAWNIEN_LISTA"))
                                    dsKonfigOpcje.Tables.Add("W_S_POZIOMOW_UPRAWNIEN_LISTA");
                              // NULL as the symbol fetches all levels.
                              cmdSPoziomowUprawnienLista.Parameters["@P_SYMBOL_POZ_UPR"].Value=DBNull.Value;
                              //pobranie danych
                              Data.GetTable(cmdSPoziomowUprawnienLista,dsKonfigOpcje.Tables["W_S_POZIOMOW_UPRAWNIEN_LISTA"]);
                              if (!cbPoziom.Visible)
                                    cbPoziom.Visible=true;
                              //jezeli nie wszystko posiada wartosci
                              if (cbPoziom.Items.Count==0)
                              {
                                    // Items are added only while the combo is empty, so repeated
                                    // calls add no duplicates. The combo keeps the symbols from
                                    // its first fill even though the table is fetched again.
                                    for (int i=0; i<dsKonfigOpcje.Tables["W_S_POZIOMOW_UPRAWNIEN_LISTA"].Rows.Count;i++)
                                          cbPoziom.Items.Add(dsKonfigOpcje.Tables["W_S_POZIOMOW_UPRAWNIEN_LISTA"].Rows[i]["SYMBOL_POZ_UPR"]);
                              }   
                        }
                  }
		//---------------------------------------------------------------------- 
                  //pobiera aktualny tekst w kontrolce
                  private string KontrolkaZwrocText()
                  {
                         // The display text can differ from the stored value returned by
                         // KontrolkaZwrocWartosc. Both are passed to ZapiszOpcje.
                         if (this.edPole is KComboBox)
                              return (this.edPole as KComboBox).Text;
                         else if (this.edPole is KTextBox && ((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["KONTROLKA"].ToString()=="P")
                              return "*****";//niepbezpieczne hasla
                         else if (this.edPole is KTextBox && ((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["KONTROLKA"].ToString()=="R")//liczba rzeczywista
                              //formatowanie - cięcie do okreslonej ilosci znaków po przecinku
                              if (liczbaMiejscPoPrzecinku>=0)
                              {
                                    // The decimal cut treats a comma as the decimal separator.
                                    string s=(this.edPole as KTextBox).Text;
                                    int i=s.IndexOf(",");
                                    // Text without a comma, such as "12.3456", sets i to the text
                                    // length. ilMiejsc then lies past the end, and the text is
                                    // returned whole.
                                    if (i<0)
                                          i=s.Length;
                                    // The result keeps everything up to the comma plus the allowed
                                    // number of decimals. For "12,3456" with 2 places, the comma
                                    // is at 2, so 2+2+1=5 characters remain and "12,34" is
                                    // returned.
                                    int ilMiejsc=i+liczbaMiejscPoPrzecinku+1;
                                    // Shorter input is returned whole, so "12,3" with 2 places
                                    // stays "12,3".
                                    if (s.Length<ilMiejsc)
                                          ilMiejsc=s.Length;
                                    return s.Substring(0,ilMiejsc);
                              }
                              else
                                    return (this.edPole as KTextBox).Text;
                        else if (this.edPole is KTextBox && ((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["KONTROLKA"].ToString()=="M")//tekst wielowierszowy
                              return (this.edPole as KTextBox).Text.Replace("\n","  ").Replace("\t"," ");//zamiena znaków CR na spacje
                        else if (this.edPole is KTextBox)
                              return (this.edPole as KTextBox).Text;
                        else if (this.edPole is KCheckBox)
                              if ((this.edPole as KCheckBox).Value.ToString()=="T")
                                    return "Tak";
                              else
                                    return "Nie";
                              
                        else if (this.edPole is KDateTimePicker)
                              return (this.edPole as KDateTimePicker).Value.ToString();
                        else if (this.edPole is System.Windows.Forms.NumericUpDown)
                              return (this.edPole as System.Windows.Forms.NumericUpDown).Value.ToString();
                        else 
                              return ((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["WARTOSC"].ToString();
                  }
		//---------------------------------------------------------------------- 
                  //pobiera wartość w kontrolce
                  private string KontrolkaZwrocWartosc()
                  {
                        // For "C" combos this method returns the stored code, while
                        // KontrolkaZwrocText returns the shown name. When OPCJE_WARTOSCI has rows
                        // but nothing is selected, the row's stored WARTOSC is returned unchanged.
                        if (this.edPole is KComboBox)
                        {
                              // Lookup combos ("C") return the code paired with the selected
                              // index. Shortcut combos ("H") return their text, because they have
                              // no paired code list.
                              if (dsKonfigOpcje.Tables.Contains("OPCJE_WARTOSCI") && dsKonfigOpcje.Tables["OPCJE_WARTOSCI"].Rows.Count>0 && ((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["KONTROLKA"].ToString()!="H")
                                    return ((this.edPole as KComboBox).SelectedIndex>=0)?listaWartosci[(this.edPole as KComboBox).SelectedIndex].ToString():((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["WARTOSC"].ToString();
                              else
                                    return (this.edPole as KComboBox).Text;
                        }
                         else if (this.edPole is KTextBox && ((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["KONTROLKA"].ToString()=="R")//liczba rzeczywista
                              //formatowanie - cięcie do okreslonej ilosci znaków po przecinku
                              if (liczbaMiejscPoPrzecinku>=0)
                              {
                                    string s=(this.edPole as KTextBox).Text;
                                    int i=s.IndexOf(",");
                                    if (i<0)
                                          i=s.Length;
                                    // The cut here matches KontrolkaZwrocText, so the stored value
                                    // and the displayed text carry the same number of decimals.
                                    // For "7,125" with 1 place, the result is "7,1".
                                    int ilMiejsc=i+liczbaMiejscPoPrzecinku+1;
                                    if (s.Length<ilMiejsc)
                                          ilMiejsc=s.Length;
                                    return s.Substring(0,ilMiejsc);
                              }
                              else
                                    return (this.edPole as KTextBox).Text;
                        else if (this.edPole is KTextBox)
                              return (this.edPole as KTextBox).Text;
                        else if (this.edPole is KCheckBox)
                              return (this.edPole as KCheckBox).Value.ToString();
                        else if (this.edPole is KDateTimePicker)
                              return (this.edPole as KDateTimePicker).Value.ToString();
                        else if (this.edPole is System.Windows.Forms.NumericUpDown)
                              return (this.edPole as System.Windows.Forms.NumericUpDown).Value.ToString();
                        else 
                              return ((DataRowView) BindingContext[dsKonfigOpcje,"tabela"].Current)["WARTOSC"].ToString();
                  }
                  //---------------------------------------------------------------------- 
                  //------------------------------------------
                  //wypelnia listę
                  private void WypelnijListeSkrotowKlawisz(KComboBox cb)
                  {
                        // The list holds every name of the Shortcut enumeration. A stored value is
                        // preselected only if it equals one of those names exactly.
                        Type t=typeof(System.Windows.Forms.Shortcut);
                        // Each enumeration value's ToString name becomes one item. Both getters
                        // return that name, so it is also what gets stored for a shortcut option.
                        foreach (object val in Enum.GetValues(t))
                        {                                                 
                              cb.Items.Add(val.ToString());
                        }
                  }
                  
		//---------------------------------------------------------------------- 
                  //sprawdza czy kontrolka jest edytowalna
                  public bool DoZapisu()
                  {
                        // DoZapisu reports true only for an editor the user can change. A text box
                        // counts by its ReadOnly flag, and any other control counts by Enabled.
                        if (edPole==null)
                              return false;
                        else if (edPole is KTextBox)
                              return !((edPole as KTextBox).ReadOnly);
                        else 
                              return edPole.Enabled;
                  }
                  /// <summary>
                  /// Saving runs in a fixed order: level symbol, real-number validation, shortcut
                  /// uniqueness, the write through ZapiszOpcje, then reload and a read-only editor.
                  /// ZapiszOpcje receives the option id, user id, stored value, display text, level
                  /// symbol and option name, in that order.
                  /// </summary>
                  public void Zapisz()
                  {
                        
                        // Text of the level combo. It is empty when no level is selected or when
                        // the combo was never filled.
                        string symbolPozUpr=cbPoziom.Text;
                        // With no loaded row to save, only the view is restored.
                        if (aktualnaTabela!="")
                        {
                              // When no level is picked in the combo, the row's current level is
                              // kept.
                              if (symbolPozUpr=="")
                                    symbolPozUpr=((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["SYMBOL_POZ_UPR"].ToString();
                              //dodatkowa walidacja dla liczby z miejscami po przecinku
                              if (((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["TYP_WARTOSCI"].ToString()=="R" && this.edPole is KTextBox)
                              {
                                    // The error from an earlier attempt is cleared first, so only
                                    // the current check can leave a message.
                                    epKonfigOpcje.SetError((this.edPole as KTextBox),"");
                                    try
                                    {
                                          // An entry that is not a number throws here and is
                                          // reported through the catch below. Nothing is saved
                                          // after either error.
                                          if ((Convert.ToDouble((this.edPole as KTextBox).Text)<wartoscMin || Convert.ToDouble((this.edPole as KTextBox).Text)>wartoscMax) && liczbaMiejscPoPrzecinku>=0)
                                          {
                                                // For example, with limits 0 and 100 and two
                                                // decimals, entering "150" shows "liczba musi
                                                // zawierać się w granicach <0;100>".
                                                epKonfigOpcje.SetError((this.edPole as KTextBox),"liczba musi zawierać się w granicach <"+wartoscMin.ToString()+";"+wartoscMax.ToString()+">");
                                                // The early return leaves the grid disabled and the
                                                // save button visible, so the user stays in editing
                                                // and can correct the entry or cancel.
                                                return;
                                          }
                                    }
                                    catch (Exception)
                                    {
                                          epKonfigOpcje.SetError((this.edPole as KTextBox),"możesz wpisać tylko liczbę");
                                          return;
                                    }
                              }
                              //sprawdzanie powtorzenia sie skrotu
                              if (((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["KONTROLKA"].ToString()=="H" && (edPole as KComboBox).Text!=((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["WARTOSC"].ToString())
                              {//walidacja skrótów
                                    // A changed shortcut is refused if any row of this user already holds
                                    // the same value. The query is parameterised and replaces
                                    // whatever lookup query the command held before.
                                    cmdOpcjeWartosci.CommandText="SELECT 1 from konfig_uzytk where WARTOSC = @WARTOSC AND ID_UZYTKOWNIKA = @ID_UZYTKOWNIKA";
                                    // Clearing removes parameters left from an earlier shortcut
                                    // check before both are added again.
                                    cmdOpcjeWartosci.Parameters.Clear();
                                    cmdOpcjeWartosci.Parameters.AddWithValue("@WARTOSC",(edPole as KComboBox).Text);
                                    // DBNull.Value replaces a null id because SqlClient does not
                                    // send a parameter whose Value is a null reference.
                                    cmdOpcjeWartosci.Parameters.AddWithValue("@ID_UZYTKOWNIKA",(object)idUzytkownika ?? DBNull.Value);
                                    // The command type is set explicitly because this same command
                                    // object also runs the lookup query for "C" options.
                                    cmdOpcjeWartosci.CommandType=CommandType.Text;
                                    cmdOpcjeWartosci.Connection=(SqlConnection)parametry.Odczytaj("CONNECTION");
                                    try
                                    {
                                          cmdOpcjeWartosci.Connection.Open();
                                          // ExecuteScalar returns null when no row matches, so any
                                          // non-null result means the shortcut is already taken.
                                          if (cmdOpcjeWartosci.ExecuteScalar()!=null)
                                          {
                                                // The error marks the shortcut combo and the save
                                                // stops. The user has to pick another shortcut or
                                                // cancel.
                                                epKonfigOpcje.SetError((edPole as KComboBox),"dany skrót jest już przypisany");
                                                // The connection is closed before the early return.
                                                // The finally block closes it again in every case.
                                                cmdOpcjeWartosci.Connection.Close();
                                                return;
                                          }
                                    }
                                    catch (SqlException ex)
                                    {
                                          // After a SQL error only the message is shown. Execution
                                          // continues past the finally block, and the option is
                                          // saved without the uniqueness result.
                                          OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql",ex.Procedure.ToString()+"\n\n"+ex.Message+"\n"+this.ToString(),OknoKomunikatu.Rodzaj.Blad);
                                    }
                                    finally 
                                    {
                                          cmdOpcjeWartosci.Connection.Close();
                                    }
                              }
                              //zapis do bazy danych
                              parametry.ZapiszOpcje(((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["ID_OPCJI"].ToString(),idUzytkownika,KontrolkaZwrocWartosc(),KontrolkaZwrocText(),symbolPozUpr,((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["NAZWA"].ToString());
                        }
                        //przywrocenie widocznosci i uaktualnienie pol
                        pnPrawy.Show();
                        // The level combo returns to view mode after saving, as it does after
                        // cancel.
                        GalleLio.Forms.UstawDoPrzegladaj(cbPoziom);
                        // The list is reloaded first, and then the editor is rebuilt read-only
                        // from the refreshed current row.
                        Odswiez();
                        // The editor is rebuilt read-only, so the saved value is shown but cannot
                        // be changed until the edit action runs again.
                        UstawPoleWartosc(true);
                        // The grid was disabled during editing so the current row could not change
                        // under the open editor.
                        dgKonfigOpcje.Enabled=true;

                  }
		//---------------------------------------------------------------------- 
                  #endregion 
		#region akcje 
		//---------------------------------------------------------------------- 
                  private void actAnuluj_OnExecute(object sender, System.EventArgs e)
                  {
                        // Cancel restores the row's stored values by rebuilding the fields from
                        // the current record.
                        dgKonfigOpcje.Enabled=true;
                        // UstawAktualneDane rereads the current row, so whatever the editor held
                        // is discarded; nothing was written back before this.
                        UstawAktualneDane();
                        GalleLio.Forms.UstawDoPrzegladaj(cbPoziom);
                        // The browse and edit buttons come back. The save and cancel buttons keep
                        // whatever visibility they had.
                        pnPrawy.Show();
                  }
		//---------------------------------------------------------------------- 
                  private void actPrzegladaj_OnExecute(object sender, System.EventArgs e)
                  {

                        // Browsing and editing start only when the list for the active mode has
                        // rows.
                        if ((!globalne && BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_UZYTK_LISTA"].Count>0)||(globalne&& BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_GLOBALNE_LISTA"].Count>0))
                        {
                              // Browsing swaps the description panel for the edit panel and hides
                              // only the save button, so cancel stays available as the way back.
                              pnOpis.Hide();
                              pnEdycja.Show();
                              btnZapisz.Hide();
							  btnAnuluj.Show();
							  // The value editor and the level combo are both built in browse
							  // mode.
							  UstawPoleWartosc(true);
							  UstawPoziomUprawnien(true);
                        }
                  }
		//---------------------------------------------------------------------- 
                  private void actEdytuj_OnExecute(object sender, System.EventArgs e)
                  {
                        // Same guard as for browsing: without rows there is no current record to
                        // edit.
                        if ((!globalne && BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_UZYTK_LISTA"].Count>0)||(globalne&& BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_GLOBALNE_LISTA"].Count>0))
                        {
                              btnZapisz.Show();
                              btnAnuluj.Show();
                              // Hiding the right panel removes the browse and edit buttons, so
                              // during editing the user can only save or cancel.
                              pnPrawy.Hide();
                              // The grid is locked while editing, so the current row stays fixed
                              // until save or cancel.
                              dgKonfigOpcje.Enabled=false;
                              // The editor is editable unless the row's EDYCJA_DOSTEPNA is "N".
                              UstawPoleWartosc(false);
							  // The level combo becomes selectable in both modes, but it holds
							  // items only after UstawPoziomUprawnien has filled it.
							  cbPoziom.Enabled=true;
                              cbPoziom.BackColor=Colors.KolorPolaNieWymaganego;
                        }
                  }
		//---------------------------------------------------------------------- 
                  private void actZapisz_OnExecute(object sender, System.EventArgs e)
                  {
                              //zapis danych
                              Zapisz();
                              }
                  //---------------------------------------------------------------------- 
                  #endregion 
		//-------------
                  private void UstawAktualneDane()
                  {
                        // This local variable shadows the field of the same name, so this method
                        // picks its table from globalne and the row counts and never changes the
                        // field. It stays empty when the active list has no rows, and then nothing
                        // is refreshed.
                        string aktualnaTabela="";
                        //pobranie nazwy aktualnej tabeli
                        if (!globalne && BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_UZYTK_LISTA"].Count>0)
                              aktualnaTabela="W_KONFIG_OPCJE_UZYTK_LISTA";
                        else if (globalne && BindingContext[dsKonfigOpcje,"W_KONFIG_OPCJE_GLOBALNE_LISTA"].Count>0)
                              aktualnaTabela="W_KONFIG_OPCJE_GLOBALNE_LISTA";
                        //przepisanie wartosci z biezacego rekordu
                        if (aktualnaTabela!="")
                        {
                              // The selection is cleared first, so a level from the previous row
                              // is never carried over when the new row's level is not in the list.
                              cbPoziom.SelectedItem=null;
                              //przeczytanie danych z biezacego rekodru
                              tbParametr.Text=((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["NAZWA"].ToString();
                              // The option's long description goes to tbOpis here and to lbOpis in
                              // the description panel below.
                              tbOpis.Text=((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["OPIS"].ToString();
                              //ustawienie poziomu dostepu
                              UstawPoziomUprawnien(false);
                              // The row's level is selected only if the combo holds that exact
                              // symbol.
                              if (cbPoziom.Items.Contains(((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["SYMBOL_POZ_UPR"]))
                                    cbPoziom.SelectedIndex=cbPoziom.Items.IndexOf(((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["SYMBOL_POZ_UPR"]);
                              // Here only "T" shows the edit button, while UstawPoleWartosc blocks
                              // editing only for "N".
                              lbOpis.Text=((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["OPIS"].ToString();
                              
                              //wlaczenie i vylaczenie guzika edycji
                              if (((DataRowView) BindingContext[dsKonfigOpcje,aktualnaTabela].Current)["EDYCJA_DOSTEPNA"].ToString()=="T")
                                    btnEdytuj.Show();
                              else
                                    btnEdytuj.Hide();
                              // Every row change rebuilds the value editor in read-only mode.
                              UstawPoleWartosc(true);
                        }
                  }
                  
                  #region eventy   
                  /// <summary>
                  /// Runs for each row being drawn in the per-user grid. A row whose
                  /// EDYCJA_DOSTEPNA is "N" gets the inactive colour as the raising style's
                  /// ConditionForeColor.
                  /// </summary>
                  private void tsKonfigOpcje_CheckConditions(object sender, GalleLio.Windows.Forms.KCheckConditionEventArgs e)
                  {
                        // Rows arrive as DataRowView because the grid is bound to a DataTable
                        // through the DataSet.
                        DataRowView row=(DataRowView)e.CurrentRow;
                        //podswietlenie kolorem zarezerwowanych pol
                        if (row["EDYCJA_DOSTEPNA"].ToString()=="N")
                              (sender as GalleLio.Windows.Forms.KTableStyle).ConditionForeColor=Colors.KolorPolaNieAktywnego;
                  }

                  /// <summary>
                  /// Applies the same rule for the global list's style, which has its own handler.
                  /// </summary>
                  private void tsKonfigOpcjeGlobalne_CheckConditions(object sender, GalleLio.Windows.Forms.KCheckConditionEventArgs e)
                  {
                        DataRowView row=(DataRowView)e.CurrentRow;
                        //podswietlenie kolorem zarezerwowanych pol
                        if (row["EDYCJA_DOSTEPNA"].ToString()=="N")
                              (sender as GalleLio.Windows.Forms.KTableStyle).ConditionForeColor=Colors.KolorPolaNieAktywnego;
                  }
                  //---------------------------------------------------------------------- 
                  private void bmb_CurrentChanged(object sender, EventArgs e)
                  {
                        // Every change of the current row repeats the full detail refresh.
                        this.UstawAktualneDane();
                  }
                  #endregion
              }
}
