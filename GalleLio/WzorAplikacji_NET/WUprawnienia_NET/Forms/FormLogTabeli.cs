/*
 * Shows the change log of one database table, filtered by table, user, operation type and time
 * range. The filter controls store their choices in fields and show a red label saying the list no
 * longer matches the conditions. Loading copies those fields into the stored-procedure command and
 * reads the result rows. It then expands each row's XML content into columns of one shared
 * DataTable and rebuilds the column checkboxes and grid column styles from that table. Both grids
 * are bound to this table. The read permission from Prawa decides whether the load button is
 * enabled.
 */
#pragma warning disable 1591



using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
  /// <summary>
  /// Generowania logu modyfikacji tabel
  /// </summary>
  public class FormLogTabeli : GalleLio.Windows.Forms.KForm
  {
    #region zmienne glowne

    // Zmienne przetrzymujÄ…ce parametry wywĂłłania SP przeglÄ…dania logĂłw
    string nazwaTabeli = null;
    /// <summary>
    /// Null means any user; otherwise this holds the text form of the ID chosen in the user
    /// dictionary, which UstawParametrySP parses as a Guid.
    /// </summary>
    string idUzytkownika = null;
    string operacja = null;
    /// <summary>
    /// "T" matches rbPokazKlucze being checked at design time; "N" is set by rbUkryjKlucze.
    /// </summary>
    string pokazKlucze = "T";
    /// <summary>
    /// Each bound combines the day from a date picker with the time from its time picker; UstawDaty
    /// sets the starting values and the pickers' handlers keep them in step.
    /// </summary>
    DateTime dataOd;
    DateTime dataDo;

    /// <summary>
    /// Permissions object for the form; its ADM__LOGI_TABEL.Odczyt flag enables the load button in
    /// the connection constructor and in btnPokazLog_EnabledChanged.
    /// </summary>
    Prawa prawa = Prawa.PodlaczInstancje();

    #endregion
    private SqlConnection conn;
    private GalleLio.Windows.Forms.KPanel pnDolny;
    private GalleLio.Windows.Forms.KPanel pnUstawienia;
    private GalleLio.Windows.Forms.KPanel pnGlowny;
    private GalleLio.Windows.Forms.KPanel pnWyborKolumn;
    private GalleLio.Windows.Forms.KButton btnOk;
    private System.Windows.Forms.ImageList ilOpcje;
    private GalleLio.Actions.KActionList alLogiTabel;
    private GalleLio.Windows.Forms.KLabel kLabel1;
    private GalleLio.Windows.Forms.KButton btnTabela;
    private GalleLio.Actions.KAction actTabela;
    private System.ComponentModel.IContainer components;
    private GalleLio.Windows.Forms.KTextBox tbTabela;
    private GalleLio.Windows.Forms.KGroupBox gbUzytkownik;
    private GalleLio.Windows.Forms.KRadioButton rbDowolnyUzytkownik;
    private GalleLio.Windows.Forms.KRadioButton rbWybranyUzytkownik;
    private GalleLio.Windows.Forms.KTextBox tbUzytkownik;
    private GalleLio.Windows.Forms.KButton btnUzytkownik;
    private GalleLio.Windows.Forms.KGroupBox gbOkres;
    private GalleLio.Windows.Forms.KLabel kLabel2;
    private GalleLio.Windows.Forms.KLabel kLabel3;
    private GalleLio.Windows.Forms.KLabel kLabel4;
    private GalleLio.Windows.Forms.KLabel kLabel5;
    private GalleLio.Windows.Forms.KDateTimePicker dtpDataOd;
    private GalleLio.Windows.Forms.KDateTimePicker dtpDataDo;
    private GalleLio.Windows.Forms.KDateTimePicker dtpGodzinaOd;
    private GalleLio.Windows.Forms.KDateTimePicker dtpGodzinaDo;
    private GalleLio.Windows.Forms.KGroupBox gbOperacja;
    private GalleLio.Windows.Forms.KRadioButton rbDelete;
    private GalleLio.Windows.Forms.KRadioButton rbUpdate;
    private GalleLio.Windows.Forms.KRadioButton rbAll;
    private GalleLio.Windows.Forms.KGroupBox gbKlucze;
    private GalleLio.Windows.Forms.KRadioButton rbPokazKlucze;
    private GalleLio.Windows.Forms.KRadioButton rbUkryjKlucze;
    private GalleLio.Windows.Forms.KPanel pnUzytkownicy;
    private GalleLio.Windows.Forms.KSpliter kSpliter1;
    private GalleLio.Windows.Forms.KPanel pnModyfikacje;
    private GalleLio.Windows.Forms.KCheckBox cbSzczegoly;
    private GalleLio.Windows.Forms.KPanel pnSzczegolyGuzik;
    private GalleLio.Windows.Forms.KPanel pnKolumny;
    private GalleLio.Actions.KAction actSzczegoly;
    private GalleLio.Windows.Forms.KPanel pnIloscPozycji;
    private GalleLio.Windows.Forms.KPanel pnPodGridy;
    private GalleLio.Windows.Forms.KLabel lblIloscPozycji;
    private GalleLio.Windows.Forms.KDataGrid dgSzczegoly;
    private GalleLio.Windows.Forms.KTableStyle tsSzczegoly;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csSDATA;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csSOPERACJA;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csSLogin;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csSNazwisko;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csSImie;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csSIDUzytk;
    private GalleLio.Windows.Forms.KDataGrid dgModyfikacje;
    private GalleLio.Windows.Forms.KTableStyle tsModyfikacje;
    private GalleLio.Windows.Forms.KGroupBox gbSiatkaLogu;
    private GalleLio.Windows.Forms.KCheckBox cbData;
    private GalleLio.Windows.Forms.KCheckBox cbOperacja;
    private GalleLio.Windows.Forms.KCheckBox cbLogin;
    private GalleLio.Windows.Forms.KCheckBox cbNazwisko;
    private GalleLio.Windows.Forms.KCheckBox cbImie;
    private GalleLio.Windows.Forms.KCheckBox cbID;
    private GalleLio.Actions.KAction actWszystkie;
    private GalleLio.Actions.KAction actOdwroc;
    private GalleLio.Actions.KAction actZamknij;
    private GalleLio.Windows.Forms.KPanel kPanel1;
    private GalleLio.Windows.Forms.KButton btnOdwroc;
    private GalleLio.Windows.Forms.KButton btnWszystkie;
    private GalleLio.Windows.Forms.KPanel pnCBKolumny;
    private GalleLio.Actions.KAction actXML;
    private GalleLio.Windows.Forms.KButton btnPokazLog;
    /// <summary>
    /// Stored-procedure command whose parameters are declared in InitializeComponent and filled by
    /// name in UstawParametrySP before each load.
    /// </summary>
    private SqlCommand sqlcmdLogiTabel;
    private GalleLio.Windows.Forms.KPanel pnWarunki;
    private GalleLio.Windows.Forms.KLabel lblWarunki;
    private GalleLio.Actions.KAction actWarunki;
    private GalleLio.Windows.Forms.KSpliter splPionowy;
    private GalleLio.Actions.KAction actUzytkownik;
    
    /// <summary>
    /// The name "LOG_TABEL" must match the MappingName of both table styles, or the grids ignore
    /// the styles and their column layouts.
    /// </summary>
    DataTable dtLogiTabeli = new DataTable("LOG_TABEL");
    
    
    
    /// <summary>
    /// DomyĹ›lny konstruktor
    /// </summary>
    public FormLogTabeli()
    {
      // This constructor leaves conn and the load button as InitializeComponent sets them, with no
      // permission check on the button.
      InitializeComponent();
    }

    /// <summary>
    /// Konstruktor klasy
    /// </summary>
    /// <param name="connection">PoĹĽaczenie z bazÄ… danych</param>
    public FormLogTabeli(SqlConnection connection) : base(connection)
    {
        InitializeComponent();
        // sqlcmdLogiTabel was bound to the connection created in InitializeComponent; this
        // assignment replaces only the field, which the table and user dictionaries receive.
        conn = connection;
        btnPokazLog.Enabled = prawa.ADM__LOGI_TABEL.Odczyt;
        // Subscribed only after the initial permission-based value is set, so that first
        // assignment does not trigger the handler.
        btnPokazLog.EnabledChanged += new System.EventHandler(this.btnPokazLog_EnabledChanged);
    }
    
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Called once from the Load handler to fill the four pickers with the default week.
    /// </summary>
    private void UstawDaty()
    {
      // The default range ends at midnight starting today and begins seven days earlier, also at
      // midnight.
      dataDo = DateTime.Now.Date.Date;
      dataOd = dataDo.AddDays(-7);

      // Setting the pickers raises their ValueChanged handlers, which recompute dataOd and dataDo
      // from date plus time and show the stale-conditions label.
      dtpDataDo.Value = dataDo;
      dtpGodzinaDo.Value = dataDo;
      dtpDataOd.Value = dataOd;
      dtpGodzinaOd.Value = dataOd;
    }

    /// <summary>
    /// Copies the filter fields into the command's named parameters; it must run before PrepareXML,
    /// and each missing parameter name would throw on lookup.
    /// </summary>
    private void UstawParametrySP(SqlCommand command)
    {
      // Null means any user and is sent as DBNull. Otherwise the text must parse as a Guid, or the
      // constructor throws.
      if (idUzytkownika == null)
        command.Parameters["@ID_UZYTKOWNIKA"].Value = DBNull.Value;
      else
        command.Parameters["@ID_UZYTKOWNIKA"].Value = new Guid(idUzytkownika);

      // Holds the name chosen in the table dictionary; it stays null until a table has been
      // picked.
      command.Parameters["@TABELA"].Value = nazwaTabeli;

      // Null means all operations; the radio buttons otherwise set "U" or "D".
      if (operacja == null)
        command.Parameters["@OPERACJA"].Value = DBNull.Value;
      else
        command.Parameters["@OPERACJA"].Value = operacja;

      // Date plus TimeOfDay yields the same instant, so both bounds are sent with their time of
      // day.
      command.Parameters["@DATA_OD"].Value =
                    dataOd.Date +
                    dataOd.TimeOfDay;
      command.Parameters["@DATA_DO"].Value =
                    dataDo.Date +
                    dataDo.TimeOfDay;
      // "T" shows key fields and "N" hides them, as set by the two key radio buttons.
      command.Parameters["@POKAZ_KLUCZE"].Value = pokazKlucze;
    }
    /// <summary>
    /// Builds one checkbox per data column of the freshly loaded table, each starting checked and
    /// sharing cb_CheckedChanged, and enables the column panel that starts disabled.
    /// </summary>
    private void UstawWyborKolumn()
    {
      // Removes the checkboxes of the previous load, so columns of a table viewed earlier do not
      // linger.
      pnCBKolumny.Controls.Clear();
      pnKolumny.Enabled = true;
      int przesuniecieY = 5;  // Zmienna przechowujÄ…ca pionowe przesuniÄ™cie

      // Pomijam 6 pierwszych kolumn bo sÄ… to informacje z logu
      foreach (DataColumn dc in dtLogiTabeli.Columns)
      {
        // The six log metadata columns are excluded, so checkboxes are made only for columns of
        // the logged table.
        if (dc.ColumnName != "_DATA" &&
          dc.ColumnName != "_OPERACJA" &&
          dc.ColumnName != "_LOGIN" &&
          dc.ColumnName != "_NAZWISKO" &&
          dc.ColumnName != "_IMIE" &&
          dc.ColumnName != "_ID_UZYTKOWNIKA")
        {
          KCheckBox tmpCheckBox = new KCheckBox();
          tmpCheckBox.Name = dc.ColumnName;
          tmpCheckBox.Text = dc.ColumnName;
          tmpCheckBox.Location = new Point(8, przesuniecieY);
          tmpCheckBox.FlatStyle = FlatStyle.Flat;
          // Width grows 12 pixels per character, for example a 5-character name gives 60 pixels.
          tmpCheckBox.Width = tmpCheckBox.Text.Length * 12;
          tmpCheckBox.Checked = true;
          tmpCheckBox.CheckedChanged += new EventHandler(cb_CheckedChanged);
          // Checkboxes sit 18 pixels apart starting at y=5. The third one is at y=41, the panel
          // height becomes 71 and the scroll minimum 81.
          pnCBKolumny.Height = przesuniecieY + 30;
          pnCBKolumny.Controls.Add(tmpCheckBox);
          pnCBKolumny.AutoScrollMinSize = new Size(0, przesuniecieY + 40);
          przesuniecieY = przesuniecieY + 18;

        }
      }

    }
    /// <summary>
    /// Appends a read-only text column style for each checked data checkbox, in checkbox order,
    /// without clearing first; callers therefore run UstawKolumnySiatki or clear the styles
    /// beforehand.
    /// </summary>
    private void UstawKolumny()
    {
      // Layout is suspended while many column styles change, and resumed once at the end.
      this.dgModyfikacje.SuspendLayout();
      this.dgSzczegoly.SuspendLayout();

      // Dodajemy nowe kolumny na podstawie cb
      foreach (Control ch in pnCBKolumny.Controls)
      {
        // Only checked boxes become columns; the checkbox name equals the data column name used as
        // MappingName.
        if ((ch is KCheckBox) && ((ch as KCheckBox).Checked == true))
        {
          // Each data column starts at a fixed width of 100 pixels and can shrink to no less than
          // 50.
          KDataGridTextBoxColumn tsCol = new KDataGridTextBoxColumn();
          tsCol.AutoWidth = false;
          tsCol.MaxWidth = 0;
          tsCol.MinWidth = 50;
          tsCol.HeaderText = ch.Name;
          tsCol.MappingName = ch.Name;
          tsCol.ReadOnly = true;
          tsCol.Width = 100;
          tsModyfikacje.GridColumnStyles.Add(tsCol);
        }
      }

      this.dgModyfikacje.ResumeLayout();
      this.dgSzczegoly.ResumeLayout();
    }

    /// <summary>
    /// Rebuilds the log columns of the main grid from the six fixed checkboxes in gbSiatkaLogu, in
    /// the order they sit in that group's control collection.
    /// </summary>
    private void UstawKolumnySiatki()
    {
      this.dgModyfikacje.SuspendLayout();
      this.dgSzczegoly.SuspendLayout();

      // Every rebuild starts from an empty column list, so repeated calls do not duplicate
      // columns.
      tsModyfikacje.GridColumnStyles.Clear();

      foreach (Control ch in gbSiatkaLogu.Controls)
      {
        if ((ch is KCheckBox) && ((ch as KCheckBox).Checked == true))
        {
          // The checkbox name picks the column style. With the designer defaults only cbData and
          // cbOperacja are checked, so the grid starts with the date and operation columns.
          switch (ch.Name)
          {
            case "cbData":
              tsModyfikacje.GridColumnStyles.Add(csSDATA);
              break;
            case "cbOperacja":
              tsModyfikacje.GridColumnStyles.Add(csSOPERACJA);
              break;
            case "cbLogin":
              tsModyfikacje.GridColumnStyles.Add(csSLogin);
              break;
            case "cbNazwisko":
              tsModyfikacje.GridColumnStyles.Add(csSNazwisko);
              break;
            case "cbImie":
              tsModyfikacje.GridColumnStyles.Add(csSImie);
              break;
            case "cbID":
              tsModyfikacje.GridColumnStyles.Add(csSIDUzytk);
              break;
          }

        }
      }
      this.dgModyfikacje.ResumeLayout();
      this.dgSzczegoly.ResumeLayout();
    }

    /// <summary>
    /// Runs the log query and fills dtLogiTabeli, opening and closing the command's own connection
    /// around the read.
    /// </summary>
    private void PrepareXML()
    {
      SqlDataReader sqlReader = null;

      // Kursor
      this.Cursor = Cursors.WaitCursor;
      // The connection is opened here and closed again in the catch block or in the finally block
      // below.
      sqlcmdLogiTabel.Connection.Open();

      // Grids are unbound before InicjujTabele clears the table's columns, so they do not render
      // against a half-built schema.
      dgModyfikacje.DataSource = null;
      dgSzczegoly.DataSource = null;

      // Definiowanie odczytu danych
      try
      {
        // A failure to execute shows the full exception text in a message box.
        sqlReader = sqlcmdLogiTabel.ExecuteReader();
      }
      catch (Exception ex)
      {
        // On failure the cursor and connection are restored before returning; the grids stay
        // unbound and dtLogiTabeli keeps its old content.
        this.Cursor = Cursors.Default;
        sqlcmdLogiTabel.Connection.Close();
        System.Windows.Forms.MessageBox.Show("Źle skonfigurowany sqlCommand\n" + ex.ToString());
        return;
      }
      // The table's rows and columns are rebuilt from the reader schema on every load, so columns
      // from a previously viewed table are dropped.
      InicjujTabele(dtLogiTabeli, sqlReader.GetSchemaTable());

      // Zamiana XML na tabelÄ™
      try
      {
      // Each result row yields one table row: the six log fields are copied by name, and TRESC
      // must hold a string for the cast below.
      while (sqlReader.Read())
      {
        DataRow drLogTabel = dtLogiTabeli.NewRow();
        drLogTabel["_LOGIN"] = sqlReader["_LOGIN"];
        drLogTabel["_NAZWISKO"] = sqlReader["_NAZWISKO"];
        drLogTabel["_IMIE"] = sqlReader["_IMIE"];
        drLogTabel["_OPERACJA"] = sqlReader["_OPERACJA"];
        drLogTabel["_DATA"] = sqlReader["_DATA"];
        drLogTabel["_ID_UZYTKOWNIKA"] = sqlReader["_ID_UZYTKOWNIKA"];

        // Each row's TRESC column holds an XML document. Every attribute of every element becomes
        // a column of dtLogiTabeli.
        XmlNameTable nt = new NameTable();
        // The parser context declares the "bk" prefix, so documents may use it without declaring
        // it themselves.
        XmlNamespaceManager xmlnsmng = new XmlNamespaceManager(nt);
        xmlnsmng.AddNamespace("bk", "urn:sample");
        XmlParserContext xmlcontext = new XmlParserContext(null, xmlnsmng, null,
          XmlSpace.None);
        // The TRESC text is parsed as a whole document under the context built above.
        XmlTextReader xmlreader = new XmlTextReader((String)sqlReader["TRESC"], XmlNodeType.Document,
          xmlcontext);
        // With the resolver set to null, no external resources referenced by the XML are fetched.
        xmlreader.XmlResolver = null;

        // Only attributes of elements are read; element text and element names add nothing. For
        // example <r ID="5" NAZWA="x"/> yields string columns ID and NAZWA holding "5" and "x".
        while (xmlreader.Read())
        {
          if (xmlreader.NodeType == XmlNodeType.Element)
          {
            while (xmlreader.MoveToNextAttribute())
            {
              // Columns are added as they are first met, so rows read earlier hold null in columns
              // found only in later rows.
              if (!dtLogiTabeli.Columns.Contains(xmlreader.Name))
                dtLogiTabeli.Columns.Add(xmlreader.Name);
              // If two elements in one document carry the same attribute name, the later value
              // overwrites the earlier one in this row.
              drLogTabel[xmlreader.Name] = xmlreader.Value;
            }
          }

        }

        xmlreader.Close();

        // The row joins the table only after all its attributes are set.
        dtLogiTabeli.Rows.Add(drLogTabel);
      }
      }
      finally
      {
        // This block also runs when XML parsing throws; the exception then reaches
        // actXML_OnExecute, which stops before rebinding the grids.
        sqlReader.Close();
        sqlcmdLogiTabel.Connection.Close();
        this.Cursor = Cursors.Default;
      }

    }


    /// <summary>
    /// Metoda tworzÄ…ca tabelÄ™ o schemacie zdefiniowanym w schemaTable
    /// </summary>
    private void InicjujTabele(DataTable table, DataTable schemaTable)
    {
      // Rows are cleared before columns, so the table is empty when its schema is rebuilt.
      table.Clear();
      table.Columns.Clear();

      // Podstawienie do DataTable ze schematu
      for (int i = 0; i < schemaTable.Rows.Count; i++)
      {
        DataColumn dataCol = new DataColumn();

        // A column name repeated in the schema is added once. TRESC is skipped because its content
        // is expanded into attribute columns below.
        if (!table.Columns.Contains(schemaTable.Rows[i]["ColumnName"].ToString()) &&
          !schemaTable.Rows[i]["ColumnName"].ToString().Equals("TRESC"))
        {
          dataCol.ColumnName = schemaTable.Rows[i]["ColumnName"].ToString();
          // The unique, null and read-only flags are copied from the reader's schema row for each
          // column.
          dataCol.Unique = Convert.ToBoolean(schemaTable.Rows[i]["IsUnique"]);
          dataCol.AllowDBNull = Convert.ToBoolean(schemaTable.Rows[i]["AllowDBNull"]);
          dataCol.ReadOnly = Convert.ToBoolean(schemaTable.Rows[i]["IsReadOnly"]);
          table.Columns.Add(dataCol);
        }


      }


    }
    /// <summary>
    /// Fills the date pickers when the form opens; their handlers also show the stale-conditions
    /// label.
    /// </summary>
    private void FormLogTabeli_Load(object sender, System.EventArgs e)
    {
      UstawDaty();
    }

    /// <summary>
    /// Opens the table dictionary and, once Wybierz returns, reads the chosen table's name from its
    /// parameters.
    /// </summary>
    private void actTabela_OnExecute(object sender, System.EventArgs e)
    {
      FormSlownikTabel frmSlownikTabel = new FormSlownikTabel(conn);
      frmSlownikTabel.Wybierz(); 
      
      // A null ID means the dictionary was closed without a choice, and the previous table stays
      // selected.
      if (frmSlownikTabel.OdczytajParametr("ID_TABELI") != null)
      {
        nazwaTabeli = frmSlownikTabel.OdczytajParametr("NAZWA").ToString();

        // Setting the text raises TextChanged, which the designer wires to actWarunki_OnExecute,
        // so a new table marks the list as stale.
        tbTabela.Text = nazwaTabeli; 
      }
    }

    /// <summary>
    /// Opens the user dictionary and, on a choice, stores the user ID and shows the name.
    /// </summary>
    private void actUzytkownik_OnExecute(object sender, System.EventArgs e)
    {
      string nazwisko, imie, login;

      FormUzytkownicy frmUzytkownicy = new FormUzytkownicy(conn);
      frmUzytkownicy.Wybierz();

      // A null ID means no user was chosen, and the previous selection stays.
      if (frmUzytkownicy.OdczytajParametr("ID_UZYTKOWNIKA") != null)
      {
        idUzytkownika = frmUzytkownicy.OdczytajParametr("ID_UZYTKOWNIKA").ToString();
        nazwisko = frmUzytkownicy.OdczytajParametr("NAZWISKO").ToString();
        imie = frmUzytkownicy.OdczytajParametr("IMIE").ToString();
        login = frmUzytkownicy.OdczytajParametr("LOGIN").ToString();

        // The box shows the first name, the surname and then the login in parentheses.
        tbUzytkownik.Text = imie + " " + nazwisko + " (" + login + ")";
      }
    }

    /// <summary>
    /// rbDowolnyUzytkownik has no handler of its own; checking it unchecks this button, which
    /// raises this handler and clears the chosen user.
    /// </summary>
    private void rbWybranyUzytkownik_CheckedChanged(object sender, System.EventArgs e)
    {
      if (rbWybranyUzytkownik.Checked)
        btnUzytkownik.Enabled = true;
      else
      {
        btnUzytkownik.Enabled = false;
        tbUzytkownik.Text = "";
        // "Dowolnego użytkownika" also drops the user chosen before from the filter.
        idUzytkownika = null;
      }
      // Any change of filter shows the label saying the listed rows no longer match the
      // conditions. Loading hides it again.
      actWarunki_OnExecute(sender, e);
    }
    /// <summary>
    /// Bound through actSzczegoly to cbSzczegoly, which is drawn as a toggle button and starts
    /// checked, so the details grid starts visible.
    /// </summary>
    private void actSzczegoly_OnExecute(object sender, System.EventArgs e)
    {
      // The checkbox state drives the details grid and its splitter together, and its caption
      // switches to the opposite action.
      if (cbSzczegoly.Checked)
      {
        pnUzytkownicy.Visible = true;
        kSpliter1.Visible = true;
        cbSzczegoly.Text = "Ukryj szczegóły";
      }
      else
      {
        pnUzytkownicy.Visible = false;
        kSpliter1.Visible = false;
        cbSzczegoly.Text = "Pokaż szczegóły";
      }
    }
    /// <summary>
    /// Full load sequence behind the load button. If the query fails, PrepareXML returns after its
    /// message and the steps below rebuild and rebind from the table's previous content.
    /// </summary>
    private void actXML_OnExecute(object sender, System.EventArgs e)
    {
      UstawParametrySP(sqlcmdLogiTabel);
      PrepareXML();

      // Order matters: checkboxes are built first, then the log columns are added, then the data
      // columns are appended, so log columns always come first.
      UstawWyborKolumn();
      UstawKolumnySiatki();
      UstawKolumny();

      // Both grids share one table; tsSzczegoly shows its six fixed log columns, while
      // tsModyfikacje shows the columns chosen by the checkboxes.
      dgSzczegoly.DataSource = dtLogiTabeli;
      dgModyfikacje.DataSource = dtLogiTabeli;

      // Counts the rows just loaded, including all rows regardless of which columns are shown.
      lblIloscPozycji.Text = "Ilość pozycji: " + dtLogiTabeli.Rows.Count;
      // The grid now matches the current conditions.
      lblWarunki.Visible = false;
    }
    /// <summary>
    /// Radio handlers fire for the button being unchecked as well as the one being checked, so the
    /// field is set only when Checked is true.
    /// </summary>
    private void rbUpdate_CheckedChanged(object sender, System.EventArgs e)
    {
      if (rbUpdate.Checked)
        operacja = "U";
    }

    private void rbAll_CheckedChanged(object sender, System.EventArgs e)
    {
      // Null lets UstawParametrySP send DBNull, meaning operations of any kind.
      if (rbAll.Checked)
        operacja = null;
      actWarunki_OnExecute(sender, e);
    }

    private void rbDelete_CheckedChanged(object sender, System.EventArgs e)
    {
      if (rbDelete.Checked)
        operacja = "D";
      actWarunki_OnExecute(sender, e);
    }


    private void rbPokazKlucze_CheckedChanged(object sender, System.EventArgs e)
    {
      // The designer checks this button at start, matching the field's initial "T".
      if (rbPokazKlucze.Checked)
        pokazKlucze = "T";
      actWarunki_OnExecute(sender, e);
    }

    private void rbUkryjKlucze_CheckedChanged(object sender, System.EventArgs e)
    {
      if (rbUkryjKlucze.Checked)
        pokazKlucze = "N";
      actWarunki_OnExecute(sender, e);
    }

    private void dtpDataOd_ValueChanged(object sender, System.EventArgs e)
    {
      // Takes the day from the date picker and the time from the time picker; the same combination
      // is used in the three sibling handlers.
      dataOd = dtpDataOd.Value.Date + dtpGodzinaOd.Value.TimeOfDay;
      actWarunki_OnExecute(sender, e);
    }

    private void dtpDataDo_ValueChanged(object sender, System.EventArgs e)
    {
      dataDo = dtpDataDo.Value.Date + dtpGodzinaDo.Value.TimeOfDay;
      actWarunki_OnExecute(sender, e);
    }


    private void dtpGodzinaOd_ValueChanged(object sender, System.EventArgs e)
    {
      dataOd = dtpDataOd.Value.Date + dtpGodzinaOd.Value.TimeOfDay;
      actWarunki_OnExecute(sender, e);
    }

    private void dtpGodzinaDo_ValueChanged(object sender, System.EventArgs e)
    {
      dataDo = dtpDataDo.Value.Date + dtpGodzinaDo.Value.TimeOfDay;
      actWarunki_OnExecute(sender, e);
    }

    /// <summary>
    /// Any single data-column checkbox toggle rebuilds the whole column list: log columns first,
    /// then checked data columns.
    /// </summary>
    private void cb_CheckedChanged(object sender, System.EventArgs e)
    {
      tsModyfikacje.GridColumnStyles.Clear();
      UstawKolumnySiatki();
      UstawKolumny();
    }

    /// <summary>
    /// Shared by the six log-column checkboxes and works like cb_CheckedChanged.
    /// </summary>
    private void cbSiatkaLogu_CheckedChanged(object sender, System.EventArgs e)
    {
      tsModyfikacje.GridColumnStyles.Clear();
      UstawKolumnySiatki();
      UstawKolumny();
    }

    /// <summary>
    /// Detaching the handler around each assignment keeps the grid from rebuilding once per
    /// checkbox; it is rebuilt once after the loop.
    /// </summary>
    private void actWszystkie_OnExecute(object sender, System.EventArgs e)
    {
      foreach (Control ch in pnCBKolumny.Controls)
      {
        if (ch is KCheckBox)
        {
          (ch as KCheckBox).CheckedChanged -= new EventHandler(cb_CheckedChanged);
          (ch as KCheckBox).Checked = true;
          (ch as KCheckBox).CheckedChanged += new EventHandler(cb_CheckedChanged);
        }
      }
      tsModyfikacje.GridColumnStyles.Clear();
      UstawKolumnySiatki();
      UstawKolumny();
    }

    /// <summary>
    /// Inverts each data checkbox, so with three of five checked, two end up checked, then the
    /// columns are rebuilt once.
    /// </summary>
    private void actOdwroc_OnExecute(object sender, System.EventArgs e)
    {
      foreach (Control ch in pnCBKolumny.Controls)
      {
        if (ch is KCheckBox)
        {
          (ch as KCheckBox).CheckedChanged -= new EventHandler(cb_CheckedChanged);
          (ch as KCheckBox).Checked = !(ch as KCheckBox).Checked;
          (ch as KCheckBox).CheckedChanged += new EventHandler(cb_CheckedChanged);
        }
      }
      tsModyfikacje.GridColumnStyles.Clear();
      UstawKolumnySiatki();
      UstawKolumny();
    }

    /// <summary>
    /// Bound through actZamknij to btnOk.
    /// </summary>
    private void actZamknij_OnExecute(System.Object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Only shows the stale-conditions label; actXML_OnExecute is the only method here that hides
    /// it again.
    /// </summary>
    private void actWarunki_OnExecute(System.Object sender, System.EventArgs e)
    {
      lblWarunki.Visible = true;
    }

    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLogTabeli));
      this.conn = new System.Data.SqlClient.SqlConnection();
      this.pnDolny = new GalleLio.Windows.Forms.KPanel();
      this.btnOk = new GalleLio.Windows.Forms.KButton();
      this.ilOpcje = new System.Windows.Forms.ImageList(this.components);
      this.pnUstawienia = new GalleLio.Windows.Forms.KPanel();
      this.btnPokazLog = new GalleLio.Windows.Forms.KButton();
      this.gbKlucze = new GalleLio.Windows.Forms.KGroupBox();
      this.rbUkryjKlucze = new GalleLio.Windows.Forms.KRadioButton();
      this.rbPokazKlucze = new GalleLio.Windows.Forms.KRadioButton();
      this.gbOperacja = new GalleLio.Windows.Forms.KGroupBox();
      this.rbDelete = new GalleLio.Windows.Forms.KRadioButton();
      this.rbUpdate = new GalleLio.Windows.Forms.KRadioButton();
      this.rbAll = new GalleLio.Windows.Forms.KRadioButton();
      this.gbOkres = new GalleLio.Windows.Forms.KGroupBox();
      this.dtpGodzinaDo = new GalleLio.Windows.Forms.KDateTimePicker();
      this.dtpGodzinaOd = new GalleLio.Windows.Forms.KDateTimePicker();
      this.dtpDataDo = new GalleLio.Windows.Forms.KDateTimePicker();
      this.dtpDataOd = new GalleLio.Windows.Forms.KDateTimePicker();
      this.kLabel5 = new GalleLio.Windows.Forms.KLabel();
      this.kLabel4 = new GalleLio.Windows.Forms.KLabel();
      this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
      this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
      this.gbUzytkownik = new GalleLio.Windows.Forms.KGroupBox();
      this.btnUzytkownik = new GalleLio.Windows.Forms.KButton();
      this.tbUzytkownik = new GalleLio.Windows.Forms.KTextBox();
      this.rbWybranyUzytkownik = new GalleLio.Windows.Forms.KRadioButton();
      this.rbDowolnyUzytkownik = new GalleLio.Windows.Forms.KRadioButton();
      this.btnTabela = new GalleLio.Windows.Forms.KButton();
      this.tbTabela = new GalleLio.Windows.Forms.KTextBox();
      this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
      this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
      this.pnPodGridy = new GalleLio.Windows.Forms.KPanel();
      this.pnModyfikacje = new GalleLio.Windows.Forms.KPanel();
      this.dgModyfikacje = new GalleLio.Windows.Forms.KDataGrid();
      this.tsModyfikacje = new GalleLio.Windows.Forms.KTableStyle();
      this.pnIloscPozycji = new GalleLio.Windows.Forms.KPanel();
      this.lblIloscPozycji = new GalleLio.Windows.Forms.KLabel();
      this.kSpliter1 = new GalleLio.Windows.Forms.KSpliter();
      this.pnUzytkownicy = new GalleLio.Windows.Forms.KPanel();
      this.dgSzczegoly = new GalleLio.Windows.Forms.KDataGrid();
      this.tsSzczegoly = new GalleLio.Windows.Forms.KTableStyle();
      this.csSDATA = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.csSOPERACJA = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.csSLogin = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.csSNazwisko = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.csSImie = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.csSIDUzytk = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
      this.pnWarunki = new GalleLio.Windows.Forms.KPanel();
      this.lblWarunki = new GalleLio.Windows.Forms.KLabel();
      this.pnWyborKolumn = new GalleLio.Windows.Forms.KPanel();
      this.pnKolumny = new GalleLio.Windows.Forms.KPanel();
      this.pnCBKolumny = new GalleLio.Windows.Forms.KPanel();
      this.kPanel1 = new GalleLio.Windows.Forms.KPanel();
      this.btnOdwroc = new GalleLio.Windows.Forms.KButton();
      this.btnWszystkie = new GalleLio.Windows.Forms.KButton();
      this.pnSzczegolyGuzik = new GalleLio.Windows.Forms.KPanel();
      this.gbSiatkaLogu = new GalleLio.Windows.Forms.KGroupBox();
      this.cbData = new GalleLio.Windows.Forms.KCheckBox();
      this.cbOperacja = new GalleLio.Windows.Forms.KCheckBox();
      this.cbLogin = new GalleLio.Windows.Forms.KCheckBox();
      this.cbNazwisko = new GalleLio.Windows.Forms.KCheckBox();
      this.cbImie = new GalleLio.Windows.Forms.KCheckBox();
      this.cbID = new GalleLio.Windows.Forms.KCheckBox();
      this.cbSzczegoly = new GalleLio.Windows.Forms.KCheckBox();
      this.alLogiTabel = new GalleLio.Actions.KActionList(this.components);
      this.actZamknij = new GalleLio.Actions.KAction();
      this.actXML = new GalleLio.Actions.KAction();
      this.actUzytkownik = new GalleLio.Actions.KAction();
      this.actTabela = new GalleLio.Actions.KAction();
      this.actOdwroc = new GalleLio.Actions.KAction();
      this.actWszystkie = new GalleLio.Actions.KAction();
      this.actSzczegoly = new GalleLio.Actions.KAction();
      this.actWarunki = new GalleLio.Actions.KAction();
      this.sqlcmdLogiTabel = new System.Data.SqlClient.SqlCommand();
      this.splPionowy = new GalleLio.Windows.Forms.KSpliter();
      this.pnDolny.SuspendLayout();
      this.pnUstawienia.SuspendLayout();
      this.gbKlucze.SuspendLayout();
      this.gbOperacja.SuspendLayout();
      this.gbOkres.SuspendLayout();
      this.gbUzytkownik.SuspendLayout();
      this.pnGlowny.SuspendLayout();
      this.pnPodGridy.SuspendLayout();
      this.pnModyfikacje.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgModyfikacje)).BeginInit();
      this.pnIloscPozycji.SuspendLayout();
      this.pnUzytkownicy.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgSzczegoly)).BeginInit();
      this.pnWarunki.SuspendLayout();
      this.pnWyborKolumn.SuspendLayout();
      this.pnKolumny.SuspendLayout();
      this.kPanel1.SuspendLayout();
      this.pnSzczegolyGuzik.SuspendLayout();
      this.gbSiatkaLogu.SuspendLayout();
      this.SuspendLayout();
      // 
      // conn
      // 
      this.conn.ConnectionString = "workstation id=host01.example;packet size=4096;user id=sa;data source=host01.example;persist s" +
      "ecurity info=False;initial catalog=WZORAPLIKACJI_NET";
      // 
      // pnDolny
      // 
      this.pnDolny.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pnDolny.Controls.Add(this.btnOk);
      this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnDolny.Location = new System.Drawing.Point(0, 434);
      this.pnDolny.Name = "pnDolny";
      this.pnDolny.Size = new System.Drawing.Size(692, 35);
      this.pnDolny.TabIndex = 0;
      // 
      // btnOk
      // 
      this.alLogiTabel.SetAkcja(this.btnOk, this.actZamknij);
      this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnOk.ImageIndex = 0;
      this.btnOk.ImageList = this.ilOpcje;
      this.btnOk.Location = new System.Drawing.Point(584, 4);
      this.btnOk.Name = "btnOk";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.btnOk, false);
      this.btnOk.Size = new System.Drawing.Size(88, 23);
      this.btnOk.TabIndex = 2;
      this.btnOk.Text = "&Zamknij";
      // 
      // ilOpcje
      // 
      this.ilOpcje.ImageSize = new System.Drawing.Size(16, 16);
      this.ilOpcje.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOpcje.ImageStream")));
      this.ilOpcje.TransparentColor = System.Drawing.Color.White;
      // 
      // pnUstawienia
      // 
      this.pnUstawienia.Controls.Add(this.btnPokazLog);
      this.pnUstawienia.Controls.Add(this.gbKlucze);
      this.pnUstawienia.Controls.Add(this.gbOperacja);
      this.pnUstawienia.Controls.Add(this.gbOkres);
      this.pnUstawienia.Controls.Add(this.gbUzytkownik);
      this.pnUstawienia.Controls.Add(this.btnTabela);
      this.pnUstawienia.Controls.Add(this.tbTabela);
      this.pnUstawienia.Controls.Add(this.kLabel1);
      this.pnUstawienia.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnUstawienia.Location = new System.Drawing.Point(0, 0);
      this.pnUstawienia.Name = "pnUstawienia";
      this.pnUstawienia.Size = new System.Drawing.Size(692, 184);
      this.pnUstawienia.TabIndex = 1;
      // 
      // btnPokazLog
      // 
      this.alLogiTabel.SetAkcja(this.btnPokazLog, this.actXML);
      this.btnPokazLog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnPokazLog.ImageIndex = 4;
      this.btnPokazLog.ImageList = this.ilOpcje;
      this.btnPokazLog.Location = new System.Drawing.Point(592, 144);
      this.btnPokazLog.Name = "btnPokazLog";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.btnPokazLog, false);
      this.btnPokazLog.Size = new System.Drawing.Size(90, 25);
      this.btnPokazLog.TabIndex = 8;
      this.btnPokazLog.Text = "&Pokaż log";
      // 
      // gbKlucze
      // 
      this.gbKlucze.Controls.Add(this.rbUkryjKlucze);
      this.gbKlucze.Controls.Add(this.rbPokazKlucze);
      this.gbKlucze.Location = new System.Drawing.Point(352, 0);
      this.gbKlucze.Name = "gbKlucze";
      this.gbKlucze.Size = new System.Drawing.Size(328, 40);
      this.gbKlucze.TabIndex = 7;
      this.gbKlucze.TabStop = false;
      this.gbKlucze.Text = "Klucze tabeli";
      this.gbKlucze.Visible = false;
      // 
      // rbUkryjKlucze
      // 
      this.rbUkryjKlucze.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.rbUkryjKlucze.Location = new System.Drawing.Point(144, 16);
      this.rbUkryjKlucze.Name = "rbUkryjKlucze";
      this.rbUkryjKlucze.Size = new System.Drawing.Size(88, 16);
      this.rbUkryjKlucze.TabIndex = 1;
      this.rbUkryjKlucze.Text = "Ukryj klucze";
      this.rbUkryjKlucze.CheckedChanged += new System.EventHandler(this.rbUkryjKlucze_CheckedChanged);
      // 
      // rbPokazKlucze
      // 
      this.rbPokazKlucze.Checked = true;
      this.rbPokazKlucze.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.rbPokazKlucze.Location = new System.Drawing.Point(8, 16);
      this.rbPokazKlucze.Name = "rbPokazKlucze";
      this.rbPokazKlucze.Size = new System.Drawing.Size(136, 16);
      this.rbPokazKlucze.TabIndex = 0;
      this.rbPokazKlucze.TabStop = true;
      this.rbPokazKlucze.Text = "Wyświetlaj pola kluczy";
      this.rbPokazKlucze.CheckedChanged += new System.EventHandler(this.rbPokazKlucze_CheckedChanged);
      // 
      // gbOperacja
      // 
      this.gbOperacja.Controls.Add(this.rbDelete);
      this.gbOperacja.Controls.Add(this.rbUpdate);
      this.gbOperacja.Controls.Add(this.rbAll);
      this.gbOperacja.Location = new System.Drawing.Point(8, 136);
      this.gbOperacja.Name = "gbOperacja";
      this.gbOperacja.Size = new System.Drawing.Size(560, 40);
      this.gbOperacja.TabIndex = 5;
      this.gbOperacja.TabStop = false;
      this.gbOperacja.Text = "Rodzaj modyfikacji";
      // 
      // rbDelete
      // 
      this.rbDelete.Location = new System.Drawing.Point(440, 16);
      this.rbDelete.Name = "rbDelete";
      this.rbDelete.Size = new System.Drawing.Size(112, 16);
      this.rbDelete.TabIndex = 2;
      this.rbDelete.Text = "usunięcie wierszy";
      this.rbDelete.CheckedChanged += new System.EventHandler(this.rbDelete_CheckedChanged);
      // 
      // rbUpdate
      // 
      this.rbUpdate.Location = new System.Drawing.Point(224, 16);
      this.rbUpdate.Name = "rbUpdate";
      this.rbUpdate.Size = new System.Drawing.Size(128, 16);
      this.rbUpdate.TabIndex = 1;
      this.rbUpdate.Text = "zmiana wartości pól";
      this.rbUpdate.CheckedChanged += new System.EventHandler(this.rbUpdate_CheckedChanged);
      // 
      // rbAll
      // 
      this.rbAll.Checked = true;
      this.rbAll.Location = new System.Drawing.Point(8, 16);
      this.rbAll.Name = "rbAll";
      this.rbAll.Size = new System.Drawing.Size(120, 16);
      this.rbAll.TabIndex = 0;
      this.rbAll.TabStop = true;
      this.rbAll.Text = "wszystkie operacje";
      this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
      // 
      // gbOkres
      // 
      this.gbOkres.Controls.Add(this.dtpGodzinaDo);
      this.gbOkres.Controls.Add(this.dtpGodzinaOd);
      this.gbOkres.Controls.Add(this.dtpDataDo);
      this.gbOkres.Controls.Add(this.dtpDataOd);
      this.gbOkres.Controls.Add(this.kLabel5);
      this.gbOkres.Controls.Add(this.kLabel4);
      this.gbOkres.Controls.Add(this.kLabel3);
      this.gbOkres.Controls.Add(this.kLabel2);
      this.gbOkres.Location = new System.Drawing.Point(352, 48);
      this.gbOkres.Name = "gbOkres";
      this.gbOkres.Size = new System.Drawing.Size(328, 80);
      this.gbOkres.TabIndex = 4;
      this.gbOkres.TabStop = false;
      this.gbOkres.Text = "Przedział czasu";
      // 
      // dtpGodzinaDo
      // 
      this.dtpGodzinaDo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.dtpGodzinaDo.Location = new System.Drawing.Point(232, 48);
      this.dtpGodzinaDo.Name = "dtpGodzinaDo";
      this.dtpGodzinaDo.ShowUpDown = true;
      this.dtpGodzinaDo.Size = new System.Drawing.Size(80, 20);
      this.dtpGodzinaDo.TabIndex = 7;
      this.dtpGodzinaDo.ValueChanged += new System.EventHandler(this.dtpGodzinaDo_ValueChanged);
      // 
      // dtpGodzinaOd
      // 
      this.dtpGodzinaOd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.dtpGodzinaOd.Location = new System.Drawing.Point(232, 16);
      this.dtpGodzinaOd.Name = "dtpGodzinaOd";
      this.dtpGodzinaOd.ShowUpDown = true;
      this.dtpGodzinaOd.Size = new System.Drawing.Size(80, 20);
      this.dtpGodzinaOd.TabIndex = 6;
      this.dtpGodzinaOd.ValueChanged += new System.EventHandler(this.dtpGodzinaOd_ValueChanged);
      // 
      // dtpDataDo
      // 
      this.dtpDataDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpDataDo.Location = new System.Drawing.Point(64, 48);
      this.dtpDataDo.Name = "dtpDataDo";
      this.dtpDataDo.Size = new System.Drawing.Size(88, 20);
      this.dtpDataDo.TabIndex = 5;
      this.dtpDataDo.ValueChanged += new System.EventHandler(this.dtpDataDo_ValueChanged);
      // 
      // dtpDataOd
      // 
      this.dtpDataOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpDataOd.Location = new System.Drawing.Point(64, 16);
      this.dtpDataOd.Name = "dtpDataOd";
      this.dtpDataOd.Size = new System.Drawing.Size(88, 20);
      this.dtpDataOd.TabIndex = 4;
      this.dtpDataOd.ValueChanged += new System.EventHandler(this.dtpDataOd_ValueChanged);
      // 
      // kLabel5
      // 
      this.kLabel5.Location = new System.Drawing.Point(160, 50);
      this.kLabel5.Name = "kLabel5";
      this.kLabel5.Size = new System.Drawing.Size(64, 16);
      this.kLabel5.TabIndex = 3;
      this.kLabel5.Text = "do godziny";
      this.kLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // kLabel4
      // 
      this.kLabel4.Location = new System.Drawing.Point(160, 18);
      this.kLabel4.Name = "kLabel4";
      this.kLabel4.Size = new System.Drawing.Size(64, 16);
      this.kLabel4.TabIndex = 2;
      this.kLabel4.Text = "od godziny";
      this.kLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // kLabel3
      // 
      this.kLabel3.Location = new System.Drawing.Point(8, 50);
      this.kLabel3.Name = "kLabel3";
      this.kLabel3.Size = new System.Drawing.Size(48, 16);
      this.kLabel3.TabIndex = 1;
      this.kLabel3.Text = "Do dnia";
      this.kLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // kLabel2
      // 
      this.kLabel2.Location = new System.Drawing.Point(8, 18);
      this.kLabel2.Name = "kLabel2";
      this.kLabel2.Size = new System.Drawing.Size(48, 16);
      this.kLabel2.TabIndex = 0;
      this.kLabel2.Text = "Od dnia";
      this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // gbUzytkownik
      // 
      this.gbUzytkownik.Controls.Add(this.btnUzytkownik);
      this.gbUzytkownik.Controls.Add(this.tbUzytkownik);
      this.gbUzytkownik.Controls.Add(this.rbWybranyUzytkownik);
      this.gbUzytkownik.Controls.Add(this.rbDowolnyUzytkownik);
      this.gbUzytkownik.Location = new System.Drawing.Point(8, 48);
      this.gbUzytkownik.Name = "gbUzytkownik";
      this.gbUzytkownik.Size = new System.Drawing.Size(336, 80);
      this.gbUzytkownik.TabIndex = 3;
      this.gbUzytkownik.TabStop = false;
      this.gbUzytkownik.Text = "Modyfikowane przez";
      // 
      // btnUzytkownik
      // 
      this.alLogiTabel.SetAkcja(this.btnUzytkownik, this.actUzytkownik);
      this.btnUzytkownik.Enabled = false;
      this.btnUzytkownik.Location = new System.Drawing.Point(304, 48);
      this.btnUzytkownik.Name = "btnUzytkownik";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.btnUzytkownik, false);
      this.btnUzytkownik.Size = new System.Drawing.Size(24, 20);
      this.btnUzytkownik.TabIndex = 3;
      this.btnUzytkownik.Text = "...";
      // 
      // tbUzytkownik
      // 
      this.tbUzytkownik.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
      this.tbUzytkownik.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.tbUzytkownik.Location = new System.Drawing.Point(152, 48);
      this.tbUzytkownik.Name = "tbUzytkownik";
      this.tbUzytkownik.ReadOnly = true;
      this.tbUzytkownik.Required = false;
      this.tbUzytkownik.Size = new System.Drawing.Size(152, 20);
      this.tbUzytkownik.TabIndex = 2;
      this.tbUzytkownik.Text = "";
      // 
      // rbWybranyUzytkownik
      // 
      this.rbWybranyUzytkownik.Location = new System.Drawing.Point(8, 46);
      this.rbWybranyUzytkownik.Name = "rbWybranyUzytkownik";
      this.rbWybranyUzytkownik.Size = new System.Drawing.Size(152, 24);
      this.rbWybranyUzytkownik.TabIndex = 1;
      this.rbWybranyUzytkownik.Text = "Wybranego użytkownika";
      this.rbWybranyUzytkownik.CheckedChanged += new System.EventHandler(this.rbWybranyUzytkownik_CheckedChanged);
      // 
      // rbDowolnyUzytkownik
      // 
      this.rbDowolnyUzytkownik.Checked = true;
      this.rbDowolnyUzytkownik.Location = new System.Drawing.Point(8, 18);
      this.rbDowolnyUzytkownik.Name = "rbDowolnyUzytkownik";
      this.rbDowolnyUzytkownik.Size = new System.Drawing.Size(144, 16);
      this.rbDowolnyUzytkownik.TabIndex = 0;
      this.rbDowolnyUzytkownik.TabStop = true;
      this.rbDowolnyUzytkownik.Text = "Dowolnego użytkownika";
      // 
      // btnTabela
      // 
      this.alLogiTabel.SetAkcja(this.btnTabela, this.actTabela);
      this.btnTabela.ImageIndex = 0;
      this.btnTabela.Location = new System.Drawing.Point(312, 16);
      this.btnTabela.Name = "btnTabela";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.btnTabela, false);
      this.btnTabela.Size = new System.Drawing.Size(24, 20);
      this.btnTabela.TabIndex = 2;
      this.btnTabela.Text = "...";
      // 
      // tbTabela
      // 
      this.tbTabela.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
      this.tbTabela.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.tbTabela.Location = new System.Drawing.Point(64, 16);
      this.tbTabela.Name = "tbTabela";
      this.tbTabela.ReadOnly = true;
      this.tbTabela.Required = false;
      this.tbTabela.Size = new System.Drawing.Size(248, 20);
      this.tbTabela.TabIndex = 1;
      this.tbTabela.Text = "";
      this.tbTabela.TextChanged += new System.EventHandler(this.actWarunki_OnExecute);
      // 
      // kLabel1
      // 
      this.kLabel1.Location = new System.Drawing.Point(16, 16);
      this.kLabel1.Name = "kLabel1";
      this.kLabel1.Size = new System.Drawing.Size(48, 16);
      this.kLabel1.TabIndex = 0;
      this.kLabel1.Text = "Tabela:";
      // 
      // pnGlowny
      // 
      this.pnGlowny.Controls.Add(this.pnPodGridy);
      this.pnGlowny.Controls.Add(this.splPionowy);
      this.pnGlowny.Controls.Add(this.pnWyborKolumn);
      this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnGlowny.Location = new System.Drawing.Point(0, 184);
      this.pnGlowny.Name = "pnGlowny";
      this.pnGlowny.Size = new System.Drawing.Size(692, 250);
      this.pnGlowny.TabIndex = 2;
      // 
      // pnPodGridy
      // 
      this.pnPodGridy.BackColor = System.Drawing.SystemColors.Control;
      this.pnPodGridy.Controls.Add(this.pnModyfikacje);
      this.pnPodGridy.Controls.Add(this.kSpliter1);
      this.pnPodGridy.Controls.Add(this.pnUzytkownicy);
      this.pnPodGridy.Controls.Add(this.pnWarunki);
      this.pnPodGridy.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnPodGridy.Location = new System.Drawing.Point(0, 0);
      this.pnPodGridy.Name = "pnPodGridy";
      this.pnPodGridy.Size = new System.Drawing.Size(460, 250);
      this.pnPodGridy.TabIndex = 0;
      // 
      // pnModyfikacje
      // 
      this.pnModyfikacje.BackColor = System.Drawing.SystemColors.Control;
      this.pnModyfikacje.Controls.Add(this.dgModyfikacje);
      this.pnModyfikacje.Controls.Add(this.pnIloscPozycji);
      this.pnModyfikacje.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnModyfikacje.Location = new System.Drawing.Point(0, 100);
      this.pnModyfikacje.Name = "pnModyfikacje";
      this.pnModyfikacje.Size = new System.Drawing.Size(460, 150);
      this.pnModyfikacje.TabIndex = 3;
      // 
      // dgModyfikacje
      // 
      this.dgModyfikacje.AllowInsert = false;
      this.dgModyfikacje.AllowSorting = false;
      this.dgModyfikacje.BackgroundColor = System.Drawing.SystemColors.Info;
      this.dgModyfikacje.CaptionText = "Modyfikacje";
      this.dgModyfikacje.CaptionVisible = false;
      this.dgModyfikacje.DataMember = "";
      this.dgModyfikacje.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgModyfikacje.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgModyfikacje.Location = new System.Drawing.Point(0, 0);
      this.dgModyfikacje.Name = "dgModyfikacje";
      this.dgModyfikacje.ReadOnly = true;
      this.dgModyfikacje.RowHeaderWidth = 15;
      this.dgModyfikacje.Size = new System.Drawing.Size(460, 134);
      this.dgModyfikacje.TabIndex = 1;
      this.dgModyfikacje.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tsModyfikacje});
      // 
      // tsModyfikacje
      // 
      this.tsModyfikacje.AllowColumnMoving = true;
      this.tsModyfikacje.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
      this.tsModyfikacje.ConditionBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
      this.tsModyfikacje.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.tsModyfikacje.ConditionForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.tsModyfikacje.DataGrid = this.dgModyfikacje;
      this.tsModyfikacje.Footer = null;
      this.tsModyfikacje.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.tsModyfikacje.MappingName = "LOG_TABEL";
      this.tsModyfikacje.RowHeaderWidth = 15;
      this.tsModyfikacje.SelectRow = true;
      // 
      // pnIloscPozycji
      // 
      this.pnIloscPozycji.Controls.Add(this.lblIloscPozycji);
      this.pnIloscPozycji.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnIloscPozycji.Location = new System.Drawing.Point(0, 134);
      this.pnIloscPozycji.Name = "pnIloscPozycji";
      this.pnIloscPozycji.Size = new System.Drawing.Size(460, 16);
      this.pnIloscPozycji.TabIndex = 0;
      // 
      // lblIloscPozycji
      // 
      this.lblIloscPozycji.Location = new System.Drawing.Point(8, 0);
      this.lblIloscPozycji.Name = "lblIloscPozycji";
      this.lblIloscPozycji.Size = new System.Drawing.Size(100, 16);
      this.lblIloscPozycji.TabIndex = 0;
      this.lblIloscPozycji.Text = "Ilość pozycji: 0";
      // 
      // kSpliter1
      // 
      this.kSpliter1.Dock = System.Windows.Forms.DockStyle.Top;
      this.kSpliter1.Location = new System.Drawing.Point(0, 96);
      this.kSpliter1.Name = "kSpliter1";
      this.kSpliter1.Size = new System.Drawing.Size(460, 4);
      this.kSpliter1.TabIndex = 2;
      this.kSpliter1.TabStop = false;
      // 
      // pnUzytkownicy
      // 
      this.pnUzytkownicy.BackColor = System.Drawing.SystemColors.Control;
      this.pnUzytkownicy.Controls.Add(this.dgSzczegoly);
      this.pnUzytkownicy.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnUzytkownicy.Location = new System.Drawing.Point(0, 0);
      this.pnUzytkownicy.Name = "pnUzytkownicy";
      this.pnUzytkownicy.Size = new System.Drawing.Size(460, 96);
      this.pnUzytkownicy.TabIndex = 1;
      // 
      // dgSzczegoly
      // 
      this.dgSzczegoly.AllowInsert = false;
      this.dgSzczegoly.AllowSorting = false;
      this.dgSzczegoly.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.dgSzczegoly.CaptionText = "Szczegóły";
      this.dgSzczegoly.CaptionVisible = false;
      this.dgSzczegoly.DataMember = "";
      this.dgSzczegoly.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgSzczegoly.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgSzczegoly.Location = new System.Drawing.Point(0, 16);
      this.dgSzczegoly.Name = "dgSzczegoly";
      this.dgSzczegoly.ReadOnly = true;
      this.dgSzczegoly.RowHeaderWidth = 15;
      this.dgSzczegoly.Size = new System.Drawing.Size(460, 80);
      this.dgSzczegoly.TabIndex = 0;
      this.dgSzczegoly.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tsSzczegoly});
      // 
      // tsSzczegoly
      // 
      this.tsSzczegoly.AllowColumnMoving = true;
      this.tsSzczegoly.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
      this.tsSzczegoly.ConditionBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
      this.tsSzczegoly.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.tsSzczegoly.ConditionForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.tsSzczegoly.DataGrid = this.dgSzczegoly;
      this.tsSzczegoly.Footer = null;
      this.tsSzczegoly.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.csSDATA,
            this.csSOPERACJA,
            this.csSLogin,
            this.csSNazwisko,
            this.csSImie,
            this.csSIDUzytk});
      this.tsSzczegoly.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.tsSzczegoly.MappingName = "LOG_TABEL";
      this.tsSzczegoly.RowHeaderWidth = 15;
      this.tsSzczegoly.SelectRow = true;
      // 
      // csSDATA
      // 
      this.csSDATA.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
      this.csSDATA.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSDATA.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
      this.csSDATA.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSDATA.AllowSorting = true;
      this.csSDATA.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSDATA.AutoSearch = true;
      this.csSDATA.AutoWidth = false;
      this.csSDATA.MaxWidth = 0;
      this.csSDATA.MinWidth = 50;
      this.csSDATA.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSDATA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.csSDATA.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSDATA.HeaderText = "Data";
      this.csSDATA.MappingName = "_DATA";
      this.csSDATA.ReadOnly = true;
      this.csSDATA.Width = 150;
      // 
      // csSOPERACJA
      // 
      this.csSOPERACJA.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
      this.csSOPERACJA.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSOPERACJA.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
      this.csSOPERACJA.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSOPERACJA.AllowSorting = true;
      this.csSOPERACJA.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSOPERACJA.AutoSearch = true;
      this.csSOPERACJA.AutoWidth = false;
      this.csSOPERACJA.MaxWidth = 0;
      this.csSOPERACJA.MinWidth = 50;
      this.csSOPERACJA.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSOPERACJA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.csSOPERACJA.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSOPERACJA.HeaderText = "O";
      this.csSOPERACJA.MappingName = "_OPERACJA";
      this.csSOPERACJA.ReadOnly = true;
      this.csSOPERACJA.Width = 30;
      // 
      // csSLogin
      // 
      this.csSLogin.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
      this.csSLogin.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSLogin.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
      this.csSLogin.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSLogin.AllowSorting = true;
      this.csSLogin.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSLogin.AutoSearch = true;
      this.csSLogin.AutoWidth = false;
      this.csSLogin.MaxWidth = 0;
      this.csSLogin.MinWidth = 50;
      this.csSLogin.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.csSLogin.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSLogin.HeaderText = "Login";
      this.csSLogin.MappingName = "_LOGIN";
      this.csSLogin.ReadOnly = true;
      this.csSLogin.Width = 75;
      // 
      // csSNazwisko
      // 
      this.csSNazwisko.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
      this.csSNazwisko.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSNazwisko.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
      this.csSNazwisko.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSNazwisko.AllowSorting = true;
      this.csSNazwisko.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSNazwisko.AutoSearch = true;
      this.csSNazwisko.AutoWidth = false;
      this.csSNazwisko.MaxWidth = 0;
      this.csSNazwisko.MinWidth = 50;
      this.csSNazwisko.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSNazwisko.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.csSNazwisko.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSNazwisko.HeaderText = "Nazwisko";
      this.csSNazwisko.MappingName = "_Nazwisko";
      this.csSNazwisko.ReadOnly = true;
      this.csSNazwisko.Width = 200;
      // 
      // csSImie
      // 
      this.csSImie.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
      this.csSImie.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSImie.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
      this.csSImie.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSImie.AllowSorting = true;
      this.csSImie.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSImie.AutoSearch = true;
      this.csSImie.AutoWidth = false;
      this.csSImie.MaxWidth = 0;
      this.csSImie.MinWidth = 50;
      this.csSImie.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSImie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.csSImie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSImie.HeaderText = "Imię";
      this.csSImie.MappingName = "_IMIE";
      this.csSImie.ReadOnly = true;
      this.csSImie.Width = 75;
      // 
      // csSIDUzytk
      // 
      this.csSIDUzytk.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
      this.csSIDUzytk.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSIDUzytk.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
      this.csSIDUzytk.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSIDUzytk.AllowSorting = true;
      this.csSIDUzytk.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSIDUzytk.AutoSearch = true;
      this.csSIDUzytk.AutoWidth = false;
      this.csSIDUzytk.MaxWidth = 0;
      this.csSIDUzytk.MinWidth = 50;
      this.csSIDUzytk.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
      this.csSIDUzytk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.csSIDUzytk.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.csSIDUzytk.HeaderText = "Id użytkownika";
      this.csSIDUzytk.MappingName = "_ID_UZYTKOWNIKA";
      this.csSIDUzytk.ReadOnly = true;
      this.csSIDUzytk.Width = 75;
      // 
      // pnWarunki
      // 
      this.pnWarunki.Controls.Add(this.lblWarunki);
      this.pnWarunki.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnWarunki.Location = new System.Drawing.Point(0, 0);
      this.pnWarunki.Name = "pnWarunki";
      this.pnWarunki.Size = new System.Drawing.Size(460, 16);
      this.pnWarunki.TabIndex = 1;
      // 
      // lblWarunki
      // 
      this.lblWarunki.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.lblWarunki.ForeColor = System.Drawing.Color.Red;
      this.lblWarunki.Location = new System.Drawing.Point(312, 0);
      this.lblWarunki.Name = "lblWarunki";
      this.lblWarunki.Size = new System.Drawing.Size(144, 16);
      this.lblWarunki.TabIndex = 0;
      this.lblWarunki.Text = "Lista nie spełnia warunków";
      // 
      // pnWyborKolumn
      // 
      this.pnWyborKolumn.Controls.Add(this.pnKolumny);
      this.pnWyborKolumn.Controls.Add(this.pnSzczegolyGuzik);
      this.pnWyborKolumn.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnWyborKolumn.Location = new System.Drawing.Point(460, 0);
      this.pnWyborKolumn.Name = "pnWyborKolumn";
      this.pnWyborKolumn.Size = new System.Drawing.Size(232, 250);
      this.pnWyborKolumn.TabIndex = 0;
      // 
      // pnKolumny
      // 
      this.pnKolumny.AutoScroll = true;
      this.pnKolumny.AutoScrollMinSize = new System.Drawing.Size(0, 178);
      this.pnKolumny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnKolumny.Controls.Add(this.pnCBKolumny);
      this.pnKolumny.Controls.Add(this.kPanel1);
      this.pnKolumny.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnKolumny.Enabled = false;
      this.pnKolumny.Location = new System.Drawing.Point(120, 0);
      this.pnKolumny.Name = "pnKolumny";
      this.pnKolumny.Size = new System.Drawing.Size(112, 250);
      this.pnKolumny.TabIndex = 4;
      // 
      // pnCBKolumny
      // 
      this.pnCBKolumny.AutoScroll = true;
      this.pnCBKolumny.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnCBKolumny.Location = new System.Drawing.Point(0, 72);
      this.pnCBKolumny.Name = "pnCBKolumny";
      this.pnCBKolumny.Size = new System.Drawing.Size(110, 176);
      this.pnCBKolumny.TabIndex = 6;
      // 
      // kPanel1
      // 
      this.kPanel1.Controls.Add(this.btnOdwroc);
      this.kPanel1.Controls.Add(this.btnWszystkie);
      this.kPanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.kPanel1.Location = new System.Drawing.Point(0, 0);
      this.kPanel1.Name = "kPanel1";
      this.kPanel1.Size = new System.Drawing.Size(110, 72);
      this.kPanel1.TabIndex = 5;
      // 
      // btnOdwroc
      // 
      this.alLogiTabel.SetAkcja(this.btnOdwroc, this.actOdwroc);
      this.btnOdwroc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnOdwroc.ImageIndex = 3;
      this.btnOdwroc.ImageList = this.ilOpcje;
      this.btnOdwroc.Location = new System.Drawing.Point(8, 40);
      this.btnOdwroc.Name = "btnOdwroc";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.btnOdwroc, false);
      this.btnOdwroc.Size = new System.Drawing.Size(90, 25);
      this.btnOdwroc.TabIndex = 6;
      this.btnOdwroc.Text = "Odwróć";
      // 
      // btnWszystkie
      // 
      this.alLogiTabel.SetAkcja(this.btnWszystkie, this.actWszystkie);
      this.btnWszystkie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnWszystkie.ImageIndex = 2;
      this.btnWszystkie.ImageList = this.ilOpcje;
      this.btnWszystkie.Location = new System.Drawing.Point(8, 8);
      this.btnWszystkie.Name = "btnWszystkie";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.btnWszystkie, false);
      this.btnWszystkie.Size = new System.Drawing.Size(90, 25);
      this.btnWszystkie.TabIndex = 5;
      this.btnWszystkie.Text = "Wszystkie";
      // 
      // pnSzczegolyGuzik
      // 
      this.pnSzczegolyGuzik.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnSzczegolyGuzik.Controls.Add(this.gbSiatkaLogu);
      this.pnSzczegolyGuzik.Controls.Add(this.cbSzczegoly);
      this.pnSzczegolyGuzik.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnSzczegolyGuzik.Location = new System.Drawing.Point(0, 0);
      this.pnSzczegolyGuzik.Name = "pnSzczegolyGuzik";
      this.pnSzczegolyGuzik.Size = new System.Drawing.Size(120, 250);
      this.pnSzczegolyGuzik.TabIndex = 3;
      // 
      // gbSiatkaLogu
      // 
      this.gbSiatkaLogu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.gbSiatkaLogu.Controls.Add(this.cbData);
      this.gbSiatkaLogu.Controls.Add(this.cbOperacja);
      this.gbSiatkaLogu.Controls.Add(this.cbLogin);
      this.gbSiatkaLogu.Controls.Add(this.cbNazwisko);
      this.gbSiatkaLogu.Controls.Add(this.cbImie);
      this.gbSiatkaLogu.Controls.Add(this.cbID);
      this.gbSiatkaLogu.Location = new System.Drawing.Point(8, 40);
      this.gbSiatkaLogu.Name = "gbSiatkaLogu";
      this.gbSiatkaLogu.Size = new System.Drawing.Size(102, 136);
      this.gbSiatkaLogu.TabIndex = 4;
      this.gbSiatkaLogu.TabStop = false;
      this.gbSiatkaLogu.Text = "Siatka logu";
      // 
      // cbData
      // 
      this.alLogiTabel.SetAkcja(this.cbData, null);
      this.cbData.Checked = true;
      this.cbData.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cbData.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.cbData.Location = new System.Drawing.Point(8, 16);
      this.cbData.Name = "cbData";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.cbData, false);
      this.cbData.Size = new System.Drawing.Size(80, 16);
      this.cbData.TabIndex = 0;
      this.cbData.Text = "Data i godz.";
      this.cbData.Value = "T";
      this.cbData.ValueChecked = "T";
      this.cbData.ValueUnchecked = "N";
      this.cbData.CheckedChanged += new System.EventHandler(this.cbSiatkaLogu_CheckedChanged);
      // 
      // cbOperacja
      // 
      this.alLogiTabel.SetAkcja(this.cbOperacja, null);
      this.cbOperacja.Checked = true;
      this.cbOperacja.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbOperacja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cbOperacja.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.cbOperacja.Location = new System.Drawing.Point(8, 35);
      this.cbOperacja.Name = "cbOperacja";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.cbOperacja, false);
      this.cbOperacja.Size = new System.Drawing.Size(80, 16);
      this.cbOperacja.TabIndex = 1;
      this.cbOperacja.Text = "Operacja";
      this.cbOperacja.Value = "T";
      this.cbOperacja.ValueChecked = "T";
      this.cbOperacja.ValueUnchecked = "N";
      this.cbOperacja.CheckedChanged += new System.EventHandler(this.cbSiatkaLogu_CheckedChanged);
      // 
      // cbLogin
      // 
      this.alLogiTabel.SetAkcja(this.cbLogin, null);
      this.cbLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cbLogin.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.cbLogin.Location = new System.Drawing.Point(8, 54);
      this.cbLogin.Name = "cbLogin";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.cbLogin, false);
      this.cbLogin.Size = new System.Drawing.Size(80, 16);
      this.cbLogin.TabIndex = 2;
      this.cbLogin.Text = "Login";
      this.cbLogin.Value = "N";
      this.cbLogin.ValueChecked = "T";
      this.cbLogin.ValueUnchecked = "N";
      this.cbLogin.CheckedChanged += new System.EventHandler(this.cbSiatkaLogu_CheckedChanged);
      // 
      // cbNazwisko
      // 
      this.alLogiTabel.SetAkcja(this.cbNazwisko, null);
      this.cbNazwisko.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cbNazwisko.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.cbNazwisko.Location = new System.Drawing.Point(8, 73);
      this.cbNazwisko.Name = "cbNazwisko";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.cbNazwisko, false);
      this.cbNazwisko.Size = new System.Drawing.Size(80, 16);
      this.cbNazwisko.TabIndex = 3;
      this.cbNazwisko.Text = "Nazwisko";
      this.cbNazwisko.Value = "N";
      this.cbNazwisko.ValueChecked = "T";
      this.cbNazwisko.ValueUnchecked = "N";
      this.cbNazwisko.CheckedChanged += new System.EventHandler(this.cbSiatkaLogu_CheckedChanged);
      // 
      // cbImie
      // 
      this.alLogiTabel.SetAkcja(this.cbImie, null);
      this.cbImie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cbImie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.cbImie.Location = new System.Drawing.Point(8, 92);
      this.cbImie.Name = "cbImie";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.cbImie, false);
      this.cbImie.Size = new System.Drawing.Size(80, 16);
      this.cbImie.TabIndex = 4;
      this.cbImie.Text = "Imię";
      this.cbImie.Value = "N";
      this.cbImie.ValueChecked = "T";
      this.cbImie.ValueUnchecked = "N";
      this.cbImie.CheckedChanged += new System.EventHandler(this.cbSiatkaLogu_CheckedChanged);
      // 
      // cbID
      // 
      this.alLogiTabel.SetAkcja(this.cbID, null);
      this.cbID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cbID.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.cbID.Location = new System.Drawing.Point(8, 111);
      this.cbID.Name = "cbID";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.cbID, false);
      this.cbID.Size = new System.Drawing.Size(80, 16);
      this.cbID.TabIndex = 5;
      this.cbID.Text = "Id użytk.";
      this.cbID.Value = "N";
      this.cbID.ValueChecked = "T";
      this.cbID.ValueUnchecked = "N";
      this.cbID.CheckedChanged += new System.EventHandler(this.cbSiatkaLogu_CheckedChanged);
      // 
      // cbSzczegoly
      // 
      this.alLogiTabel.SetAkcja(this.cbSzczegoly, this.actSzczegoly);
      this.cbSzczegoly.Appearance = System.Windows.Forms.Appearance.Button;
      this.cbSzczegoly.Checked = true;
      this.cbSzczegoly.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbSzczegoly.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
      this.cbSzczegoly.Location = new System.Drawing.Point(8, 8);
      this.cbSzczegoly.Name = "cbSzczegoly";
      this.alLogiTabel.SetPrzypisujAtrybuty(this.cbSzczegoly, false);
      this.cbSzczegoly.TabIndex = 2;
      this.cbSzczegoly.Text = "Ukryj &szczegóły";
      this.cbSzczegoly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.cbSzczegoly.Value = "T";
      this.cbSzczegoly.ValueChecked = "T";
      this.cbSzczegoly.ValueUnchecked = "N";
      // 
      // alLogiTabel
      // 
      this.alLogiTabel.Akcje.AddRange(new GalleLio.Actions.KAction[] {
            this.actZamknij,
            this.actTabela,
            this.actUzytkownik,
            this.actSzczegoly,
            this.actWszystkie,
            this.actOdwroc,
            this.actXML,
            this.actWarunki});
      // 
      // actZamknij
      // 
      this.actZamknij.ImageIndex = 0;
      this.actZamknij.ImageList = this.ilOpcje;
      this.actZamknij.Name = "actZamknij";
      this.actZamknij.Text = "&Zamknij";
      this.actZamknij.OnExecute += new System.EventHandler(this.actZamknij_OnExecute);
      this.actZamknij.AddEventToControls();
      // 
      // actXML
      // 
      this.actXML.ImageList = null;
      this.actXML.Name = "actXML";
      this.actXML.Text = "Pokaż log &2";
      this.actXML.OnExecute += new System.EventHandler(this.actXML_OnExecute);
      this.actXML.AddEventToControls();
      // 
      // actUzytkownik
      // 
      this.actUzytkownik.ImageList = null;
      this.actUzytkownik.Name = "actUzytkownik";
      this.actUzytkownik.Text = "...";
      this.actUzytkownik.OnExecute += new System.EventHandler(this.actUzytkownik_OnExecute);
      this.actUzytkownik.AddEventToControls();
      // 
      // actTabela
      // 
      this.actTabela.ImageList = null;
      this.actTabela.Name = "actTabela";
      this.actTabela.Text = "...";
      this.actTabela.OnExecute += new System.EventHandler(this.actTabela_OnExecute);
      this.actTabela.AddEventToControls();
      // 
      // actOdwroc
      // 
      this.actOdwroc.ImageIndex = 3;
      this.actOdwroc.ImageList = this.ilOpcje;
      this.actOdwroc.Name = "actOdwroc";
      this.actOdwroc.Text = "Odwróć";
      this.actOdwroc.OnExecute += new System.EventHandler(this.actOdwroc_OnExecute);
      this.actOdwroc.AddEventToControls();
      // 
      // actWszystkie
      // 
      this.actWszystkie.ImageIndex = 2;
      this.actWszystkie.ImageList = this.ilOpcje;
      this.actWszystkie.Name = "actWszystkie";
      this.actWszystkie.Text = "Wszystkie";
      this.actWszystkie.OnExecute += new System.EventHandler(this.actWszystkie_OnExecute);
      this.actWszystkie.AddEventToControls();
      // 
      // actSzczegoly
      // 
      this.actSzczegoly.ImageList = null;
      this.actSzczegoly.Name = "actSzczegoly";
      this.actSzczegoly.Text = null;
      this.actSzczegoly.OnExecute += new System.EventHandler(this.actSzczegoly_OnExecute);
      this.actSzczegoly.AddEventToControls();
      // 
      // actWarunki
      // 
      this.actWarunki.ImageList = null;
      this.actWarunki.Name = "actWarunki";
      this.actWarunki.Text = null;
      this.actWarunki.OnExecute += new System.EventHandler(this.actWarunki_OnExecute);
      this.actWarunki.AddEventToControls();
      // 
      // sqlcmdLogiTabel
      // 
      this.sqlcmdLogiTabel.CommandText = "dbo.[W_LOG_TABEL_ODCZYT]";
      this.sqlcmdLogiTabel.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlcmdLogiTabel.Connection = this.conn;
      this.sqlcmdLogiTabel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
      this.sqlcmdLogiTabel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
      this.sqlcmdLogiTabel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TABELA", System.Data.SqlDbType.VarChar, 256));
      this.sqlcmdLogiTabel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OPERACJA", System.Data.SqlDbType.VarChar, 1));
      this.sqlcmdLogiTabel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATA_OD", System.Data.SqlDbType.DateTime, 8));
      this.sqlcmdLogiTabel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATA_DO", System.Data.SqlDbType.DateTime, 8));
      this.sqlcmdLogiTabel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@POKAZ_KLUCZE", System.Data.SqlDbType.VarChar, 1));
      // 
      // splPionowy
      // 
      this.splPionowy.Dock = System.Windows.Forms.DockStyle.Right;
      this.splPionowy.Location = new System.Drawing.Point(452, 0);
      this.splPionowy.Name = "splPionowy";
      this.splPionowy.Size = new System.Drawing.Size(8, 250);
      this.splPionowy.TabIndex = 1;
      this.splPionowy.TabStop = false;
      // 
      // FormLogTabeli
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(692, 469);
      this.Controls.Add(this.pnGlowny);
      this.Controls.Add(this.pnUstawienia);
      this.Controls.Add(this.pnDolny);
      this.MinimumSize = new System.Drawing.Size(700, 450);
      this.Name = "FormLogTabeli";
      this.Text = "FormLogTabeli";
      this.Load += new System.EventHandler(this.FormLogTabeli_Load);
      this.pnDolny.ResumeLayout(false);
      this.pnUstawienia.ResumeLayout(false);
      this.gbKlucze.ResumeLayout(false);
      this.gbOperacja.ResumeLayout(false);
      this.gbOkres.ResumeLayout(false);
      this.gbUzytkownik.ResumeLayout(false);
      this.pnGlowny.ResumeLayout(false);
      this.pnPodGridy.ResumeLayout(false);
      this.pnModyfikacje.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgModyfikacje)).EndInit();
      this.pnIloscPozycji.ResumeLayout(false);
      this.pnUzytkownicy.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgSzczegoly)).EndInit();
      this.pnWarunki.ResumeLayout(false);
      this.pnWyborKolumn.ResumeLayout(false);
      this.pnKolumny.ResumeLayout(false);
      this.kPanel1.ResumeLayout(false);
      this.pnSzczegolyGuzik.ResumeLayout(false);
      this.gbSiatkaLogu.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Keeps the load button tied to the read permission, even if other code toggles it.
    /// </summary>
    private void btnPokazLog_EnabledChanged(object sender, System.EventArgs e)
        { 
            // Detach this handler before assigning Enabled, otherwise the assignment below would
            // raise EnabledChanged again and re-enter this method.
            btnPokazLog.EnabledChanged -= new System.EventHandler(this.btnPokazLog_EnabledChanged);
            
            // Whatever enabled or disabled the button, its state is forced back to the read
            // permission for the table log.
            btnPokazLog.Enabled = prawa.ADM__LOGI_TABEL.Odczyt;

            // Re-attach only after the assignment, so later changes from elsewhere are corrected
            // again.
            btnPokazLog.EnabledChanged += new System.EventHandler(this.btnPokazLog_EnabledChanged);
        }

    }
}
#pragma warning restore 1591
