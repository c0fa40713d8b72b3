// FormSlownikTabelSzczegoly ******************************************************************
//
// Klasa reprezentuje formę do podglądu i edycji słownika tabel.
//
//**********************************************************************************************

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;

using GalleLio;
using GalleLio.Actions;
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
/// <summary>
/// Klasa reprezentuje okno do podglądu i edycji słownika tabel.
/// </summary>
public class FormSlownikTabelSzczegoly : GalleLio.Windows.Forms.KForm
{
    #region Składowe

    /// <summary>
    /// Rows[0] of this table is the row that every binding, BeginEdit, CancelEdit, EndEdit and the
    /// adapter Update work on, so Wybor must leave at least one row in it.
    /// </summary>
    private System.Data.DataTable dtSlownikTabel = new DataTable("S_TABELE");
    private System.ComponentModel.IContainer components;
 
    /// <summary>
    /// Set by Wybor as the string form of a Guid; OdczytajHistorie parses it back with new Guid, so
    /// it must hold a valid GUID string before the history is shown.
    /// </summary>
    private string idTabeli;
    
    private System.Data.SqlClient.SqlConnection conn;
   
    ///the DataTable to hold the History
    private System.Data.DataTable dtHistoria = new DataTable("HISTORIA_WLACZEN_LOGU");
    /// that data adapter holds the SlownikTabel Entity
    private System.Data.SqlClient.SqlDataAdapter sdaSlownikTabel;
    
    private GalleLio.Windows.Forms.KPanel pnGlowny;
    private GalleLio.Windows.Forms.KPanel pnGorny;
    private GalleLio.Windows.Forms.KTextBox tbNazwa;
    private GalleLio.Windows.Forms.KTextBox tbOpis;
    private GalleLio.Windows.Forms.KLabel kLabel2;
    private GalleLio.Windows.Forms.KLabel kLabel1;
    private GalleLio.Windows.Forms.KPanel pnSzczegoly;
    private System.Windows.Forms.GroupBox gbLinia;
    private GalleLio.Windows.Forms.KButton btnAnuluj;
    private GalleLio.Windows.Forms.KButton btnOk;
    private GalleLio.Actions.KActionList alTabela;
    private GalleLio.Actions.KAction actOK;
    private GalleLio.Actions.KAction actAnuluj;
    private GalleLio.Actions.KAction actSzczegoly;
    /// <summary>
    /// Shown as a toggle button and tied to actSzczegoly; its Checked state decides whether
    /// actSzczegoly_OnExecute expands or collapses the history panel.
    /// </summary>
    private System.Windows.Forms.CheckBox cbHistoria;
    private GalleLio.Windows.Forms.KPanel pnDolny;
    /// <summary>
    /// Carries a string value rather than a bool: "T" when checked and "N" when unchecked, bound to
    /// the STAN column in Load.
    /// </summary>
    private GalleLio.Windows.Forms.KCheckBox cbLogi;
    private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
    private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
    private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
    private GalleLio.Windows.Forms.KDataGrid dgHistoria;
    private GalleLio.Windows.Forms.KTableStyle tsHistoria;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csData;
    private GalleLio.Windows.Forms.KDataGridBoolColumn csStan;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csLogin;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csNazwisko;
    private GalleLio.Windows.Forms.KDataGridTextBoxColumn csImie;
    private System.Data.SqlClient.SqlCommand sqlcmdHistoria;
    private System.Windows.Forms.ImageList ilGrid;


    #endregion

    #region Konstruktory i inicjalizator składowych

    /// <summary>
    /// Konstruktor bezparametrowy (wykorzystywany podczas procesu projektowania kontrolki)
    /// </summary>
    public FormSlownikTabelSzczegoly()
    {
        // This overload passes no connection to the base class, so the commands keep the
        // connection object created in InitializeComponent.
        InitializeComponent();
    }


