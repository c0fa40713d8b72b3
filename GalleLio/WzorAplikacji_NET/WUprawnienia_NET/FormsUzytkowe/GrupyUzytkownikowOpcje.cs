/*
 * Shows the options assigned to one user group in the left grid and the options still available in
 * the right grid, each bound to its own table in one DataSet. Wyswietl stores the group id and the
 * browse flag, loads both tables through stored procedures, and drops from the available table
 * every option already assigned. Adding or removing, by button action or by right-button drag
 * between the grids, first calls a stored procedure and only on success moves the row between the
 * two local tables. Wyswietl must run before any add or remove, and resizing keeps both grids the
 * same width.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{
    /// <summary>
    /// No connection is set on the commands in this class, so one must be assigned to cmdDodaj and
    /// cmdUsun before Dodaj or Odejmij run, because both open Connection directly.
    /// </summary>
    public class GrupyUzytkownikowOpcje : UserControl
    {
        #region KDesignerBegin

        private GalleLio.Windows.Forms.KPanel pnGlowny;
        
        private GalleLio.Windows.Forms.KPanel pnPrawy;
        
        private GalleLio.Windows.Forms.KPanel pnSrodkowy;
        
        private GalleLio.Windows.Forms.KPanel pnLewy;
        
        private GalleLio.Windows.Forms.KDataGrid dgPrzydzielone;
        
        private GalleLio.Windows.Forms.KDataGrid dgDostepne;
        
        private GalleLio.Windows.Forms.KButton btnUsun;
        
        private GalleLio.Windows.Forms.KButton btnDodaj;
        
        /// <summary>
        /// Holds the two tables the grids bind to. The constructor adds them by name, and every
        /// method looks them up by those same names, so a renamed table has to change everywhere at
        /// once.
        /// </summary>
        private System.Data.DataSet dsGrupyOpcje;
        
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Links btnDodaj to actDodaj and btnUsun to actOdejmij, whose OnExecute handlers do the
        /// actual add or remove.
        /// </summary>
        private GalleLio.Actions.KActionList alGrupyOpcje;
        
        private GalleLio.Actions.KAction actDodaj;
        
        private GalleLio.Actions.KAction actOdejmij;
        

        public GrupyUzytkownikowOpcje()
        {
            // InitializeComponent creates the DataSet and the grids, so the tables can only be
            // added and bound after it.
            InitializeComponent();

            // Both tables are created empty before binding, so the grids have a target before
            // Wyswietl fills them. The names must match the MappingName of the table styles.
            dsGrupyOpcje.Tables.Add("W_OPCJE_LISTA");
            dsGrupyOpcje.Tables.Add("W_OPCJE_GRUPY_LISTA");

            dgDostepne.SetDataBinding(this.dsGrupyOpcje, "W_OPCJE_LISTA");
            dgPrzydzielone.SetDataBinding(this.dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA");
        }

        /// <summary>
        /// The buttons follow the list contents. In browse mode their state is left unchanged.
        /// </summary>
        private void UstawPrzyciski()
        {
            if (przegladanie == false)
            {
                // btnUsun removes from the assigned list, so its state follows that table, while
                // btnDodaj follows the available one.
                if (this.dsGrupyOpcje.Tables["W_OPCJE_GRUPY_LISTA"].Rows.Count == 0)
                    btnUsun.Enabled = false;
                else
                    btnUsun.Enabled = true;
                if (this.dsGrupyOpcje.Tables["W_OPCJE_LISTA"].Rows.Count == 0)
                    btnDodaj.Enabled = false;
                else
                    btnDodaj.Enabled = true;
            }
        }

        /// <summary>
        /// Loads both lists for one group. idDrzewa must be a valid Guid string, or the Guid
        /// constructor throws before the assigned list is read. The value is also kept for later
        /// add and remove calls.
        /// </summary>
        public void Wyswietl(string idDrzewa, bool czyPrzegladanie)
        {
            // Both values are stored first: UstawPrzyciski at the end reads przegladanie, and
            // later Dodaj and Odejmij calls parse id_Drzewa.
            przegladanie = czyPrzegladanie;
            id_Drzewa = idDrzewa;
            // Mono: siatka związana podczas wypełniania nie pokazuje wierszy i nie zmienia bieżącego
            // wiersza, więc listy są wypełniane bez wiązania i wiązane po wypełnieniu.
            dgDostepne.SetDataBinding(null, null);
            dgPrzydzielone.SetDataBinding(null, null);
            Data.GetTable(cmdDostepneList, this.dsGrupyOpcje.Tables["W_OPCJE_LISTA"]);
            // The parameter is set before filling because the assigned list depends on it, while
            // the available list is read without it.
            cmdPrzydzieloneList.Parameters["@P_ID_DRZEWA"].Value = new Guid(idDrzewa);
            // Both tables must be filled before the duplicate removal that follows, which compares
            // the available list against the assigned one.
            Data.GetTable(cmdPrzydzieloneList, this.dsGrupyOpcje.Tables["W_OPCJE_GRUPY_LISTA"]);
            //jesli ktos juz ja ma - usuwamy ja ze zbioru:
            UsunPowtarzajaceSie(dsGrupyOpcje.Tables["W_OPCJE_LISTA"], dsGrupyOpcje.Tables["W_OPCJE_GRUPY_LISTA"]);
            dgDostepne.SetDataBinding(this.dsGrupyOpcje, "W_OPCJE_LISTA");
            dgPrzydzielone.SetDataBinding(this.dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA");
            // Buttons are set last so they reflect the counts after duplicates were removed.
            UstawPrzyciski();
        }

        public void Odswiez()
        {
            if (wyswietlone == false)
                wyswietlone = true;
        }

        /// <summary>
        /// Assigns the current row of the available list to the group, first in the database and
        /// then by moving the row between the two local tables. Does nothing when the available
        /// list is empty.
        /// </summary>
        private void Dodaj()
        {
            if (this.dsGrupyOpcje.Tables["W_OPCJE_LISTA"].Rows.Count > 0)
            {
                // All values are copied from the current row before that row is deleted, because
                // the current position moves once it is gone.
                DataRow newRow = this.dsGrupyOpcje.Tables["W_OPCJE_GRUPY_LISTA"].NewRow();
                // The lookup uses the same DataSet and member as the dgDostepne binding, so it
                // returns the manager whose Current is the row highlighted in that grid.
                newRow["ID_OPCJI"] = (this.BindingContext[dsGrupyOpcje, "W_OPCJE_LISTA"].Current as DataRowView)["ID_OPCJI"];
                newRow["NAZWA"] = (this.BindingContext[dsGrupyOpcje, "W_OPCJE_LISTA"].Current as DataRowView)["NAZWA"];
                // The group id comes from the parameter set in Wyswietl. Wyswietl must therefore
                // run before any add.
                newRow["ID_DRZEWA"] = cmdPrzydzieloneList.Parameters["@P_ID_DRZEWA"].Value;
                newRow["INDEKS"] = (this.BindingContext[dsGrupyOpcje, "W_OPCJE_LISTA"].Current as DataRowView)["INDEKS"];

                // ID_OPCJI goes through ToString and Guid parsing, so it must hold a Guid or its
                // text form, or the constructor throws before any database call. @P_LP receives
                // the row's INDEKS value unchanged.
                cmdDodaj.Parameters["@P_ID_OPCJI"].Value = new Guid(newRow["ID_OPCJI"].ToString());
                cmdDodaj.Parameters["@P_ID_DRZEWA"].Value = new Guid(id_Drzewa);
                cmdDodaj.Parameters["@P_LP"].Value = newRow["INDEKS"];
                // On SqlException a message is shown and the method returns before touching the
                // local tables, so both lists stay as they were, and the finally block still
                // closes the connection. Other exception types are not caught here and reach the
                // caller.
                try
                {
                    cmdDodaj.Connection.Open();
                    cmdDodaj.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql",
                        ex.Procedure.ToString() + "\n\n" + ex.Message + "\n" + this.ToString(),
                        OknoKomunikatu.Rodzaj.Blad);
                    return;
                }
                finally
                {
                    cmdDodaj.Connection.Close();
                }

                // The row is added to the assigned list before the source row is deleted, so the
                // option is never in neither list.
                // Mono: pierwszy wiersz dodany do pustej związanej listy blokuje zmianę bieżącego wiersza.
                dgPrzydzielone.SetDataBinding(null, null);
                this.dsGrupyOpcje.Tables["W_OPCJE_GRUPY_LISTA"].Rows.Add(newRow);
                dgPrzydzielone.SetDataBinding(this.dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA");
                (this.BindingContext[dsGrupyOpcje, "W_OPCJE_LISTA"].Current as DataRowView).Delete();
            }
        }

        /// <summary>
        /// Mirror of Dodaj: removes the current assigned option from the group and returns it to
        /// the available list.
        /// </summary>
        private void Odejmij()
        {
            if (this.dsGrupyOpcje.Tables["W_OPCJE_GRUPY_LISTA"].Rows.Count > 0)
            {
                DataRow newRow = this.dsGrupyOpcje.Tables["W_OPCJE_LISTA"].NewRow();
                newRow["ID_OPCJI"] = (this.BindingContext[dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA"].Current as DataRowView)["ID_OPCJI"];
                newRow["NAZWA"] = (this.BindingContext[dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA"].Current as DataRowView)["NAZWA"];
                newRow["INDEKS"] = (this.BindingContext[dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA"].Current as DataRowView)["INDEKS"];
                // AKCJA receives fixed text here. Dodaj copies no AKCJA into the assigned list, so
                // this value is not carried between the lists.
                newRow["AKCJA"] = "Nieistotne";

                // Unlike Dodaj, no position is sent: cmdUsun identifies the link only by group id
                // and option id.
                cmdUsun.Parameters["@P_ID_OPCJI"].Value = new Guid(newRow["ID_OPCJI"].ToString());
                cmdUsun.Parameters["@P_ID_DRZEWA"].Value = new Guid(id_Drzewa);
                try
                {
                    cmdUsun.Connection.Open();
                    cmdUsun.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql",
                        ex.Procedure.ToString() + "\n\n" + ex.Message + "\n" + this.ToString(),
                        OknoKomunikatu.Rodzaj.Blad);
                    return;
                }
                finally
                {
                    cmdUsun.Connection.Close();
                }

                // Mono: jak w Dodaj.
                dgDostepne.SetDataBinding(null, null);
                this.dsGrupyOpcje.Tables["W_OPCJE_LISTA"].Rows.Add(newRow);
                dgDostepne.SetDataBinding(this.dsGrupyOpcje, "W_OPCJE_LISTA");
                (this.BindingContext[dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA"].Current as DataRowView).Delete();
            }
        }

        /// <summary>
        /// Deletes from dt every row whose ID_OPCJI also appears in dtUsun, comparing the values as
        /// strings. This runs after loading, so an option never shows as both available and
        /// assigned.
        /// </summary>
        private void UsunPowtarzajaceSie(DataTable dt, DataTable dtUsun)
        {
            // Comparing ToString forms lets the two tables match ids even if their columns have
            // different types. The cost is one comparison per pair, so 200 available and 30
            // assigned options take up to 6000.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dtUsun.Rows.Count; j++)
                    if (dt.Rows[i]["ID_OPCJI"].ToString() == dtUsun.Rows[j]["ID_OPCJI"].ToString())
                    {
                        dt.Rows[i].Delete();
                        // After a removal the following row moves into index i, and stepping back
                        // keeps it from being skipped. The break stops the inner loop so the
                        // deleted row is not compared again.
                        i--;
                        break;
                    }
            }
        }

        private void WyrownajRozmiaryGridow()
        {
            int wyrownanyRozmiarGridow = 150;
            // With the designer size of 600, a 72-wide middle panel and an 8-wide splitter this
            // gives (600 - 72 - 8) / 2 = 260. The right panel then gets 332, which holds the 72
            // buttons and a 260 grid, and the left grid fills the remaining 260, so both lists end
            // up equally wide.
            wyrownanyRozmiarGridow = (this.Width - this.pnSrodkowy.Width - this.spGrupyOpcje.Width) / 2;
            // pnPrawy is docked right and pnLewy fills what is left, so setting only the right
            // width also fixes the left one. The splitter width enters the formula because it sits
            // between them.
            this.pnPrawy.Width = wyrownanyRozmiarGridow + this.pnSrodkowy.Width;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: pnLewy fills the space left of the right-docked splitter and pnPrawy,
        /// and pnPrawy holds the button panel docked left with dgDostepne filling the rest. It also
        /// wires the grids' mouse and drag events, the two actions, and the four stored-procedure
        /// commands with their Guid and Int parameters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GrupyUzytkownikowOpcje));
            this.alGrupyOpcje = new GalleLio.Actions.KActionList(this.components);
            this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
            this.pnLewy = new GalleLio.Windows.Forms.KPanel();
            this.dgPrzydzielone = new GalleLio.Windows.Forms.KDataGrid();
            this.tsPrzydzielone = new GalleLio.Windows.Forms.KTableStyle();
            this.dgcPrzydzieloneNazwa = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
            this.spGrupyOpcje = new GalleLio.Windows.Forms.KSpliter();
            this.pnPrawy = new GalleLio.Windows.Forms.KPanel();
            this.dgDostepne = new GalleLio.Windows.Forms.KDataGrid();
            this.tsDostepne = new GalleLio.Windows.Forms.KTableStyle();
            this.dgcNazwa = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
            this.pnSrodkowy = new GalleLio.Windows.Forms.KPanel();
            this.btnUsun = new GalleLio.Windows.Forms.KButton();
            this.ilPrzyciski = new System.Windows.Forms.ImageList(this.components);
            this.actOdejmij = new GalleLio.Actions.KAction();
            this.btnDodaj = new GalleLio.Windows.Forms.KButton();
            this.actDodaj = new GalleLio.Actions.KAction();
            this.dsGrupyOpcje = new System.Data.DataSet();
            this.cmdPrzydzieloneList = new System.Data.SqlClient.SqlCommand();
            this.cmdDostepneList = new System.Data.SqlClient.SqlCommand();
            this.cmdDodaj = new System.Data.SqlClient.SqlCommand();
            this.cmdUsun = new System.Data.SqlClient.SqlCommand();
            this.pnGlowny.SuspendLayout();
            this.pnLewy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPrzydzielone)).BeginInit();
            this.pnPrawy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDostepne)).BeginInit();
            this.pnSrodkowy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsGrupyOpcje)).BeginInit();
            this.SuspendLayout();
            // 
            // pnGlowny
            // 
            this.pnGlowny.Controls.Add(this.pnLewy);
            this.pnGlowny.Controls.Add(this.spGrupyOpcje);
            this.pnGlowny.Controls.Add(this.pnPrawy);
            this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnGlowny.Location = new System.Drawing.Point(0, 0);
            this.pnGlowny.Name = "pnGlowny";
            this.pnGlowny.Size = new System.Drawing.Size(600, 416);
            this.pnGlowny.TabIndex = 0;
            // 
            // pnLewy
            // 
            this.pnLewy.Controls.Add(this.dgPrzydzielone);
            this.pnLewy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnLewy.Location = new System.Drawing.Point(0, 0);
            this.pnLewy.Name = "pnLewy";
            this.pnLewy.Size = new System.Drawing.Size(288, 416);
            this.pnLewy.TabIndex = 3;
            // 
            // dgPrzydzielone
            // 
            this.dgPrzydzielone.AllowDrop = true;
            this.dgPrzydzielone.AllowInsert = false;
            this.dgPrzydzielone.AlternatingBackColor = System.Drawing.SystemColors.Info;
            this.dgPrzydzielone.BackColor = System.Drawing.SystemColors.Info;
            this.dgPrzydzielone.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dgPrzydzielone.CaptionVisible = false;
            this.dgPrzydzielone.DataMember = "";
            this.dgPrzydzielone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPrzydzielone.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPrzydzielone.Location = new System.Drawing.Point(0, 0);
            this.dgPrzydzielone.Name = "dgPrzydzielone";
            this.dgPrzydzielone.ReadOnly = true;
            this.dgPrzydzielone.RowHeaderWidth = 15;
            this.dgPrzydzielone.Size = new System.Drawing.Size(288, 416);
            this.dgPrzydzielone.TabIndex = 0;
            this.dgPrzydzielone.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tsPrzydzielone});
            this.dgPrzydzielone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgPrzydzielone_MouseDown);
            this.dgPrzydzielone.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgPrzydzielone_DragDrop);
            this.dgPrzydzielone.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgPrzydzielone_DragEnter);
            // 
            // tsPrzydzielone
            // 
            this.tsPrzydzielone.AllowColumnMoving = true;
            this.tsPrzydzielone.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.tsPrzydzielone.ConditionBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.tsPrzydzielone.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tsPrzydzielone.ConditionForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.tsPrzydzielone.DataGrid = this.dgPrzydzielone;
            this.tsPrzydzielone.Footer = null;
            this.tsPrzydzielone.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgcPrzydzieloneNazwa});
            this.tsPrzydzielone.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.tsPrzydzielone.MappingName = "W_OPCJE_GRUPY_LISTA";
            this.tsPrzydzielone.ReadOnly = true;
            this.tsPrzydzielone.RowHeaderWidth = 15;
            this.tsPrzydzielone.SelectionBackColor = System.Drawing.SystemColors.Control;
            this.tsPrzydzielone.SelectionForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.tsPrzydzielone.SelectRow = true;
            // 
            // dgcPrzydzieloneNazwa
            // 
            this.dgcPrzydzieloneNazwa.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.dgcPrzydzieloneNazwa.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dgcPrzydzieloneNazwa.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
            this.dgcPrzydzieloneNazwa.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dgcPrzydzieloneNazwa.AllowSorting = true;
            this.dgcPrzydzieloneNazwa.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.dgcPrzydzieloneNazwa.AutoSearch = true;
            this.dgcPrzydzieloneNazwa.AutoWidth = true;
            this.dgcPrzydzieloneNazwa.MaxWidth = 0;
            this.dgcPrzydzieloneNazwa.MinWidth = 50;
            this.dgcPrzydzieloneNazwa.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.dgcPrzydzieloneNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgcPrzydzieloneNazwa.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dgcPrzydzieloneNazwa.HeaderText = "Wybrane";
            this.dgcPrzydzieloneNazwa.MappingName = "NAZWA";
            this.dgcPrzydzieloneNazwa.ReadOnly = true;
            this.dgcPrzydzieloneNazwa.Width = 75;
            // 
            // spGrupyOpcje
            // 
            this.spGrupyOpcje.Dock = System.Windows.Forms.DockStyle.Right;
            this.spGrupyOpcje.Location = new System.Drawing.Point(288, 0);
            this.spGrupyOpcje.Name = "spGrupyOpcje";
            this.spGrupyOpcje.Size = new System.Drawing.Size(8, 416);
            this.spGrupyOpcje.TabIndex = 2;
            this.spGrupyOpcje.TabStop = false;
            // 
            // pnPrawy
            // 
            this.pnPrawy.Controls.Add(this.dgDostepne);
            this.pnPrawy.Controls.Add(this.pnSrodkowy);
            this.pnPrawy.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnPrawy.Location = new System.Drawing.Point(296, 0);
            this.pnPrawy.Name = "pnPrawy";
            this.pnPrawy.Size = new System.Drawing.Size(304, 416);
            this.pnPrawy.TabIndex = 0;
            // 
            // dgDostepne
            // 
            this.dgDostepne.AllowDrop = true;
            this.dgDostepne.AllowInsert = false;
            this.dgDostepne.AlternatingBackColor = System.Drawing.SystemColors.Info;
            this.dgDostepne.BackColor = System.Drawing.SystemColors.Info;
            this.dgDostepne.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dgDostepne.CaptionVisible = false;
            this.dgDostepne.DataMember = "";
            this.dgDostepne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDostepne.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDostepne.Location = new System.Drawing.Point(72, 0);
            this.dgDostepne.Name = "dgDostepne";
            this.dgDostepne.ReadOnly = true;
            this.dgDostepne.RowHeaderWidth = 15;
            this.dgDostepne.Size = new System.Drawing.Size(232, 416);
            this.dgDostepne.TabIndex = 0;
            this.dgDostepne.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tsDostepne});
            this.dgDostepne.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgDostepne_MouseDown);
            this.dgDostepne.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgDostepne_DragDrop);
            this.dgDostepne.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgDostepne_DragEnter);
            // 
            // tsDostepne
            // 
            this.tsDostepne.AllowColumnMoving = true;
            this.tsDostepne.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.tsDostepne.ConditionBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.tsDostepne.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tsDostepne.ConditionForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.tsDostepne.DataGrid = this.dgDostepne;
            this.tsDostepne.Footer = null;
            this.tsDostepne.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgcNazwa});
            this.tsDostepne.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.tsDostepne.MappingName = "W_OPCJE_LISTA";
            this.tsDostepne.ReadOnly = true;
            this.tsDostepne.RowHeaderWidth = 15;
            this.tsDostepne.SelectionBackColor = System.Drawing.SystemColors.Control;
            this.tsDostepne.SelectionForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.tsDostepne.SelectRow = true;
            // 
            // dgcNazwa
            // 
            this.dgcNazwa.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.dgcNazwa.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dgcNazwa.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((byte)(212)), ((byte)(208)), ((byte)(200)));
            this.dgcNazwa.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dgcNazwa.AllowSorting = true;
            this.dgcNazwa.AlternatingBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.dgcNazwa.AutoSearch = true;
            this.dgcNazwa.AutoWidth = true;
            this.dgcNazwa.MaxWidth = 0;
            this.dgcNazwa.MinWidth = 50;
            this.dgcNazwa.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(230)));
            this.dgcNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgcNazwa.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dgcNazwa.HeaderText = "Dostepne";
            this.dgcNazwa.MappingName = "NAZWA";
            this.dgcNazwa.ReadOnly = true;
            this.dgcNazwa.Width = 261;
            // 
            // pnSrodkowy
            // 
            this.pnSrodkowy.Controls.Add(this.btnUsun);
            this.pnSrodkowy.Controls.Add(this.btnDodaj);
            this.pnSrodkowy.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnSrodkowy.Location = new System.Drawing.Point(0, 0);
            this.pnSrodkowy.Name = "pnSrodkowy";
            this.pnSrodkowy.Size = new System.Drawing.Size(72, 416);
            this.pnSrodkowy.TabIndex = 1;
            // 
            // btnUsun
            // 
            this.alGrupyOpcje.SetAkcja(this.btnUsun, this.actOdejmij);
            this.btnUsun.ImageIndex = 3;
            this.btnUsun.ImageList = this.ilPrzyciski;
            this.btnUsun.Location = new System.Drawing.Point(16, 202);
            this.btnUsun.Name = "btnUsun";
            this.alGrupyOpcje.SetPrzypisujAtrybuty(this.btnUsun, false);
            this.btnUsun.Size = new System.Drawing.Size(33, 25);
            this.btnUsun.TabIndex = 3;
            // 
            // ilPrzyciski
            // 
            this.ilPrzyciski.ImageSize = new System.Drawing.Size(16, 16);
            this.ilPrzyciski.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilPrzyciski.ImageStream")));
            this.ilPrzyciski.TransparentColor = System.Drawing.Color.White;
            // 
            // actOdejmij
            // 
            this.actOdejmij.ImageList = null;
            this.actOdejmij.Name = "actOdejmij";
            this.actOdejmij.Text = null;
            this.actOdejmij.OnExecute += new System.EventHandler(this.actOdejmij_OnExecute);
            this.actOdejmij.AddEventToControls();
            // 
            // btnDodaj
            // 
            this.alGrupyOpcje.SetAkcja(this.btnDodaj, this.actDodaj);
            this.btnDodaj.ImageIndex = 2;
            this.btnDodaj.ImageList = this.ilPrzyciski;
            this.btnDodaj.Location = new System.Drawing.Point(16, 170);
            this.btnDodaj.Name = "btnDodaj";
            this.alGrupyOpcje.SetPrzypisujAtrybuty(this.btnDodaj, false);
            this.btnDodaj.Size = new System.Drawing.Size(33, 25);
            this.btnDodaj.TabIndex = 2;
            // 
            // actDodaj
            // 
            this.actDodaj.ImageList = null;
            this.actDodaj.Name = "actDodaj";
            this.actDodaj.Text = null;
            this.actDodaj.OnExecute += new System.EventHandler(this.actDodaj_OnExecute);
            this.actDodaj.AddEventToControls();
            // 
            // dsGrupyOpcje
            // 
            this.dsGrupyOpcje.DataSetName = "dsGrupyOpcje";
            this.dsGrupyOpcje.Locale = new System.Globalization.CultureInfo("pl-PL");
            // 
            // cmdPrzydzieloneList
            // 
            this.cmdPrzydzieloneList.CommandText = "dbo.[W_OPCJE_GRUPY_LISTA]";
            this.cmdPrzydzieloneList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPrzydzieloneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdPrzydzieloneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdDostepneList
            // 
            this.cmdDostepneList.CommandText = "dbo.[W_OPCJE_LISTA]";
            this.cmdDostepneList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdDostepneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdDostepneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdDodaj
            // 
            this.cmdDodaj.CommandText = "dbo.[W_OPCJE_GRUPY_DODAJ]";
            this.cmdDodaj.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LP", System.Data.SqlDbType.Int, 4));
            // 
            // cmdUsun
            // 
            this.cmdUsun.CommandText = "dbo.[W_OPCJE_GRUPY_USUN]";
            this.cmdUsun.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // alGrupyOpcje
            // 
            this.alGrupyOpcje.Akcje.AddRange(new GalleLio.Actions.KAction[] {
            this.actDodaj,
            this.actOdejmij});
            // 
            // GrupyUzytkownikowOpcje
            // 
            this.Controls.Add(this.pnGlowny);
            this.Name = "GrupyUzytkownikowOpcje";
            this.Size = new System.Drawing.Size(600, 416);
            this.Load += new System.EventHandler(this.GrupyUzytkownikowOpcje_Load);
            this.SizeChanged += new System.EventHandler(this.GrupyUzytkownikowOpcje_SizeChanged);
            this.pnGlowny.ResumeLayout(false);
            this.pnLewy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPrzydzielone)).EndInit();
            this.pnPrawy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDostepne)).EndInit();
            this.pnSrodkowy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsGrupyOpcje)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion KDesignerEnd

        #region Zmienne
        private bool wyswietlone = false;
        private GalleLio.Windows.Forms.KTableStyle tsDostepne;
        private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcNazwa;
        private GalleLio.Windows.Forms.KTableStyle tsPrzydzielone;
        private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcPrzydzieloneNazwa;
        private SqlCommand cmdPrzydzieloneList;
        private SqlCommand cmdDostepneList;
        private SqlCommand cmdDodaj;
        private SqlCommand cmdUsun;
        private ImageList ilPrzyciski;
        /// <summary>
        /// Group id text from Wyswietl. It is parsed into a Guid on every add and remove, so it
        /// stays null until Wyswietl runs, and those calls throw before then.
        /// </summary>
        private string id_Drzewa;
        /// <summary>
        /// When true, drag starts are ignored and UstawPrzyciski leaves the buttons as they are.
        /// </summary>
        private bool przegladanie = false;
        //do DragAndDrop:
        private Control sourceControl = null;
        private GalleLio.Windows.Forms.KSpliter spGrupyOpcje;
        /// <summary>
        /// Reassigned on each right-button press to the manager of whichever grid was clicked. It
        /// is used only to move that grid's position.
        /// </summary>
        private CurrencyManager cmGrupyOpcje;

        #endregion
        #region Metody

        /// <summary>
        /// Each action runs the change and then refreshes the buttons, so a button disables once
        /// its source list is empty.
        /// </summary>
        private void actDodaj_OnExecute(object sender, EventArgs e)
        {
            Dodaj();
            UstawPrzyciski();
        }

        private void actOdejmij_OnExecute(object sender, EventArgs e)
        {
            Odejmij();
            UstawPrzyciski();
        }

        /// <summary>
        /// Sizes are evened out on load and again on every resize, so the two grids stay equally
        /// wide.
        /// </summary>
        private void GrupyUzytkownikowOpcje_Load(object sender, EventArgs e)
        {
            WyrownajRozmiaryGridow();
        }

        #region drag_drop

        /// <summary>
        /// A right-button press starts a drag from the available list. In browse mode nothing
        /// happens, so no drag can be started.
        /// </summary>
        private void dgDostepne_MouseDown(object sender, MouseEventArgs e)
        {
            if (przegladanie == false)
                if (e.Button == MouseButtons.Right)
                {
                    DataGrid.HitTestInfo hitTestInfo = this.dgDostepne.HitTest(e.X, e.Y);
                    // A click outside the rows (header or empty area) starts no drag.
                    if (hitTestInfo.Row < 0)
                        return;

                    this.dgDostepne.Select(hitTestInfo.Row);
                    this.cmGrupyOpcje = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.dsGrupyOpcje, "W_OPCJE_LISTA"];
                    // Moving the currency position makes Current the clicked row. Dodaj and
                    // Odejmij act on Current, so without it a drop would move whichever row was
                    // selected before.
                    cmGrupyOpcje.Position = hitTestInfo.Row;

                    // Recording the source lets the target grid accept only drags coming from the
                    // other grid.
                    sourceControl = dgDostepne;

                    // DoDragDrop blocks until the drag ends, so the drop handler runs while
                    // sourceControl and the position set above are still in place.
                    if (this.dsGrupyOpcje.Tables["W_OPCJE_LISTA"].Rows.Count > 0)
                        dgDostepne.DoDragDrop(this.BindingContext[this.dsGrupyOpcje, "W_OPCJE_LISTA"].Current as DataRowView, DragDropEffects.Move);
                }

        }

        private void dgPrzydzielone_DragEnter(object sender, DragEventArgs e)
        {
            // When no effect is set, the drop is refused. This covers a drag dropped back onto its
            // own grid.
            if (sourceControl == dgDostepne)
                e.Effect = DragDropEffects.Move;
            
        }

        /// <summary>
        /// The drop handler acts on the current row of the source list, which was set when the drag
        /// started, and not on the dragged data itself.
        /// </summary>
        private void dgPrzydzielone_DragDrop(object sender, DragEventArgs e)
        {
            Dodaj();
            UstawPrzyciski();
        }

        /// <summary>
        /// Mirror of dgDostepne_MouseDown for the assigned grid. A right press on row 2 sets
        /// Position to 2, so a drop on dgDostepne makes Odejmij act on that row.
        /// </summary>
        private void dgPrzydzielone_MouseDown(object sender, MouseEventArgs e)
        {
            if (przegladanie == false)
                if (e.Button == MouseButtons.Right)
                {
                    DataGrid.HitTestInfo hitTestInfo = this.dgPrzydzielone.HitTest(e.X, e.Y);
                    if (hitTestInfo.Row < 0)
                        return;

                    this.dgPrzydzielone.Select(hitTestInfo.Row);
                    this.cmGrupyOpcje = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA"];
                    cmGrupyOpcje.Position = hitTestInfo.Row;

                    sourceControl = dgPrzydzielone;

                    if (this.dsGrupyOpcje.Tables["W_OPCJE_GRUPY_LISTA"].Rows.Count > 0)
                        dgPrzydzielone.DoDragDrop(this.BindingContext[this.dsGrupyOpcje, "W_OPCJE_GRUPY_LISTA"].Current as DataRowView, DragDropEffects.Move);
                }
        }

        /// <summary>
        /// Accepts only drags that started in the assigned grid.
        /// </summary>
        private void dgDostepne_DragEnter(object sender, DragEventArgs e)
        {
            if (sourceControl == dgPrzydzielone)
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Same pattern as dgPrzydzielone_DragDrop, in the removing direction.
        /// </summary>
        private void dgDostepne_DragDrop(object sender, DragEventArgs e)
        {
            Odejmij();
            UstawPrzyciski();
        }
        #endregion

        /// <summary>
        /// Every resize repeats the width calculation, so the two grids stay equally wide at any
        /// control size.
        /// </summary>
        private void GrupyUzytkownikowOpcje_SizeChanged(object sender, EventArgs e)
        {
            WyrownajRozmiaryGridow();
        }
        #endregion

    }
}
