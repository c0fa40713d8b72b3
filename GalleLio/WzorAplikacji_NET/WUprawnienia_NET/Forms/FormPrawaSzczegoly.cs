/*
 * Shows, edits or creates one entry in the W_PRAWA_DRZEWO table, chosen by the AKCJA parameter. On
 * Load, Wyswietl either fills the one-row table through the W_PRAWA_DRZEWO stored procedure (view
 * and edit) or adds a blank row through NowyWiersz (add). It then sizes the form to the visible
 * default-rights panels and opens an edit on row 0. The text boxes are bound to that row, while
 * the five checkboxes are read only on OK, turned into 'T'/'N' by ZwrocTN and put into the insert
 * or update parameters. actOk_OnExecute ends the edit, checks the required fields, asks for
 * confirmation and saves through daPrawaSzczegoly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using GalleLio.Actions;
using GalleLio.Windows.Forms;
using static GalleLio.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	/// <summary>
	/// Okno szczegolow prawa.
	/// </summary>
	public class FormPrawaSzczegoly : GalleLio.Windows.Forms.KForm
	{
		private GalleLio.Windows.Forms.KPanel pnDolny;
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KPanel pnObowiazkowy;
		private GalleLio.Windows.Forms.KTextBox tbNazwa;
		private KTextBox tbKlucz;
		private GalleLio.Windows.Forms.KTextBox tbOpis;
		private GalleLio.Windows.Forms.KLabel kLabel1;
		private GalleLio.Windows.Forms.KLabel kLabel2;
		private GalleLio.Windows.Forms.KLabel kLabel3;
		private GalleLio.Actions.KActionList alPrawaSzczegoly;
		private GalleLio.Actions.KAction actOk;
		private GalleLio.Actions.KAction actAnuluj;
		private System.Windows.Forms.ImageList ilPrawaSzczegoly;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlConnection sqlConnection1;
		private System.Data.DataSet dsPrawaSzczegoly;
		private System.Data.DataTable W_PRAWA_DRZEWO;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.SqlClient.SqlCommand sqlCommand1;
		private System.Data.SqlClient.SqlCommand sqlCommand2;
		private GalleLio.Windows.Forms.KButton btnOk;
		private GalleLio.Windows.Forms.KButton btnAnuluj;
		private System.Data.SqlClient.SqlDataAdapter daPrawaSzczegoly;
		private System.Windows.Forms.ErrorProvider epPrawa;
		private GalleLio.Windows.Forms.KPanel pnPrawaTabeli;
		private GalleLio.Windows.Forms.KCheckBox cbUsuwanie;
		private GalleLio.Windows.Forms.KCheckBox cbDodawanie;
		private GalleLio.Windows.Forms.KCheckBox cbZmiana;
		private GalleLio.Windows.Forms.KCheckBox cbOdczyt;
		private GalleLio.Windows.Forms.KPanel pnPrawaOpcji;
		private GalleLio.Windows.Forms.KCheckBox cbWykonanie;
		private KGroupBox gbDomyslnePrawa;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Wyswietl runs from the Load handler, so the parameters read through OdczytajParametr
		/// must be available before the form is shown.
		/// </summary>
		public FormPrawaSzczegoly (SqlConnection conn) : base(conn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();
		}

		//********************************** Funkcje zwiazane z wyswietlaniem operacji

		private void Wyswietl ()
		{
			// The caller must supply the AKCJA parameter, plus ID_OPERACJI for view, edit and
			// every new type except 'G', and TYP for new entries.
			switch ((AkcjaOtwierania)OdczytajParametr("AKCJA"))
			{
				// View mode loads the entry by id and hides the default-rights group, so the
				// height rule below gives 300.
				case AkcjaOtwierania.actPrzegladaj :
					daPrawaSzczegoly.SelectCommand.Parameters["@P_ID_OPERACJI"].Value = 
							new Guid (OdczytajParametr("ID_OPERACJI").ToString ());
					daPrawaSzczegoly.Fill (dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"]);
					gbDomyslnePrawa.Visible = false;
					UstawDoPrzegladaj (pnObowiazkowy);
					break;
				// Edit mode loads the same way but keeps the fields editable. The default-rights
				// group is hidden here as well.
				case AkcjaOtwierania.actEdytuj :
					daPrawaSzczegoly.SelectCommand.Parameters["@P_ID_OPERACJI"].Value = 
							new Guid (OdczytajParametr("ID_OPERACJI").ToString ());
					daPrawaSzczegoly.Fill (dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"]);
					gbDomyslnePrawa.Visible = false;
					break;
				case AkcjaOtwierania.actDodaj:
					// The row is added before the type switch, so Rows[0] exists when BeginEdit
					// runs at the end of this method.
					NowyWiersz ((char)OdczytajParametr("TYP"));
					switch ((char)OdczytajParametr("TYP"))
					{
						// Groups take no default rights. Tables show only read, change, add and
						// delete, and options show only execute.
						case 'G' : { gbDomyslnePrawa.Visible = false; break; }
						case 'P' : { gbDomyslnePrawa.Visible = false; break; }
						case 'T' : { pnPrawaOpcji.Visible = false;    break; }
						case 'O' : { pnPrawaTabeli.Visible = false;   break; }
					}
					break;
			}
			// The form height follows the visible default-rights panels. For example, 'T' gives 20
			// + 66 = 86 and a form height of 386, 'O' gives 20 + 20 = 40 and 340, and a hidden
			// group gives 300.
			if (!gbDomyslnePrawa.Visible)
				gbDomyslnePrawa.Height = 0;
			else
			{
				gbDomyslnePrawa.Height = 20;
				if (pnPrawaTabeli.Visible) gbDomyslnePrawa.Height += pnPrawaTabeli.Height;
				if (pnPrawaOpcji.Visible) gbDomyslnePrawa.Height +=  pnPrawaOpcji.Height;
			}
			Height = 300 + gbDomyslnePrawa.Height;
			// The width stays at the designer's minimum of 328, and only the minimum height
			// changes.
			System.Drawing.Size rozmiar = new System.Drawing.Size(MinimumSize.Width, Height);
			// Raising MinimumSize to the computed height keeps the user from shrinking the form
			// below its content.
			MinimumSize = rozmiar;
			// View mode skips the colouring of required fields and the row edit, because nothing
			// there can be changed.
			if ((AkcjaOtwierania)OdczytajParametr("AKCJA")!=AkcjaOtwierania.actPrzegladaj)
			{
				KolorujWymagane(this);
				// This assumes Rows[0] exists. In view and edit mode the Fill above must return at
				// least one row, or this line throws.
				dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].Rows[0].BeginEdit();
			}
		}
		
		/// <summary>
		/// In add mode the table starts empty, so the row built here becomes Rows[0], the only row
		/// the rest of the form reads and saves.
		/// </summary>
		private void NowyWiersz (char typ)
		{
			// The new entry's id is made on the client and reaches the stored procedure through
			// @P_ID_OPERACJI.
			string id_operacji = System.Guid.NewGuid ().ToString();
			DataRow row = dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].NewRow ();
			// A root group ('G') has no parent, so ID_OPERACJI_NADRZ is DBNull; every other type
			// needs the ID_OPERACJI parameter to hold a valid Guid string, or the Guid constructor
			// throws.
			if (typ == 'G')
				row["ID_OPERACJI_NADRZ"] = System.DBNull.Value;
			else
				row["ID_OPERACJI_NADRZ"] = new Guid (OdczytajParametr("ID_OPERACJI").ToString ());
			// Type 'P' is stored as 'G', but unlike 'G' it keeps the parent id read above, so it
			// creates a group nested under an existing entry instead of a root group.
			if (typ == 'P') typ = 'G';
			row["ID_OPERACJI"	] = new Guid(id_operacji);
			// TYP has no DataType set, so it is a string column and takes the char as a
			// one-character string, matching the VarChar(1) @P_TYP.
			row["TYP"			] = typ;
			// KLUCZ and NAZWA do not allow DBNull, so they start as empty strings.
			// SprawdzCzyWpisane rejects them on OK if they are still empty.
			row["KLUCZ"			] = "";
			row["NAZWA"			] = "";
			row["OPIS"			] = "";
			dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].Rows.Add(row);
			// The checkboxes are not bound to the row, so they are reset by hand for each new
			// entry.
			cbOdczyt.Checked = false;
			cbZmiana.Checked = false;
			cbDodawanie.Checked = false;
			cbUsuwanie.Checked = false;
			cbWykonanie.Checked = false;
		}

		//********************************** Pomocnicze funkcje przycisku OK

		private string ZwrocTN(KCheckBox cb)
		{
			// Gives the same 'T'/'N' pair as the checkboxes' ValueChecked and ValueUnchecked,
			// which is the form the rights parameters expect.
			if (cb.Checked) return "T";
			else return "N";
		}
		
		private void UsunIkonkiBledow ()
		{
			// An empty message removes the error icon, so icons from an earlier failed OK go away
			// once the field is filled.
			epPrawa.SetError(tbKlucz, "");
			epPrawa.SetError(tbNazwa, "");
		}

		/// <summary>
		/// Sprawdza, czy pola obowiazkowe nie sa puste.
		/// </summary>
		/// <returns>Zwraca false, gdy znajdzie przynajmniej jedno puste.</returns>
		private bool SprawdzCzyWpisane ()
		{
			// Both fields are checked before returning, so each empty field gets its own icon.
			bool ret = true;
			UsunIkonkiBledow ();
			// Only a completely empty string is rejected, so a name made of spaces passes.
			if (tbNazwa.Text=="")
			{
				epPrawa.SetError(tbNazwa, "nie wprowadziłeś żadnego znaku");
				ret = false;
			}
			if (tbKlucz.Text=="")
			{
				epPrawa.SetError(tbKlucz, "nie wprowadziłeś żadnego znaku");
				ret = false;
			}
			return ret;
		}
		

		
						#region Windows Form Designer generated code
						/// <summary>
						/// Clean up any resources being used.
						/// </summary>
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

						/// <summary>
						/// Required method for Designer support - do not modify 
						/// the contents of this method with the code editor.
						/// </summary>
						private void InitializeComponent()
						{
							this.components = new System.ComponentModel.Container();
							System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPrawaSzczegoly));
							this.pnDolny = new GalleLio.Windows.Forms.KPanel();
							this.btnAnuluj = new GalleLio.Windows.Forms.KButton();
							this.ilPrawaSzczegoly = new System.Windows.Forms.ImageList(this.components);
							this.btnOk = new GalleLio.Windows.Forms.KButton();
							this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
							this.pnObowiazkowy = new GalleLio.Windows.Forms.KPanel();
							this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
							this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
							this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
							this.tbOpis = new GalleLio.Windows.Forms.KTextBox();
							this.dsPrawaSzczegoly = new System.Data.DataSet();
							this.W_PRAWA_DRZEWO = new System.Data.DataTable();
							this.dataColumn1 = new System.Data.DataColumn();
							this.dataColumn2 = new System.Data.DataColumn();
							this.dataColumn3 = new System.Data.DataColumn();
							this.dataColumn4 = new System.Data.DataColumn();
							this.dataColumn5 = new System.Data.DataColumn();
							this.dataColumn6 = new System.Data.DataColumn();
							this.tbKlucz = new GalleLio.Windows.Forms.KTextBox();
							this.tbNazwa = new GalleLio.Windows.Forms.KTextBox();
							this.alPrawaSzczegoly = new GalleLio.Actions.KActionList(this.components);
							this.actAnuluj = new GalleLio.Actions.KAction();
							this.actOk = new GalleLio.Actions.KAction();
							this.daPrawaSzczegoly = new System.Data.SqlClient.SqlDataAdapter();
							this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
							this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
							this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
							this.sqlCommand2 = new System.Data.SqlClient.SqlCommand();
							this.epPrawa = new System.Windows.Forms.ErrorProvider();
							this.gbDomyslnePrawa = new GalleLio.Windows.Forms.KGroupBox();
							this.pnPrawaTabeli = new GalleLio.Windows.Forms.KPanel();
							this.cbUsuwanie = new GalleLio.Windows.Forms.KCheckBox();
							this.cbDodawanie = new GalleLio.Windows.Forms.KCheckBox();
							this.cbZmiana = new GalleLio.Windows.Forms.KCheckBox();
							this.cbOdczyt = new GalleLio.Windows.Forms.KCheckBox();
							this.pnPrawaOpcji = new GalleLio.Windows.Forms.KPanel();
							this.cbWykonanie = new GalleLio.Windows.Forms.KCheckBox();
							this.pnDolny.SuspendLayout();
							this.pnGlowny.SuspendLayout();
							this.pnObowiazkowy.SuspendLayout();
							((System.ComponentModel.ISupportInitialize)(this.dsPrawaSzczegoly)).BeginInit();
							((System.ComponentModel.ISupportInitialize)(this.W_PRAWA_DRZEWO)).BeginInit();
							this.gbDomyslnePrawa.SuspendLayout();
							this.pnPrawaTabeli.SuspendLayout();
							this.pnPrawaOpcji.SuspendLayout();
							this.SuspendLayout();
							// 
							// pnDolny
							// 
							this.pnDolny.Controls.Add(this.btnAnuluj);
							this.pnDolny.Controls.Add(this.btnOk);
							this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
							this.pnDolny.Location = new System.Drawing.Point(0, 349);
							this.pnDolny.Name = "pnDolny";
							this.pnDolny.Size = new System.Drawing.Size(320, 40);
							this.pnDolny.TabIndex = 1;
							// 
							// btnAnuluj
							// 
							this.alPrawaSzczegoly.SetAkcja(this.btnAnuluj, this.actAnuluj);
							this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
							this.btnAnuluj.ImageIndex = 0;
							this.btnAnuluj.ImageList = this.ilPrawaSzczegoly;
							this.btnAnuluj.Location = new System.Drawing.Point(120, 8);
							this.btnAnuluj.Name = "btnAnuluj";
							this.alPrawaSzczegoly.SetPrzypisujAtrybuty(this.btnAnuluj, false);
							this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
							this.btnAnuluj.TabIndex = 1;
							this.btnAnuluj.Text = "&Anuluj";
							// 
							// ilPrawaSzczegoly
							// 
							this.ilPrawaSzczegoly.ImageSize = new System.Drawing.Size(16, 16);
							this.ilPrawaSzczegoly.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilPrawaSzczegoly.ImageStream")));
							this.ilPrawaSzczegoly.TransparentColor = System.Drawing.Color.White;
							// 
							// btnOk
							// 
							this.alPrawaSzczegoly.SetAkcja(this.btnOk, this.actOk);
							this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
							this.btnOk.ImageIndex = 1;
							this.btnOk.ImageList = this.ilPrawaSzczegoly;
							this.btnOk.Location = new System.Drawing.Point(216, 8);
							this.btnOk.Name = "btnOk";
							this.alPrawaSzczegoly.SetPrzypisujAtrybuty(this.btnOk, false);
							this.btnOk.Size = new System.Drawing.Size(90, 25);
							this.btnOk.TabIndex = 0;
							this.btnOk.Text = "&OK";
							// 
							// pnGlowny
							// 
							this.pnGlowny.Controls.Add(this.gbDomyslnePrawa);
							this.pnGlowny.Controls.Add(this.pnObowiazkowy);
							this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
							this.pnGlowny.Location = new System.Drawing.Point(0, 0);
							this.pnGlowny.Name = "pnGlowny";
							this.pnGlowny.Size = new System.Drawing.Size(320, 349);
							this.pnGlowny.TabIndex = 0;
							// 
							// pnObowiazkowy
							// 
							this.pnObowiazkowy.Controls.Add(this.kLabel3);
							this.pnObowiazkowy.Controls.Add(this.kLabel2);
							this.pnObowiazkowy.Controls.Add(this.kLabel1);
							this.pnObowiazkowy.Controls.Add(this.tbOpis);
							this.pnObowiazkowy.Controls.Add(this.tbKlucz);
							this.pnObowiazkowy.Controls.Add(this.tbNazwa);
							this.pnObowiazkowy.Dock = System.Windows.Forms.DockStyle.Fill;
							this.pnObowiazkowy.Location = new System.Drawing.Point(0, 0);
							this.pnObowiazkowy.Name = "pnObowiazkowy";
							this.pnObowiazkowy.Size = new System.Drawing.Size(320, 349);
							this.pnObowiazkowy.TabIndex = 0;
							// 
							// kLabel3
							// 
							this.kLabel3.AutoSize = true;
							this.kLabel3.Location = new System.Drawing.Point(8, 88);
							this.kLabel3.Name = "kLabel3";
							this.kLabel3.Size = new System.Drawing.Size(28, 16);
							this.kLabel3.TabIndex = 5;
							this.kLabel3.Text = "O&pis";
							this.kLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
							// 
							// kLabel2
							// 
							this.kLabel2.AutoSize = true;
							this.kLabel2.Location = new System.Drawing.Point(8, 48);
							this.kLabel2.Name = "kLabel2";
							this.kLabel2.Size = new System.Drawing.Size(32, 16);
							this.kLabel2.TabIndex = 4;
							this.kLabel2.Text = "&Klucz";
							this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
							// 
							// kLabel1
							// 
							this.kLabel1.AutoSize = true;
							this.kLabel1.Location = new System.Drawing.Point(8, 8);
							this.kLabel1.Name = "kLabel1";
							this.kLabel1.Size = new System.Drawing.Size(39, 16);
							this.kLabel1.TabIndex = 3;
							this.kLabel1.Text = "&Nazwa";
							this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
							// 
							// tbOpis
							// 
							this.tbOpis.AutoSize = false;
							this.tbOpis.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
							this.tbOpis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsPrawaSzczegoly, "W_PRAWA_DRZEWO.OPIS"));
							this.tbOpis.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.tbOpis.Location = new System.Drawing.Point(8, 104);
							this.tbOpis.Mask = null;
							this.tbOpis.Multiline = true;
							this.tbOpis.Name = "tbOpis";
							this.tbOpis.Required = false;
							this.tbOpis.Size = new System.Drawing.Size(296, 128);
							this.tbOpis.TabIndex = 2;
							this.tbOpis.Text = "";
							// 
							// dsPrawaSzczegoly
							// 
							this.dsPrawaSzczegoly.DataSetName = "NewDataSet";
							this.dsPrawaSzczegoly.Locale = new System.Globalization.CultureInfo("pl-PL");
							this.dsPrawaSzczegoly.Tables.AddRange(new System.Data.DataTable[] {
							this.W_PRAWA_DRZEWO});
							// 
							// W_PRAWA_DRZEWO
							// 
							this.W_PRAWA_DRZEWO.Columns.AddRange(new System.Data.DataColumn[] {
							this.dataColumn1,
							this.dataColumn2,
							this.dataColumn3,
							this.dataColumn4,
							this.dataColumn5,
							this.dataColumn6});
							this.W_PRAWA_DRZEWO.TableName = "W_PRAWA_DRZEWO";
							// 
							// dataColumn1
							// 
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
							this.dataColumn4.AllowDBNull = false;
							this.dataColumn4.ColumnName = "KLUCZ";
							// 
							// dataColumn5
							// 
							this.dataColumn5.AllowDBNull = false;
							this.dataColumn5.ColumnName = "NAZWA";
							// 
							// dataColumn6
							// 
							this.dataColumn6.ColumnName = "OPIS";
							// 
							// tbKlucz
							// 
							this.tbKlucz.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
							this.tbKlucz.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsPrawaSzczegoly, "W_PRAWA_DRZEWO.KLUCZ"));
							this.tbKlucz.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.tbKlucz.Location = new System.Drawing.Point(8, 64);
							this.tbKlucz.Mask = null;
							this.tbKlucz.Name = "tbKlucz";
							this.tbKlucz.Required = false;
							this.tbKlucz.Size = new System.Drawing.Size(296, 20);
							this.tbKlucz.TabIndex = 1;
							this.tbKlucz.Text = "";
							// 
							// tbNazwa
							// 
							this.tbNazwa.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
							this.tbNazwa.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsPrawaSzczegoly, "W_PRAWA_DRZEWO.NAZWA"));
							this.tbNazwa.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.tbNazwa.Location = new System.Drawing.Point(8, 24);
							this.tbNazwa.Mask = null;
							this.tbNazwa.Name = "tbNazwa";
							this.tbNazwa.Required = false;
							this.tbNazwa.Size = new System.Drawing.Size(296, 20);
							this.tbNazwa.TabIndex = 0;
							this.tbNazwa.Text = "";
							// 
							// alPrawaSzczegoly
							// 
							this.alPrawaSzczegoly.Akcje.AddRange(new GalleLio.Actions.KAction[] {
							this.actOk,
							this.actAnuluj});
							// 
							// actAnuluj
							// 
							this.actAnuluj.ImageIndex = 0;
							this.actAnuluj.ImageList = this.ilPrawaSzczegoly;
							this.actAnuluj.Name = "actAnuluj";
							this.actAnuluj.Text = "&Anuluj";
							this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
							this.actAnuluj.AddEventToControls();
							// 
							// actOk
							// 
							this.actOk.ImageIndex = 1;
							this.actOk.ImageList = this.ilPrawaSzczegoly;
							this.actOk.Name = "actOk";
							this.actOk.Text = "&Ok";
							this.actOk.OnExecute += new System.EventHandler(this.actOk_OnExecute);
							this.actOk.AddEventToControls();
							// 
							// daPrawaSzczegoly
							// 
							this.daPrawaSzczegoly.InsertCommand = this.sqlCommand1;
							this.daPrawaSzczegoly.SelectCommand = this.sqlSelectCommand1;
							this.daPrawaSzczegoly.UpdateCommand = this.sqlCommand2;
							// 
							// sqlCommand1
							// 
							this.sqlCommand1.CommandText = "[W_PRAWA_EDYCJA]";
							this.sqlCommand1.CommandType = System.Data.CommandType.StoredProcedure;
							this.sqlCommand1.Connection = this.sqlConnection1;
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPERACJI"));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI_NADRZ", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPERACJI_NADRZ"));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_TYP", System.Data.SqlDbType.VarChar, 1, "TYP"));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KLUCZ", System.Data.SqlDbType.VarChar, 255, "KLUCZ"));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 50, "NAZWA"));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.VarChar, 2000, "OPIS"));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ODCZYT", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZMIANA", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DODAWANIE", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_USUWANIE", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYKONANIE", System.Data.SqlDbType.VarChar, 1));
							// 
							// sqlConnection1
							// 
							this.sqlConnection1.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=sa;data source=dbserver.example;persist sec" +
							"urity info=False;initial catalog=WZORAPLIKACJI_NET";
							// 
							// sqlSelectCommand1
							// 
							this.sqlSelectCommand1.CommandText = "[W_PRAWA_DRZEWO]";
							this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
							this.sqlSelectCommand1.Connection = this.sqlConnection1;
							this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.UniqueIdentifier, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
							this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
							// 
							// sqlCommand2
							// 
							this.sqlCommand2.CommandText = "dbo.[W_PRAWA_EDYCJA]";
							this.sqlCommand2.CommandType = System.Data.CommandType.StoredProcedure;
							this.sqlCommand2.Connection = this.sqlConnection1;
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPERACJI"));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI_NADRZ", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPERACJI_NADRZ"));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_TYP", System.Data.SqlDbType.VarChar, 1, "TYP"));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KLUCZ", System.Data.SqlDbType.VarChar, 255, "KLUCZ"));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 50, "NAZWA"));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.VarChar, 2000, "OPIS"));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ODCZYT", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZMIANA", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DODAWANIE", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_USUWANIE", System.Data.SqlDbType.VarChar, 1));
							this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYKONANIE", System.Data.SqlDbType.VarChar, 1));
							// 
							// epPrawa
							// 
							this.epPrawa.ContainerControl = this;
							// 
							// gbDomyslnePrawa
							// 
							this.gbDomyslnePrawa.Controls.Add(this.pnPrawaTabeli);
							this.gbDomyslnePrawa.Controls.Add(this.pnPrawaOpcji);
							this.gbDomyslnePrawa.Dock = System.Windows.Forms.DockStyle.Bottom;
							this.gbDomyslnePrawa.Location = new System.Drawing.Point(0, 245);
							this.gbDomyslnePrawa.Name = "gbDomyslnePrawa";
							this.gbDomyslnePrawa.Size = new System.Drawing.Size(320, 104);
							this.gbDomyslnePrawa.TabIndex = 3;
							this.gbDomyslnePrawa.TabStop = false;
							this.gbDomyslnePrawa.Text = "Domyślne prawa dla wszystkich istniejących pracowników";
							// 
							// pnPrawaTabeli
							// 
							this.pnPrawaTabeli.Controls.Add(this.cbUsuwanie);
							this.pnPrawaTabeli.Controls.Add(this.cbDodawanie);
							this.pnPrawaTabeli.Controls.Add(this.cbZmiana);
							this.pnPrawaTabeli.Controls.Add(this.cbOdczyt);
							this.pnPrawaTabeli.Dock = System.Windows.Forms.DockStyle.Bottom;
							this.pnPrawaTabeli.Location = new System.Drawing.Point(3, 15);
							this.pnPrawaTabeli.Name = "pnPrawaTabeli";
							this.pnPrawaTabeli.Size = new System.Drawing.Size(314, 66);
							this.pnPrawaTabeli.TabIndex = 3;
							// 
							// cbUsuwanie
							// 
							this.alPrawaSzczegoly.SetAkcja(this.cbUsuwanie, null);
							this.cbUsuwanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.cbUsuwanie.Location = new System.Drawing.Point(16, 48);
							this.cbUsuwanie.Name = "cbUsuwanie";
							this.alPrawaSzczegoly.SetPrzypisujAtrybuty(this.cbUsuwanie, false);
							this.cbUsuwanie.TabIndex = 3;
							this.cbUsuwanie.Text = "&Usuwanie";
							this.cbUsuwanie.Value = "N";
							this.cbUsuwanie.ValueChecked = "T";
							this.cbUsuwanie.ValueNull = resources.GetObject("cbUsuwanie.ValueNull");
							this.cbUsuwanie.ValueUnchecked = "N";
							// 
							// cbDodawanie
							// 
							this.alPrawaSzczegoly.SetAkcja(this.cbDodawanie, null);
							this.cbDodawanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.cbDodawanie.Location = new System.Drawing.Point(16, 32);
							this.cbDodawanie.Name = "cbDodawanie";
							this.alPrawaSzczegoly.SetPrzypisujAtrybuty(this.cbDodawanie, false);
							this.cbDodawanie.TabIndex = 2;
							this.cbDodawanie.Text = "&Dodawanie";
							this.cbDodawanie.Value = "N";
							this.cbDodawanie.ValueChecked = "T";
							this.cbDodawanie.ValueNull = resources.GetObject("cbDodawanie.ValueNull");
							this.cbDodawanie.ValueUnchecked = "N";
							// 
							// cbZmiana
							// 
							this.alPrawaSzczegoly.SetAkcja(this.cbZmiana, null);
							this.cbZmiana.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.cbZmiana.Location = new System.Drawing.Point(16, 16);
							this.cbZmiana.Name = "cbZmiana";
							this.alPrawaSzczegoly.SetPrzypisujAtrybuty(this.cbZmiana, false);
							this.cbZmiana.TabIndex = 1;
							this.cbZmiana.Text = "&Zmiana";
							this.cbZmiana.Value = "N";
							this.cbZmiana.ValueChecked = "T";
							this.cbZmiana.ValueNull = resources.GetObject("cbZmiana.ValueNull");
							this.cbZmiana.ValueUnchecked = "N";
							// 
							// cbOdczyt
							// 
							this.alPrawaSzczegoly.SetAkcja(this.cbOdczyt, null);
							this.cbOdczyt.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.cbOdczyt.Location = new System.Drawing.Point(16, 0);
							this.cbOdczyt.Name = "cbOdczyt";
							this.alPrawaSzczegoly.SetPrzypisujAtrybuty(this.cbOdczyt, false);
							this.cbOdczyt.TabIndex = 0;
							this.cbOdczyt.Text = "&Odczyt";
							this.cbOdczyt.Value = "N";
							this.cbOdczyt.ValueChecked = "T";
							this.cbOdczyt.ValueNull = resources.GetObject("cbOdczyt.ValueNull");
							this.cbOdczyt.ValueUnchecked = "N";
							// 
							// pnPrawaOpcji
							// 
							this.pnPrawaOpcji.Controls.Add(this.cbWykonanie);
							this.pnPrawaOpcji.Dock = System.Windows.Forms.DockStyle.Bottom;
							this.pnPrawaOpcji.Location = new System.Drawing.Point(3, 81);
							this.pnPrawaOpcji.Name = "pnPrawaOpcji";
							this.pnPrawaOpcji.Size = new System.Drawing.Size(314, 20);
							this.pnPrawaOpcji.TabIndex = 4;
							// 
							// cbWykonanie
							// 
							this.alPrawaSzczegoly.SetAkcja(this.cbWykonanie, null);
							this.cbWykonanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
							this.cbWykonanie.Location = new System.Drawing.Point(16, 0);
							this.cbWykonanie.Name = "cbWykonanie";
							this.alPrawaSzczegoly.SetPrzypisujAtrybuty(this.cbWykonanie, false);
							this.cbWykonanie.TabIndex = 0;
							this.cbWykonanie.Text = "&Wykonanie";
							this.cbWykonanie.Value = "N";
							this.cbWykonanie.ValueChecked = "T";
							this.cbWykonanie.ValueNull = resources.GetObject("cbWykonanie.ValueNull");
							this.cbWykonanie.ValueUnchecked = "N";
							// 
							// FormPrawaSzczegoly
							// 
							this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
							this.ClientSize = new System.Drawing.Size(320, 389);
							this.Controls.Add(this.pnGlowny);
							this.Controls.Add(this.pnDolny);
							this.MinimumSize = new System.Drawing.Size(328, 0);
							this.Name = "FormPrawaSzczegoly";
							this.Text = "Prawo";
							this.Load += new System.EventHandler(this.FormPrawaSzczegoly_Load);
							this.pnDolny.ResumeLayout(false);
							this.pnGlowny.ResumeLayout(false);
							this.pnObowiazkowy.ResumeLayout(false);
							((System.ComponentModel.ISupportInitialize)(this.dsPrawaSzczegoly)).EndInit();
							((System.ComponentModel.ISupportInitialize)(this.W_PRAWA_DRZEWO)).EndInit();
							this.gbDomyslnePrawa.ResumeLayout(false);
							this.pnPrawaTabeli.ResumeLayout(false);
							this.pnPrawaOpcji.ResumeLayout(false);
							this.ResumeLayout(false);
						}
						#endregion


		private void actOk_OnExecute(object sender, EventArgs e)
		{			
			// In view mode neither branch runs. Fill leaves the loaded row unchanged, so
			// GetChanges below returns null and OK only closes the form.
			if ((AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actEdytuj)
			{
				// The rights are passed as 'T'/'N' parameters outside the row, so they must be set
				// before Update runs the edit procedure.
				daPrawaSzczegoly.UpdateCommand.Parameters["@P_ODCZYT"]		.Value = ZwrocTN(cbOdczyt);
				daPrawaSzczegoly.UpdateCommand.Parameters["@P_ZMIANA"]		.Value = ZwrocTN(cbZmiana);
				daPrawaSzczegoly.UpdateCommand.Parameters["@P_DODAWANIE"]	.Value = ZwrocTN(cbDodawanie);
				daPrawaSzczegoly.UpdateCommand.Parameters["@P_USUWANIE"]	.Value = ZwrocTN(cbUsuwanie);
				daPrawaSzczegoly.UpdateCommand.Parameters["@P_WYKONANIE"]	.Value = ZwrocTN(cbWykonanie);
			}
			else
				if ((AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actDodaj)
			{
				daPrawaSzczegoly.InsertCommand.Parameters["@P_ODCZYT"]		.Value = ZwrocTN(cbOdczyt);
				daPrawaSzczegoly.InsertCommand.Parameters["@P_ZMIANA"]		.Value = ZwrocTN(cbZmiana);
				daPrawaSzczegoly.InsertCommand.Parameters["@P_DODAWANIE"]	.Value = ZwrocTN(cbDodawanie);
				daPrawaSzczegoly.InsertCommand.Parameters["@P_USUWANIE"]	.Value = ZwrocTN(cbUsuwanie);
				daPrawaSzczegoly.InsertCommand.Parameters["@P_WYKONANIE"]	.Value = ZwrocTN(cbWykonanie);
			}
				// EndEdit must come before GetChanges, or the pending edits from the bound text
				// boxes are not yet counted as changes.
				dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].Rows[0].EndEdit ();
				// The checkboxes are not bound to any column. If only they were changed,
				// GetChanges returns null and the form closes without calling the stored
				// procedure.
				DataTable dt = dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].GetChanges ();
				if (dt!=null)
				{
					if ((AkcjaOtwierania)OdczytajParametr("AKCJA")!=AkcjaOtwierania.actPrzegladaj)
					{
						// sprawdzenie czy wszystkie kontrolki obowiazkowe sa wypelnione
						if (!SprawdzCzyWpisane())
						{
							// Reopening the edit keeps the row in the same state it had before OK
							// was pressed, so the user can correct the fields and press OK again.
							dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].Rows[0].BeginEdit ();
							return;
						}
						// The save runs only on Yes. Any other answer leaves the row in edit and
						// the form open.
						if (OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany?", "", OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
						{
							try
							{
								// A new row goes through InsertCommand and an edited row through
								// UpdateCommand. Both call W_PRAWA_EDYCJA with the same
								// parameters.
								daPrawaSzczegoly.Update(dt);
							}
							catch (SqlException exc)
							{
								// The form stays open with the row unsaved, as after "No" below.
								OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)",
									exc.Procedure.ToString() + "\n\n" + exc.Message + "\n"+this.ToString (),
									OknoKomunikatu.Rodzaj.Blad);
								dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].Rows[0].BeginEdit ();
								return;
							}
						}
						else
						{
							// Declining the save reopens the edit, so the user can keep changing
							// the fields or cancel.
							dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].Rows[0].BeginEdit ();
							return;
						}	
						// dt is a copy made by GetChanges, so Update accepts the changes only on
						// that copy. This call marks the form's own table as saved.
						dsPrawaSzczegoly.Tables["W_PRAWA_DRZEWO"].AcceptChanges ();
					}
				}
			// Reached after a successful save, or at once when the row has no changes.
			Close ();
		}

		private void actAnuluj_OnExecute(object sender, EventArgs e)
		{
			// View mode has nothing to lose, so Cancel closes without asking.
			if ((AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actPrzegladaj)
				Close ();
			else
			{
				// Outside view mode, closing needs confirmation. The row is not saved either way.
				if (OknoKomunikatu.Wyswietl("Chcesz zrezygnowac z wprowadzonych zmian?", "", 
					OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
					Close ();
			}
		}

		/// <summary>
		/// Load fires after the constructor has built the controls, so Wyswietl can set their
		/// visibility and the form size.
		/// </summary>
		private void FormPrawaSzczegoly_Load(object sender, System.EventArgs e)
		{
			Wyswietl ();
		}
	}
}
