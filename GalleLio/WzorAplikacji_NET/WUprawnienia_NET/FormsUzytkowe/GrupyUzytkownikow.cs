/*
 * Shows and saves one node of the user-group tree in a user control whose name textbox and active
 * checkbox are bound to the W_UZYTK_GRUPY_DRZEWO table. Wyswietl either fills that table through
 * the adapter's select procedure or adds a fresh row, and records the opening mode in
 * akcjaFormatki. Any edit to either bound field enables the apply and revert buttons, and saving
 * or reverting disables them again. Zapisz is reached from the save action and from
 * WprowadzZmiany. It sends pending rows through the insert or update procedure, asking the user
 * first unless the caller already has an answer.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static GalleLio.Forms;
using GalleLio.Actions;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{
	/// <summary>
	/// Edits one group node of the permission tree, bound to the single-table dataset
	/// dsUzytkownicy; the host calls Wyswietl first, then DoZapisu or WprowadzZmiany.
	/// </summary>
	public class GrupyUzytkownikow : System.Windows.Forms.UserControl
	{
		#region Właściwości ATR_PRZYPISUJAWARTOSCI

        /// <summary>
        /// Supplies ID_UZYTKOWNIKA and ID_FIRMY, which are read as strings and parsed into Guids; a
        /// value that is not a Guid string makes the Guid constructor throw.
        /// </summary>
        WzorAplikacji_NET.WParametry_NET.Parametry parametry = WzorAplikacji_NET.WParametry_NET.Parametry.PodlaczInstancje();

        #endregion Właściwości ATR_PRZYPISUJAWARTOSCI
		private GalleLio.Windows.Forms.KPanel pnGlowny;
        /// <summary>
        /// Mode set by Wyswietl and read by Zapisz, which hides the host form's cancel action after
        /// a new group is first stored.
        /// </summary>
        private GalleLio.Forms.AkcjaOtwierania akcjaFormatki;
		public GrupyUzytkownikow()
		{
			InitializeComponent();
		}

		#region Public

        /// <summary>
        /// For preview or edit, id is the node to load; for add, it is the parent of the new node.
        /// Example: add with id A puts a row with a fresh id B and parent A into the table and
        /// returns B, while preview or edit returns A unchanged. A mode outside these three cases
        /// neither fills nor adds a row.
        /// </summary>
        public string Wyswietl(string id, string idPrzodka, GalleLio.Forms.AkcjaOtwierania akcja)
        {
            // All Guid parsing happens here, so a malformed id throws before anything is filled or
            // added.
            daGrupyUzytkownikow.SelectCommand.Parameters["@P_ID_UZYTK"].Value = new Guid(parametry.Odczytaj("ID_UZYTKOWNIKA").ToString());
            daGrupyUzytkownikow.SelectCommand.Parameters["@P_ID_FIRMY"].Value = new Guid(parametry.Odczytaj("ID_FIRMY").ToString());
            // Selects the single tree node to show, limited to the current user and company.
            daGrupyUzytkownikow.SelectCommand.Parameters["@P_ID_DRZEWA"].Value = new Guid(id);

            akcjaFormatki = akcja;
            switch (akcja)
            {
                case GalleLio.Forms.AkcjaOtwierania.actPrzegladaj:
                    daGrupyUzytkownikow.Fill(dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"]);
                    // Preview hides the save and revert buttons, leaving the panel read-only in
                    // practice.
                    pnPrawyPodPrzyciski.Visible = false;
                    break;

                case GalleLio.Forms.AkcjaOtwierania.actEdytuj:
                    daGrupyUzytkownikow.Fill(dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"]);
                    break;

                case GalleLio.Forms.AkcjaOtwierania.actDodaj:

                    // A new group gets its own id at once and is placed under the node passed in
                    // id; the new id is returned so the caller can track it.
                    string idGrupy = System.Guid.NewGuid().ToString();
                    // NewRow leaves the row detached until Rows.Add, which marks it Added;
                    // GetChanges then includes it and Update sends it to the insert procedure.
                    DataRow drGrupa = dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"].NewRow();
                    drGrupa["ID_DRZEWA"] = new Guid(idGrupy);
                    drGrupa["ID_DRZEWA_PRZODKA"] = new Guid(id);
                    drGrupa["NAZWA"] = "";
                    // AKTYWNA holds "T" or "N", matching the checkbox ValueChecked and
                    // ValueUnchecked; a new group starts active.
                    drGrupa["AKTYWNA"] = "T";
                    // ADMINISTRATORZY is not passed to either save procedure; it is only held in
                    // the table.
                    drGrupa["ADMINISTRATORZY"] = "";
                    dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"].Rows.Add(drGrupa);
                    // If this changes the check state, CheckStateChanged enables the buttons
                    // through UstawPrzyciski; WyszarzPrzyciski runs after the switch and disables
                    // them again.
                    cbAktywna.Checked = true;
                    id = idGrupy;
                    break;
            }
            // Buttons start disabled and are enabled only by a later edit in the name or active
            // field.
            WyszarzPrzyciski();
            return id;
        }

        /// <summary>
        /// Returns what Zapisz returns: true when the rows were saved or nothing was pending, false
        /// when the save was declined or the database reported an error.
        /// </summary>
        public bool WprowadzZmiany(DialogResult dialogResult)
        {
           return Zapisz(dialogResult);
        }

        /// <summary>
        /// Only reports whether anything is pending; it neither saves nor asks the user. It returns
        /// false when the table is empty.
        /// </summary>
        public bool DoZapisu()
        {
            if (dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"].Rows.Count > 0)
            {
                (this.BindingContext[dsUzytkownicy, "W_UZYTK_GRUPY_DRZEWO"].Current as DataRowView).EndEdit();
                // EndEdit must run before GetChanges, or a value still pending in the bound
                // control is not counted as a change; editing is reopened right after so the user
                // can keep typing.
                DataTable listaZapisz = dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"].GetChanges();
                (this.BindingContext[dsUzytkownicy, "W_UZYTK_GRUPY_DRZEWO"].Current as DataRowView).BeginEdit();

                // True only when the table holds an added or modified row that has not been saved
                // yet.
                return (listaZapisz != null);
            }
            else
                return false;
        }

		#endregion Public

		#region Private

        /// <summary>
        /// Commits the edit in the bound control, collects the pending rows, asks or uses the given
        /// answer, then saves through the adapter.
        /// </summary>
        private bool Zapisz(DialogResult dialogResult)
        {          
            // Starts true, so the result is true when there were no changes to save.
            bool wynik = true;
            // The company id is read on every save, so the value currently held in parametry is
            // the one sent.
            daGrupyUzytkownikow.UpdateCommand.Parameters["@P_ID_FIRMY"].Value = new Guid(parametry.Odczytaj("ID_FIRMY").ToString());
            daGrupyUzytkownikow.InsertCommand.Parameters["@P_ID_FIRMY"].Value = new Guid(parametry.Odczytaj("ID_FIRMY").ToString());
            (this.BindingContext[dsUzytkownicy, "W_UZYTK_GRUPY_DRZEWO"].Current as DataRowView).EndEdit();
            DataTable listaZapisz = dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"].GetChanges();

            // Asking the question reads Parent.Text, so the control needs a parent at that point.
            if (listaZapisz != null)
            {
                // None means the caller has not asked the user yet, so the question is asked here;
                // Yes or another answer passed in skips it.
                if (dialogResult == System.Windows.Forms.DialogResult.None)
                    dialogResult = GalleLio.Windows.Forms.OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany\nna zakładce " + this.Parent.Text + "?",
                        "",
                        GalleLio.Windows.Forms.OknoKomunikatu.Rodzaj.Pytanie);

                // No, Cancel and any other answer than Yes go to the else branch.
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        // Added rows go to W_UZYTK_GRUPY_DODAJ and modified rows to
                        // W_UZYTK_GRUPY_EDYCJA; the company id is not mapped to a column, so it is
                        // set on both commands before this call.
                        daGrupyUzytkownikow.Update(listaZapisz);
                        wynik = true;
                        // Update runs on a copy made by GetChanges, so the bound table keeps its
                        // pending changes until AcceptChanges; without it the same rows would be
                        // sent again on the next save.
                        dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"].AcceptChanges();
                        // After a successful save the row matches the stored data, so both buttons
                        // stay disabled until the next edit.
                        WyszarzPrzyciski();
                            // Once a new group is stored there is nothing left to cancel, so the
                            // host form's cancel action is hidden.
                            if (akcjaFormatki == GalleLio.Forms.AkcjaOtwierania.actDodaj && this.FindForm() is WzorAplikacji_NET.WUprawnienia_NET.Forms.FormGrupyUzytkownikowSzczeg)
                                (this.FindForm() as WzorAplikacji_NET.WUprawnienia_NET.Forms.FormGrupyUzytkownikowSzczeg).actAnuluj.Visible = false;
                    }
                    catch (System.Data.SqlClient.SqlException Ex)
                    {
                        // Only SqlException is caught here; any other exception from Update
                        // propagates to the caller. The message shows the failing procedure and
                        // the server's text.
                        GalleLio.Windows.Forms.OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)",
                            Ex.Procedure.ToString() + "\n\n" + Ex.Message + "\n" + this.ToString(),
                            GalleLio.Windows.Forms.OknoKomunikatu.Rodzaj.Informacja);
                        // On a database error the rows stay pending and the buttons stay enabled,
                        // so the user can retry.
                        return false;
                    }

                }
                else
                {
                    // A declined save leaves the changes in place and reopens editing, so they can
                    // still be saved or reverted.
                    wynik = false;
                    (this.BindingContext[dsUzytkownicy, "W_UZYTK_GRUPY_DRZEWO"].Current as DataRowView).BeginEdit();
                }
            }
            // True also when there was nothing to save.
            return wynik;
        }

        #endregion Private
		#region ATR_CONTROLPROP

        private GalleLio.Windows.Forms.KGroupBox gbOgolne;
        private GalleLio.Windows.Forms.KPanel pnPrawyPodPrzyciski;
		#endregion ATR_CONTROLPROP
		#region ATR_CONTROLDEK

        private GalleLio.Windows.Forms.KButton btnZapisz;
		#endregion ATR_CONTROLDEK
		#region ATR_CONTROLPROP

        private GalleLio.Windows.Forms.KCheckBox cbAktywna;
        private GalleLio.Windows.Forms.KLabel kLabel1;
        private GalleLio.Windows.Forms.KTextBox tbNazwa;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
		#endregion ATR_CONTROLPROP

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region ATR_CONTROLDEK

        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlCommand sqlCommand1;
        private System.Data.SqlClient.SqlCommand sqlCommand2;
        private GalleLio.Actions.KActionList alGrupyUzytkownikow;
        

		#endregion ATR_CONTROLDEK
		#region ATR_ACTION
        public GalleLio.Actions.KAction actZapisz;
        /// <summary>
        /// Backs the revert button of this control; it is a different object from the host form's
        /// actAnuluj, which Zapisz hides.
        /// </summary>
        private GalleLio.Actions.KAction actAnuluj;

		#endregion ATR_ACTION
		#region ATR_CONTROLDEK

        private System.Data.SqlClient.SqlCommand sqlCommand3;
        private System.Windows.Forms.ImageList ilGrupyUzytkownikow;
        private System.Data.DataSet dsUzytkownicy;
        private System.Data.DataTable W_UZYTK_GRUPY_DRZEWO;
        private System.Data.DataColumn ID_DRZEWA;
        private System.Data.DataColumn ID_DRZEWA_PRZODKA;
        private System.Data.DataColumn NAZWA;
        private System.Data.DataColumn AKTYWNA;
        private System.Data.DataColumn ADMINISTRATORZY;
        /// <summary>
        /// Loads with the W_UZYTK_GRUPY_DRZEWO procedure, filtered by user, company and node id. It
        /// takes the row's name and active flag for inserts and updates, and keys updates on
        /// ID_DRZEWA.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter daGrupyUzytkownikow;
        private GalleLio.Windows.Forms.KButton btnAnuluj;
		#endregion ATR_CONTROLDEK

		/// <summary>
		/// Disposing components also disposes the image list and action list, which were created
		/// with that container.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GrupyUzytkownikow));
            this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
            this.gbOgolne = new GalleLio.Windows.Forms.KGroupBox();
            this.cbAktywna = new GalleLio.Windows.Forms.KCheckBox();
            this.dsUzytkownicy = new System.Data.DataSet();
            this.W_UZYTK_GRUPY_DRZEWO = new System.Data.DataTable();
            this.ID_DRZEWA = new System.Data.DataColumn();
            this.ID_DRZEWA_PRZODKA = new System.Data.DataColumn();
            this.NAZWA = new System.Data.DataColumn();
            this.AKTYWNA = new System.Data.DataColumn();
            this.ADMINISTRATORZY = new System.Data.DataColumn();
            this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
            this.tbNazwa = new GalleLio.Windows.Forms.KTextBox();
            this.pnPrawyPodPrzyciski = new GalleLio.Windows.Forms.KPanel();
            this.btnAnuluj = new GalleLio.Windows.Forms.KButton();
            this.ilGrupyUzytkownikow = new System.Windows.Forms.ImageList(this.components);
            this.btnZapisz = new GalleLio.Windows.Forms.KButton();
            this.daGrupyUzytkownikow = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.sqlCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlCommand3 = new System.Data.SqlClient.SqlCommand();
            this.alGrupyUzytkownikow = new GalleLio.Actions.KActionList(this.components);
            this.actAnuluj = new GalleLio.Actions.KAction();
            this.actZapisz = new GalleLio.Actions.KAction();
            this.pnGlowny.SuspendLayout();
            this.gbOgolne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsUzytkownicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.W_UZYTK_GRUPY_DRZEWO)).BeginInit();
            this.pnPrawyPodPrzyciski.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnGlowny
            // 
            this.pnGlowny.Controls.Add(this.gbOgolne);
            this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnGlowny.Location = new System.Drawing.Point(0, 0);
            this.pnGlowny.Name = "pnGlowny";
            this.pnGlowny.Size = new System.Drawing.Size(584, 376);
            this.pnGlowny.TabIndex = 0;
            // 
            // gbOgolne
            // 
            this.gbOgolne.Controls.Add(this.cbAktywna);
            this.gbOgolne.Controls.Add(this.kLabel1);
            this.gbOgolne.Controls.Add(this.tbNazwa);
            this.gbOgolne.Controls.Add(this.pnPrawyPodPrzyciski);
            this.gbOgolne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOgolne.Location = new System.Drawing.Point(0, 0);
            this.gbOgolne.Name = "gbOgolne";
            this.gbOgolne.Size = new System.Drawing.Size(584, 376);
            this.gbOgolne.TabIndex = 0;
            this.gbOgolne.TabStop = false;
            this.gbOgolne.Text = "Ogólne";
            // 
            // cbAktywna
            // 
            this.alGrupyUzytkownikow.SetAkcja(this.cbAktywna, null);
            this.cbAktywna.BackColor = System.Drawing.SystemColors.Control;
            this.cbAktywna.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsUzytkownicy, "W_UZYTK_GRUPY_DRZEWO.AKTYWNA"));
            this.cbAktywna.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAktywna.Location = new System.Drawing.Point(32, 72);
            this.cbAktywna.Name = "cbAktywna";
            this.alGrupyUzytkownikow.SetPrzypisujAtrybuty(this.cbAktywna, false);
            this.cbAktywna.Size = new System.Drawing.Size(104, 32);
            this.cbAktywna.TabIndex = 7;
            this.cbAktywna.Text = "Ak&tywna";
            this.cbAktywna.Value = "N";
            this.cbAktywna.ValueChecked = "T";
            this.cbAktywna.ValueNull = "";
            this.cbAktywna.ValueUnchecked = "N";
            this.cbAktywna.CheckStateChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // dsUzytkownicy
            // 
            this.dsUzytkownicy.CaseSensitive = true;
            this.dsUzytkownicy.DataSetName = "dsUzytkownicy";
            this.dsUzytkownicy.Locale = new System.Globalization.CultureInfo("pl-PL");
            this.dsUzytkownicy.Tables.AddRange(new System.Data.DataTable[] {
            this.W_UZYTK_GRUPY_DRZEWO});
            // 
            // W_UZYTK_GRUPY_DRZEWO
            // 
            this.W_UZYTK_GRUPY_DRZEWO.Columns.AddRange(new System.Data.DataColumn[] {
            this.ID_DRZEWA,
            this.ID_DRZEWA_PRZODKA,
            this.NAZWA,
            this.AKTYWNA,
            this.ADMINISTRATORZY});
            this.W_UZYTK_GRUPY_DRZEWO.TableName = "W_UZYTK_GRUPY_DRZEWO";
            // 
            // ID_DRZEWA
            // 
            this.ID_DRZEWA.ColumnName = "ID_DRZEWA";
            this.ID_DRZEWA.DataType = typeof(System.Guid);
            // 
            // ID_DRZEWA_PRZODKA
            // 
            this.ID_DRZEWA_PRZODKA.ColumnName = "ID_DRZEWA_PRZODKA";
            this.ID_DRZEWA_PRZODKA.DataType = typeof(System.Guid);
            // 
            // NAZWA
            // 
            this.NAZWA.ColumnName = "NAZWA";
            // 
            // AKTYWNA
            // 
            this.AKTYWNA.ColumnName = "AKTYWNA";
            // 
            // ADMINISTRATORZY
            // 
            this.ADMINISTRATORZY.ColumnName = "ADMINISTRATORZY";
            // 
            // kLabel1
            // 
            this.kLabel1.AutoSize = true;
            this.kLabel1.Location = new System.Drawing.Point(32, 32);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Size = new System.Drawing.Size(39, 16);
            this.kLabel1.TabIndex = 6;
            this.kLabel1.Text = "&Nazwa";
            // 
            // tbNazwa
            // 
            this.tbNazwa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tbNazwa.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkownicy, "W_UZYTK_GRUPY_DRZEWO.NAZWA"));
            this.tbNazwa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tbNazwa.Location = new System.Drawing.Point(32, 48);
            this.tbNazwa.Mask = null;
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Required = false;
            this.tbNazwa.Size = new System.Drawing.Size(147, 20);
            this.tbNazwa.TabIndex = 5;
            this.tbNazwa.Text = "";
            this.tbNazwa.TextChanged += new System.EventHandler(this.UstawPrzyciski);
            // 
            // pnPrawyPodPrzyciski
            // 
            this.pnPrawyPodPrzyciski.Controls.Add(this.btnAnuluj);
            this.pnPrawyPodPrzyciski.Controls.Add(this.btnZapisz);
            this.pnPrawyPodPrzyciski.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnPrawyPodPrzyciski.Location = new System.Drawing.Point(461, 16);
            this.pnPrawyPodPrzyciski.Name = "pnPrawyPodPrzyciski";
            this.pnPrawyPodPrzyciski.Size = new System.Drawing.Size(120, 357);
            this.pnPrawyPodPrzyciski.TabIndex = 2;
            // 
            // btnAnuluj
            // 
            this.alGrupyUzytkownikow.SetAkcja(this.btnAnuluj, this.actAnuluj);
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnuluj.ImageIndex = 0;
            this.btnAnuluj.ImageList = this.ilGrupyUzytkownikow;
            this.btnAnuluj.Location = new System.Drawing.Point(15, 40);
            this.btnAnuluj.Name = "btnAnuluj";
            this.alGrupyUzytkownikow.SetPrzypisujAtrybuty(this.btnAnuluj, false);
            this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Przywróć";
            // 
            // ilGrupyUzytkownikow
            // 
            this.ilGrupyUzytkownikow.ImageSize = new System.Drawing.Size(16, 16);
            this.ilGrupyUzytkownikow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGrupyUzytkownikow.ImageStream")));
            this.ilGrupyUzytkownikow.TransparentColor = System.Drawing.Color.White;
            // 
            // btnZapisz
            // 
            this.alGrupyUzytkownikow.SetAkcja(this.btnZapisz, this.actZapisz);
            this.btnZapisz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnZapisz.ImageIndex = 1;
            this.btnZapisz.ImageList = this.ilGrupyUzytkownikow;
            this.btnZapisz.Location = new System.Drawing.Point(15, 8);
            this.btnZapisz.Name = "btnZapisz";
            this.alGrupyUzytkownikow.SetPrzypisujAtrybuty(this.btnZapisz, false);
            this.btnZapisz.Size = new System.Drawing.Size(90, 25);
            this.btnZapisz.TabIndex = 0;
            this.btnZapisz.Text = "&Zastosuj";
            // 
            // daGrupyUzytkownikow
            // 
            this.daGrupyUzytkownikow.DeleteCommand = this.sqlCommand1;
            this.daGrupyUzytkownikow.InsertCommand = this.sqlCommand2;
            this.daGrupyUzytkownikow.SelectCommand = this.sqlSelectCommand1;
            this.daGrupyUzytkownikow.UpdateCommand = this.sqlCommand3;
            this.daGrupyUzytkownikow.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.daGrupyUzytkownikow_RowUpdated);
            // 
            // sqlCommand1
            // 
            this.sqlCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlCommand1.Connection = this.sqlConnection1;
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "workstation id=STANOWISKO01;packet size=4096;user id=sa;data source=sqlserver.example;persist sec" +
                "urity info=False;initial catalog=WZORAPLIKACJI_NET";
            // 
            // sqlCommand2
            // 
            this.sqlCommand2.CommandText = "[W_UZYTK_GRUPY_DODAJ]";
            this.sqlCommand2.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlCommand2.Connection = this.sqlConnection1;
            this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_DRZEWA"));
            this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA_PRZODKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_DRZEWA_PRZODKA"));
            this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 30, "NAZWA"));
            this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNA", System.Data.SqlDbType.VarChar, 1, "AKTYWNA"));
            this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[W_UZYTK_GRUPY_DRZEWO]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTK", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // sqlCommand3
            // 
            this.sqlCommand3.CommandText = "[W_UZYTK_GRUPY_EDYCJA]";
            this.sqlCommand3.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlCommand3.Connection = this.sqlConnection1;
            this.sqlCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.sqlCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_DRZEWA"));
            this.sqlCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.sqlCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 30, "NAZWA"));
            this.sqlCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNA", System.Data.SqlDbType.VarChar, 1, "AKTYWNA"));
            // 
            // alGrupyUzytkownikow
            // 
            this.alGrupyUzytkownikow.Akcje.AddRange(new GalleLio.Actions.KAction[] {
            this.actZapisz,
            this.actAnuluj});
            // 
            // actAnuluj
            // 
            this.actAnuluj.ImageIndex = 0;
            this.actAnuluj.ImageList = this.ilGrupyUzytkownikow;
            this.actAnuluj.Name = "actAnuluj";
            this.actAnuluj.Text = "&Anuluj";
            this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
            this.actAnuluj.AddEventToControls();
            // 
            // actZapisz
            // 
            this.actZapisz.ImageIndex = 1;
            this.actZapisz.ImageList = this.ilGrupyUzytkownikow;
            this.actZapisz.Name = "actZapisz";
            this.actZapisz.Text = "&Zapisz";
            this.actZapisz.OnExecute += new System.EventHandler(this.actZapisz_OnExecute);
            this.actZapisz.AddEventToControls();
            // 
            // GrupyUzytkownikow
            // 
            this.Controls.Add(this.pnGlowny);
            this.Name = "GrupyUzytkownikow";
            this.Size = new System.Drawing.Size(584, 376);
            this.Load += new System.EventHandler(this.GrupyUzytkownikow_Load);
            this.pnGlowny.ResumeLayout(false);
            this.gbOgolne.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsUzytkownicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.W_UZYTK_GRUPY_DRZEWO)).EndInit();
            this.pnPrawyPodPrzyciski.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Metody ATR_EVENT
		private void GrupyUzytkownikow_Load(object sender, System.EventArgs e)
		{
            
		}
        private void daGrupyUzytkownikow_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
        {
		}
		#endregion Metody ATR_EVENT

		#region Metody ATR_ACTION
        /// <summary>
        /// The button path always passes None, so the user is asked each time; the result is
        /// dropped, and a failure is reported only by the message window.
        /// </summary>
        private void actZapisz_OnExecute(object sender, System.EventArgs e)
        {
            Zapisz(DialogResult.None);
        }

        /// <summary>
        /// EndEdit first pushes any value still pending in a bound control into the row, so
        /// RejectChanges can restore every original value. For a row added by Wyswietl, which is
        /// still in the Added state, RejectChanges removes the row from the table.
        /// </summary>
        private void actAnuluj_OnExecute(object sender, System.EventArgs e)
        {
            (this.BindingContext[dsUzytkownicy, "W_UZYTK_GRUPY_DRZEWO"].Current as DataRowView).EndEdit();
            // Only the first row is reverted, since the table holds one group at a time.
            dsUzytkownicy.Tables["W_UZYTK_GRUPY_DRZEWO"].Rows[0].RejectChanges();
            WyszarzPrzyciski();
        }
		#endregion Metody ATR_ACTION

        #region Metody Prywatne
        /// <summary>
        /// Called at the end of Wyswietl, after a successful save and after a revert, when the
        /// shown row has no unsaved edits.
        /// </summary>
        private void WyszarzPrzyciski()
        {
            btnZapisz.Enabled = false;
            btnAnuluj.Enabled = false;
        }

        /// <summary>
        /// Shared handler for tbNazwa.TextChanged and cbAktywna.CheckStateChanged. It enables the
        /// buttons on any change, including one that restores the original value or one made by
        /// data binding during a fill. For that reason Wyswietl disables the buttons again at its
        /// end.
        /// </summary>
        private void UstawPrzyciski(object sender, System.EventArgs e)
        {
            btnZapisz.Enabled = true;
            btnAnuluj.Enabled = true;
        }
        #endregion ATR_METODY
	}
}
