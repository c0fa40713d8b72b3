/*
 * Shows, edits or adds one row of the W_OPCJE_LISTA table through a data adapter wired to stored
 * procedures. On load, the AKCJA and ID_OPCJI parameters pick a mode in Wybor. That method fills
 * the typed dataset or adds a blank row, then leaves row 0 in edit mode. The three text boxes are
 * bound to that row's INDEKS, AKCJA and NAZWA columns. OK ends the edit, checks the fields and
 * asks before sending changes through the adapter; Cancel asks before closing unless the dialog is
 * in view mode.
 */
namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	
	using GalleLio.Windows.Forms;

	/// <summary>
	/// Dialog for one toolbar option; reads the ID_OPCJI and AKCJA parameters on load to choose
	/// view, edit or add mode.
	/// </summary>
	public class FormOpcjeSzczegoly : GalleLio.Windows.Forms.KForm
	{
		private GalleLio.Windows.Forms.KPanel pnDolny;
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KButton btnOk;
		private GalleLio.Windows.Forms.KButton btnAnuluj;
		private GalleLio.Windows.Forms.KLabel kLabel1;
		private GalleLio.Windows.Forms.KLabel kLabel2;
		private GalleLio.Windows.Forms.KLabel kLabel3;
		private GalleLio.Windows.Forms.KTextBox tbNazwa;
		private GalleLio.Windows.Forms.KTextBox tbNazwaAkcji;
		private GalleLio.Windows.Forms.KTextBox tbIndex;
		private System.Data.SqlClient.SqlConnection conn;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.DataSets.DsOpcje dsOpcje;
		private System.Windows.Forms.ImageList ilOpcje;
		private System.Data.SqlClient.SqlDataAdapter daOpcje;
		private System.Windows.Forms.ErrorProvider epOpcje;
		/// <summary>
		/// Set only in add mode. It holds the string form of the generated Guid that is also
		/// published as the ID_OPCJI parameter.
		/// </summary>
		private string idOpcji;
		private System.ComponentModel.IContainer components = null;

		public FormOpcjeSzczegoly(System.Data.SqlClient.SqlConnection conn) : base(conn)
		{
			InitializeComponent();
		}


		/// <summary>
		/// In view and edit modes, id must parse as a Guid, or new Guid(id) throws. An action that
		/// matches no case still reaches the BeginEdit at the end.
		/// </summary>
		private void Wybor(string id, GalleLio.Forms.AkcjaOtwierania akcjaOtwiera)
		{
		    switch(akcjaOtwiera)
		    {
		        case GalleLio.Forms.AkcjaOtwierania.actPrzegladaj:
					daOpcje.SelectCommand.Parameters["@P_ID_OPCJI"].Value = new Guid(id);
					daOpcje.Fill(dsOpcje);
					GalleLio.Forms.UstawDoPrzegladaj(pnGlowny);
				    break;
		        case GalleLio.Forms.AkcjaOtwierania.actEdytuj:
					daOpcje.SelectCommand.Parameters["@P_ID_OPCJI"].Value= new Guid(id);
					daOpcje.Fill(dsOpcje);
					GalleLio.Forms.KolorujWymagane(pnGlowny);
				    break;
		        // The ID_OPCJI parameter is ignored here. A fresh Guid replaces it, so the list
		        // reads back the id of the new option.
		        case GalleLio.Forms.AkcjaOtwierania.actDodaj:
                    idOpcji = Guid.NewGuid().ToString();
                    UstawParametr("ID_OPCJI",idOpcji);
					// In add mode the select parameter is set but Fill is never called, so the
					// table holds only the row added below.
					daOpcje.SelectCommand.Parameters["@P_ID_OPCJI"].Value=new Guid(idOpcji);
					// Empty strings make the bound boxes start blank. Rows.Add marks the row
					// Added, so Update runs the insert command.
					DataRow nowyWiersz=dsOpcje.W_OPCJE_LISTA.NewRow();
					nowyWiersz["ID_OPCJI"]=new Guid(idOpcji);
					nowyWiersz["NAZWA"]="";
                    nowyWiersz["AKCJA"]="";
					nowyWiersz["INDEKS"]="";
					dsOpcje.W_OPCJE_LISTA.Rows.Add(nowyWiersz);
					GalleLio.Forms.KolorujWymagane(pnGlowny);
				    break;
		    }
			
			// Holds binding edits on row 0 until EndEdit in btnOk_Click. If Fill returned no row,
			// Rows[0] throws.
			dsOpcje.W_OPCJE_LISTA.Rows[0].BeginEdit();
        }


    	/// <summary>
    	/// Clears the icons on all three boxes, so icons from an earlier failed check do not remain
    	/// once a field has been filled in.
    	/// </summary>
    	private void UsunIkonkiBledow()
		{
            epOpcje.SetError(tbNazwaAkcji, "");
			epOpcje.SetError(tbNazwa, "");
			epOpcje.SetError(tbIndex, "");
		}


		/// <summary>
		/// Checks all three fields without stopping early, so every empty one gets an icon. Only an
		/// empty string fails; spaces pass.
		/// </summary>
		private bool SprawdzCzyWpisane()
		{
			bool wynik=true;
            UsunIkonkiBledow();
			if(tbIndex.Text=="")
			{
				epOpcje.SetError(tbIndex,"nie wprowadziłeś żadnego znaku");
				wynik=false;
			}
			if(tbNazwa.Text=="")
			{
				epOpcje.SetError(tbNazwa,"nie wprowadziłeś żadnego znaku");
				wynik=false; 
			}
			if(tbNazwaAkcji.Text=="")
			{
				epOpcje.SetError(tbNazwaAkcji,"nie wprowadziłeś żadnego znaku");
				wynik=false; 
			}
			return wynik;
		}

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOpcjeSzczegoly));
			this.pnDolny = new GalleLio.Windows.Forms.KPanel();
			this.btnAnuluj = new GalleLio.Windows.Forms.KButton();
			this.ilOpcje = new System.Windows.Forms.ImageList(this.components);
			this.btnOk = new GalleLio.Windows.Forms.KButton();
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
			this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
			this.tbNazwa = new GalleLio.Windows.Forms.KTextBox();
			this.dsOpcje = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.DataSets.DsOpcje();
			this.tbNazwaAkcji = new GalleLio.Windows.Forms.KTextBox();
			this.tbIndex = new GalleLio.Windows.Forms.KTextBox();
			this.daOpcje = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.epOpcje = new System.Windows.Forms.ErrorProvider();
			this.pnDolny.SuspendLayout();
			this.pnGlowny.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsOpcje)).BeginInit();
			this.SuspendLayout();
			// 
			// pnDolny
			// 
			this.pnDolny.Controls.Add(this.btnAnuluj);
			this.pnDolny.Controls.Add(this.btnOk);
			this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnDolny.Location = new System.Drawing.Point(0, 119);
			this.pnDolny.Name = "pnDolny";
			this.pnDolny.Size = new System.Drawing.Size(328, 40);
			this.pnDolny.TabIndex = 1;
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAnuluj.ImageIndex = 1;
			this.btnAnuluj.ImageList = this.ilOpcje;
			this.btnAnuluj.Location = new System.Drawing.Point(128, 8);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
			this.btnAnuluj.TabIndex = 1;
			this.btnAnuluj.Text = "&Anuluj";
			this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
			// 
			// ilOpcje
			// 
			this.ilOpcje.ImageSize = new System.Drawing.Size(16, 16);
			this.ilOpcje.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOpcje.ImageStream")));
			this.ilOpcje.TransparentColor = System.Drawing.Color.White;
			// 
			// btnOk
			// 
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOk.ImageIndex = 0;
			this.btnOk.ImageList = this.ilOpcje;
			this.btnOk.Location = new System.Drawing.Point(224, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(90, 25);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "&OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// pnGlowny
			// 
			this.pnGlowny.Controls.Add(this.kLabel3);
			this.pnGlowny.Controls.Add(this.kLabel2);
			this.pnGlowny.Controls.Add(this.kLabel1);
			this.pnGlowny.Controls.Add(this.tbNazwa);
			this.pnGlowny.Controls.Add(this.tbNazwaAkcji);
			this.pnGlowny.Controls.Add(this.tbIndex);
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(328, 119);
			this.pnGlowny.TabIndex = 0;
			// 
			// kLabel3
			// 
			this.kLabel3.AutoSize = true;
			this.kLabel3.Location = new System.Drawing.Point(16, 72);
			this.kLabel3.Name = "kLabel3";
			this.kLabel3.Size = new System.Drawing.Size(65, 16);
			this.kLabel3.TabIndex = 5;
			this.kLabel3.Text = "&Nazwa opcji";
			// 
			// kLabel2
			// 
			this.kLabel2.AutoSize = true;
			this.kLabel2.Location = new System.Drawing.Point(96, 16);
			this.kLabel2.Name = "kLabel2";
			this.kLabel2.Size = new System.Drawing.Size(65, 16);
			this.kLabel2.TabIndex = 4;
			this.kLabel2.Text = "Nazwa a&kcji";
			// 
			// kLabel1
			// 
			this.kLabel1.AutoSize = true;
			this.kLabel1.Location = new System.Drawing.Point(16, 16);
			this.kLabel1.Name = "kLabel1";
			this.kLabel1.Size = new System.Drawing.Size(32, 16);
			this.kLabel1.TabIndex = 3;
			this.kLabel1.Text = "&Index";
			// 
			// tbNazwa
			// 
			this.tbNazwa.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tbNazwa.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsOpcje, "W_OPCJE_LISTA.NAZWA"));
			this.tbNazwa.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tbNazwa.Location = new System.Drawing.Point(16, 91);
			this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Required = false;
			this.tbNazwa.Size = new System.Drawing.Size(296, 20);
			this.tbNazwa.TabIndex = 2;
			this.tbNazwa.Text = "";
			// 
			// dsOpcje
			// 
			this.dsOpcje.DataSetName = "DsOpcje";
			this.dsOpcje.Locale = new System.Globalization.CultureInfo("pl-PL");
			// 
			// tbNazwaAkcji
			// 
			this.tbNazwaAkcji.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tbNazwaAkcji.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsOpcje, "W_OPCJE_LISTA.AKCJA"));
			this.tbNazwaAkcji.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tbNazwaAkcji.Location = new System.Drawing.Point(96, 35);
			this.tbNazwaAkcji.Name = "tbNazwaAkcji";
            this.tbNazwaAkcji.Required = false;
			this.tbNazwaAkcji.Size = new System.Drawing.Size(216, 20);
			this.tbNazwaAkcji.TabIndex = 1;
			this.tbNazwaAkcji.Text = "";
			// 
			// tbIndex
			// 
			this.tbIndex.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tbIndex.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsOpcje, "W_OPCJE_LISTA.INDEKS"));
			this.tbIndex.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tbIndex.Location = new System.Drawing.Point(16, 35);
			this.tbIndex.Name = "tbIndex";
            this.tbIndex.Required = false;
			this.tbIndex.Size = new System.Drawing.Size(56, 20);
			this.tbIndex.TabIndex = 0;
			this.tbIndex.Text = "";
			// 
			// daOpcje
			// 
			this.daOpcje.InsertCommand = this.sqlInsertCommand1;
			this.daOpcje.SelectCommand = this.sqlSelectCommand1;
			this.daOpcje.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "W_OPCJE_LISTA", new System.Data.Common.DataColumnMapping[] {
                                                                                                                               new System.Data.Common.DataColumnMapping("ID_OPCJI", "ID_OPCJI"),
                                                                                                                               new System.Data.Common.DataColumnMapping("NAZWA", "NAZWA"),
                                                                                                                               new System.Data.Common.DataColumnMapping("INDEKS", "INDEKS"),
                                                                                                                               new System.Data.Common.DataColumnMapping("AKCJA", "AKCJA")})});
			this.daOpcje.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[W_OPCJE_EDYCJA]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.conn;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPCJI"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 100, "NAZWA"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKCJA", System.Data.SqlDbType.VarChar, 100, "AKCJA"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_INDEKS", System.Data.SqlDbType.VarChar, 20, "INDEKS"));
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=sa;data source=dbserver.example;persist sec" +
				"urity info=False;initial catalog=WZORAPLIKACJI_NET";
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "[W_OPCJE_LISTA]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.conn;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[W_OPCJE_EDYCJA]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.conn;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPCJI"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 100, "NAZWA"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKCJA", System.Data.SqlDbType.VarChar, 100, "AKCJA"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_INDEKS", System.Data.SqlDbType.VarChar, 20, "INDEKS"));
			// 
			// epOpcje
			// 
			this.epOpcje.ContainerControl = this;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(328, 159);
			this.Controls.Add(this.pnGlowny);
			this.Controls.Add(this.pnDolny);
			this.MinimumSize = new System.Drawing.Size(336, 186);
			this.Name = "FormOpcjeSzczegoly";
			this.Text = "Opcja";
			this.Load += new System.EventHandler(this.FormOpcjeSzczegoly_Load);
			this.pnDolny.ResumeLayout(false);
			this.pnGlowny.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsOpcje)).EndInit();
			this.ResumeLayout(false);

		}
		#region Zdarzenia Formy

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// EndEdit must come before GetChanges, or pending edits are not counted as changes.
			dsOpcje.W_OPCJE_LISTA.Rows[0].EndEdit();
			DataSet dataChangesSet=dsOpcje.GetChanges();
			// Null means nothing changed: the click does nothing and the dialog stays open.
			if(dataChangesSet!=null)
			{
				// Validation runs before the question, so the prompt only appears when all three
				// fields are filled. On failure or "No", row 0 goes back into edit mode.
				if(SprawdzCzyWpisane()==true && GalleLio.Windows.Forms.OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany?",
						"",GalleLio.Windows.Forms.OknoKomunikatu.Rodzaj.Pytanie)==DialogResult.Yes)
				{
					try
					{
						// Update gets only the copy of changed rows, so row 0 itself stays marked
						// as changed until the AcceptChanges call after it.
						daOpcje.Update(dataChangesSet);
						// Marks row 0 unchanged. It runs only after Update succeeds, because an
						// exception skips it and leaves the changes pending.
						dsOpcje.AcceptChanges();
					}
					catch(System.Data.SqlClient.SqlException wyjatek)
					{
						GalleLio.Windows.Forms.OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)", "" +wyjatek.Procedure+"\n\n"+wyjatek.Message+"\n"+this.ToString()+"" ,GalleLio.Windows.Forms.OknoKomunikatu.Rodzaj.Blad);
						// A failed save keeps the dialog open with the row unsaved.
						dsOpcje.W_OPCJE_LISTA.Rows[0].BeginEdit();
						return;
					}
					this.Close();
				}
				else dsOpcje.W_OPCJE_LISTA.Rows[0].BeginEdit();
			}
		}

		private void btnAnuluj_Click(object sender, System.EventArgs e)
		{
			// The AKCJA parameter is cast straight to the enum, so it must hold an AkcjaOtwierania
			// value. View mode closes at once without the question.
			if(((GalleLio.Forms.AkcjaOtwierania)this.OdczytajParametr("AKCJA"))==GalleLio.Forms.AkcjaOtwierania.actPrzegladaj)
			{
				this.Close();
				return;
			}
			// Only "Yes" closes, and nothing is saved. Any other answer keeps the dialog open.
			DialogResult wynikDialogu=GalleLio.Windows.Forms.OknoKomunikatu.Wyswietl("Chcesz zrezygnować z wprowadzonych zmian?",
				"",GalleLio.Windows.Forms.OknoKomunikatu.Rodzaj.Pytanie);
			if(wynikDialogu==DialogResult.Yes)
			{
				this.Close();
			}
		}
		#endregion

		/// <summary>
		/// Runs after InitializeComponent has set up the bindings, so the row that Wybor fills or
		/// adds shows in the text boxes.
		/// </summary>
		private void FormOpcjeSzczegoly_Load(object sender, System.EventArgs e)
		{
			// ID_OPCJI must be non-null even in add mode, or ToString throws.
			Wybor(this.OdczytajParametr("ID_OPCJI").ToString(), ((GalleLio.Forms.AkcjaOtwierania)this.OdczytajParametr("AKCJA")));
		}
	}
}
