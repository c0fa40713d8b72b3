/*
 * Loads rows from the W_S_TABELE_LISTA stored procedure into a DataTable and shows them in a
 * read-only grid with a description column and a state icon. From here the user can view, add or
 * edit a row through a details dialog, or delete one through the W_S_TABELE_BATCH procedure. The
 * Load handler first reads the data and sets the buttons, then wires the button panel's actions.
 * Each add, edit or delete action reloads the table and resets the buttons afterwards. Wybierz
 * turns the window into a picker, where OK stores the current row's ID_TABELI and NAZWA as form
 * parameters before closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	/// <summary>
	/// Słownik tabel
	/// </summary>
	public class FormSlownikTabel : GalleLio.Windows.Forms.KForm
    {
        #region Zmienne prywatne

        /// <summary>
        /// Shared button panel whose actions drive every operation here; both constructors give it
        /// the permission key taken from prawa.
        /// </summary>
        private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski pnPrzyciski;
		private GalleLio.Windows.Forms.KPanel pnPodPrzyciski;
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KPanel pnStopka;
		private GalleLio.Windows.Forms.KPanel pnNaglowek;
		private GalleLio.Windows.Forms.KPanel pnPodGrida;
		/// <summary>
		/// The table name must match the table style's MappingName "S_TABELE", or the grid ignores
		/// the column styles.
		/// </summary>
		private DataTable dtSlownikTabel = new DataTable("S_TABELE");
		private GalleLio.Windows.Forms.KDataGrid dgSlownikTabel;
		private GalleLio.Windows.Forms.KTableStyle tsSlownikTabel;
		private GalleLio.Windows.Forms.KDataGridTextBoxColumn csOpis;
		/// <summary>
		/// Read-only list procedure; InitializeComponent gives it no connection, and it is passed
		/// to Data.GetTable together with the table to fill.
		/// </summary>
		private System.Data.SqlClient.SqlCommand sqlcmdSlownikTabelList;
		private System.Data.SqlClient.SqlConnection conn;
		private System.Windows.Forms.ImageList ilSlownikTabel;
		/// <summary>
		/// Maps STAN values "T" and "N" to the true and false images.
		/// </summary>
		private GalleLio.Windows.Forms.KDataGridBoolColumn csStan;
		private System.ComponentModel.IContainer components = null;
		private System.Data.SqlClient.SqlCommand sqlcmdUsun;

		/// <summary>
		/// Zmienna zawiera uprawnienia
		/// </summary>
		private Prawa prawa = Prawa.PodlaczInstancje();

		#endregion Zmienne prywatne
		/// <summary>
		/// Without an injected connection, conn stays the SqlConnection created in
		/// InitializeComponent, and that one is handed to the details dialogs.
		/// </summary>
		public FormSlownikTabel()
		{
			InitializeComponent();
			pnPrzyciski.KluczPrawa = prawa.ADM__SL_TABEL;
		}

		/// <summary>
		/// Konstruktor z przekazaniem uchwytu do otwartego już połączenia sqlowego
		/// </summary>
		/// <param name="connection">Uchwyt do otwartego połączenia sqlowego</param>
		public FormSlownikTabel(SqlConnection connection) : base(connection)
		{
			InitializeComponent();
			// Assigned after InitializeComponent, which creates its own connection, so the detail
			// dialogs receive the caller's connection.
			conn = connection;
			pnPrzyciski.KluczPrawa = prawa.ADM__SL_TABEL;
		}

		#region Opisanie czynności na formie

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; conn and the commands are not in it.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSlownikTabel));
			this.pnPodPrzyciski = new GalleLio.Windows.Forms.KPanel();
			this.pnPrzyciski = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski();
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.pnPodGrida = new GalleLio.Windows.Forms.KPanel();
			this.dgSlownikTabel = new GalleLio.Windows.Forms.KDataGrid();
			this.tsSlownikTabel = new GalleLio.Windows.Forms.KTableStyle();
			this.csOpis = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.csStan = new GalleLio.Windows.Forms.KDataGridBoolColumn();
			this.ilSlownikTabel = new System.Windows.Forms.ImageList(this.components);
			this.pnNaglowek = new GalleLio.Windows.Forms.KPanel();
			this.pnStopka = new GalleLio.Windows.Forms.KPanel();
			this.sqlcmdSlownikTabelList = new System.Data.SqlClient.SqlCommand();
			this.sqlcmdUsun = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.pnPodPrzyciski.SuspendLayout();
			this.pnGlowny.SuspendLayout();
			this.pnPodGrida.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSlownikTabel)).BeginInit();
			this.SuspendLayout();
			// 
			// pnPodPrzyciski
			// 
			this.pnPodPrzyciski.Controls.Add(this.pnPrzyciski);
			this.pnPodPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnPodPrzyciski.Location = new System.Drawing.Point(261, 0);
			this.pnPodPrzyciski.Name = "pnPodPrzyciski";
			this.pnPodPrzyciski.Size = new System.Drawing.Size(116, 237);
			this.pnPodPrzyciski.TabIndex = 0;
			// 
			// pnPrzyciski
			// 
			this.pnPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPrzyciski.KluczPrawa = null;
			this.pnPrzyciski.Location = new System.Drawing.Point(0, 0);
			this.pnPrzyciski.Name = "pnPrzyciski";
			this.pnPrzyciski.Size = new System.Drawing.Size(116, 237);
			this.pnPrzyciski.TabIndex = 0;
			// 
			// pnGlowny
			// 
			this.pnGlowny.Controls.Add(this.pnPodGrida);
			this.pnGlowny.Controls.Add(this.pnNaglowek);
			this.pnGlowny.Controls.Add(this.pnStopka);
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(261, 237);
			this.pnGlowny.TabIndex = 1;
			// 
			// pnPodGrida
			// 
			this.pnPodGrida.Controls.Add(this.dgSlownikTabel);
			this.pnPodGrida.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPodGrida.Location = new System.Drawing.Point(0, 20);
			this.pnPodGrida.Name = "pnPodGrida";
			this.pnPodGrida.Size = new System.Drawing.Size(261, 199);
			this.pnPodGrida.TabIndex = 2;
			// 
			// dgSlownikTabel
			// 
			this.dgSlownikTabel.AllowInsert = false;
			this.dgSlownikTabel.BackgroundColor = System.Drawing.SystemColors.Info;
			this.dgSlownikTabel.CaptionVisible = false;
			this.dgSlownikTabel.DataMember = "";
			this.dgSlownikTabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgSlownikTabel.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSlownikTabel.Location = new System.Drawing.Point(0, 0);
			this.dgSlownikTabel.Name = "dgSlownikTabel";
			this.dgSlownikTabel.ReadOnly = true;
			this.dgSlownikTabel.RowHeaderWidth = 15;
			this.dgSlownikTabel.Size = new System.Drawing.Size(261, 199);
			this.dgSlownikTabel.TabIndex = 0;
			this.dgSlownikTabel.TableStyles.AddRange(new DataGridTableStyle[] {
			this.tsSlownikTabel});
			// 
			// tsSlownikTabel
			// 
			this.tsSlownikTabel.AllowColumnMoving = true;
			this.tsSlownikTabel.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.tsSlownikTabel.ConditionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.tsSlownikTabel.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.tsSlownikTabel.ConditionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.tsSlownikTabel.DataGrid = this.dgSlownikTabel;
			this.tsSlownikTabel.Footer = null;
			this.tsSlownikTabel.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
            this.csOpis,
            this.csStan});
			this.tsSlownikTabel.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.tsSlownikTabel.MappingName = "S_TABELE";
			this.tsSlownikTabel.ReadOnly = true;
			this.tsSlownikTabel.RowHeaderWidth = 15;
			this.tsSlownikTabel.SelectRow = false;
			// 
			// csOpis
			// 
			this.csOpis.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.csOpis.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.csOpis.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.csOpis.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.csOpis.AllowSorting = true;
			this.csOpis.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.csOpis.AutoSearch = true;
			this.csOpis.AutoWidth = true;
			this.csOpis.MaxWidth = 0;
			this.csOpis.MinWidth = 50;
			this.csOpis.BackColor = System.Drawing.SystemColors.Info;
			this.csOpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.csOpis.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.csOpis.HeaderText = "Opis";
			this.csOpis.MappingName = "OPIS";
			this.csOpis.ReadOnly = true;
			this.csOpis.Width = 358;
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
			this.csStan.ImageList = this.ilSlownikTabel;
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
			// ilSlownikTabel
			// 
			this.ilSlownikTabel.ImageSize = new System.Drawing.Size(16, 16);
			this.ilSlownikTabel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSlownikTabel.ImageStream")));
			this.ilSlownikTabel.TransparentColor = System.Drawing.Color.White;
			// 
			// pnNaglowek
			// 
			this.pnNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnNaglowek.Location = new System.Drawing.Point(0, 0);
			this.pnNaglowek.Name = "pnNaglowek";
			this.pnNaglowek.Size = new System.Drawing.Size(261, 20);
			this.pnNaglowek.TabIndex = 1;
			// 
			// pnStopka
			// 
			this.pnStopka.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnStopka.Location = new System.Drawing.Point(0, 219);
			this.pnStopka.Name = "pnStopka";
			this.pnStopka.Size = new System.Drawing.Size(261, 18);
			this.pnStopka.TabIndex = 0;
			// 
			// sqlcmdSlownikTabelList
			// 
			this.sqlcmdSlownikTabelList.CommandText = "W_S_TABELE_LISTA";
			this.sqlcmdSlownikTabelList.CommandType = System.Data.CommandType.StoredProcedure;
			// 
			// sqlcmdUsun
			// 
			this.sqlcmdUsun.CommandText = "[W_S_TABELE_BATCH]";
			this.sqlcmdUsun.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlcmdUsun.Connection = this.conn;
			this.sqlcmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlcmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.Char, 20));
			this.sqlcmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TABELI", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID_TABELI", System.Data.DataRowVersion.Current, ""));
			this.sqlcmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.Char, 256, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NAZWA", System.Data.DataRowVersion.Current, ""));
			this.sqlcmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.Char, 256, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OPIS", System.Data.DataRowVersion.Current, ""));
			this.sqlcmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STAN", System.Data.SqlDbType.Char, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "STAN", System.Data.DataRowVersion.Current, ""));
			// 
			// FormSlownikTabel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(377, 237);
			this.Controls.Add(this.pnGlowny);
			this.Controls.Add(this.pnPodPrzyciski);
			this.MinimumSize = new System.Drawing.Size(385, 250);
			this.Name = "FormSlownikTabel";
			this.Text = "Słownik tabel";
			this.Load += new System.EventHandler(this.FormSlownikTabel_Load);
			this.pnPodPrzyciski.ResumeLayout(false);
			this.pnGlowny.ResumeLayout(false);
			this.pnPodGrida.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgSlownikTabel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Zdarzenia

		#region Zdarzenia formy
		private void FormSlownikTabel_Load(object sender, System.EventArgs e)
		{
			WczytajDane();
			UstawPrzyciski();

			// dodaj zdarzenia do przycisków 
			pnPrzyciski.actOk.OnExecute        += new EventHandler(actOk_OnExecute);
			// Handlers are subscribed here rather than in the constructor, so the data is already
			// loaded and the buttons are set before any action can run.
			pnPrzyciski.actPrzegladaj.OnExecute += new EventHandler(actPrzegladaj_OnExecute);
			pnPrzyciski.actDodaj.OnExecute     += new EventHandler(actDodaj_OnExecute);				
			pnPrzyciski.actEdytuj.OnExecute    += new EventHandler(actEdytuj_OnExecute);
			pnPrzyciski.actUsun.OnExecute      += new EventHandler(actUsun_OnExecute);		
			
			// Every action subscribed above gets AddEventToControls; actAnuluj is left out because
			// it is wired only in Wybierz.
			pnPrzyciski.actOk.AddEventToControls();
			pnPrzyciski.actDodaj.AddEventToControls();
			pnPrzyciski.actEdytuj.AddEventToControls();
			pnPrzyciski.actUsun.AddEventToControls();
			pnPrzyciski.actPrzegladaj.AddEventToControls();

		}		
		#endregion Zdarzenia formy

		#region Zdarzenia przycisków
		/// <summary>
		/// Zdarzenie ok'ej
		/// </summary>
		private void actOk_OnExecute(object sender, System.EventArgs e)
		{
			// Pick mode is recognised only by this button text, which Wybierz sets, so both
			// strings must stay identical or picking silently degrades to a plain close.
			if (pnPrzyciski.btnOk.Text == "&Wybierz")
			{
				// The || short-circuits, so the current row is indexed only when the view has at
				// least one row.
				if ((dtSlownikTabel.DefaultView.Count == 0) || (dtSlownikTabel.DefaultView[dgSlownikTabel.CurrentRowIndex]["ID_TABELI"] == null)) 
				{
					MessageBox.Show
						(
						this,
						"Żaden rekord nie został wybrany",
						"Uwaga! ",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1
						);

					return;
				}

				// The caller reads the picked row back through these two parameters after the
				// dialog closes; the row comes from DefaultView, so it follows the grid's current
				// sort.
				UstawParametr("ID_TABELI", dtSlownikTabel.DefaultView[dgSlownikTabel.CurrentRowIndex]["ID_TABELI"].ToString());
				UstawParametr("NAZWA"    , dtSlownikTabel.DefaultView[dgSlownikTabel.CurrentRowIndex]["NAZWA"].ToString());
			}
			// Outside pick mode OK skips straight to here and simply closes the window without
			// setting any parameter.
			Close();
		}

		private void actPrzegladaj_OnExecute(object sender, System.EventArgs e)
		{
			Przegladaj();
		}

		private void actDodaj_OnExecute(object sender, EventArgs e)
		{
			Dodaj();
			// Reloaded after the dialog whatever its result, and the buttons are reset because the
			// row count may have changed.
			WczytajDane();
			UstawPrzyciski();
		}
		
		private void actEdytuj_OnExecute(object sender, EventArgs e)
		{
			Edytuj();
			WczytajDane();
			UstawPrzyciski();
		}

		private void actUsun_OnExecute(object sender, EventArgs e)
		{
			Usun();
			WczytajDane();
			UstawPrzyciski();
		}
		#endregion Zdarzenia przycisków

		#endregion Zdarzenia

		#region Metody uniwersalne

		/// <summary>
		/// Wczytuje dane z Bazy Danych do formy
		/// </summary>
		private void WczytajDane()
		{
			// The grid is unbound while the table is emptied and refilled (as in FormLogTabeli): Mono's
			// DataGrid paints rows that are gone and stops following its current row.
			dgSlownikTabel.DataSource = null;
			// Cleared before refilling so a reload does not append duplicate rows.
			if (dtSlownikTabel.Rows.Count != 0)
				dtSlownikTabel.Clear();

			try
			{
				// Only a SqlException is caught and shown; any other exception propagates out of
				// the Load or button handler.
				Data.GetTable(sqlcmdSlownikTabelList, dtSlownikTabel);
			}
			catch (SqlException ex)
			{
				MessageBox.Show
					(
					this, 
					"Błąd w czasie w czasie wykonywania procedury sql, " + this.Name + ", OdswiezDane(), " + "sqlcUzytkownicyList\n\n" + ex.ToString() , 
					"Uwaga! ", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error
					);
			}

			// Rebound even after a failed load, leaving the grid on the cleared table.
			dgSlownikTabel.DataSource = dtSlownikTabel;
		}

		/// <summary>
		/// Opens the details dialog read-only in "przegladaj" mode, passing the current row's key
		/// as a string under "id".
		/// </summary>
		private void Przegladaj()
		{
			// An empty view has no current row to index, so the details dialog is not opened.
			if (dtSlownikTabel.DefaultView.Count != 0)
			{
				FormSlownikTabelSzczegoly formSlownikTabelSzczegoly = new FormSlownikTabelSzczegoly(conn);
				formSlownikTabelSzczegoly.UstawParametr("id"   , dtSlownikTabel.DefaultView[dgSlownikTabel.CurrentRowIndex]["ID_TABELI"].ToString());
				formSlownikTabelSzczegoly.UstawParametr("akcja", "przegladaj");
				formSlownikTabelSzczegoly.ShowDialog(); 
			}

		}
		
		/// <summary>
		/// Needs no current row, so unlike view, edit and delete it also works on an empty list and
		/// its button is never disabled by UstawPrzyciski.
		/// </summary>
		private void Dodaj()
		{
			FormSlownikTabelSzczegoly formSlownikTabelSzczegoly = new FormSlownikTabelSzczegoly(conn);
			formSlownikTabelSzczegoly.UstawParametr("akcja", "dodaj");
			formSlownikTabelSzczegoly.ShowDialog();
		}
		
		/// <summary>
		/// Same as Przegladaj, but with "edytuj" as the mode; any save happens inside the details
		/// dialog, and the caller reloads afterwards.
		/// </summary>
		private void Edytuj()
		{
			if (dtSlownikTabel.DefaultView.Count != 0)
			{
				FormSlownikTabelSzczegoly formSlownikTabelSzczegoly = new FormSlownikTabelSzczegoly(conn);
				formSlownikTabelSzczegoly.UstawParametr("id"   , dtSlownikTabel.DefaultView[dgSlownikTabel.CurrentRowIndex]["ID_TABELI"].ToString());
				formSlownikTabelSzczegoly.UstawParametr("akcja", "edytuj");
				formSlownikTabelSzczegoly.ShowDialog(); 
			}
		}

		private void Usun()
		{
			if (dtSlownikTabel.DefaultView.Count != 0)
			{
				DialogResult dlgRv;
				// Yes is the default button, so pressing Enter confirms the deletion.
				dlgRv = MessageBox.Show
					(
					this, 
					"Wybrany rekord zostanie usunięty\nChcesz kontynuować?", 
					"Uwaga! ", 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1
					);

				if (dlgRv == DialogResult.Yes)
				{
					sqlcmdUsun.Parameters["@P_OPERACJA"].Value     = "DELETE";
					// The key is stored as a string in the view and is parsed back to a Guid here,
					// so a non-GUID value throws before any SQL runs.
					sqlcmdUsun.Parameters["@P_ID_TABELI"].Value = new Guid(dtSlownikTabel.DefaultView[dgSlownikTabel.CurrentRowIndex]["ID_TABELI"].ToString());  
					// The connection is opened only for this call and closed on both the success
					// and the SqlException path.
					sqlcmdUsun.Connection.Open();
					try
					{
						sqlcmdUsun.ExecuteNonQuery();
						// Closed right after a successful call, because the connection was opened
						// just for this delete.
						sqlcmdUsun.Connection.Close();   
					}
					catch (SqlException ex)
					{
						sqlcmdUsun.Connection.Close(); 
						// The error is reported but not rethrown, so the handler still reloads the
						// table and the row stays visible if it was not removed.
						MessageBox.Show
							(
							this, 
							"Usunięcie rekordu nie powiodło się\n\n" + ex.ToString(), 
							"Uwaga! ", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Warning
							); 
					}
				}
			}
		}

		/// <summary>
		/// Only edit, view and delete depend on the row count; OK and add stay as the panel and
		/// Wybierz left them.
		/// </summary>
		private void UstawPrzyciski()
		{

			// Edit, view and delete need a current row, so they are disabled while the view is
			// empty.
			if (dtSlownikTabel.DefaultView.Count == 0)
			{
				pnPrzyciski.btnEdytuj.Enabled     = false;
				pnPrzyciski.btnPrzegladaj.Enabled = false;
				pnPrzyciski.btnUsun.Enabled = false;
			}
			else
			{
				pnPrzyciski.btnEdytuj.Enabled     = true;
				pnPrzyciski.btnPrzegladaj.Enabled = true;
				pnPrzyciski.btnUsun.Enabled = true;
			}
		}

		/// <summary>
		/// Public entry for callers that need a table chosen: it relabels OK, shows cancel and
		/// opens the form modally, so after it returns the caller can read ID_TABELI and NAZWA.
		/// </summary>
		public void Wybierz()
		{
			pnPrzyciski.btnOk.Text = "&Wybierz";
			pnPrzyciski.btnAnuluj.Visible = true;

			// The cancel handler is attached only in pick mode, and before ShowDialog, which
			// blocks until the window closes.
			pnPrzyciski.actAnuluj.OnExecute += new EventHandler(actAnuluj_OnExecute);
			pnPrzyciski.actAnuluj.AddEventToControls();
			ShowDialog();
		}

		/// <summary>
		/// Closes without calling UstawParametr, so cancelling a pick stores no selected row.
		/// </summary>
		private void actAnuluj_OnExecute(object sender, System.EventArgs e)
		{
			Close();
		}



		#endregion Metody uniwersalne

		#endregion
	}
}
