/*
 * A base list dialog that fills a DataTable through a SQL command. It passes the table, the list
 * and batch commands and a detail form to a button panel that does the data work, so subclasses
 * must set dtZrodloDanych, cmdList, cmdBatch and frmSzczegoly before the form loads. Wyswietl
 * opens it only for viewing, while Wybierz opens it for picking a row and returns values from it.
 * On load the form checks for a relation of the table to itself, treats the rows as a tree if it
 * finds one, and resets the buttons whenever the current row changes or the panel refreshes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe
{
	public class KFormLista : Windows.Forms.KForm
	{
		#region Właściwości publiczne

		public System.Windows.Forms.ImageList ilLista;

		#endregion

		#region Właściwości chronione

		protected WParametry_NET.Parametry param = WParametry_NET.Parametry.PodlaczInstancje();

		/// <summary>
		/// Set by Wyswietl or Wybierz before the dialog is shown; UstawPrzyciski and OnOk branch on
		/// it.
		/// </summary>
		protected GalleLio.Forms.TrybOtwarcia tryb;
		protected DataTable dtZrodloDanych;

		protected System.Data.SqlClient.SqlCommand cmdList;
		protected System.Data.SqlClient.SqlCommand cmdBatch;

		protected KFormSzczegoly frmSzczegoly;

		protected PanelPrzyciski pnPrzyciski;
		protected Windows.Forms.KPanel pnGlowny;

		#endregion

		#region Zmienne prywatne

		/// <summary>
		/// Child column of the table's self relation, set by Drzewo only when drzewo becomes true.
		/// </summary>
		private string drzewoKlucz;
		private bool drzewo = false;
		private object[] parametryWybierz;

		#endregion

		#region Zmienne prywatne wizualne

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Konstruktory

		public KFormLista()
		{
			InitializeComponent();
		}

		public KFormLista(System.Data.SqlClient.SqlConnection conn) : base(conn)
		{
			this.InitializeComponent();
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

		public virtual void Wyswietl()
		{
			pnPrzyciski.btnOk.Text = "&Zamknij";
			pnPrzyciski.btnOk.ImageIndex = 7;
			tryb = GalleLio.Forms.TrybOtwarcia.Wyswietl;

			this.ShowDialog();
		}

		/// <summary>
		/// Each element of parametry must be a column name. On OK the same array comes back with
		/// each name replaced by that column's value in the current row, so {"Id","Nazwa"} becomes
		/// that row's Id and Nazwa values. Returns null on Cancel, and also on OK over an empty
		/// list, because OnOk clears the array.
		/// </summary>
		public virtual object[] Wybierz(object[] parametry)
		{
			parametryWybierz = parametry;
			pnPrzyciski.btnOk.Text = "&Wybierz";
			pnPrzyciski.btnOk.ImageIndex = 6;
			pnPrzyciski.btnAnuluj.Visible = true;
			tryb = GalleLio.Forms.TrybOtwarcia.Wybierz;

			if(this.ShowDialog() == DialogResult.OK) return parametryWybierz; else return null;
		}

		#endregion

		#region Obsługa zdarzenia OnLoad

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Skipped in the designer, where the fields set by subclasses are still empty.
			if(!this.DesignMode)
			{
				pnPrzyciski.DataSource		= dtZrodloDanych;
				pnPrzyciski.ListCommand		= cmdList;
				pnPrzyciski.BatchCommand    = cmdBatch;
				pnPrzyciski.FormSzczegoly	= frmSzczegoly;
				pnPrzyciski.ObslugaDanych	= true;

				pnPrzyciski.actAnuluj.OnExecute			+= new EventHandler(this.OnAnuluj);
				pnPrzyciski.actAnuluj.AddEventToControls();

				pnPrzyciski.actOk.OnExecute                += new EventHandler(this.OnOk);
				pnPrzyciski.actOk.AddEventToControls();

				pnPrzyciski.AfterRefresh				+= new EventHandler(this.pnPrzyciski_AfterRefresh);

				BindingContext[dtZrodloDanych].CurrentChanged += new EventHandler(this.KFormLista_CurrentChanged);
	
				if(dtZrodloDanych != null && cmdList != null)
				{
					// Binding is suspended while the table is filled, and AcceptChanges marks the
					// loaded rows Unchanged so the panel does not see them as new.
					BindingContext[dtZrodloDanych].SuspendBinding();
					Data.GetTable(cmdList, dtZrodloDanych);
					dtZrodloDanych.AcceptChanges();
					BindingContext[dtZrodloDanych].ResumeBinding();
				}

				// Must run before UstawPrzyciski, which reads drzewo and drzewoKlucz.
				Drzewo();

				UstawPrzyciski();
			}
		}

		#endregion

		#region Metody chronione

		/// <summary>
		/// Outside a tree, only the OK button in pick mode changes here: it is enabled only when
		/// the table has rows.
		/// </summary>
		protected virtual void UstawPrzyciski()
		{
			// In a tree the current row's parent column is DBNull for a root node, so edit,
			// browse, delete and picking are turned off there, as they are when the list has no
			// rows.
			if(drzewo)
				if(BindingContext[dtZrodloDanych].Count == 0 || (BindingContext[dtZrodloDanych].Current as DataRowView)[drzewoKlucz] == System.DBNull.Value)
				{
					pnPrzyciski.btnEdytuj.Enabled = false;
					pnPrzyciski.btnPrzegladaj.Enabled = false;
					pnPrzyciski.btnUsun.Enabled = false;
					if(tryb == GalleLio.Forms.TrybOtwarcia.Wybierz) pnPrzyciski.btnOk.Enabled = false;
				}
				else
				{
					pnPrzyciski.UstawPrzyciski();
					pnPrzyciski.btnOk.Enabled = true;
				}
			else
				if(tryb == GalleLio.Forms.TrybOtwarcia.Wybierz)
					if(dtZrodloDanych.Rows.Count > 0) pnPrzyciski.btnOk.Enabled = true; else pnPrzyciski.btnOk.Enabled = false;
		}

		#endregion

		#region Metody obsługi zdarzeń

		#region Anuluj

		protected virtual void OnAnuluj(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion
		#region Ok

		/// <summary>
		/// In pick mode with rows, each column name is swapped for the current row's value in
		/// place. In every other case parametryWybierz is set to null.
		/// </summary>
		protected virtual void OnOk(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			if(tryb == GalleLio.Forms.TrybOtwarcia.Wybierz && dtZrodloDanych.Rows.Count > 0)
			{
				for(int i=0; i<parametryWybierz.Length; i++) parametryWybierz[i] = (BindingContext[dtZrodloDanych].Current as DataRowView).Row[parametryWybierz[i] as String];
				this.Close();
			}
			else
			{
				parametryWybierz = null;
				this.Close();
			}
		}

		#endregion

		private void pnPrzyciski_AfterRefresh(object sender, EventArgs e) => UstawPrzyciski();

		/// <summary>
		/// Takes the first relation whose parent and child tables are the same. If there is none,
		/// drzewo stays false.
		/// </summary>
		private void Drzewo()
		{
			if(dtZrodloDanych.ParentRelations != null)
			{
				foreach(DataRelation dr in dtZrodloDanych.ParentRelations)
					if(dr.ChildTable.Equals(dr.ParentTable))
					{
						drzewo = true;
						drzewoKlucz =  dr.ChildColumns[0].ColumnName;
						return;
					}
			}
		}

		private void KFormLista_CurrentChanged(object sender, EventArgs e) => UstawPrzyciski();

		#endregion

		#region Kod generowany przez Projektant formularzy Windows
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KFormLista));
			this.pnPrzyciski = new WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski();
			this.pnGlowny = new Windows.Forms.KPanel();
			this.ilLista = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// pnPrzyciski
			// 
			this.pnPrzyciski.BatchCommand = null;
			this.pnPrzyciski.DataTable = null;
			this.pnPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnPrzyciski.FormSzczegoly = null;
			this.pnPrzyciski.KluczPrawa = null;
			this.pnPrzyciski.ListCommand = null;
			this.pnPrzyciski.Location = new System.Drawing.Point(322, 0);
			this.pnPrzyciski.Name = "pnPrzyciski";
			this.pnPrzyciski.ObslugaDanych = false;
			this.pnPrzyciski.Size = new System.Drawing.Size(120, 213);
			this.pnPrzyciski.TabIndex = 0;
			// 
			// pnGlowny
			// 
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(322, 213);
			this.pnGlowny.TabIndex = 1;
			// 
			// ilLista
			// 
			this.ilLista.ImageSize = new System.Drawing.Size(16, 16);
			this.ilLista.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLista.ImageStream")));
			this.ilLista.TransparentColor = System.Drawing.Color.White;
			// 
			// KFormLista
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(442, 213);
			this.Controls.Add(this.pnGlowny);
			this.Controls.Add(this.pnPrzyciski);
			this.MinimumSize = new System.Drawing.Size(450, 240);
			this.Name = "KFormLista";
			this.Text = "KFormLista";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
