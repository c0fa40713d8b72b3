namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{
	partial class GrupyUzytkownikowPrawa
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GrupyUzytkownikowPrawa));
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.pnPodTreeView = new GalleLio.Windows.Forms.KPanel();
			this.tvGrupyPrawa = new GalleLio.Windows.Forms.KTreeView();
			this.dsGrupyPrawa = new System.Data.DataSet();
			this.GRUPY_PRAWA = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.dataColumn11 = new System.Data.DataColumn();
			this.pnPrawy = new GalleLio.Windows.Forms.KPanel();
			this.pnOpis = new GalleLio.Windows.Forms.KPanel();
			this.gbOpis = new GalleLio.Windows.Forms.KGroupBox();
			this.lbOpis = new GalleLio.Windows.Forms.KLabel();
			this.pnOpisLewy = new GalleLio.Windows.Forms.KPanel();
			this.pnOpisPrawy = new GalleLio.Windows.Forms.KPanel();
			this.pnSrodkowyWypelniajacy = new GalleLio.Windows.Forms.KPanel();
			this.pnBevel2 = new GalleLio.Windows.Forms.KPanel();
			this.pnPEdycja = new GalleLio.Windows.Forms.KPanel();
			this.btnEdytuj = new GalleLio.Windows.Forms.KButton();
			this.ilGrupyPrawa = new System.Windows.Forms.ImageList(this.components);
			this.pnBevel = new GalleLio.Windows.Forms.KPanel();
			this.pnPZapiszAnuluj = new GalleLio.Windows.Forms.KPanel();
			this.btnOdwroc = new GalleLio.Windows.Forms.KButton();
			this.ilOpcje = new System.Windows.Forms.ImageList(this.components);
			this.btnWszystkie = new GalleLio.Windows.Forms.KButton();
			this.btnAnuluj = new GalleLio.Windows.Forms.KButton();
			this.btnZapisz = new GalleLio.Windows.Forms.KButton();
			this.pnPWykonanie = new GalleLio.Windows.Forms.KPanel();
			this.cbWlasneWykonanie = new GalleLio.Windows.Forms.KCheckBox();
			this.cbWykonanie = new GalleLio.Windows.Forms.KCheckBox();
			this.pnPWszystkie = new GalleLio.Windows.Forms.KPanel();
			this.cbWlasneUsuwanie = new GalleLio.Windows.Forms.KCheckBox();
			this.cbWlasneDodawanie = new GalleLio.Windows.Forms.KCheckBox();
			this.cbWlasneZmiana = new GalleLio.Windows.Forms.KCheckBox();
			this.cbWlasneOdczyt = new GalleLio.Windows.Forms.KCheckBox();
			this.cbUsuwanie = new GalleLio.Windows.Forms.KCheckBox();
			this.cbDodawanie = new GalleLio.Windows.Forms.KCheckBox();
			this.cbZmiana = new GalleLio.Windows.Forms.KCheckBox();
			this.cbOdczyt = new GalleLio.Windows.Forms.KCheckBox();
			this.pnPNaglowek = new GalleLio.Windows.Forms.KPanel();
			this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
			this.pnNaglowek = new GalleLio.Windows.Forms.KPanel();
			this.cmdGrupyPrawaDrzewo = new System.Data.SqlClient.SqlCommand();
			this.alGrupyPrawa = new GalleLio.Actions.KActionList(this.components);
			this.actEdytuj = new GalleLio.Actions.KAction();
			this.actAnuluj = new GalleLio.Actions.KAction();
			this.actZapisz = new GalleLio.Actions.KAction();
			this.actWszystkie = new GalleLio.Actions.KAction();
			this.actOdwroc = new GalleLio.Actions.KAction();
			this.cmdGrupyPrawaZapisz = new System.Data.SqlClient.SqlCommand();
			this.daGrupyPrawa = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
			this.pnGlowny.SuspendLayout();
			this.pnPodTreeView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsGrupyPrawa)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GRUPY_PRAWA)).BeginInit();
			this.pnPrawy.SuspendLayout();
			this.pnOpis.SuspendLayout();
			this.gbOpis.SuspendLayout();
			this.pnPEdycja.SuspendLayout();
			this.pnPZapiszAnuluj.SuspendLayout();
			this.pnPWykonanie.SuspendLayout();
			this.pnPWszystkie.SuspendLayout();
			this.pnPNaglowek.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnGlowny
			// 
			this.pnGlowny.Controls.Add(this.pnPodTreeView);
			this.pnGlowny.Controls.Add(this.pnPrawy);
			this.pnGlowny.Controls.Add(this.pnNaglowek);
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(640, 440);
			this.pnGlowny.TabIndex = 0;
			// 
			// pnPodTreeView
			// 
			this.pnPodTreeView.Controls.Add(this.tvGrupyPrawa);
			this.pnPodTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPodTreeView.Location = new System.Drawing.Point(0, 16);
			this.pnPodTreeView.Name = "pnPodTreeView";
			this.pnPodTreeView.Size = new System.Drawing.Size(460, 424);
			this.pnPodTreeView.TabIndex = 2;
			// 
			// tvGrupyPrawa
			// 
			this.tvGrupyPrawa.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
			this.tvGrupyPrawa.DataMember = "GRUPY_PRAWA";
			this.tvGrupyPrawa.DataSource = this.dsGrupyPrawa;
			this.tvGrupyPrawa.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvGrupyPrawa.FieldId = "ID_OPERACJI";
			this.tvGrupyPrawa.FieldName = "NAZWA";
			this.tvGrupyPrawa.FieldParentId = "ID_OPERACJI_NADRZ";
			this.tvGrupyPrawa.ImageIndex = -1;
			this.tvGrupyPrawa.Location = new System.Drawing.Point(0, 0);
			this.tvGrupyPrawa.Name = "tvGrupyPrawa";
			this.tvGrupyPrawa.SelectedImageIndex = -1;
			this.tvGrupyPrawa.Size = new System.Drawing.Size(460, 424);
			this.tvGrupyPrawa.TabIndex = 0;
			this.tvGrupyPrawa.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGrupyPrawa_AfterSelect);
			// 
			// dsGrupyPrawa
			// 
			this.dsGrupyPrawa.DataSetName = "NewDataSet";
			this.dsGrupyPrawa.Locale = new System.Globalization.CultureInfo("pl-PL");
			this.dsGrupyPrawa.Tables.AddRange(new System.Data.DataTable[] {
            this.GRUPY_PRAWA});
			// 
			// GRUPY_PRAWA
			// 
			this.GRUPY_PRAWA.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10,
            this.dataColumn11});
			this.GRUPY_PRAWA.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ID_OPERACJI"}, true)});
			this.GRUPY_PRAWA.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumn1};
			this.GRUPY_PRAWA.TableName = "GRUPY_PRAWA";
			// 
			// dataColumn1
			// 
			this.dataColumn1.AllowDBNull = false;
			this.dataColumn1.ColumnName = "ID_OPERACJI";
			this.dataColumn1.DataType = typeof(System.Guid);
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "ID_OPERACJI_NADRZ";
			this.dataColumn2.DataType = typeof(System.Guid);
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "TYP";
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "ODCZYT";
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "ZMIANA";
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "DODAWANIE";
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "USUWANIE";
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "WYKONANIE";
			// 
			// dataColumn9
			// 
			this.dataColumn9.ColumnName = "PRAWA_WLASNE";
			// 
			// dataColumn10
			// 
			this.dataColumn10.ColumnName = "NAZWA";
			// 
			// dataColumn11
			// 
			this.dataColumn11.ColumnName = "OPIS";
			// 
			// pnPrawy
			// 
			this.pnPrawy.Controls.Add(this.pnOpis);
			this.pnPrawy.Controls.Add(this.pnSrodkowyWypelniajacy);
			this.pnPrawy.Controls.Add(this.pnBevel2);
			this.pnPrawy.Controls.Add(this.pnPEdycja);
			this.pnPrawy.Controls.Add(this.pnBevel);
			this.pnPrawy.Controls.Add(this.pnPZapiszAnuluj);
			this.pnPrawy.Controls.Add(this.pnPWykonanie);
			this.pnPrawy.Controls.Add(this.pnPWszystkie);
			this.pnPrawy.Controls.Add(this.pnPNaglowek);
			this.pnPrawy.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnPrawy.Location = new System.Drawing.Point(460, 16);
			this.pnPrawy.Name = "pnPrawy";
			this.pnPrawy.Size = new System.Drawing.Size(180, 424);
			this.pnPrawy.TabIndex = 1;
			// 
			// pnOpis
			// 
			this.pnOpis.Controls.Add(this.gbOpis);
			this.pnOpis.Controls.Add(this.pnOpisLewy);
			this.pnOpis.Controls.Add(this.pnOpisPrawy);
			this.pnOpis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnOpis.Location = new System.Drawing.Point(0, 143);
			this.pnOpis.Name = "pnOpis";
			this.pnOpis.Size = new System.Drawing.Size(180, 107);
			this.pnOpis.TabIndex = 7;
			// 
			// gbOpis
			// 
			this.gbOpis.Controls.Add(this.lbOpis);
			this.gbOpis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsGrupyPrawa, "GRUPY_PRAWA.NAZWA"));
			this.gbOpis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbOpis.Location = new System.Drawing.Point(8, 0);
			this.gbOpis.Name = "gbOpis";
			this.gbOpis.Size = new System.Drawing.Size(164, 107);
			this.gbOpis.TabIndex = 2;
			this.gbOpis.TabStop = false;
			this.gbOpis.Text = "Opis";
			// 
			// lbOpis
			// 
			this.lbOpis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsGrupyPrawa, "GRUPY_PRAWA.OPIS"));
			this.lbOpis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbOpis.Location = new System.Drawing.Point(3, 16);
			this.lbOpis.Name = "lbOpis";
			this.lbOpis.Size = new System.Drawing.Size(158, 88);
			this.lbOpis.TabIndex = 0;
			this.lbOpis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnOpisLewy
			// 
			this.pnOpisLewy.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnOpisLewy.Location = new System.Drawing.Point(0, 0);
			this.pnOpisLewy.Name = "pnOpisLewy";
			this.pnOpisLewy.Size = new System.Drawing.Size(8, 107);
			this.pnOpisLewy.TabIndex = 1;
			// 
			// pnOpisPrawy
			// 
			this.pnOpisPrawy.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnOpisPrawy.Location = new System.Drawing.Point(172, 0);
			this.pnOpisPrawy.Name = "pnOpisPrawy";
			this.pnOpisPrawy.Size = new System.Drawing.Size(8, 107);
			this.pnOpisPrawy.TabIndex = 0;
			// 
			// pnSrodkowyWypelniajacy
			// 
			this.pnSrodkowyWypelniajacy.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnSrodkowyWypelniajacy.Location = new System.Drawing.Point(0, 128);
			this.pnSrodkowyWypelniajacy.Name = "pnSrodkowyWypelniajacy";
			this.pnSrodkowyWypelniajacy.Size = new System.Drawing.Size(180, 15);
			this.pnSrodkowyWypelniajacy.TabIndex = 8;
			// 
			// pnBevel2
			// 
			this.pnBevel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnBevel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnBevel2.Location = new System.Drawing.Point(0, 250);
			this.pnBevel2.Name = "pnBevel2";
			this.pnBevel2.Size = new System.Drawing.Size(180, 3);
			this.pnBevel2.TabIndex = 6;
			this.pnBevel2.Visible = false;
			// 
			// pnPEdycja
			// 
			this.pnPEdycja.Controls.Add(this.btnEdytuj);
			this.pnPEdycja.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnPEdycja.Location = new System.Drawing.Point(0, 253);
			this.pnPEdycja.Name = "pnPEdycja";
			this.pnPEdycja.Size = new System.Drawing.Size(180, 40);
			this.pnPEdycja.TabIndex = 5;
			this.pnPEdycja.Visible = false;
			// 
			// btnEdytuj
			// 
			this.alGrupyPrawa.SetAkcja(this.btnEdytuj, this.actEdytuj);
            this.btnEdytuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEdytuj.ImageIndex = 2;
			this.btnEdytuj.ImageList = this.ilGrupyPrawa;
			this.btnEdytuj.Location = new System.Drawing.Point(80, 8);
			this.btnEdytuj.Name = "btnEdytuj";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.btnEdytuj, false);
			this.btnEdytuj.Size = new System.Drawing.Size(90, 25);
			this.btnEdytuj.TabIndex = 0;
			this.btnEdytuj.Text = "&Edytuj";
			// 
			// ilGrupyPrawa
			// 
			this.ilGrupyPrawa.ImageSize = new System.Drawing.Size(16, 16);
			this.ilGrupyPrawa.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGrupyPrawa.ImageStream")));
			this.ilGrupyPrawa.TransparentColor = System.Drawing.Color.White;
			// 
			// pnBevel
			// 
			this.pnBevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnBevel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnBevel.Location = new System.Drawing.Point(0, 293);
			this.pnBevel.Name = "pnBevel";
			this.pnBevel.Size = new System.Drawing.Size(180, 3);
			this.pnBevel.TabIndex = 4;
			this.pnBevel.Visible = false;
			// 
			// pnPZapiszAnuluj
			// 
			this.pnPZapiszAnuluj.Controls.Add(this.btnOdwroc);
			this.pnPZapiszAnuluj.Controls.Add(this.btnWszystkie);
			this.pnPZapiszAnuluj.Controls.Add(this.btnAnuluj);
			this.pnPZapiszAnuluj.Controls.Add(this.btnZapisz);
			this.pnPZapiszAnuluj.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnPZapiszAnuluj.Location = new System.Drawing.Point(0, 296);
			this.pnPZapiszAnuluj.Name = "pnPZapiszAnuluj";
			this.pnPZapiszAnuluj.Size = new System.Drawing.Size(180, 128);
			this.pnPZapiszAnuluj.TabIndex = 3;
			// 
			// btnOdwroc
			// 
			this.alGrupyPrawa.SetAkcja(this.btnOdwroc, this.actOdwroc);
            this.btnOdwroc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOdwroc.ImageIndex = 3;
			this.btnOdwroc.ImageList = this.ilOpcje;
			this.btnOdwroc.Location = new System.Drawing.Point(80, 32);
			this.btnOdwroc.Name = "btnOdwroc";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.btnOdwroc, true);
			this.btnOdwroc.Size = new System.Drawing.Size(90, 25);
			this.btnOdwroc.TabIndex = 8;
			this.btnOdwroc.Text = "&Odwróć";
			// 
			// ilOpcje
			// 
			this.ilOpcje.ImageSize = new System.Drawing.Size(16, 16);
			this.ilOpcje.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOpcje.ImageStream")));
			this.ilOpcje.TransparentColor = System.Drawing.Color.White;
			// 
			// btnWszystkie
			// 
			this.alGrupyPrawa.SetAkcja(this.btnWszystkie, this.actWszystkie);
            this.btnWszystkie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnWszystkie.ImageIndex = 2;
			this.btnWszystkie.ImageList = this.ilOpcje;
			this.btnWszystkie.Location = new System.Drawing.Point(80, 8);
			this.btnWszystkie.Name = "btnWszystkie";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.btnWszystkie, true);
			this.btnWszystkie.Size = new System.Drawing.Size(90, 25);
			this.btnWszystkie.TabIndex = 7;
			this.btnWszystkie.Text = "&Wszystkie";
			// 
			// btnAnuluj
			// 
			this.alGrupyPrawa.SetAkcja(this.btnAnuluj, this.actAnuluj);
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.ImageIndex = 0;
			this.btnAnuluj.ImageList = this.ilGrupyPrawa;
			this.btnAnuluj.Location = new System.Drawing.Point(80, 96);
			this.btnAnuluj.Name = "btnAnuluj";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.btnAnuluj, false);
			this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
			this.btnAnuluj.TabIndex = 1;
			this.btnAnuluj.Text = "&Przywróć";
			// 
			// btnZapisz
			// 
			this.alGrupyPrawa.SetAkcja(this.btnZapisz, this.actZapisz);
            this.btnZapisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZapisz.ImageIndex = 1;
			this.btnZapisz.ImageList = this.ilGrupyPrawa;
			this.btnZapisz.Location = new System.Drawing.Point(80, 72);
			this.btnZapisz.Name = "btnZapisz";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.btnZapisz, false);
			this.btnZapisz.Size = new System.Drawing.Size(90, 25);
			this.btnZapisz.TabIndex = 0;
			this.btnZapisz.Text = "&Zastosuj";
			// 
			// pnPWykonanie
			// 
			this.pnPWykonanie.Controls.Add(this.cbWlasneWykonanie);
			this.pnPWykonanie.Controls.Add(this.cbWykonanie);
			this.pnPWykonanie.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnPWykonanie.Location = new System.Drawing.Point(0, 104);
			this.pnPWykonanie.Name = "pnPWykonanie";
			this.pnPWykonanie.Size = new System.Drawing.Size(180, 24);
			this.pnPWykonanie.TabIndex = 2;
			// 
			// cbWlasneWykonanie
			// 
			this.alGrupyPrawa.SetAkcja(this.cbWlasneWykonanie, null);
			this.cbWlasneWykonanie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbWlasneWykonanie.Location = new System.Drawing.Point(136, 0);
			this.cbWlasneWykonanie.Name = "cbWlasneWykonanie";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbWlasneWykonanie, false);
			this.cbWlasneWykonanie.Size = new System.Drawing.Size(16, 24);
			this.cbWlasneWykonanie.TabIndex = 1;
			this.cbWlasneWykonanie.Value = "N";
			this.cbWlasneWykonanie.ValueChecked = "T";
			this.cbWlasneWykonanie.ValueNull = ((object)(resources.GetObject("cbWlasneWykonanie.ValueNull")));
			this.cbWlasneWykonanie.ValueUnchecked = "N";
			// 
			// cbWykonanie
			// 
			this.alGrupyPrawa.SetAkcja(this.cbWykonanie, null);
            this.cbWykonanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbWykonanie.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsGrupyPrawa, "GRUPY_PRAWA.WYKONANIE"));
			this.cbWykonanie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbWykonanie.Location = new System.Drawing.Point(8, 0);
			this.cbWykonanie.Name = "cbWykonanie";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbWykonanie, false);
			this.cbWykonanie.Size = new System.Drawing.Size(88, 24);
			this.cbWykonanie.TabIndex = 0;
			this.cbWykonanie.Text = "&Wykonanie";
			this.cbWykonanie.Value = "N";
			this.cbWykonanie.ValueChecked = "T";
			this.cbWykonanie.ValueNull = ((object)(resources.GetObject("cbWykonanie.ValueNull")));
			this.cbWykonanie.ValueUnchecked = "N";
			this.cbWykonanie.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
			// 
			// pnPWszystkie
			// 
			this.pnPWszystkie.Controls.Add(this.cbWlasneUsuwanie);
			this.pnPWszystkie.Controls.Add(this.cbWlasneDodawanie);
			this.pnPWszystkie.Controls.Add(this.cbWlasneZmiana);
			this.pnPWszystkie.Controls.Add(this.cbWlasneOdczyt);
			this.pnPWszystkie.Controls.Add(this.cbUsuwanie);
			this.pnPWszystkie.Controls.Add(this.cbDodawanie);
			this.pnPWszystkie.Controls.Add(this.cbZmiana);
			this.pnPWszystkie.Controls.Add(this.cbOdczyt);
			this.pnPWszystkie.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnPWszystkie.Location = new System.Drawing.Point(0, 32);
			this.pnPWszystkie.Name = "pnPWszystkie";
			this.pnPWszystkie.Size = new System.Drawing.Size(180, 72);
			this.pnPWszystkie.TabIndex = 1;
			// 
			// cbWlasneUsuwanie
			// 
			this.alGrupyPrawa.SetAkcja(this.cbWlasneUsuwanie, null);
			this.cbWlasneUsuwanie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbWlasneUsuwanie.Location = new System.Drawing.Point(136, 56);
			this.cbWlasneUsuwanie.Name = "cbWlasneUsuwanie";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbWlasneUsuwanie, false);
			this.cbWlasneUsuwanie.Size = new System.Drawing.Size(16, 16);
			this.cbWlasneUsuwanie.TabIndex = 11;
			this.cbWlasneUsuwanie.Value = "N";
			this.cbWlasneUsuwanie.ValueChecked = "T";
			this.cbWlasneUsuwanie.ValueNull = ((object)(resources.GetObject("cbWlasneUsuwanie.ValueNull")));
			this.cbWlasneUsuwanie.ValueUnchecked = "N";
			// 
			// cbWlasneDodawanie
			// 
			this.alGrupyPrawa.SetAkcja(this.cbWlasneDodawanie, null);
			this.cbWlasneDodawanie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbWlasneDodawanie.Location = new System.Drawing.Point(136, 38);
			this.cbWlasneDodawanie.Name = "cbWlasneDodawanie";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbWlasneDodawanie, false);
			this.cbWlasneDodawanie.Size = new System.Drawing.Size(16, 16);
			this.cbWlasneDodawanie.TabIndex = 10;
			this.cbWlasneDodawanie.Value = "N";
			this.cbWlasneDodawanie.ValueChecked = "T";
			this.cbWlasneDodawanie.ValueNull = ((object)(resources.GetObject("cbWlasneDodawanie.ValueNull")));
			this.cbWlasneDodawanie.ValueUnchecked = "N";
			// 
			// cbWlasneZmiana
			// 
			this.alGrupyPrawa.SetAkcja(this.cbWlasneZmiana, null);
			this.cbWlasneZmiana.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbWlasneZmiana.Location = new System.Drawing.Point(136, 16);
			this.cbWlasneZmiana.Name = "cbWlasneZmiana";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbWlasneZmiana, false);
			this.cbWlasneZmiana.Size = new System.Drawing.Size(16, 24);
			this.cbWlasneZmiana.TabIndex = 9;
			this.cbWlasneZmiana.Value = "N";
			this.cbWlasneZmiana.ValueChecked = "T";
			this.cbWlasneZmiana.ValueNull = ((object)(resources.GetObject("cbWlasneZmiana.ValueNull")));
			this.cbWlasneZmiana.ValueUnchecked = "N";
			// 
			// cbWlasneOdczyt
			// 
			this.alGrupyPrawa.SetAkcja(this.cbWlasneOdczyt, null);
			this.cbWlasneOdczyt.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbWlasneOdczyt.Location = new System.Drawing.Point(136, 0);
			this.cbWlasneOdczyt.Name = "cbWlasneOdczyt";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbWlasneOdczyt, false);
			this.cbWlasneOdczyt.Size = new System.Drawing.Size(16, 24);
			this.cbWlasneOdczyt.TabIndex = 8;
			this.cbWlasneOdczyt.Value = "N";
			this.cbWlasneOdczyt.ValueChecked = "T";
			this.cbWlasneOdczyt.ValueNull = ((object)(resources.GetObject("cbWlasneOdczyt.ValueNull")));
			this.cbWlasneOdczyt.ValueUnchecked = "N";
			// 
			// cbUsuwanie
			// 
			this.alGrupyPrawa.SetAkcja(this.cbUsuwanie, null);
            this.cbUsuwanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbUsuwanie.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsGrupyPrawa, "GRUPY_PRAWA.USUWANIE"));
			this.cbUsuwanie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbUsuwanie.Location = new System.Drawing.Point(8, 56);
			this.cbUsuwanie.Name = "cbUsuwanie";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbUsuwanie, false);
			this.cbUsuwanie.Size = new System.Drawing.Size(88, 16);
			this.cbUsuwanie.TabIndex = 7;
			this.cbUsuwanie.Text = "&Usuwanie";
			this.cbUsuwanie.Value = "N";
			this.cbUsuwanie.ValueChecked = "T";
			this.cbUsuwanie.ValueNull = ((object)(resources.GetObject("cbUsuwanie.ValueNull")));
			this.cbUsuwanie.ValueUnchecked = "N";
			this.cbUsuwanie.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
			// 
			// cbDodawanie
			// 
			this.alGrupyPrawa.SetAkcja(this.cbDodawanie, null);
            this.cbDodawanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbDodawanie.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsGrupyPrawa, "GRUPY_PRAWA.DODAWANIE"));
			this.cbDodawanie.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbDodawanie.Location = new System.Drawing.Point(8, 38);
			this.cbDodawanie.Name = "cbDodawanie";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbDodawanie, false);
			this.cbDodawanie.Size = new System.Drawing.Size(88, 16);
			this.cbDodawanie.TabIndex = 6;
			this.cbDodawanie.Text = "&Dodawanie";
			this.cbDodawanie.Value = "N";
			this.cbDodawanie.ValueChecked = "T";
			this.cbDodawanie.ValueNull = ((object)(resources.GetObject("cbDodawanie.ValueNull")));
			this.cbDodawanie.ValueUnchecked = "N";
			this.cbDodawanie.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
			// 
			// cbZmiana
			// 
			this.alGrupyPrawa.SetAkcja(this.cbZmiana, null);
            this.cbZmiana.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbZmiana.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsGrupyPrawa, "GRUPY_PRAWA.ZMIANA"));
			this.cbZmiana.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbZmiana.Location = new System.Drawing.Point(8, 16);
			this.cbZmiana.Name = "cbZmiana";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbZmiana, false);
			this.cbZmiana.Size = new System.Drawing.Size(88, 24);
			this.cbZmiana.TabIndex = 5;
			this.cbZmiana.Text = "Zmia&na";
			this.cbZmiana.Value = "N";
			this.cbZmiana.ValueChecked = "T";
			this.cbZmiana.ValueNull = ((object)(resources.GetObject("cbZmiana.ValueNull")));
			this.cbZmiana.ValueUnchecked = "N";
			this.cbZmiana.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
			// 
			// cbOdczyt
			// 
			this.alGrupyPrawa.SetAkcja(this.cbOdczyt, null);
            this.cbOdczyt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbOdczyt.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsGrupyPrawa, "GRUPY_PRAWA.ODCZYT"));
			this.cbOdczyt.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.cbOdczyt.Location = new System.Drawing.Point(8, 0);
			this.cbOdczyt.Name = "cbOdczyt";
			this.alGrupyPrawa.SetPrzypisujAtrybuty(this.cbOdczyt, false);
			this.cbOdczyt.Size = new System.Drawing.Size(88, 24);
			this.cbOdczyt.TabIndex = 4;
			this.cbOdczyt.Text = "&Odczyt";
			this.cbOdczyt.Value = "N";
			this.cbOdczyt.ValueChecked = "T";
			this.cbOdczyt.ValueNull = ((object)(resources.GetObject("cbOdczyt.ValueNull")));
			this.cbOdczyt.ValueUnchecked = "N";
			this.cbOdczyt.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
			// 
			// pnPNaglowek
			// 
			this.pnPNaglowek.Controls.Add(this.kLabel2);
			this.pnPNaglowek.Controls.Add(this.kLabel1);
			this.pnPNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnPNaglowek.Location = new System.Drawing.Point(0, 0);
			this.pnPNaglowek.Name = "pnPNaglowek";
			this.pnPNaglowek.Size = new System.Drawing.Size(180, 32);
			this.pnPNaglowek.TabIndex = 0;
			// 
			// kLabel2
			// 
            this.kLabel2.AutoSize = true;
			this.kLabel2.Location = new System.Drawing.Point(128, 16);
			this.kLabel2.Name = "kLabel2";
			this.kLabel2.Size = new System.Drawing.Size(45, 16);
			this.kLabel2.TabIndex = 3;
			this.kLabel2.Text = "Własne:";
			this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel1
			// 
			this.kLabel1.AutoSize = true;
			this.kLabel1.Location = new System.Drawing.Point(72, 16);
			this.kLabel1.Name = "kLabel1";
			this.kLabel1.Size = new System.Drawing.Size(39, 16);
			this.kLabel1.TabIndex = 2;
			this.kLabel1.Text = "Grupa:";
			this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnNaglowek
			// 
			this.pnNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnNaglowek.Location = new System.Drawing.Point(0, 0);
			this.pnNaglowek.Name = "pnNaglowek";
			this.pnNaglowek.Size = new System.Drawing.Size(640, 16);
			this.pnNaglowek.TabIndex = 0;
			this.pnNaglowek.Visible = false;
			// 
			// cmdGrupyPrawaDrzewo
			// 
			this.cmdGrupyPrawaDrzewo.CommandText = "dbo.[W_UZYTK_GRUPY_PRAWA_DRZEWO]";
			this.cmdGrupyPrawaDrzewo.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdGrupyPrawaDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdGrupyPrawaDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdGrupyPrawaDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// alGrupyPrawa
			// 
			this.alGrupyPrawa.Akcje.AddRange(new GalleLio.Actions.KAction[] {
            this.actEdytuj,
            this.actZapisz,
            this.actAnuluj,
            this.actWszystkie,
            this.actOdwroc});
			// 
			// actEdytuj
			// 
			this.actEdytuj.ImageIndex = 2;
			this.actEdytuj.ImageList = this.ilGrupyPrawa;
			this.actEdytuj.Name = "actEdytuj";
			this.actEdytuj.Text = null;
			this.actEdytuj.OnExecute += new System.EventHandler(this.actEdytuj_OnExecute);
			this.actEdytuj.AddEventToControls();
			// 
			// actAnuluj
			// 
			this.actAnuluj.ImageIndex = 0;
			this.actAnuluj.ImageList = this.ilGrupyPrawa;
			this.actAnuluj.Name = "actAnuluj";
			this.actAnuluj.Text = null;
			this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
			this.actAnuluj.AddEventToControls();
			// 
			// actZapisz
			// 
			this.actZapisz.ImageIndex = 1;
			this.actZapisz.ImageList = this.ilGrupyPrawa;
			this.actZapisz.Name = "actZapisz";
			this.actZapisz.Text = "&Zastosuj";
			this.actZapisz.OnExecute += new System.EventHandler(this.actZapisz_OnExecute);
			this.actZapisz.AddEventToControls();
			// 
			// actWszystkie
			// 
			this.actWszystkie.ImageIndex = 2;
			this.actWszystkie.ImageList = this.ilOpcje;
			this.actWszystkie.Name = "actWszystkie";
			this.actWszystkie.Text = "&Wszystkie";
			this.actWszystkie.OnExecute += new System.EventHandler(this.actWszystkie_OnExecute);
			this.actWszystkie.AddEventToControls();
			// 
			// actOdwroc
			// 
			this.actOdwroc.ImageIndex = 3;
			this.actOdwroc.ImageList = this.ilOpcje;
			this.actOdwroc.Name = "actOdwroc";
			this.actOdwroc.Text = "&Odwróć";
			this.actOdwroc.OnExecute += new System.EventHandler(this.actOdwroc_OnExecute);
			this.actOdwroc.AddEventToControls();
			// 
			// cmdGrupyPrawaZapisz
			// 
			this.cmdGrupyPrawaZapisz.CommandText = "dbo.[W_UZYTK_GRUPY_PRAWA_ZAPISZ]";
			this.cmdGrupyPrawaZapisz.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPERACJI"));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ODCZYT", System.Data.SqlDbType.VarChar, 1, "ODCZYT"));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZMIANA", System.Data.SqlDbType.VarChar, 1, "ZMIANA"));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DODAWANIE", System.Data.SqlDbType.VarChar, 1, "DODAWANIE"));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_USUWANIE", System.Data.SqlDbType.VarChar, 1, "USUWANIE"));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYKONANIE", System.Data.SqlDbType.VarChar, 1, "WYKONANIE"));
			this.cmdGrupyPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// daGrupyPrawa
			// 
			this.daGrupyPrawa.InsertCommand = this.cmdGrupyPrawaZapisz;
			this.daGrupyPrawa.SelectCommand = this.cmdGrupyPrawaDrzewo;
			this.daGrupyPrawa.UpdateCommand = this.cmdGrupyPrawaZapisz;
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.ConnectionString = "workstation id=STACJA01;packet size=4096;user id=sa;data source=dbhost.example;persist sec" +
				"urity info=False;initial catalog=WZORAPLIKACJI_NET";
			// 
			// GrupyUzytkownikowPrawa
			// 
			this.Controls.Add(this.pnGlowny);
			this.Name = "GrupyUzytkownikowPrawa";
			this.Size = new System.Drawing.Size(640, 440);
			this.Enter += new System.EventHandler(this.GrupyUzytkownikowPrawa_Enter);
			this.pnGlowny.ResumeLayout(false);
			this.pnPodTreeView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsGrupyPrawa)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GRUPY_PRAWA)).EndInit();
			this.pnPrawy.ResumeLayout(false);
			this.pnOpis.ResumeLayout(false);
			this.gbOpis.ResumeLayout(false);
			this.pnPEdycja.ResumeLayout(false);
			this.pnPZapiszAnuluj.ResumeLayout(false);
			this.pnPWykonanie.ResumeLayout(false);
			this.pnPWszystkie.ResumeLayout(false);
			this.pnPNaglowek.ResumeLayout(false);
			this.ResumeLayout(false);

		}

	private const int P_ODCZYT=1;

	private const int P_ZMIANA=2;

	private const int P_DODAWANIE=4;

	private const int P_USUWANIE=8;

	private const int P_WYKONANIE=16;
	
	private GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry parametry=GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry.PodlaczInstancje();
	
	private GalleLio.Windows.Forms.KPanel pnGlowny;
	private GalleLio.Windows.Forms.KPanel pnNaglowek;
	private GalleLio.Windows.Forms.KPanel pnPrawy;
	private GalleLio.Windows.Forms.KPanel pnPodTreeView;
	private GalleLio.Windows.Forms.KPanel pnPWszystkie;
	private GalleLio.Windows.Forms.KPanel pnPWykonanie;
	private GalleLio.Windows.Forms.KPanel pnPZapiszAnuluj;
	private GalleLio.Windows.Forms.KPanel pnBevel;
	private GalleLio.Windows.Forms.KPanel pnPEdycja;
	private GalleLio.Windows.Forms.KPanel pnBevel2;
	private GalleLio.Windows.Forms.KPanel pnOpis;
	private GalleLio.Windows.Forms.KPanel pnSrodkowyWypelniajacy;
	private GalleLio.Windows.Forms.KLabel kLabel2;
	private GalleLio.Windows.Forms.KLabel kLabel1;
	private GalleLio.Windows.Forms.KCheckBox cbUsuwanie;
	private GalleLio.Windows.Forms.KCheckBox cbDodawanie;
	private GalleLio.Windows.Forms.KCheckBox cbZmiana;
	private GalleLio.Windows.Forms.KCheckBox cbOdczyt;
	private GalleLio.Windows.Forms.KCheckBox cbWykonanie;
	private GalleLio.Windows.Forms.KCheckBox cbWlasneOdczyt;
	private GalleLio.Windows.Forms.KCheckBox cbWlasneZmiana;
	private GalleLio.Windows.Forms.KCheckBox cbWlasneDodawanie;
	private GalleLio.Windows.Forms.KCheckBox cbWlasneUsuwanie;
	private GalleLio.Windows.Forms.KCheckBox cbWlasneWykonanie;
	private GalleLio.Windows.Forms.KPanel pnOpisPrawy;
	private GalleLio.Windows.Forms.KPanel pnOpisLewy;
	private GalleLio.Windows.Forms.KGroupBox gbOpis;
	private GalleLio.Windows.Forms.KButton btnZapisz;
	private GalleLio.Windows.Forms.KButton btnAnuluj;
	private GalleLio.Windows.Forms.KButton btnEdytuj;
	private GalleLio.Windows.Forms.KTreeView tvGrupyPrawa;
	private GalleLio.Actions.KActionList alGrupyPrawa;
	private GalleLio.Actions.KAction actEdytuj;
	private GalleLio.Actions.KAction actZapisz;
	private GalleLio.Actions.KAction actAnuluj;
	private GalleLio.Windows.Forms.KLabel lbOpis;
	private System.Windows.Forms.ImageList ilGrupyPrawa;
	private System.Data.DataSet dsGrupyPrawa;
	private System.Data.SqlClient.SqlDataAdapter daGrupyPrawa;
	private System.Data.SqlClient.SqlConnection sqlConnection1;
	private System.Data.DataTable GRUPY_PRAWA;
	private System.Data.DataColumn dataColumn1;
	private System.Data.DataColumn dataColumn2;
	private System.Data.DataColumn dataColumn3;
	private System.Data.DataColumn dataColumn4;
	private System.Data.DataColumn dataColumn5;
	private System.Data.DataColumn dataColumn6;
	private System.Data.DataColumn dataColumn7;
	private System.Data.DataColumn dataColumn8;
	private System.Data.DataColumn dataColumn9;
	private System.Data.DataColumn dataColumn10;
	private System.Data.DataColumn dataColumn11;
	private GalleLio.Windows.Forms.KPanel pnPNaglowek;
	private System.Data.SqlClient.SqlCommand cmdGrupyPrawaDrzewo;
	private System.Data.SqlClient.SqlCommand cmdGrupyPrawaZapisz;
	
	private string idDrzewa;
	private bool odwiedzony=false;
	private bool pierwszeWejscie=true;
	private System.Windows.Forms.ImageList ilOpcje;
	private GalleLio.Windows.Forms.KButton btnOdwroc;
	private GalleLio.Windows.Forms.KButton btnWszystkie;
	private GalleLio.Actions.KAction actWszystkie;
	private GalleLio.Actions.KAction actOdwroc;
	private GalleLio.Forms.AkcjaOtwierania akcjaZakladki;
	}
}
