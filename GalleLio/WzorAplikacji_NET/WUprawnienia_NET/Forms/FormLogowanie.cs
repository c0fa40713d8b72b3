/*
 * Shows a login dialog that collects server, database, user and password, and exposes the entered
 * text through read-only properties and the application logo through a settable image. The server,
 * database and user combo boxes each keep a history in a per-section key under the current user's
 * registry hive. The constructor fills the lists once the controls exist, and leaving a field
 * writes its text back, capped at ten entries by rotating slots. On load, focus skips fields that
 * already hold text. Enter in the user or password field, or the OK button, closes with
 * DialogResult.OK; the cancel button closes with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalleLio.Windows.Forms;
using Microsoft.Win32;


namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	public class FormLogowanie : GalleLio.Windows.Forms.KForm
	{
		#region newComponents
	  private GalleLio.Windows.Forms.KPanel pnGlowny;
	  private GalleLio.Windows.Forms.KPanel pnPasekDolny;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnAnuluj;
	  private GalleLio.Windows.Forms.KPanel pnLogoAplikacji;
	  private GalleLio.Windows.Forms.KPanel pnKluczykBazaLogowanie;
	  private GalleLio.Windows.Forms.KPanel pnLogowanie;
	  private GalleLio.Windows.Forms.KLabel kLabel4;
	  private GalleLio.Windows.Forms.KLabel kLabel3;
	  private GalleLio.Windows.Forms.KTextBox tbHaslo;
	  private GalleLio.Windows.Forms.KComboBox cbUzytkownik;
	  private GalleLio.Windows.Forms.KPanel pnSerwerBaza;
	  private GalleLio.Windows.Forms.KLabel kLabel2;
	  private GalleLio.Windows.Forms.KLabel kLabel1;
	  private GalleLio.Windows.Forms.KComboBox cbBaza;
	  private GalleLio.Windows.Forms.KComboBox cbSerwer;
	  private GalleLio.Windows.Forms.KPanel pnKluczyk;
	  private GalleLio.Windows.Forms.KPictureBox pbLogoAplikacji;
    private GalleLio.Windows.Forms.KPictureBox pbObrazek;
    private GalleLio.Windows.Forms.KPanel pnKreska;
    private System.Windows.Forms.ImageList ilLogowanie;
		#endregion

		#region sklebione komentarze
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region kod z komponentu

		#region Properties

		// swlasne definicje propert
		public string Serwer
		{
			// Each property reads the control at call time, so it returns whatever is typed,
			// whether or not that value came from the stored list.
			get{return cbSerwer.Text; }
		}
		public string Baza
		{
			get{ return cbBaza.Text;}
		}
		public string Uzytkownik
		{
			get{return cbUzytkownik.Text;}
		}
		public string Haslo
		{
			get{return tbHaslo.Text;}
		}
		public Image LogoAplikacji
		{
			set { pbLogoAplikacji.Image = value; }
		}
		#endregion

		public FormLogowanie()
		{
			ShowInTaskbar = true;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      // Loading the lists after InitializeComponent is required because the combo boxes exist only
      // after it runs.
      OdczytajWartosciZRejestru(cbSerwer, "Serwer");
      OdczytajWartosciZRejestru(cbBaza, "Baza");
      OdczytajWartosciZRejestru(cbUzytkownik, "Uzytkownik");
		}

    #region Odczyt i zapis wartosci do rejestru
    /// <summary>
    /// Fills the combo box from the section key, the last-listed value first, and shows that first
    /// item as the current text.
    /// </summary>
    private void OdczytajWartosciZRejestru(KComboBox cb, string sekcja)
    {
      // Creating the key first makes sure it exists, so the following OpenSubKey returns a key
      // rather than null on first start.
      RegistryKey k1 = Registry.CurrentUser.CreateSubKey("Software\\Northwind Traders\\" + Application.ProductName + "\\" + sekcja);
      k1.Close();
      // The key is opened without write access, which is enough because this method only reads it.
      RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Northwind Traders\\" + Application.ProductName + "\\" + sekcja);

      cb.Items.Clear();
      // An empty section leaves the list and the text empty.
      if (key.ValueCount != 0)
      {
        string[] values = key.GetValueNames();

        // Walking backwards puts the last-listed value first, e.g. "1"=A,"2"=B gives items B, A
        // and the text B.
        for (int i = key.ValueCount - 1; i >= 0; i--)
          cb.Items.Add(key.GetValue(values[i]));
        // Items holds objects returned by GetValue, so ToString turns the first one into the
        // displayed text.
        cb.Text = cb.Items[0].ToString();
      }
    }

    /// <summary>
    /// Moves focus past each combo box that already holds a value, so the first empty field, or the
    /// password, receives focus.
    /// </summary>
    private void SelectControl()
    {
      // Each call moves focus to the control after the one given, in tab order with wrapping, so
      // the last filled field decides where focus ends.
      if (cbSerwer.Text != "")
        SelectNextControl(cbSerwer, true, true, true, true);
      if (cbBaza.Text != "")
        SelectNextControl(cbBaza, true, true, true, true);
      if (cbUzytkownik.Text != "")
        SelectNextControl(cbUzytkownik, true, true, true, true);
    }


    /// <summary>
    /// Saves cb.Text under the section key. Below ten entries a new value is added under the next
    /// number as its name; at ten or more, or when the value is already present, existing slots are
    /// rotated instead, so the count never grows past ten.
    /// </summary>
    private void ZapiszWartosciDoRejestru(KComboBox cb, string sekcja)
    {
      int i;
      RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Northwind Traders\\" + Application.ProductName +
        "\\" + sekcja);

      // The match check runs before the count check, so a repeated value rotates existing slots
      // and is not stored twice.
      bool jest = JestJuzTakiWpis(key, cb);

      if (key.ValueCount >= 10)
        ZmienWartosciRejestru(key, cb, jest);
      else
      {
        if (!jest)
        {
          // Names are "1", "2", ... in write order, so the next free name is the count plus one.
          i = key.ValueCount + 1;
          key.SetValue(Convert.ToString(i), cb.Text.ToString());
        }
        else
          ZmienWartosciRejestru(key, cb, jest);
      }
      // Closing releases the key handle that CreateSubKey opened for writing.
      key.Close();
    }

    /// <summary>
    /// Shifts stored values to make room for cb.Text. With no match, every value moves one slot
    /// toward the lowest-listed name and the value in that slot is dropped, e.g. "1"=A,"2"=B,"3"=C
    /// with D gives "3"=D,"2"=C,"1"=B.
    /// </summary>
    private void ZmienWartosciRejestru(RegistryKey key, KComboBox cb, bool jest)
    {
      // temp carries the value to write into the next slot; it starts as the new text and picks up
      // each displaced value in turn.
      string temp = cb.Text.ToString();
      string czesciowo = cb.Text.ToString();
      if (key.ValueCount != 0)
      {
        string[] values = key.GetValueNames();
        if (!jest) // nie ma takiego wpisu, a wiemy ze nie ma pustego
        {
          for (int i = key.ValueCount - 1; i >= 0; i--)
          {
            // After the loop the last carried value, from the lowest-listed slot, is never written
            // back, which is how one entry is dropped.
            czesciowo = key.GetValue(values[i]).ToString();
            key.SetValue(values[i], temp);
            temp = czesciowo;
          }
        }
        else // wiemy ze jest taki wpis . . . 
        {
          int i;
          // With a match, values after the matching entry shift down one slot until the match is
          // reached, then the match slot takes the last carried value. Nothing is dropped; the
          // count stays the same.
          for (i = key.ValueCount - 1; (i >= 0 && key.GetValue(values[i]).ToString() != temp); i--)
          {
            string poprzedni = key.GetValue(values[i]).ToString();
            key.SetValue(values[i], czesciowo);
            czesciowo = poprzedni;
          }
          key.SetValue(values[i], czesciowo);
        }
      }
    }

    /// <summary>
    /// Compares the stored values by exact, case-sensitive text.
    /// </summary>
    private bool JestJuzTakiWpis(RegistryKey key, KComboBox cb)
    {
      // An empty key returns false without enumerating any names.
      if (key.ValueCount != 0)
      {
        string[] values = key.GetValueNames();
        foreach (string ss in values)
          if (key.GetValue(ss).ToString() == cb.Text.ToString())
            return true;
      }
      return false;
    }
   #endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose call, not when called from
			// a finalizer.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormLogowanie));
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.pnKluczykBazaLogowanie = new GalleLio.Windows.Forms.KPanel();
			this.pnLogowanie = new GalleLio.Windows.Forms.KPanel();
			this.pnKreska = new GalleLio.Windows.Forms.KPanel();
			this.kLabel4 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
			this.tbHaslo = new GalleLio.Windows.Forms.KTextBox();
			this.cbUzytkownik = new GalleLio.Windows.Forms.KComboBox();
			this.pnSerwerBaza = new GalleLio.Windows.Forms.KPanel();
			this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
			this.cbBaza = new GalleLio.Windows.Forms.KComboBox();
			this.cbSerwer = new GalleLio.Windows.Forms.KComboBox();
			this.pnKluczyk = new GalleLio.Windows.Forms.KPanel();
			this.pbObrazek = new GalleLio.Windows.Forms.KPictureBox();
			this.pnPasekDolny = new GalleLio.Windows.Forms.KPanel();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.ilLogowanie = new System.Windows.Forms.ImageList(this.components);
			this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
			this.pnLogoAplikacji = new GalleLio.Windows.Forms.KPanel();
			this.pbLogoAplikacji = new GalleLio.Windows.Forms.KPictureBox();
			this.pnGlowny.SuspendLayout();
			this.pnKluczykBazaLogowanie.SuspendLayout();
			this.pnLogowanie.SuspendLayout();
			this.pnSerwerBaza.SuspendLayout();
			this.pnKluczyk.SuspendLayout();
			this.pnPasekDolny.SuspendLayout();
			this.pnLogoAplikacji.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnGlowny
			// 
			this.pnGlowny.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnGlowny.Controls.Add(this.pnKluczykBazaLogowanie);
			this.pnGlowny.Controls.Add(this.pnPasekDolny);
			this.pnGlowny.Controls.Add(this.pnLogoAplikacji);
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(392, 293);
			this.pnGlowny.TabIndex = 0;
			this.pnGlowny.BackColor = System.Drawing.SystemColors.Window;
			// 
			// pnKluczykBazaLogowanie
			// 
			this.pnKluczykBazaLogowanie.Controls.Add(this.pnLogowanie);
			this.pnKluczykBazaLogowanie.Controls.Add(this.pnSerwerBaza);
			this.pnKluczykBazaLogowanie.Controls.Add(this.pnKluczyk);
			this.pnKluczykBazaLogowanie.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnKluczykBazaLogowanie.Location = new System.Drawing.Point(0, 110);
			this.pnKluczykBazaLogowanie.Name = "pnKluczykBazaLogowanie";
			this.pnKluczykBazaLogowanie.Size = new System.Drawing.Size(388, 155);
			this.pnKluczykBazaLogowanie.TabIndex = 0;
			this.pnKluczykBazaLogowanie.BackColor = System.Drawing.Color.White;
			// 
			// pnLogowanie
			// 
			this.pnLogowanie.Controls.Add(this.pnKreska);
			this.pnLogowanie.Controls.Add(this.kLabel4);
			this.pnLogowanie.Controls.Add(this.kLabel3);
			this.pnLogowanie.Controls.Add(this.tbHaslo);
			this.pnLogowanie.Controls.Add(this.cbUzytkownik);
			this.pnLogowanie.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnLogowanie.Name = "pnLogowanie";
			this.pnLogowanie.Size = new System.Drawing.Size(267, 73);
			this.pnLogowanie.TabIndex = 1;
			this.pnLogowanie.BackColor = System.Drawing.Color.White;
			// 
			// pnKreska
			// 
			this.pnKreska.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnKreska.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnKreska.Location = new System.Drawing.Point(0, 0);
			this.pnKreska.Name = "pnKreska";
			this.pnKreska.Size = new System.Drawing.Size(267, 1);
			this.pnKreska.TabIndex = 0;
			this.pnKreska.BackColor = System.Drawing.Color.White;
			// 
			// kLabel4
			// 
			this.kLabel4.AutoSize = true;
			this.kLabel4.Location = new System.Drawing.Point(44, 34);
			this.kLabel4.Name = "kLabel4";
			this.kLabel4.Size = new System.Drawing.Size(36, 16);
			this.kLabel4.TabIndex = 3;
			this.kLabel4.Text = "Hasło:";
			this.kLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel3
			// 
			this.kLabel3.AutoSize = true;
			this.kLabel3.Location = new System.Drawing.Point(14, 10);
			this.kLabel3.Name = "kLabel3";
			this.kLabel3.Size = new System.Drawing.Size(65, 16);
			this.kLabel3.TabIndex = 2;
			this.kLabel3.Text = "Użytkownik:";
			this.kLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbHaslo
			// 
			this.tbHaslo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tbHaslo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tbHaslo.Location = new System.Drawing.Point(80, 33);
			this.tbHaslo.Mask = null;
			this.tbHaslo.Name = "tbHaslo";
			this.tbHaslo.PasswordChar = '*';
			this.tbHaslo.Required = false;
			this.tbHaslo.Size = new System.Drawing.Size(177, 20);
			this.tbHaslo.TabIndex = 1;
			this.tbHaslo.Text = "";
			this.tbHaslo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbHaslo_KeyDown);
			// 
			// cbUzytkownik
			// 
			this.cbUzytkownik.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.cbUzytkownik.Location = new System.Drawing.Point(80, 8);
			this.cbUzytkownik.Name = "cbUzytkownik";
			this.cbUzytkownik.Size = new System.Drawing.Size(177, 21);
			this.cbUzytkownik.TabIndex = 0;
			this.cbUzytkownik.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbUzytkownik_KeyDown);
			this.cbUzytkownik.Leave += new System.EventHandler(this.cbUzytkownik_Leave);
			// 
			// pnSerwerBaza
			// 
			this.pnSerwerBaza.Controls.Add(this.kLabel2);
			this.pnSerwerBaza.Controls.Add(this.kLabel1);
			this.pnSerwerBaza.Controls.Add(this.cbBaza);
			this.pnSerwerBaza.Controls.Add(this.cbSerwer);
			this.pnSerwerBaza.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnSerwerBaza.Location = new System.Drawing.Point(121, 0);
			this.pnSerwerBaza.Name = "pnSerwerBaza";
			this.pnSerwerBaza.Size = new System.Drawing.Size(267, 64);
			this.pnSerwerBaza.TabIndex = 0;
			this.pnSerwerBaza.BackColor = System.Drawing.Color.White;
			// 
			// kLabel2
			// 
			this.kLabel2.AutoSize = true;
			this.kLabel2.Location = new System.Drawing.Point(47, 34);
			this.kLabel2.Name = "kLabel2";
			this.kLabel2.Size = new System.Drawing.Size(33, 16);
			this.kLabel2.TabIndex = 3;
			this.kLabel2.Text = "Baza:";
			this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// kLabel1
			// 
			this.kLabel1.AutoSize = true;
			this.kLabel1.Location = new System.Drawing.Point(37, 10);
			this.kLabel1.Name = "kLabel1";
			this.kLabel1.Size = new System.Drawing.Size(43, 16);
			this.kLabel1.TabIndex = 2;
			this.kLabel1.Text = "Serwer:";
			this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbBaza
			// 
			this.cbBaza.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.cbBaza.Location = new System.Drawing.Point(80, 33);
			this.cbBaza.Name = "cbBaza";
			this.cbBaza.Size = new System.Drawing.Size(177, 21);
			this.cbBaza.TabIndex = 1;
			this.cbBaza.Leave += new System.EventHandler(this.cbBaza_Leave);
			// 
			// cbSerwer
			// 
			this.cbSerwer.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.cbSerwer.Location = new System.Drawing.Point(80, 8);
			this.cbSerwer.Name = "cbSerwer";
			this.cbSerwer.Size = new System.Drawing.Size(177, 21);
			this.cbSerwer.TabIndex = 0;
			this.cbSerwer.Leave += new System.EventHandler(this.cbSerwer_Leave);
			// 
			// pnKluczyk
			// 
			this.pnKluczyk.Controls.Add(this.pbObrazek);
			this.pnKluczyk.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnKluczyk.Location = new System.Drawing.Point(0, 0);
			this.pnKluczyk.Name = "pnKluczyk";
			this.pnKluczyk.Size = new System.Drawing.Size(111, 155);
			this.pnKluczyk.TabIndex = 0;
			this.pnKluczyk.BackColor = System.Drawing.Color.White;
			// 
			// pbObrazek
			// 
			this.pbObrazek.Image = ((System.Drawing.Image)(resources.GetObject("pbObrazek.Image")));
			this.pbObrazek.Location = new System.Drawing.Point(10, 12);
			this.pbObrazek.Name = "pbObrazek";
			this.pbObrazek.Size = new System.Drawing.Size(131, 155);
			this.pbObrazek.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbObrazek.TabIndex = 0;
			this.pbObrazek.TabStop = false;
			// 
			// pnPasekDolny
			// 
			this.pnPasekDolny.Controls.Add(this.btnOK);
			this.pnPasekDolny.Controls.Add(this.btnAnuluj);
			this.pnPasekDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnPasekDolny.Location = new System.Drawing.Point(0, 247);
			this.pnPasekDolny.Name = "pnPasekDolny";
			this.pnPasekDolny.Size = new System.Drawing.Size(388, 42);
			this.pnPasekDolny.TabIndex = 0;
			this.pnPasekDolny.BackColor = System.Drawing.SystemColors.Control;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOK.ImageIndex = 6;
			this.btnOK.ImageList = this.imageList;
			this.btnOK.Location = new System.Drawing.Point(193, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(90, 25);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&Loguj";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ilLogowanie
			// 
			this.ilLogowanie.ImageSize = new System.Drawing.Size(16, 16);
			this.ilLogowanie.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLogowanie.ImageStream")));
			this.ilLogowanie.TransparentColor = System.Drawing.Color.White;
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.ImageIndex = 4;
			this.btnAnuluj.ImageList = this.imageList;
			this.btnAnuluj.Location = new System.Drawing.Point(290, 8);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
			this.btnAnuluj.TabIndex = 1;
			this.btnAnuluj.Text = "&Anuluj";
			// 
			// pnLogoAplikacji
			// 
			this.pnLogoAplikacji.Controls.Add(this.pbLogoAplikacji);
			this.pnLogoAplikacji.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnLogoAplikacji.Location = new System.Drawing.Point(0, 0);
			this.pnLogoAplikacji.Name = "pnLogoAplikacji";
			this.pnLogoAplikacji.Size = new System.Drawing.Size(388, 67);
			this.pnLogoAplikacji.TabIndex = 0;
			// 
			// pbLogoAplikacji
			// 
			this.pbLogoAplikacji.Image = ((System.Drawing.Image)(resources.GetObject("pbLogoFirmy.Image")));
			this.pbLogoAplikacji.Location = new System.Drawing.Point(6, 0);
			this.pbLogoAplikacji.Name = "pbLogoAplikacji";
			this.pbLogoAplikacji.Size = new System.Drawing.Size(208, 72);
			this.pbLogoAplikacji.TabIndex = 0;
			this.pbLogoAplikacji.TabStop = false;
			this.pbLogoAplikacji.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.pnLogoAplikacji.BackColor = System.Drawing.SystemColors.Window;
			// 
			// FormLogowanie
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(382, 264);
			this.Controls.Add(this.pnGlowny);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormLogowanie";
			this.Text = "Logowanie";
			this.pnGlowny.ResumeLayout(false);
			this.pnKluczykBazaLogowanie.ResumeLayout(false);
			this.pnLogowanie.ResumeLayout(false);
			this.pnSerwerBaza.ResumeLayout(false);
			this.pnKluczyk.ResumeLayout(false);
			this.pnPasekDolny.ResumeLayout(false);
			this.pnLogoAplikacji.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events that I've made

		/// <summary>
		/// Each field is saved to the registry when focus leaves it, not only on confirmation.
		/// </summary>
		private void cbSerwer_Leave(object sender, EventArgs e)
		{
      ZapiszWartosciDoRejestru(cbSerwer, "Serwer");
		}

		private void cbBaza_Leave(object sender, EventArgs e)
		{
      ZapiszWartosciDoRejestru(cbBaza, "Baza");
		}

		private void cbUzytkownik_Leave(object sender, EventArgs e)
		{
      ZapiszWartosciDoRejestru(cbUzytkownik, "Uzytkownik");
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Enter in the password or user field confirms the dialog the same way as the OK button.
		/// </summary>
		private void tbHaslo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Setting DialogResult on a form shown modally closes it with that result, the same
			// way btnOK's DialogResult does.
			if( e.KeyCode== Keys.Enter )
				this.DialogResult = DialogResult.OK;
		}

		private void cbUzytkownik_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Enter )
				this.DialogResult = DialogResult.OK;		
		}

		protected override void OnLoad(EventArgs e)
		{
			// Running base.OnLoad first lets any Load handlers finish before focus is moved.
			base.OnLoad (e);
      // Focus is set after base.OnLoad so the form's controls are ready to receive it.
      SelectControl();
		}
		#endregion

	}
}
