/*
 * A base detail dialog that edits, adds or views one row held in its own DataSet table, with the
 * bound controls at position 0. Each mode is a pair of calls: a Przygotuj method clears the table,
 * sets up the controls and buttons, and imports or creates the row, and then a Wyswietl method
 * shows the dialog modally. Each Wyswietl step reads nazwaTabeli and row 0 as the prepare step
 * left them. dsZrodloDanych must hold a table named like the source row's table. The Zapisz and
 * Anuluj actions check the row's state and ask the user before closing, and the caller gets row 0
 * only on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using GalleLio.Actions;
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe
{
	public class KFormSzczegoly : Windows.Forms.KForm
	{
		#region Właściwości publiczne

		public KPanel pnDolny;

		#endregion

		#region Właściwości chronione
		
		protected WParametry_NET.Parametry parametry = WParametry_NET.Parametry.PodlaczInstancje();

		/// <summary>
		/// Set by each prepare method; every later access to the row goes through it.
		/// </summary>
		protected string nazwaTabeli;

		protected GalleLio.Forms.AkcjaOtwierania tryb;
		protected DataSet dsZrodloDanych;

		protected KActionList alSzczegoly;

		protected KAction actZapisz;
		
		protected KAction actAnuluj;

		protected ImageList ilSzczegoly;

		protected System.Windows.Forms.ErrorProvider epSzczegoly;

		#endregion

		#region Zmienne prywatne wizualne

		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraEditors.SimpleButton btnAnuluj;
		private DevExpress.XtraEditors.SimpleButton btnOk;

		#endregion

		#region Konstruktory

		public KFormSzczegoly()
		{
			InitializeComponent();
		}

		public KFormSzczegoly(System.Data.SqlClient.SqlConnection conn) : base(conn)
		{
			InitializeComponent();
		}

		#endregion

		#region Metody zwalniające zasoby

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Metody publiczne

		/// <summary>
		/// ImportRow copies dataRow, so edits change the copy and not the caller's row.
		/// AcceptChanges after the import makes the copy Unchanged, so any later edit shows as
		/// Modified in OnZapisz and OnAnuluj.
		/// </summary>
		public virtual void EdytujPrzygotuj(DataRow dataRow)
		{
			tryb = GalleLio.Forms.AkcjaOtwierania.actEdytuj;

			UsunIkonkiBledow(this);
			this.nazwaTabeli = dataRow.Table.TableName;
			if(dsZrodloDanych.Tables[dataRow.Table.TableName] != null) dsZrodloDanych.Tables[dataRow.Table.TableName].Clear();
			GalleLio.Forms.UstawDoEdytuj(this);
			GalleLio.Forms.KolorujWymagane(this);
			btnAnuluj.Visible = true;
			btnOk.Text = "&Zapisz";

			dsZrodloDanych.Tables[nazwaTabeli].BeginLoadData();
			dsZrodloDanych.Tables[dataRow.Table.TableName].ImportRow(dataRow);

			// Position 0 points the bound controls at the single row.
			BindingManagerBase bm = this.BindingContext[dsZrodloDanych, dataRow.Table.TableName];
			bm.Position = 0;

			dsZrodloDanych.Tables[dataRow.Table.TableName].AcceptChanges();
		}

		public virtual DataRow EdytujWyswietl()
		{
			if(this.ShowDialog() == DialogResult.OK)
			{
				return dsZrodloDanych.Tables[nazwaTabeli].Rows[0];
			}
			else return null;
		}

		/// <summary>
		/// The new row gets a fresh Guid key. If the table has a self relation, parent goes into
		/// that relation's child column, so the row becomes a child of parent. InsertAt puts it at
		/// index 0 without AcceptChanges, so it stays Added.
		/// </summary>
		public virtual void DodajPrzygotuj(String tableName, object parent)
		{
			tryb = GalleLio.Forms.AkcjaOtwierania.actDodaj;

			UsunIkonkiBledow(this);
			this.nazwaTabeli = tableName;
			if(dsZrodloDanych.Tables[nazwaTabeli] != null) dsZrodloDanych.Tables[nazwaTabeli].Clear();
			GalleLio.Forms.UstawDoEdytuj(this);
			GalleLio.Forms.KolorujWymagane(this);
			btnAnuluj.Visible = true;
			btnOk.Text = "&Zapisz";

			DataRow dataRow = dsZrodloDanych.Tables[tableName].NewRow();

			Guid nowyKlucz = Guid.NewGuid();
			// The table must have at least one key column. The new Guid goes into the first key
			// column.
			DataColumn[] primaryKey = dsZrodloDanych.Tables[nazwaTabeli].PrimaryKey;
			dataRow[primaryKey[0]] =  nowyKlucz;

			if(dsZrodloDanych.Tables[nazwaTabeli].ParentRelations != null)
			{
				foreach(DataRelation dr in dsZrodloDanych.Tables[nazwaTabeli].ParentRelations)
					if(dr.ChildTable.Equals(dr.ParentTable)) dataRow[dr.ChildColumns[0]] = parent;
			}

			dsZrodloDanych.Tables[nazwaTabeli].BeginLoadData();
			dsZrodloDanych.Tables[nazwaTabeli].Rows.InsertAt(dataRow, 0);

			BindingManagerBase bm = this.BindingContext[dsZrodloDanych, dataRow.Table.TableName];
			bm.Position = 0;
		}

		/// <summary>
		/// Opens an edit on row 0, which OnZapisz and OnAnuluj end with EndEdit.
		/// </summary>
		public virtual DataRow DodajWyswietl()
		{
			dsZrodloDanych.Tables[nazwaTabeli].Rows[0].BeginEdit();

			if(this.ShowDialog() == DialogResult.OK)
			{
				return dsZrodloDanych.Tables[nazwaTabeli].Rows[0];
			}
			else return null;
		}

		public virtual void PrzegladajPrzygotuj(DataRow dataRow)
		{
			tryb = GalleLio.Forms.AkcjaOtwierania.actPrzegladaj;

			UsunIkonkiBledow(this);
			this.nazwaTabeli = dataRow.Table.TableName;
			if(dsZrodloDanych.Tables[dataRow.Table.TableName] != null) dsZrodloDanych.Tables[dataRow.Table.TableName].Clear();
			GalleLio.Forms.UstawDoPrzegladaj(this);
			GalleLio.Forms.UstawDoEdytuj(this.pnDolny);
			btnAnuluj.Visible = false;
			btnOk.Location = new Point(btnAnuluj.Left, 8);
			btnOk.Enabled = true;
			btnOk.Text = "&Zamknij";

			dsZrodloDanych.Tables[nazwaTabeli].BeginLoadData();
			dsZrodloDanych.Tables[dataRow.Table.TableName].ImportRow(dataRow);
			dsZrodloDanych.Tables[dataRow.Table.TableName].AcceptChanges();

			BindingManagerBase bm = this.BindingContext[dsZrodloDanych, dataRow.Table.TableName];
			bm.Position = 0;
		}

		public virtual void PrzegladajWyswietl() => this.ShowDialog();

		#endregion

		#region Metody obsługi zdarzeń

		#region Anuluj

		/// <summary>
		/// Closes at once if row 0 is Unchanged. Otherwise it asks whether to drop the changes and
		/// stays open on No. The row's changes are not rolled back here; the row is simply not
		/// returned.
		/// </summary>
		protected virtual void OnAnuluj(object sender, EventArgs e)
		{
			dsZrodloDanych.Tables[nazwaTabeli].Rows[0].EndEdit();

			if(dsZrodloDanych.Tables[nazwaTabeli].Rows[0].RowState == DataRowState.Unchanged)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			else if(OknoKomunikatu.Wyswietl("Czy chcesz odrzucić zmiany?", null, OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		#endregion
		#region Zapisz

		/// <summary>
		/// Validate pushes the focused control's value into the row before EndEdit. Only when
		/// Data.SprawdzDane returns true is the row state checked. Added and Modified rows close
		/// with OK only after the user confirms, while an Unchanged row closes with OK without a
		/// question. Any other outcome leaves the dialog open.
		/// </summary>
		protected virtual void OnZapisz(object sender, EventArgs e)
		{
			UsunIkonkiBledow(this);
			this.Validate();

			dsZrodloDanych.Tables[nazwaTabeli].Rows[0].EndEdit();

			if(Data.SprawdzDane(this, epSzczegoly))
			{
				if(dsZrodloDanych.Tables[nazwaTabeli].Rows[0].RowState == DataRowState.Added)
				{
					if(OknoKomunikatu.Wyswietl("Czy chcesz zapisać dodany wiersz?", null, OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
					{
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				}
				else if(dsZrodloDanych.Tables[nazwaTabeli].Rows[0].RowState == DataRowState.Modified)
				{
					if(OknoKomunikatu.Wyswietl("Czy chcesz zapisać zmiany?", null, OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
					{
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				}
				else if(dsZrodloDanych.Tables[nazwaTabeli].Rows[0].RowState == DataRowState.Unchanged)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		#endregion

		/// <summary>
		/// Recurses into Panels and GroupBoxes and clears the error text on every other control,
		/// removing icons left from an earlier opening.
		/// </summary>
		private void UsunIkonkiBledow(Control frm)
		{
			// A copy: under Mono the error provider adds its icon beside the control.
			foreach(Control control in new System.Collections.ArrayList(frm.Controls))
				if(control is Panel || control is GroupBox) UsunIkonkiBledow(control); else epSzczegoly.SetError(control, "");
		}

		/// <summary>
		/// Keeps the icon in step with the caption: 7 for close and 5 for OK or save. Any other
		/// caption keeps the current index.
		/// </summary>
		private void btnOk_TextChanged(object sender, EventArgs e)
		{
			if(btnOk.Text == "Zamknij" || btnOk.Text == "&Zamknij") btnOk.ImageIndex = 7;
			else if(btnOk.Text == "OK" || btnOk.Text == "&OK" || btnOk.Text == "Ok" || btnOk.Text == "&Ok" || btnOk.Text == "Zapisz" || btnOk.Text == "&Zapisz") btnOk.ImageIndex = 5;
		}

		/// <summary>
		/// Hidden Anuluj: OK takes its place. Shown Anuluj: OK moves 96 pixels left of it, so
		/// Anuluj at x=288 puts OK at 192.
		/// </summary>
		private void btnAnuluj_VisibleChanged(object sender, EventArgs e)
		{
			if(!btnAnuluj.Visible) btnOk.Location = new Point(btnAnuluj.Left, 8);
			else btnOk.Location = new Point(btnAnuluj.Left - 96, 8);
		}

		#endregion

		#region Kod generowany przez Projektant formularzy Windows
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KFormSzczegoly));
			this.pnDolny = new Windows.Forms.KPanel();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
			this.ilSzczegoly = new System.Windows.Forms.ImageList(this.components);
			this.alSzczegoly = new GalleLio.Actions.KActionList(this.components);
			this.actZapisz = new GalleLio.Actions.KAction();
			this.actAnuluj = new GalleLio.Actions.KAction();
			this.epSzczegoly = new System.Windows.Forms.ErrorProvider();
			this.pnDolny.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			// 
			// pnDolny
			// 
			this.pnDolny.Controls.Add(this.btnOk);
			this.pnDolny.Controls.Add(this.btnAnuluj);
			this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnDolny.Location = new System.Drawing.Point(0, 109);
			this.pnDolny.Name = "pnDolny";
			this.pnDolny.Size = new System.Drawing.Size(384, 40);
			this.pnDolny.TabIndex = 0;
			// 
			// btnOk
			// 
			this.alSzczegoly.SetAkcja(this.btnOk, this.actZapisz);
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.ImageIndex = 5;
			this.btnOk.ImageList = this.imageList;
			this.btnOk.Location = new System.Drawing.Point(192, 8);
			this.btnOk.Name = "btnOk";
			this.alSzczegoly.SetPrzypisujAtrybuty(this.btnOk, false);
			this.btnOk.Size = new System.Drawing.Size(90, 25);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "&Zapisz";
			this.btnOk.TextChanged += new System.EventHandler(this.btnOk_TextChanged);
			// 
			// btnAnuluj
			// 
			this.alSzczegoly.SetAkcja(this.btnAnuluj, this.actAnuluj);
			this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAnuluj.ImageIndex = 4;
			this.btnAnuluj.ImageList = this.imageList;
			this.btnAnuluj.Location = new System.Drawing.Point(288, 8);
			this.btnAnuluj.Name = "btnAnuluj";
			this.alSzczegoly.SetPrzypisujAtrybuty(this.btnAnuluj, false);
			this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
			this.btnAnuluj.TabIndex = 1;
			this.btnAnuluj.Text = "&Anuluj";
			this.btnAnuluj.VisibleChanged += new System.EventHandler(this.btnAnuluj_VisibleChanged);
			// 
			// ilSzczegoly
			// 
			this.ilSzczegoly.ImageSize = new System.Drawing.Size(16, 16);
			this.ilSzczegoly.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSzczegoly.ImageStream")));
			this.ilSzczegoly.TransparentColor = System.Drawing.Color.Black;
			// 
			// alSzczegoly
			// 
			this.alSzczegoly.Akcje.AddRange(new GalleLio.Actions.KAction[] {
            this.actZapisz,
            this.actAnuluj});
			// 
			// actZapisz
			// 
			this.actZapisz.ImageIndex = 5;
			this.actZapisz.ImageList = this.imageList;
			this.actZapisz.Name = "actZapisz";
			this.actZapisz.Text = "&Zapisz";
			this.actZapisz.OnExecute += new System.EventHandler(this.OnZapisz);
			this.actZapisz.AddEventToControls();
			// 
			// actAnuluj
			// 
			this.actAnuluj.ImageIndex = 4;
			this.actAnuluj.ImageList = this.imageList;
			this.actAnuluj.Name = "actAnuluj";
			this.actAnuluj.Text = "&Anuluj";
			this.actAnuluj.OnExecute += new System.EventHandler(this.OnAnuluj);
			this.actAnuluj.AddEventToControls();
            this.epSzczegoly.ContainerControl = this;
            // 
			// KFormSzczegoly
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 149);
			this.Controls.Add(this.pnDolny);
			this.MinimumSize = new System.Drawing.Size(390, 175);
			this.Name = "KFormSzczegoly";
			this.Text = "KFormSzczegoly";
			this.pnDolny.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
