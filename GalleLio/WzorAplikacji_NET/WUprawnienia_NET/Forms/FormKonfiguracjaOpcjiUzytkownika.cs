/*
 * Shows a tabbed window for editing option settings of one user or one group, chosen by the form
 * parameter "G_U". On load, a stored-procedure call fills dtGrupy with one row per settings group,
 * and each row becomes a tab holding a docked KonfiguracjaOpcjiUzytkownikow editor. The OK and
 * Cancel actions then walk those tabs and ask each editor through DoZapisu whether it has unsaved
 * changes. Only when some editor does, a confirmation question is shown. After a "Yes" to the OK
 * question, Zapisz is called on each changed editor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
    public class FormKonfiguracjaOpcjiUzytkownika : GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.KFormZakladki
    {
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private System.Data.SqlClient.SqlCommand cmdKonfigGrupyLista;
        private IContainer components = null;
        /// <summary>
        /// Filled once in Load and then read by every handler. An empty table makes OK and Cancel
        /// close without checking any tab. Row i is the source of the tab added at position i, and
        /// tcGlowny_SelectedIndexChanged depends on that order.
        /// </summary>
        private DataTable dtGrupy = new DataTable("W_KONFIG_GRUPY_LISTA");

        public FormKonfiguracjaOpcjiUzytkownika(SqlConnection conn)
            : base(conn)
        {
            InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormKonfiguracjaOpcjiUzytkownika));
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.cmdKonfigGrupyLista = new System.Data.SqlClient.SqlCommand();
            this.pnDolny.Location = new System.Drawing.Point(0, 282);
            this.pnDolny.Name = "pnDolny";
            this.pnDolny.Size = new System.Drawing.Size(528, 35);
            this.tcGlowny.Name = "tcGlowny";
            this.tcGlowny.Size = new System.Drawing.Size(528, 282);
            this.tcGlowny.SelectedIndexChanged += new System.EventHandler(this.tcGlowny_SelectedIndexChanged);
            this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
            actAnuluj.AddEventToControls();
            this.actOk.OnExecute += new System.EventHandler(this.actOk_OnExecute);
            actOk.AddEventToControls();
            this.ilZakladki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilZakladki.ImageStream")));
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=sa;data source=dbserver.example;persist secu" +
                "rity info=False;initial catalog=WZORAPLIKACJI_NET";
            // 
            // cmdKonfigGrupyLista
            // 
            this.cmdKonfigGrupyLista.CommandText = "dbo.[W_KONFIG_GRUPY_LISTA]";
            this.cmdKonfigGrupyLista.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKonfigGrupyLista.Connection = this.sqlConnection1;
            this.cmdKonfigGrupyLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKonfigGrupyLista.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DLA_KOGO", System.Data.SqlDbType.Char, 1));
            // 
            // FormKonfiguracjaOpcjiUzytkownika
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(528, 317);
            this.MinimumSize = new System.Drawing.Size(495, 300);
            this.Name = "FormKonfiguracjaOpcjiUzytkownika";
            this.Text = "Konfiguracja opcji";
            this.Load += new System.EventHandler(this.FormKonfiguracjaOpcjiUzytkownika_Load);

        }
        #endregion

        private void FormKonfiguracjaOpcjiUzytkownika_Load(object sender, EventArgs e)
        {
            // Any "G_U" value other than "U" or "G" loads nothing, so the form opens with no added
            // tabs.
            if (OdczytajParametr("G_U").ToString() == "U")
            {
                // The stored procedure's @P_DLA_KOGO parameter is declared as Char of length 1 and
                // takes the same letter as the chosen mode.
                cmdKonfigGrupyLista.Parameters["@P_DLA_KOGO"].Value = 'U';
                Data.GetTable(cmdKonfigGrupyLista, dtGrupy);

                if (dtGrupy.Rows.Count > 0)
                {
                    // In user mode the title names the person from the form parameters, not a
                    // group row.
                    this.Text = "Konfiguracja użytkownika: " + OdczytajParametr("NAZWISKO").ToString() + " " + OdczytajParametr("IMIE").ToString();

                    for (int i = 0; i < dtGrupy.Rows.Count; i++)
                    {
                        System.Windows.Forms.TabPage tpStrona = new System.Windows.Forms.TabPage();
                        GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow KonfiguracjaOpcji = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow();

                        // Layout is suspended while the page and its editor are added, so they are
                        // laid out together. ResumeLayout(false) resumes without forcing an
                        // immediate layout pass.
                        this.tcGlowny.SuspendLayout();
                        tpStrona.SuspendLayout();

                        tpStrona.Text = dtGrupy.Rows[i]["NAZWA"].ToString();
                        this.tcGlowny.Controls.Add(tpStrona);

                        tpStrona.Controls.Add(KonfiguracjaOpcji);
                        KonfiguracjaOpcji.Dock = System.Windows.Forms.DockStyle.Fill;

                        this.tcGlowny.ResumeLayout(false);
                        tpStrona.ResumeLayout(false);

                        // Loads this tab's editor with the user id and the group id of row i. The
                        // group branch below calls WyswietlGlobalne instead.
                        KonfiguracjaOpcji.Wyswietl(OdczytajParametr("ID_UZYTKOWNIKA").ToString(), dtGrupy.Rows[i]["ID_GRUPY"].ToString());
                    }
                }
            }
            else if (OdczytajParametr("G_U").ToString() == "G")
            {
                cmdKonfigGrupyLista.Parameters["@P_DLA_KOGO"].Value = 'G';
                Data.GetTable(cmdKonfigGrupyLista, dtGrupy);

                if (dtGrupy.Rows.Count > 0)
                {
                    // Uses the first row's name, which matches the first tab. Switching tabs later
                    // updates the title through tcGlowny_SelectedIndexChanged.
                    this.Text = "Konfiguracja grupy: " + dtGrupy.Rows[0]["NAZWA"].ToString();

                    for (int i = 0; i < dtGrupy.Rows.Count; i++)
                    {
                        System.Windows.Forms.TabPage tpStrona = new System.Windows.Forms.TabPage();
                        GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow KonfiguracjaOpcji = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow();

                        this.tcGlowny.SuspendLayout();
                        tpStrona.SuspendLayout();

                        tpStrona.Text = dtGrupy.Rows[i]["NAZWA"].ToString();
                        this.tcGlowny.Controls.Add(tpStrona);

                        tpStrona.Controls.Add(KonfiguracjaOpcji);
                        KonfiguracjaOpcji.Dock = System.Windows.Forms.DockStyle.Fill;

                        this.tcGlowny.ResumeLayout(false);
                        tpStrona.ResumeLayout(false);

                        KonfiguracjaOpcji.WyswietlGlobalne(OdczytajParametr("ID_UZYTKOWNIKA").ToString(), dtGrupy.Rows[i]["ID_GRUPY"].ToString());
                    }
                }
            }
        }

        private void actAnuluj_OnExecute(object sender, EventArgs e)
        {
            // Becomes true if any editor on any tab reports pending changes. For example, with
            // three tabs where only the second has edits, the loop still ends with Zapis set to
            // true.
            bool Zapis = false;
            if (dtGrupy.Rows.Count > 0)
            {
                for (int i = 0; i < this.tcGlowny.TabCount; i++)
                {
                    for (int j = 0; j < this.tcGlowny.TabPages[i].Controls.Count; j++)
                        if (this.tcGlowny.TabPages[i].Controls[j] is FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow)
                            if ((this.tcGlowny.TabPages[i].Controls[j] as FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow).DoZapisu()) Zapis = true; 
                }

                if (Zapis)
                {
                    // Answering anything but Yes leaves the form open with the edits in place.
                    if (OknoKomunikatu.Wyswietl("Chcesz zrezygnować z wprowadzonych zmian?", "", OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes) this.Close();
                }
                else this.Close();
            }
            else this.Close();
        }

        private void actOk_OnExecute(object sender, EventArgs e)
        {
            bool Zapis = false;
            if (dtGrupy.Rows.Count > 0)
            {
                for (int i = 0; i < this.tcGlowny.TabCount; i++)
                {
                    for (int j = 0; j < this.tcGlowny.TabPages[i].Controls.Count; j++)
                        if (this.tcGlowny.TabPages[i].Controls[j] is FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow)
                            if ((this.tcGlowny.TabPages[i].Controls[j] as FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow).DoZapisu()) Zapis = true;
                }

                if (Zapis)
                {
                    // The scan repeats the one in actAnuluj_OnExecute. Declining the question
                    // leaves the form open without saving.
                    if (OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany?", "", OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
                    {
                        // The wait window stays up while each changed editor runs Zapisz, and it
                        // is closed before the form closes.
                        OknoOczekiwania.Wyswietl();
                        for (int i = 0; i < this.tcGlowny.TabCount; i++)
                        {
                            for (int j = 0; j < this.tcGlowny.TabPages[i].Controls.Count; j++)
                                if (this.tcGlowny.TabPages[i].Controls[j] is FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow)
                                    if ((this.tcGlowny.TabPages[i].Controls[j] as FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow).DoZapisu())
                                        (this.tcGlowny.TabPages[i].Controls[j] as FormsUzytkowe.KonfiguracjaOpcjiUzytkownikow).Zapisz();
                        }
                        OknoOczekiwania.Zamknij();
                        this.Close();
                    }
                }
                else this.Close();
            }
            else this.Close();
        }

        /// <summary>
        /// Uses the tab index as a row index into dtGrupy, which works because Load adds tabs in
        /// row order. In user mode the title is fixed at load and is not changed here.
        /// </summary>
        private void tcGlowny_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OdczytajParametr("G_U").ToString() == "G")
                this.Text = "Konfiguracja grupy: " + dtGrupy.Rows[this.tcGlowny.SelectedIndex]["NAZWA"].ToString();
        }
    }
}