    /// <summary>
    /// Główny konstruktor formy
    /// </summary>
    /// <param name="connection">Obiekt SqlConnection</param>		
    public FormSlownikTabelSzczegoly(System.Data.SqlClient.SqlConnection connection) 
        : base(connection)
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();
        conn = connection;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only the explicit Dispose path releases components, which owns ilGrid and alTabela
        // because both were created with this.components.
        if (disposing)
        {
            if(components != null)
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Wymagana metoda inicjalizacji komponentów (istniejących w edytorze) - nie modyfikować
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSlownikTabelSzczegoly));
        this.conn = new System.Data.SqlClient.SqlConnection();
        this.sdaSlownikTabel = new System.Data.SqlClient.SqlDataAdapter();
        this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
        this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
        this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
        this.pnDolny = new GalleLio.Windows.Forms.KPanel();
        this.btnAnuluj = new GalleLio.Windows.Forms.KButton();
        this.btnOk = new GalleLio.Windows.Forms.KButton();
        this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
        this.pnSzczegoly = new GalleLio.Windows.Forms.KPanel();
        this.dgHistoria = new GalleLio.Windows.Forms.KDataGrid();
        this.tsHistoria = new GalleLio.Windows.Forms.KTableStyle();
        this.csData = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
        this.csStan = new GalleLio.Windows.Forms.KDataGridBoolColumn();
        this.ilGrid = new System.Windows.Forms.ImageList(this.components);
        this.csLogin = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
        this.csNazwisko = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
        this.csImie = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
        this.pnGorny = new GalleLio.Windows.Forms.KPanel();
        this.cbHistoria = new System.Windows.Forms.CheckBox();
        this.tbOpis = new GalleLio.Windows.Forms.KTextBox();
        this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
        this.tbNazwa = new GalleLio.Windows.Forms.KTextBox();
        this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
        this.cbLogi = new GalleLio.Windows.Forms.KCheckBox();
        this.gbLinia = new System.Windows.Forms.GroupBox();
        this.alTabela = new GalleLio.Actions.KActionList(this.components);
        this.actAnuluj = new GalleLio.Actions.KAction();
        this.actOK = new GalleLio.Actions.KAction();
        this.actSzczegoly = new GalleLio.Actions.KAction();
        this.sqlcmdHistoria = new System.Data.SqlClient.SqlCommand();
        this.pnDolny.SuspendLayout();
        this.pnGlowny.SuspendLayout();
        this.pnSzczegoly.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgHistoria)).BeginInit();
        this.pnGorny.SuspendLayout();
        this.SuspendLayout();
        // 
        // conn
        // 
        this.conn.ConnectionString = "workstation id=dbhost.example;packet size=4096;user id=sa;data source=dbhost.example;persist s" +
            "ecurity info=False;initial catalog=WZORAPLIKACJI_NET";
        // 
        // sdaSlownikTabel
        // 
        this.sdaSlownikTabel.InsertCommand = this.sqlInsertCommand1;
        this.sdaSlownikTabel.SelectCommand = this.sqlSelectCommand1;
        this.sdaSlownikTabel.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                                                                                                  new System.Data.Common.DataTableMapping("Table", "W_S_TABELE_LISTA", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("ID_TABELI", "ID_TABELI"),
                                                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("NAZWA", "NAZWA"),
                                                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("OPIS", "OPIS"),
                                                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("STAN", "STAN")})});
        this.sdaSlownikTabel.UpdateCommand = this.sqlUpdateCommand1;
        // 
        // sqlInsertCommand1
        // 
        this.sqlInsertCommand1.CommandText = "[W_S_TABELE_BATCH]";
        this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlInsertCommand1.Connection = this.conn;
        this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
        this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Current, "INSERT"));
        this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TABELI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_TABELI"));
        this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.NVarChar, 256, "NAZWA"));
        this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.NVarChar, 256, "OPIS"));
        this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STAN", System.Data.SqlDbType.NVarChar, 1, "STAN"));
        // 
        // sqlSelectCommand1
        // 
        this.sqlSelectCommand1.CommandText = "[W_S_TABELE_LISTA]";
        this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlSelectCommand1.Connection = this.conn;
        this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
        this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TABELI", System.Data.SqlDbType.UniqueIdentifier, 16));
        // 
        // sqlUpdateCommand1
        // 
        this.sqlUpdateCommand1.CommandText = "[W_S_TABELE_BATCH]";
        this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlUpdateCommand1.Connection = this.conn;
        this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
        this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Current, "UPDATE"));
        this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TABELI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_TABELI"));
        this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.NVarChar, 256, "NAZWA"));
        this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.NVarChar, 256, "OPIS"));
        this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STAN", System.Data.SqlDbType.NVarChar, 1, "STAN"));
        // 
        // pnDolny
        // 
        this.pnDolny.Controls.Add(this.btnAnuluj);
        this.pnDolny.Controls.Add(this.btnOk);
        this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnDolny.Location = new System.Drawing.Point(0, 346);
        this.pnDolny.Name = "pnDolny";
        this.pnDolny.Size = new System.Drawing.Size(417, 35);
        this.pnDolny.TabIndex = 7;
        // 
        // btnAnuluj
        // 
        this.alTabela.SetAkcja(this.btnAnuluj, this.actAnuluj);
        this.btnAnuluj.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.btnAnuluj.Image = ((System.Drawing.Image)(resources.GetObject("btnAnuluj.Image")));
        this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnAnuluj.Location = new System.Drawing.Point(249, 8);
        this.btnAnuluj.Name = "btnAnuluj";
        this.alTabela.SetPrzypisujAtrybuty(this.btnAnuluj, false);
        this.btnAnuluj.TabIndex = 3;
        this.btnAnuluj.Text = "&Anuluj";
        // 
        // btnOk
        // 
        this.alTabela.SetAkcja(this.btnOk, this.actOK);
        this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
        this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnOk.Location = new System.Drawing.Point(337, 8);
        this.btnOk.Name = "btnOk";
        this.alTabela.SetPrzypisujAtrybuty(this.btnOk, false);
        this.btnOk.TabIndex = 2;
        this.btnOk.Text = "&Ok";
        // 
        // pnGlowny
        // 
        this.pnGlowny.Controls.Add(this.pnSzczegoly);
        this.pnGlowny.Controls.Add(this.pnGorny);
        this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnGlowny.Location = new System.Drawing.Point(0, 0);
        this.pnGlowny.Name = "pnGlowny";
        this.pnGlowny.Size = new System.Drawing.Size(417, 346);
        this.pnGlowny.TabIndex = 8;
        // 
        // pnSzczegoly
        // 
        this.pnSzczegoly.BackColor = System.Drawing.SystemColors.Control;
        this.pnSzczegoly.Controls.Add(this.dgHistoria);
        this.pnSzczegoly.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnSzczegoly.Location = new System.Drawing.Point(0, 128);
        this.pnSzczegoly.Name = "pnSzczegoly";
        this.pnSzczegoly.Size = new System.Drawing.Size(417, 218);
        this.pnSzczegoly.TabIndex = 1;
        // 
        // dgHistoria
        // 
        this.dgHistoria.AllowInsert = false;
        this.dgHistoria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.dgHistoria.BackgroundColor = System.Drawing.SystemColors.Info;
        this.dgHistoria.CaptionVisible = false;
        this.dgHistoria.DataMember = "";
        this.dgHistoria.HeaderForeColor = System.Drawing.SystemColors.ControlText;
        this.dgHistoria.Location = new System.Drawing.Point(8, 8);
        this.dgHistoria.Name = "dgHistoria";
        this.dgHistoria.ReadOnly = true;
        this.dgHistoria.RowHeaderWidth = 15;
        this.dgHistoria.Size = new System.Drawing.Size(401, 200);
        this.dgHistoria.TabIndex = 0;
        this.dgHistoria.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                                                                                                this.tsHistoria});
        this.dgHistoria.Tabs = false;
        // 
        // tsHistoria
        // 
        this.tsHistoria.AllowColumnMoving = true;
        this.tsHistoria.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.tsHistoria.ConditionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.tsHistoria.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.tsHistoria.ConditionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.tsHistoria.DataGrid = this.dgHistoria;
        this.tsHistoria.Footer = null;
        this.tsHistoria.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                     this.csData,
                                                                                                     this.csStan,
                                                                                                     this.csLogin,
                                                                                                     this.csNazwisko,
                                                                                                     this.csImie});
        this.tsHistoria.HeaderForeColor = System.Drawing.SystemColors.ControlText;
        this.tsHistoria.MappingName = "HISTORIA_WLACZEN_LOGU";
        this.tsHistoria.RowHeaderWidth = 15;
        this.tsHistoria.SelectRow = false;
        // 
        // csData
        // 
        this.csData.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.csData.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csData.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
        this.csData.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csData.AllowSorting = true;
        this.csData.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csData.AutoSearch = true;
        this.csData.AutoWidth = false;
        this.csData.MaxWidth = 0;
        this.csData.MinWidth = 50;
        this.csData.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.csData.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csData.HeaderText = "Data i godzina";
        this.csData.MappingName = "DATA";
        this.csData.ReadOnly = true;
        this.csData.Width = 110;
        // 
        // csStan
        // 
        this.csStan.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.csStan.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csStan.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
        this.csStan.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csStan.AllowSorting = true;
        this.csStan.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csStan.AutoWidth = false;
        this.csStan.MaxWidth = 0;
        this.csStan.MinWidth = 50;
        this.csStan.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csStan.FalseImage = ((System.Drawing.Image)(resources.GetObject("csStan.FalseImage")));
        this.csStan.FalseImageIndex = 1;
        this.csStan.FalseText = "False";
        this.csStan.FalseValue = "N";
        this.csStan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.csStan.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csStan.HeaderText = "Stan";
        this.csStan.ImageList = this.ilGrid;
        this.csStan.MappingName = "STAN";
        this.csStan.NullImage = null;
        this.csStan.NullImageIndex = -1;
        this.csStan.NullText = "(null)";
        this.csStan.NullValue = ((object)(resources.GetObject("csStan.NullValue")));
        this.csStan.ReadOnly = true;
        this.csStan.ShowImage = true;
        this.csStan.ShowText = false;
        this.csStan.ThreeState = false;
        this.csStan.TrueImage = ((System.Drawing.Image)(resources.GetObject("csStan.TrueImage")));
        this.csStan.TrueImageIndex = 0;
        this.csStan.TrueText = "True";
        this.csStan.TrueValue = "T";
        this.csStan.Width = 30;
        // 
        // ilGrid
        // 
        this.ilGrid.ImageSize = new System.Drawing.Size(16, 16);
        this.ilGrid.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGrid.ImageStream")));
        this.ilGrid.TransparentColor = System.Drawing.Color.White;
        // 
        // csLogin
        // 
        this.csLogin.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.csLogin.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csLogin.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
        this.csLogin.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csLogin.AllowSorting = true;
        this.csLogin.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csLogin.AutoSearch = true;
        this.csLogin.AutoWidth = false;
        this.csLogin.MaxWidth = 0;
        this.csLogin.MinWidth = 50;
        this.csLogin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.csLogin.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csLogin.HeaderText = "Login";
        this.csLogin.MappingName = "LOGIN";
        this.csLogin.ReadOnly = true;
        this.csLogin.Width = 75;
        // 
        // csNazwisko
        // 
        this.csNazwisko.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.csNazwisko.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csNazwisko.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
        this.csNazwisko.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csNazwisko.AllowSorting = true;
        this.csNazwisko.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csNazwisko.AutoSearch = true;
        this.csNazwisko.AutoWidth = true;
        this.csNazwisko.MaxWidth = 0;
        this.csNazwisko.MinWidth = 50;
        this.csNazwisko.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csNazwisko.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.csNazwisko.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csNazwisko.HeaderText = "Nazwisko";
        this.csNazwisko.MappingName = "NAZWISKO";
        this.csNazwisko.ReadOnly = true;
        this.csNazwisko.Width = 92;
        // 
        // csImie
        // 
        this.csImie.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.csImie.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csImie.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
        this.csImie.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csImie.AllowSorting = true;
        this.csImie.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csImie.AutoSearch = true;
        this.csImie.AutoWidth = false;
        this.csImie.MaxWidth = 0;
        this.csImie.MinWidth = 50;
        this.csImie.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
        this.csImie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.csImie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.csImie.HeaderText = "Imie";
        this.csImie.MappingName = "IMIE";
        this.csImie.ReadOnly = true;
        this.csImie.Width = 75;
        // 
        // pnGorny
        // 
        this.pnGorny.Controls.Add(this.cbHistoria);
        this.pnGorny.Controls.Add(this.tbOpis);
        this.pnGorny.Controls.Add(this.kLabel2);
        this.pnGorny.Controls.Add(this.tbNazwa);
        this.pnGorny.Controls.Add(this.kLabel1);
        this.pnGorny.Controls.Add(this.cbLogi);
        this.pnGorny.Controls.Add(this.gbLinia);
        this.pnGorny.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnGorny.Location = new System.Drawing.Point(0, 0);
        this.pnGorny.Name = "pnGorny";
        this.pnGorny.Size = new System.Drawing.Size(417, 128);
        this.pnGorny.TabIndex = 0;
        // 
        // cbHistoria
        // 
        this.alTabela.SetAkcja(this.cbHistoria, this.actSzczegoly);
        this.cbHistoria.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.cbHistoria.Appearance = System.Windows.Forms.Appearance.Button;
        this.cbHistoria.Location = new System.Drawing.Point(281, 96);
        this.cbHistoria.Name = "cbHistoria";
        this.alTabela.SetPrzypisujAtrybuty(this.cbHistoria, false);
        this.cbHistoria.Size = new System.Drawing.Size(128, 24);
        this.cbHistoria.TabIndex = 15;
        this.cbHistoria.Text = "&Pokaż historię";
        this.cbHistoria.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // tbOpis
        // 
        this.tbOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tbOpis.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.tbOpis.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.tbOpis.Location = new System.Drawing.Point(120, 8);
        this.tbOpis.Mask = null;
        this.tbOpis.Name = "tbOpis";
        this.tbOpis.Required = false;
        this.tbOpis.Size = new System.Drawing.Size(289, 20);
        this.tbOpis.TabIndex = 9;
        this.tbOpis.Text = "";
        // 
        // kLabel2
        // 
        this.kLabel2.Location = new System.Drawing.Point(20, 10);
        this.kLabel2.Name = "kLabel2";
        this.kLabel2.Size = new System.Drawing.Size(100, 16);
        this.kLabel2.TabIndex = 8;
        this.kLabel2.Text = "&Nazwa tabeli:";
        this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // tbNazwa
        // 
        this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tbNazwa.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
        this.tbNazwa.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.tbNazwa.Location = new System.Drawing.Point(120, 32);
        this.tbNazwa.Mask = null;
        this.tbNazwa.Name = "tbNazwa";
        this.tbNazwa.Required = false;
        this.tbNazwa.Size = new System.Drawing.Size(153, 20);
        this.tbNazwa.TabIndex = 10;
        this.tbNazwa.Text = "";
        // 
        // kLabel1
        // 
        this.kLabel1.Location = new System.Drawing.Point(0, 32);
        this.kLabel1.Name = "kLabel1";
        this.kLabel1.Size = new System.Drawing.Size(120, 16);
        this.kLabel1.TabIndex = 7;
        this.kLabel1.Text = "Nazwa tabeli w &bazie:";
        this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // cbLogi
        // 
        this.alTabela.SetAkcja(this.cbLogi, null);
        this.cbLogi.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
        this.cbLogi.Location = new System.Drawing.Point(120, 56);
        this.cbLogi.Name = "cbLogi";
        this.alTabela.SetPrzypisujAtrybuty(this.cbLogi, false);
        this.cbLogi.Size = new System.Drawing.Size(112, 16);
        this.cbLogi.TabIndex = 11;
        this.cbLogi.Text = "&Zapisuj logi tabeli";
        this.cbLogi.Value = "N";
        this.cbLogi.ValueChecked = "T";
        this.cbLogi.ValueNull = "";
        this.cbLogi.ValueUnchecked = "N";
        // 
        // gbLinia
        // 
        this.gbLinia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbLinia.Location = new System.Drawing.Point(8, 80);
        this.gbLinia.Name = "gbLinia";
        this.gbLinia.Size = new System.Drawing.Size(401, 8);
        this.gbLinia.TabIndex = 14;
        this.gbLinia.TabStop = false;
        // 
        // alTabela
        // 
        this.alTabela.Akcje.AddRange(new GalleLio.Actions.KAction[] {
                                                                     this.actOK,
                                                                     this.actAnuluj,
                                                                     this.actSzczegoly});
        // 
        // actAnuluj
        // 
        this.actAnuluj.ImageList = null;
        this.actAnuluj.Name = "actAnuluj";
        this.actAnuluj.Text = null;
        this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
        this.actAnuluj.AddEventToControls();
        // 
        // actOK
        // 
        this.actOK.ImageList = null;
        this.actOK.Name = "actOK";
        this.actOK.Text = null;
        this.actOK.OnExecute += new System.EventHandler(this.actOK_OnExecute);
        this.actOK.AddEventToControls();
        // 
        // actSzczegoly
        // 
        this.actSzczegoly.ImageList = null;
        this.actSzczegoly.Name = "actSzczegoly";
        this.actSzczegoly.Text = null;
        this.actSzczegoly.OnExecute += new System.EventHandler(this.actSzczegoly_OnExecute);
        this.actSzczegoly.AddEventToControls();
        // 
        // sqlcmdHistoria
        // 
        this.sqlcmdHistoria.CommandText = "[W_HISTORIA_WLACZEN_LOGU_LISTA]";
        this.sqlcmdHistoria.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlcmdHistoria.Connection = this.conn;
        this.sqlcmdHistoria.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
        this.sqlcmdHistoria.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TABELI", System.Data.SqlDbType.UniqueIdentifier, 16));
        // 
        // FormSlownikTabelSzczegoly
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(417, 381);
        this.Controls.Add(this.pnGlowny);
        this.Controls.Add(this.pnDolny);
        this.MinimumSize = new System.Drawing.Size(425, 190);
        this.Name = "FormSlownikTabelSzczegoly";
        this.Text = "Tabela";
        this.ZapisujPolozenie = false;
        this.Load += new System.EventHandler(this.FormSlownikTabelSzczegoly_Load);
        this.pnDolny.ResumeLayout(false);
        this.pnGlowny.ResumeLayout(false);
        this.pnSzczegoly.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgHistoria)).EndInit();
        this.pnGorny.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    #region Metody prywatne

    /// <summary>
    /// Metoda pobiera dane o wybranej tabeli.
    /// </summary>
    /// <param name="id"> Identyfikator Tabeli</param>
    /// <param name="akcja"> Okresla czy dodanie, przgladanie czy edycja</param>
	
    private void Wybor (string id, string akcja) 
    {		
        // Stored before the switch so OdczytajHistorie can read the same id later; the "dodaj"
        // case replaces it with a freshly generated one.
        idTabeli = id;
        // Any other akcja value matches no case, leaving the table with no rows, so
        // Rows[0].BeginEdit below throws.
        switch  (akcja)  
        {
            case ("przegladaj"):
                // new Guid throws on a null or non-GUID id, and the exception is not caught here.
                this.sdaSlownikTabel.SelectCommand.Parameters["@P_ID_TABELI"].Value = new Guid(id);
                this.sdaSlownikTabel.Fill(this.dtSlownikTabel);

                // Browse mode still fills and binds the row but locks every editor, and actOK
                // never saves in this mode.
                tbNazwa.ReadOnly = true;
                tbOpis.ReadOnly = true;
                cbLogi.Enabled = false;
                Text = "Tabela - przeglądanie";
                break;
            case ("edytuj"):
                // Same load as browse mode, but the editors stay writable.
                this.sdaSlownikTabel.SelectCommand.Parameters["@P_ID_TABELI"].Value = new Guid(id);
                this.sdaSlownikTabel.Fill(this.dtSlownikTabel);
                Text = "Tabela - edycja";
                break;
            case ("dodaj"):  
                // The id is created on the client and stored under "newid" before the row exists,
                // so the same value goes into the row and into the insert.
                idTabeli = Guid.NewGuid().ToString();
                UstawParametr("newid", idTabeli);
                // Fill is not called when adding, so the table starts with no columns. They are
                // added here by hand so the bindings in Load find NAZWA, OPIS and STAN. The names
                // must match the source columns of the insert command parameters.
                this.dtSlownikTabel.Columns.Add("ID_TABELI", typeof(System.Guid));
                this.dtSlownikTabel.Columns.Add("NAZWA");
                this.dtSlownikTabel.Columns.Add("OPIS");
                this.dtSlownikTabel.Columns.Add("STAN");

                // A row made with NewRow and added to Rows has state Added, so the adapter's
                // Update sends it to the insert command rather than the update command.
                DataRow drw = this.dtSlownikTabel.NewRow();
                // Parsing the string just generated gives back the same Guid, so the row, the
                // "newid" parameter and idTabeli all hold one value.
                drw["ID_TABELI"] = new Guid(idTabeli);
                drw["NAZWA"] = "";
                drw["OPIS"] = "";
                // New entries start with logging on. "T" is the ValueChecked of cbLogi and the
                // TrueValue of the history grid's Stan column.
                drw["STAN"] = "T"; 
                this.dtSlownikTabel.Rows.Add(drw);		
                Text = "Tabela - dodawanie";
                break;
        }
        (this.dtSlownikTabel.Rows[0]).BeginEdit();
    }
    #endregion

    #region Zdarzenia

   

    /// <summary>
    /// autoload event handler
    /// </summary>
    private void FormSlownikTabelSzczegoly_Load(object sender, System.EventArgs e)
    {
        // The form opens collapsed, with the history grid hidden until the user asks for it.
        pnSzczegoly.Visible = false;
        // The extra 44 pixels here and the 440 in actSzczegoly_OnExecute set the collapsed and
        // expanded heights. Change them together.
        this.Height = pnGorny.Height+pnDolny.Height + 44 ;

        // Stays null when no "id" parameter was set, which only the "dodaj" path of Wybor can
        // handle.
        string id = null;
        //Sprawdza czy nie jest null id wybranego rekordu
        if (OdczytajParametr("id") != null)
            id = OdczytajParametr("id").ToString();
        // The "akcja" parameter must be set. The id may be null only for "dodaj", because new
        // Guid(null) in the other cases throws.
        Wybor(id, OdczytajParametr("akcja").ToString()); 

        //Powiazania danych
        tbNazwa.DataBindings.Add(new System.Windows.Forms.Binding("Text",this.dtSlownikTabel.DefaultView,"NAZWA"));
        // Binding to DefaultView keeps the current position at the first row, which is Rows[0],
        // the row that BeginEdit was called on.
        tbOpis.DataBindings.Add(new System.Windows.Forms.Binding("Text",this.dtSlownikTabel.DefaultView,"OPIS"));
       
        // The checkbox maps checked to "T" and unchecked to "N", which matches the one-character
        // @P_STAN parameter.
        cbLogi.DataBindings.Add(new System.Windows.Forms.Binding("Value",this.dtSlownikTabel.DefaultView,"STAN"));
    }
    /// <summary>
    /// Pokazuje lub ukrywa historię włączeń logu
    /// </summary>
    private void actSzczegoly_OnExecute(object sender, System.EventArgs e)
    {
        // Each time the panel is expanded, the history is read again from the database, so it
        // reflects the current state and not a cached copy.
        if ( cbHistoria.Checked )  
        {
            cbHistoria.Text = "&Ukryj historię";			
            pnSzczegoly.Visible = true;
            OdczytajHistorie();
            // Expanded height: both panels plus 440 pixels for the grid area, against the
            // collapsed extra of 44 used below and in Load.
            this.Height = pnGorny.Height + pnDolny.Height + 440 ;
        } 
        else  
        {
            cbHistoria.Text = "&Pokaż historię";
            pnSzczegoly.Visible = false;
            this.Height = pnGorny.Height + pnDolny.Height + 44 ;
        }
    }
    /// <summary>
    /// Anuluje zmiany i zamyka okno
    /// </summary>
    private void actAnuluj_OnExecute(object sender, System.EventArgs e)
    {
        // This drops every change made since BeginEdit in Wybor.
        this.dtSlownikTabel.Rows[0].CancelEdit();
        // Closes without any database call, so nothing typed in the form is sent when the user
        // cancels.
        Close();
    }
    /// <summary>
    /// Zapisuje zmiany po potwierdzeniu i zamyka okno
    /// </summary>
    private void actOK_OnExecute(object sender, System.EventArgs e)
    {
        // EndEdit must come before GetChanges. Otherwise the proposed values are not yet part of
        // the row, and edits could be missed.
        this.dtSlownikTabel.Rows[0].EndEdit();
        // GetChanges returns a copy of only the added or modified rows, and here it is used only
        // to test whether anything changed; Update below is given the full table.
        DataTable dt = dtSlownikTabel.GetChanges();

        // GetChanges returns null when nothing changed. In that case, and always in browse mode,
        // the dialog just closes without asking.
        if ( dt != null && OdczytajParametr("akcja").ToString() != "przegladaj" )  
        {
            // Choosing Cancel in this prompt leaves the form open with no save and no close.
            DialogResult result = MessageBox.Show("Zapisać?", "Zapisywanie", MessageBoxButtons.OKCancel, MessageBoxIcon.Question );
            if (result == DialogResult.OK)  
            {
                try 
                {
                    // Update sends an Added row to the insert command and a Modified row to the
                    // update command. Both call the same procedure and differ only by the fixed
                    // @P_OPERACJA value.
                    this.sdaSlownikTabel.Update(dtSlownikTabel);
                    dtSlownikTabel.AcceptChanges();
                }
                catch (System.Data.SqlClient.SqlException SqlEx)
                {
                    // The owner is null here, so the box is not tied to this form. The full
                    // exception text, including the stack trace, is shown after the fixed Polish
                    // prefix.
                    System.Windows.Forms.MessageBox.Show( null, "Błąd w czasie w czasie wykonywania procedury sql, \n\n" + SqlEx.ToString(),"Uwaga! ", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error );
                }

                // The dialog closes even after a failed save, once the error has been shown.
                Close();
            }

        }
        else
            Close();
    }
    #endregion


    //******************************************************************************
    //* Metoda odczytuje historię włączeń logu dla wybranej tabeli
    //*
    //*****************************************************************************
    private void OdczytajHistorie()
    {

        // Clearing before each reload keeps repeated showings of the history from stacking up
        // duplicate rows.
        if (dtHistoria.Rows.Count != 0)
            dtHistoria.Clear();
        // Only SqlException is caught; a FormatException from new Guid on a bad idTabeli passes
        // through this block.
        try 
        {
            // In add mode idTabeli holds the newly generated id.
            this.sqlcmdHistoria.Parameters["@P_ID_TABELI"].Value = new Guid(idTabeli);
            // Reads the history rows through sqlcmdHistoria into dtHistoria, using the id set on
            // the previous line.
            Data.GetTable(sqlcmdHistoria,dtHistoria); 
        }
        catch (System.Data.SqlClient.SqlException SqlEx)
        {
            // Unlike the save error, this box is owned by the form and adds the form's Name to the
            // message.
            System.Windows.Forms.MessageBox.Show( this,"Błąd w czasie w czasie wykonywania procedury sql, " + this.Name + " " + SqlEx.ToString(),"Uwaga! ", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error );
        }
        // The table's name HISTORIA_WLACZEN_LOGU must stay equal to the MappingName of tsHistoria,
        // or the grid ignores the column styles. The source is assigned even after an error, so
        // the grid shows whatever was loaded.
        dgHistoria.DataSource = dtHistoria;       
		
    }// OdczytajHistorie()

}// class
}// namespace
