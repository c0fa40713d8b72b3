/*
 * A dialog for editing one line of ini-style text, either a "name=value" entry or a "[name]"
 * section header, and for encrypting or decrypting the value in place. The caller passes the line,
 * algorithm and password to the constructor and sets NazwaSekcji before the form is shown.
 * FormEdytuj_Load then splits the line into the two fields and lays the form out for the chosen
 * mode. The Szyfruj and Odszyfruj buttons run the value through a new Szyfrowanie built from the
 * stored password and algorithm. After OK, the caller reads the rebuilt line from Dane.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalleLio.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace KOLKaP_Admin
{
	/// <summary>
	/// Modal editor whose result is read through Dane once DialogResult is OK.
	/// </summary>
	public class FormSzyfrowanieSzczegoly : System.Windows.Forms.Form
	{
		private GalleLio.Windows.Forms.KPanel pnDolny;
		private DevExpress.XtraEditors.SimpleButton sbAnuluj;
		private System.Windows.Forms.ImageList imageList;
		private GalleLio.Windows.Forms.KLabel kLabel1;
		private DevExpress.XtraEditors.TextEdit teNazwa;
		private GalleLio.Windows.Forms.KLabel kLabel2;
		private DevExpress.XtraEditors.TextEdit teWartosc;
		private DevExpress.XtraEditors.SimpleButton sbOdszyfruj;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider epSzyfrowanieSzczegoly;
		/// <summary>
		/// Given both to each Szyfrowanie built on a button click and to its Encoding or Decoding
		/// call, so the two always agree.
		/// </summary>
		private Szyfrowanie.AlgorytmySzyfrowania algorytm;
		private DevExpress.XtraEditors.SimpleButton sbSzyfruj;
		private DevExpress.XtraEditors.SimpleButton sbOk;
		private string haslo = "";
		/// <summary>
		/// Read by FormEdytuj_Load to choose the layout and by Dane to choose the output format, so
		/// it has to be set before the form loads.
		/// </summary>
		private bool nazwaSekcji = false;
		private string dane = "";
		/// <summary>
		/// poprawneHaslo only turns the encrypt and decrypt buttons on or off; the password is
		/// stored either way.
		/// </summary>
		public FormSzyfrowanieSzczegoly( string dane, Szyfrowanie.AlgorytmySzyfrowania algorytm, string haslo, bool poprawneHaslo )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.algorytm = algorytm;
			this.haslo = haslo;
			this.dane = dane;
			if( poprawneHaslo )
			{
				this.sbOdszyfruj.Enabled = true;
				this.sbSzyfruj.Enabled = true;
			}
			else
			{
				this.sbOdszyfruj.Enabled = false;
				this.sbSzyfruj.Enabled = false;
			}
		}
		public string Dane
		{
			// Rebuilds the line from the fields: Nazwa "port" and Wartosc "80" give "port=80",
			// section name "Main" gives "[Main]", and empty fields give "".
			get
			{
				// jesli to jest nazwa sekcji, to trzeba zwrocic jej nazwe w nawiasach kwadratowych
				if( !nazwaSekcji )
				{
					if( teNazwa.Text == "" && teWartosc.Text == "" )
						return "";
					else
						return teNazwa.Text + "=" + teWartosc.Text;
				}
				else
				{
					if( teNazwa.Text == "" )
						return "";
					else
						return "["+teNazwa.Text+"]";
				}
			}
		}
		/// <summary>
		/// Write-only switch for section-header mode; it has no effect on layout unless set before
		/// Load runs.
		/// </summary>
		public bool NazwaSekcji{ set{ nazwaSekcji = value; } }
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSzyfrowanieSzczegoly));
			this.pnDolny = new GalleLio.Windows.Forms.KPanel();
			this.sbAnuluj = new DevExpress.XtraEditors.SimpleButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.sbOk = new DevExpress.XtraEditors.SimpleButton();
			this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
			this.teNazwa = new DevExpress.XtraEditors.TextEdit();
			this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
			this.teWartosc = new DevExpress.XtraEditors.TextEdit();
			this.sbSzyfruj = new DevExpress.XtraEditors.SimpleButton();
			this.sbOdszyfruj = new DevExpress.XtraEditors.SimpleButton();
			this.epSzyfrowanieSzczegoly = new System.Windows.Forms.ErrorProvider();
			this.pnDolny.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teNazwa.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teWartosc.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnDolny
			// 
			this.pnDolny.Controls.Add(this.sbAnuluj);
			this.pnDolny.Controls.Add(this.sbOk);
			this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnDolny.Location = new System.Drawing.Point(0, 70);
			this.pnDolny.Name = "pnDolny";
			this.pnDolny.Size = new System.Drawing.Size(440, 40);
			this.pnDolny.TabIndex = 0;
			// 
			// sbAnuluj
			// 
			this.sbAnuluj.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.sbAnuluj.ImageIndex = 0;
			this.sbAnuluj.ImageList = this.imageList;
			this.sbAnuluj.Location = new System.Drawing.Point(344, 8);
			this.sbAnuluj.Name = "sbAnuluj";
			this.sbAnuluj.Size = new System.Drawing.Size(90, 24);
			this.sbAnuluj.TabIndex = 1;
			this.sbAnuluj.Text = "&Anuluj";
			this.sbAnuluj.Click += new System.EventHandler(this.sbAnuluj_Click);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			// 
			// sbOk
			// 
			this.sbOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.sbOk.ImageIndex = 1;
			this.sbOk.ImageList = this.imageList;
			this.sbOk.Location = new System.Drawing.Point(248, 8);
			this.sbOk.Name = "sbOk";
			this.sbOk.Size = new System.Drawing.Size(90, 24);
			this.sbOk.TabIndex = 0;
			this.sbOk.Text = "&Ok";
			this.sbOk.Click += new System.EventHandler(this.sbOk_Click);
			// 
			// kLabel1
			// 
			this.kLabel1.Location = new System.Drawing.Point(8, 8);
			this.kLabel1.Name = "kLabel1";
			this.kLabel1.Size = new System.Drawing.Size(56, 23);
			this.kLabel1.TabIndex = 1;
			this.kLabel1.Text = "Nazwa";
			this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// teNazwa
			// 
			this.teNazwa.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.teNazwa.EditValue = "";
			this.teNazwa.Location = new System.Drawing.Point(72, 8);
			this.teNazwa.Name = "teNazwa";
			this.teNazwa.Size = new System.Drawing.Size(256, 20);
			this.teNazwa.TabIndex = 2;
			// 
			// kLabel2
			// 
			this.kLabel2.Location = new System.Drawing.Point(0, 40);
			this.kLabel2.Name = "kLabel2";
			this.kLabel2.Size = new System.Drawing.Size(64, 23);
			this.kLabel2.TabIndex = 3;
			this.kLabel2.Text = "Wartość";
			this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// teWartosc
			// 
			this.teWartosc.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.teWartosc.EditValue = "";
			this.teWartosc.Location = new System.Drawing.Point(72, 40);
			this.teWartosc.Name = "teWartosc";
			this.teWartosc.Size = new System.Drawing.Size(256, 20);
			this.teWartosc.TabIndex = 4;
			// 
			// sbSzyfruj
			// 
			this.sbSzyfruj.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.sbSzyfruj.ImageIndex = 2;
			this.sbSzyfruj.ImageList = this.imageList;
			this.sbSzyfruj.Location = new System.Drawing.Point(344, 8);
			this.sbSzyfruj.Name = "sbSzyfruj";
			this.sbSzyfruj.Size = new System.Drawing.Size(90, 24);
			this.sbSzyfruj.TabIndex = 5;
			this.sbSzyfruj.Text = "&Szyfruj";
			this.sbSzyfruj.Click += new System.EventHandler(this.sbSzyfruj_Click);
			// 
			// sbOdszyfruj
			// 
			this.sbOdszyfruj.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.sbOdszyfruj.ImageIndex = 3;
			this.sbOdszyfruj.ImageList = this.imageList;
			this.sbOdszyfruj.Location = new System.Drawing.Point(344, 40);
			this.sbOdszyfruj.Name = "sbOdszyfruj";
			this.sbOdszyfruj.Size = new System.Drawing.Size(90, 24);
			this.sbOdszyfruj.TabIndex = 6;
			this.sbOdszyfruj.Text = "&Odszyfruj";
			this.sbOdszyfruj.Click += new System.EventHandler(this.sbOdszyfruj_Click);
			// 
			// epSzyfrowanieSzczegoly
			// 
			this.epSzyfrowanieSzczegoly.ContainerControl = this;
			// 
			// FormSzyfrowanieSzczegoly
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 110);
			this.Controls.Add(this.sbOdszyfruj);
			this.Controls.Add(this.sbSzyfruj);
			this.Controls.Add(this.teWartosc);
			this.Controls.Add(this.kLabel2);
			this.Controls.Add(this.teNazwa);
			this.Controls.Add(this.kLabel1);
			this.Controls.Add(this.pnDolny);
			this.MinimumSize = new System.Drawing.Size(448, 144);
			this.Name = "FormSzyfrowanieSzczegoly";
			this.Text = "Ini";
			this.Load += new System.EventHandler(this.FormEdytuj_Load);
			this.pnDolny.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.teNazwa.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teWartosc.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Split with a count of 2 cuts only at the first '=', so "a=b=c" gives Nazwa "a" and
		/// Wartosc "b=c". A line without '=' yields one part, which goes into Wartosc in entry
		/// mode, or into Nazwa with the brackets removed in section mode ("[Main]" becomes "Main").
		/// </summary>
		private void FormEdytuj_Load(object sender, System.EventArgs e)
		{
			Regex r;
			// szukaj w nazwie sekcji znaku rowna sie
			r = new Regex("=");// jesli chcemy miec wiecej podzialow, to zmienic 2 na jakas big liczbe, lub np -1
			string[] nazwa=r.Split(dane,2);

			if( nazwa.Length == 1 )
			{
				// jesli to jest edycja nazwy sekcji, to przypisanie do kontrolki TextBox nazwy sekcji
				if( !nazwaSekcji )
					teWartosc.Text = nazwa[0];
				else
					teNazwa.Text = nazwa[0].Replace("[","").Replace("]","");
			}
			else
			{
				teNazwa.Text = nazwa[0];
				teWartosc.Text = nazwa[1];
			}

			// Puts the caret at the start with nothing selected.
			teNazwa.Select(0,0);
			teWartosc.BackColor = GalleLio.Colors.KolorPolaWymaganego;
			teNazwa.BackColor = GalleLio.Colors.KolorPolaWymaganego;

			//Visible = false lub true zalezy od tego czy edytujemy nazwe sekcji, czy wartosc z danej sekcji
			this.sbOdszyfruj.Visible = !nazwaSekcji;
			this.sbSzyfruj.Visible = !nazwaSekcji;
			teWartosc.Visible = !nazwaSekcji;
			kLabel2.Visible = !nazwaSekcji;

			// In section mode the value field and the crypto buttons are hidden, so the name box
			// is widened and the form shrunk to match.
			if( nazwaSekcji )
			{
				System.Drawing.Size nowySize = new Size(346,20);
				teNazwa.Size = nowySize;

				System.Drawing.Size rozmiar = new Size(358,104);
				MinimumSize = rozmiar;
				Size = rozmiar;
			}
		}

		/// <summary>
		/// Old errors are cleared first so that a fixed field loses its mark. In entry mode, if
		/// either field is empty both fields are marked; in section mode only the name is required.
		/// </summary>
		private void sbOk_Click(object sender, System.EventArgs e)
		{
			// zabezpieczenie jesli nie podalismy jakiegokolwiek parametru
			
			if( !nazwaSekcji )
			{
				epSzyfrowanieSzczegoly.SetError(teWartosc,"");
				epSzyfrowanieSzczegoly.SetError(teNazwa,"");
				if( teWartosc.Text == "" || teNazwa.Text == "" )
				{
					epSzyfrowanieSzczegoly.SetError(teWartosc,"Pole WARTOŚĆ nie może być puste");
					epSzyfrowanieSzczegoly.SetError(teNazwa,"Pole NAZWA nie może być puste");
				}
				else
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			else
			{
				epSzyfrowanieSzczegoly.SetError(teNazwa,"");
				if( teNazwa.Text == "")
					epSzyfrowanieSzczegoly.SetError(teNazwa,"Pole NAZWA nie może być puste");
				else
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		/// <summary>
		/// Replaces the value text with its encrypted form; only CryptographicException is caught,
		/// so other exceptions from Szyfrowanie propagate.
		/// </summary>
		private void sbSzyfruj_Click(object sender, System.EventArgs e)
		{
			try
			{
				//#######   Encrypting data with selected algorithm
				Szyfrowanie sz = new Szyfrowanie(this.haslo,this.algorytm);
				teWartosc.Text = sz.Encoding(teWartosc.Text,algorytm);
			}
			catch( CryptographicException ex)
			{
				MessageBox.Show("Bład podczas szyfrowania!\r\n"+ex.Message,"",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reverse of sbSzyfruj_Click: the value text is replaced with its decrypted form, and a
		/// CryptographicException is shown as an information message rather than an error.
		/// </summary>
		private void sbOdszyfruj_Click(object sender, System.EventArgs e)
		{
			//############# Decrypting data with selected algorithm
			try
			{
				Szyfrowanie sz = new Szyfrowanie(this.haslo,this.algorytm);
				teWartosc.Text = sz.Decoding(teWartosc.Text,algorytm);
			}
			catch(CryptographicException ex)
			{
				MessageBox.Show("Dane nie są zaszyfrowane lub wybrano zły algorytm.\r\n"+ex.Message,"",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Cancel leaves Dane unread by convention, since the caller sees DialogResult.Cancel.
		/// </summary>
		private void sbAnuluj_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

	}
}
