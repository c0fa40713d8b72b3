/*
 * Asks for a new password twice, hashes the upper-cased text and hands the hash back through
 * Haslo. When the dialog is built with a connection and user id, it also stores the hash with the
 * W_UZYTK_EDYCJA stored procedure. The confirm handler first checks that the two entries match and
 * are not empty, then sets haslo, optionally writes it and closes with OK. Cancel clears haslo, so
 * callers should read Haslo only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using GalleLio.Windows.Forms;
using GalleLio.Repozytorium.Uzytkownicy;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms {
    /// <summary>
    /// Description: Formularz zmiany hasła zalogowanego użytkownika 
    ///      wymaga potwierdzenia (podaje dwa razy)
    ///      
    /// Notes: brak
    /// </summary>
    public class FormZmianaHaslaUzytkownika : KForm {
        private KPanel pnPrzyciski;
        private SimpleButton sbAnuluj;
        private SimpleButton sbZatwierdz;
        private KLabel kLabel2;
        private KLabel kLabel1;
        /// <summary>
        /// This first entry is the one that is hashed. The second entry only has to match it,
        /// ignoring case.
        /// </summary>
        private TextEdit teNoweHaslo;
        private TextEdit tePotwierdzenieHasla;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
	    /// <summary>
	    /// Stays null until a confirm passes both checks.
	    /// </summary>
	    private string haslo = null;
        /// <summary>
        /// Set only by the two-argument constructor, and null otherwise. That null decides whether
        /// the database is written at all.
        /// </summary>
        private SqlConnection connection = null;
        /// <summary>
        /// Passed unchanged as the uniqueidentifier parameter, so it must hold a value the provider
        /// can send as a GUID.
        /// </summary>
        private object idUzytkownika = null;

        #region konstruktorzy         

	    /// <summary>
	    /// Without a connection, the dialog only computes the hash and exposes it through Haslo.
	    /// </summary>
	    public FormZmianaHaslaUzytkownika() {
	        InitializeComponent();
	    }

        /// <summary>
        /// Use this overload to change a stored password. The caller supplies the connection and
        /// the user id.
        /// </summary>
        public FormZmianaHaslaUzytkownika(SqlConnection con, object idUzytk) {
            InitializeComponent();
            connection = con;
            idUzytkownika = idUzytk;
        }
        #endregion 
        #region akcesory 

        /// <summary>
        /// Holds the hash, not the typed text. It is null after cancel or before confirmation.
        /// </summary>
        public string Haslo {
            get {
                return haslo;
            }
        }         
        #endregion

        #region metody 

        /// <summary>
        /// Checks run in a fixed order: mismatch first, then empty. Two empty boxes match, so they
        /// reach the empty-password message. On either failure DialogResult is left unset and the
        /// dialog stays open for another try.
        /// </summary>
        private void sbZatwierdz_Click(object sender, System.EventArgs e) {
            // Both entries are compared after ToUpper. The hash is also taken from the upper-cased
            // text, so "abc" and "ABC" produce the same stored value.
            if (teNoweHaslo.Text.ToUpper() != tePotwierdzenieHasla.Text.ToUpper()) {
                OknoKomunikatu.Wyswietl("Hasła nie są zgodne.\nPodpowiedź: Wielkość liter ma znaczenie", "", OknoKomunikatu.Rodzaj.Blad);
            } else if (teNoweHaslo.Text == "") {
                // Testing only the first box is enough here, because the boxes are already known
                // to match.
                OknoKomunikatu.Wyswietl("Hasło nie może być puste", "", OknoKomunikatu.Rodzaj.Informacja);
            } else  {
                // Haslo is set before the database call, so it holds the hash even when no
                // connection is given.
                haslo = HashFunkcje.getHash(teNoweHaslo.Text.ToUpper());
                if (connection != null) {
                    // A new command is built on each successful click and is not kept after the
                    // handler ends.
                    SqlCommand polecenie = new SqlCommand();
                    polecenie.CommandText = "dbo.[W_UZYTK_EDYCJA]";
                    polecenie.CommandType = CommandType.StoredProcedure;
                    polecenie.Connection = connection;
                    // The procedure's return value is bound here but never read.
                    polecenie.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                    // Every parameter is declared before any value is set. Values are then
                    // assigned by name through the Parameters indexer, so each name must match one
                    // added here.
                    polecenie.Parameters.Add(new SqlParameter("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier, 16));
                    polecenie.Parameters.Add(new SqlParameter("@P_LOGIN", SqlDbType.VarChar, 30));
                    polecenie.Parameters.Add(new SqlParameter("@P_HASLO", SqlDbType.VarChar, 30));
                    polecenie.Parameters.Add(new SqlParameter("@P_ID_DRZEWA", SqlDbType.UniqueIdentifier, 16));
                    polecenie.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                    polecenie.Parameters.Add(new SqlParameter("@P_AKTYWNY", SqlDbType.VarChar, 1));
                    polecenie.Parameters.Add(new SqlParameter("@P_NAZWISKO", SqlDbType.VarChar, 30));
                    polecenie.Parameters.Add(new SqlParameter("@P_IMIE", SqlDbType.VarChar, 20));
                    polecenie.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));
                    // ZMIENHASLO selects the password-change operation. Every other field is sent
                    // as DBNull, and only the id and hash carry values.
                    polecenie.Parameters["@P_OPERACJA"].Value = "ZMIENHASLO";
                    // Only this id and the hash identify and change the row. The other inputs are
                    // sent empty.
                    polecenie.Parameters["@P_ID_UZYTKOWNIKA"].Value = idUzytkownika;
                    polecenie.Parameters["@P_HASLO"].Value = haslo;
                    polecenie.Parameters["@P_IMIE"].Value = DBNull.Value;
                    polecenie.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                    polecenie.Parameters["@P_LOGIN"].Value = DBNull.Value;
                    polecenie.Parameters["@P_ID_DRZEWA"].Value = DBNull.Value;
                    polecenie.Parameters["@P_ID_FIRMY"].Value = DBNull.Value;
                    polecenie.Parameters["@P_AKTYWNY"].Value = DBNull.Value;
                    // This handler neither opens nor closes the connection. Its state is left to
                    // the caller and to Data.WykonajCommand.
                    Data.WykonajCommand(polecenie);
                }
                // The dialog closes with OK in both the connected and the unconnected case.
                DialogResult = DialogResult.OK;
            }
        }

        private void sbAnuluj_Click(object sender, System.EventArgs e) {
            // The hash is cleared so that a cancelled dialog never hands one back.
            this.haslo = null;
            // Setting DialogResult on a modal form closes it and returns Cancel to ShowDialog.
            DialogResult = DialogResult.Cancel;
        }
        #endregion


        #region Dovnizej nie zagladac        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            // Called whether or not disposing is true, so the base form always gets to release its
            // own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormZmianaHaslaUzytkownika));
            this.pnPrzyciski = new GalleLio.Windows.Forms.KPanel();
            this.sbZatwierdz = new DevExpress.XtraEditors.SimpleButton();
            this.sbAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
            this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
            this.teNoweHaslo = new DevExpress.XtraEditors.TextEdit();
            this.tePotwierdzenieHasla = new DevExpress.XtraEditors.TextEdit();
            this.pnPrzyciski.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teNoweHaslo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePotwierdzenieHasla.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            // 
            // pnPrzyciski
            // 
            this.pnPrzyciski.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.sbZatwierdz,
                                                                                      this.sbAnuluj});
            this.pnPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnPrzyciski.Location = new System.Drawing.Point(0, 68);
            this.pnPrzyciski.Name = "pnPrzyciski";
            this.pnPrzyciski.Size = new System.Drawing.Size(287, 40);
            this.pnPrzyciski.TabIndex = 0;
            // 
            // sbZatwierdz
            // 
            this.sbZatwierdz.ImageIndex = 5;
            this.sbZatwierdz.ImageList = this.imageList;
            this.sbZatwierdz.Location = new System.Drawing.Point(96, 8);
            this.sbZatwierdz.Name = "sbZatwierdz";
            this.sbZatwierdz.Size = new System.Drawing.Size(90, 25);
            this.sbZatwierdz.TabIndex = 1;
            this.sbZatwierdz.Text = "&Zatwierdź";
            this.sbZatwierdz.Click += new System.EventHandler(this.sbZatwierdz_Click);
            // 
            // sbAnuluj
            // 
            this.sbAnuluj.ImageIndex = 4;
            this.sbAnuluj.ImageList = this.imageList;
            this.sbAnuluj.Location = new System.Drawing.Point(192, 8);
            this.sbAnuluj.Name = "sbAnuluj";
            this.sbAnuluj.Size = new System.Drawing.Size(90, 25);
            this.sbAnuluj.TabIndex = 0;
            this.sbAnuluj.Text = "&Anuluj";
            this.sbAnuluj.Click += new System.EventHandler(this.sbAnuluj_Click);
            // 
            // kLabel2
            // 
            this.kLabel2.Location = new System.Drawing.Point(0, 40);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.TabIndex = 2;
            this.kLabel2.Text = "Powtórz hasło";
            this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kLabel1
            // 
            this.kLabel1.Location = new System.Drawing.Point(0, 8);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.TabIndex = 3;
            this.kLabel1.Text = "Nowe hasło";
            this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // teNoweHaslo
            // 
            this.teNoweHaslo.EditValue = "";
            this.teNoweHaslo.Location = new System.Drawing.Point(104, 8);
            this.teNoweHaslo.Name = "teNoweHaslo";
            this.teNoweHaslo.Properties.PasswordChar = '*';
            this.teNoweHaslo.Size = new System.Drawing.Size(144, 22);
            this.teNoweHaslo.TabIndex = 4;
            // 
            // tePotwierdzenieHasla
            // 
            this.tePotwierdzenieHasla.EditValue = "";
            this.tePotwierdzenieHasla.Location = new System.Drawing.Point(104, 40);
            this.tePotwierdzenieHasla.Name = "tePotwierdzenieHasla";
            this.tePotwierdzenieHasla.Properties.PasswordChar = '*';
            this.tePotwierdzenieHasla.Size = new System.Drawing.Size(144, 22);
            this.tePotwierdzenieHasla.TabIndex = 5;
            // 
            // FormZmianaHaslaUzytkownika
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(287, 108);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.tePotwierdzenieHasla,
                                                                          this.teNoweHaslo,
                                                                          this.kLabel1,
                                                                          this.kLabel2,
                                                                          this.pnPrzyciski});
            this.MaximumSize = new System.Drawing.Size(295, 135);
            this.MinimumSize = new System.Drawing.Size(295, 135);
            this.Name = "FormZmianaHaslaUzytkownika";
            this.Text = "Zmiana hasła";
            this.pnPrzyciski.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teNoweHaslo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePotwierdzenieHasla.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
