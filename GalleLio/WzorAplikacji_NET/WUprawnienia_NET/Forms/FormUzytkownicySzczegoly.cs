/*
 * Shows a tabbed dialog for viewing, editing or adding one user, with the mode read from the
 * "AKCJA" parameter. On load only the general tab is filled. The rights and options tabs are
 * filled each time they are selected, and in add mode leaving the general tab first applies its
 * data. On OK, ZapiszZmiany applies the rights first, but only if that tab was opened, and then
 * the general data, switching back to the tab that failed. The resulting user id is written back
 * with UstawParametr whenever the form closes.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using static GalleLio.Forms;
using GalleLio.Windows.Forms;
using GalleLio.Utils;
using GalleLio.Repozytorium.Uzytkownicy;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms {
    /// <summary>
    /// Summary description for FormUzytkownicySzczegoly.
    /// </summary>
    public class FormUzytkownicySzczegoly : KFormZakladki {

        #region komponenty

        private TabPage tpOgolne;
        private TabPage tpOpcje;
        private Uzytkownicy uzytkownicy;
        private OpcjeUzytkownika opcjeUzytkownika;
        private TabPage tpPrawa;
        private UzytkownicyPrawa uzytkownicyPrawa;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        private Parametry parametry = Parametry.PodlaczInstancje();
        /// <summary>
        /// Name of the tab last left. It is "start" before any switch and "inna" after a forced
        /// return to a tab, which makes the next SelectedIndexChanged skip the add-mode apply of
        /// the general tab.
        /// </summary>
        private string opuszczonaZakladka = "start";

        /// <summary>
        /// Set once the rights tab has been shown, so ZapiszZmiany never applies a rights control
        /// that was never filled.
        /// </summary>
        private bool zapiszPrawa = false;

        public FormUzytkownicySzczegoly(SqlConnection conn) : base(conn) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Browse and edit modes expect the nazwisko and imie parameters to be set. Browse mode
        /// also puts the tab control into view-only state, and edit mode hides cancel.
        /// </summary>
        private void UstawFormText() {
            switch ((AkcjaOtwierania)OdczytajParametr("AKCJA")) {
                case AkcjaOtwierania.actPrzegladaj:
                    Text = "Przegląd uzytkownika: " + OdczytajParametr("nazwisko").ToString() + " " + OdczytajParametr("imie").ToString();
                    tcGlowny.UstawDoPrzegladaj();
                    break;
                case AkcjaOtwierania.actEdytuj:
                    Text = "Edycja użytkownika: " + OdczytajParametr("nazwisko").ToString() + " " + OdczytajParametr("imie").ToString();
                    actAnuluj.Visible = false;
                    break;
                case AkcjaOtwierania.actDodaj:
                    Text = "Nowy użytkownik";
                    break;
            }
        }

        /// <summary>
        /// Returns true only if every apply succeeds; browse mode applies nothing and returns true.
        /// Rights are applied before general data, so if both fail the general tab is the one left
        /// selected.
        /// </summary>
        private bool ZapiszZmiany(DialogResult dialogResult) {
            bool dalej = true;
            if (zapiszPrawa && ((AkcjaOtwierania)OdczytajParametr("AKCJA") != AkcjaOtwierania.actPrzegladaj)) {
                if (!uzytkownicyPrawa.WprowadzZmiany(dialogResult)) {
                    // Must be set before changing SelectedTab, because that change raises
                    // SelectedIndexChanged.
                    opuszczonaZakladka = "inna";
                    tcGlowny.SelectedTab = tpPrawa;
                    dalej = false;
                }
            } 
            if ((AkcjaOtwierania)OdczytajParametr("AKCJA") != AkcjaOtwierania.actPrzegladaj){
                if (!uzytkownicy.WprowadzZmiany(dialogResult)) {
                    opuszczonaZakladka = "inna";
                    tcGlowny.SelectedTab = tpOgolne;
                    dalej = false;
                }
            }
            return dalej;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tpOgolne = new System.Windows.Forms.TabPage();
            this.uzytkownicy = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.Uzytkownicy();
            this.tpOpcje = new System.Windows.Forms.TabPage();
            this.opcjeUzytkownika = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.OpcjeUzytkownika();
            this.tpPrawa = new System.Windows.Forms.TabPage();
            this.uzytkownicyPrawa = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.UzytkownicyPrawa();
            this.tcGlowny.SuspendLayout();
            this.tpOgolne.SuspendLayout();
            this.tpOpcje.SuspendLayout();
            this.tpPrawa.SuspendLayout();
            this.pnDolny.Location = new System.Drawing.Point(0, 290);
            this.pnDolny.Name = "pnDolny";
            this.pnDolny.Size = new System.Drawing.Size(528, 35);

            // 
            // tcGlowny
            // 
            this.tcGlowny.Controls.Add(this.tpOgolne);
            this.tcGlowny.Controls.Add(this.tpPrawa);
            this.tcGlowny.Controls.Add(this.tpOpcje);
            this.tcGlowny.Name = "tcGlowny";
            this.tcGlowny.Size = new System.Drawing.Size(528, 290);
            this.tcGlowny.SelectedIndexChanged += new System.EventHandler(this.tcGlowny_SelectedIndexChanged);

            this.actAnuluj.AddEventToControls();
            this.actOk.AddEventToControls();
   
            // 
            // tpOgolne
            // 
            this.tpOgolne.Controls.Add(this.uzytkownicy);
            this.tpOgolne.Location = new System.Drawing.Point(4, 22);
            this.tpOgolne.Name = "tpOgolne";
            this.tpOgolne.Size = new System.Drawing.Size(520, 264);
            this.tpOgolne.TabIndex = 0;
            this.tpOgolne.Text = "1. Ogólne";
            this.tpOgolne.Leave += new System.EventHandler(this.tpOgolne_Leave);
            // 
            // uzytkownicy
            // 
            this.uzytkownicy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uzytkownicy.IdUzytkownika = null;
            this.uzytkownicy.Location = new System.Drawing.Point(0, 0);
            this.uzytkownicy.Name = "uzytkownicy";
            this.uzytkownicy.Size = new System.Drawing.Size(520, 264);
            this.uzytkownicy.TabIndex = 0;
            // 
            // tpOpcje
            // 
            this.tpOpcje.Controls.Add(this.opcjeUzytkownika);
            this.tpOpcje.Location = new System.Drawing.Point(4, 22);
            this.tpOpcje.Name = "tpOpcje";
            this.tpOpcje.Size = new System.Drawing.Size(520, 264);
            this.tpOpcje.TabIndex = 1;
            this.tpOpcje.Text = "3. Opcje";
            this.tpOpcje.Leave += new System.EventHandler(this.tpOpcje_Leave);
            // 
            // opcjeUzytkownika
            // 
            this.opcjeUzytkownika.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opcjeUzytkownika.Location = new System.Drawing.Point(0, 0);
            this.opcjeUzytkownika.Name = "opcjeUzytkownika";
            this.opcjeUzytkownika.Size = new System.Drawing.Size(520, 264);
            this.opcjeUzytkownika.TabIndex = 0;
            // 
            // tpPrawa
            // 
            this.tpPrawa.Controls.Add(this.uzytkownicyPrawa);
            this.tpPrawa.Location = new System.Drawing.Point(4, 22);
            this.tpPrawa.Name = "tpPrawa";
            this.tpPrawa.Size = new System.Drawing.Size(520, 264);
            this.tpPrawa.TabIndex = 2;
            this.tpPrawa.Text = "2. Prawa";
            this.tpPrawa.Enter += new System.EventHandler(this.tpPrawa_Enter);
            // 
            // uzytkownicyPrawa
            // 
            this.uzytkownicyPrawa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uzytkownicyPrawa.Location = new System.Drawing.Point(0, 0);
            this.uzytkownicyPrawa.Name = "uzytkownicyPrawa";
            this.uzytkownicyPrawa.Size = new System.Drawing.Size(520, 264);
            this.uzytkownicyPrawa.TabIndex = 0;
            // 
            // FormUzytkownicySzczegoly
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(528, 325);
            this.MinimumSize = new System.Drawing.Size(536, 352);
            this.Name = "FormUzytkownicySzczegoly";
            this.Text = "Użytkownicy";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormUzytkownicySzczegoly_Closing);
            this.Load += new System.EventHandler(this.FormUzytkownicySzczegoly_Load);
            this.tcGlowny.ResumeLayout(false);
            this.tpOgolne.ResumeLayout(false);
            this.tpOpcje.ResumeLayout(false);
            this.tpPrawa.ResumeLayout(false);
        }

        #endregion

        #region Operacje

        /// <summary>
        /// Outside add mode the general tab loads the given user; in add mode it gets an empty id
        /// and name. The action handlers are attached here, after InitializeComponent.
        /// </summary>
        private void FormUzytkownicySzczegoly_Load(object sender, System.EventArgs e) {
            if ((AkcjaOtwierania)OdczytajParametr("AKCJA") != AkcjaOtwierania.actDodaj)
                uzytkownicy.Wyswietl(OdczytajParametr("idUzytkownika").ToString(), OdczytajParametr("nazwisko").ToString(), (AkcjaOtwierania)OdczytajParametr("AKCJA"));
            else
                uzytkownicy.Wyswietl("","",(AkcjaOtwierania)OdczytajParametr("AKCJA"));
            this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
            this.actOk.OnExecute += new System.EventHandler(this.actOk_OnExecute);

            this.actAnuluj.AddEventToControls();
            this.actOk.AddEventToControls();

            UstawFormText();
        }

        /// <summary>
        /// Browse mode closes at once; in other modes the form closes only if the user answers Yes.
        /// </summary>
        private void actAnuluj_OnExecute(object sender, EventArgs e) {
            if ((AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actPrzegladaj)
                Close();
            else {
                if (OknoKomunikatu.Wyswietl("Chcesz zrezygnowac z wprowadzonych zmian?", "", OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes) {
                    Close();
                }
            }
        }

        private void actOk_OnExecute(object sender, EventArgs e) {
            // The confirmation question is asked only when both controls report DoZapisu;
            // otherwise the changes are applied with DialogResult.None. In both cases the form
            // closes only if ZapiszZmiany succeeds.
            if (uzytkownicy.DoZapisu() && uzytkownicyPrawa.DoZapisu()) {
                if (ZapiszZmiany(OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany?", "", OknoKomunikatu.Rodzaj.Pytanie))) {
                    UstawParametr("idUzytkownika", uzytkownicy.IdUzytkownika);
                    Close();
                } 
            } else {
                if (ZapiszZmiany(DialogResult.None)) {
                    UstawParametr("idUzytkownika", uzytkownicy.IdUzytkownika);
                    Close();
                }
            }
        }
        #endregion

        private void tcGlowny_SelectedIndexChanged(object sender, EventArgs e) {
            // Example: in add mode, moving from Ogólne to Prawa applies the general data. If that
            // fails, the flag becomes "inna" and Ogólne is selected again, which re-enters this
            // handler; that pass skips this block and records "tpOgolne".
            if ((opuszczonaZakladka == tpOgolne.Name) || (opuszczonaZakladka == "start")) {
                if ((AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actDodaj) {
                    if (!uzytkownicy.WprowadzZmiany(DialogResult.None)) {
                        opuszczonaZakladka = "inna";
                        tcGlowny.SelectedTab = tpOgolne;
                    } else {
                        actAnuluj.Visible = false;
                    }
                }
            }

            // Recorded after the check, so the next switch sees the tab being left.
            opuszczonaZakladka = tcGlowny.SelectedTab.Name;

            if (tcGlowny.SelectedTab == tpPrawa) {
                // Rights are reloaded on every visit with the current id, which may have just been
                // produced by the add-mode apply above.
                uzytkownicyPrawa.Wyswietl(uzytkownicy.IdUzytkownika, (AkcjaOtwierania)OdczytajParametr("AKCJA"));
                zapiszPrawa = true;
                return;
            }

            if (tcGlowny.SelectedTab == tpOgolne) {
            } else if (tcGlowny.SelectedTab == tpOpcje) {
                // Options are read-only only in browse mode.
                opcjeUzytkownika.Wyswietl(uzytkownicy.IdUzytkownika, (AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actPrzegladaj);

            }
        }

        private void tpOgolne_Leave(object sender, EventArgs e) {
        }

        private void tpOpcje_Leave(object sender, EventArgs e) {
            // Changes are applied only if the options were actually shown.
            if (opcjeUzytkownika.Wyswietlone) opcjeUzytkownika.WprowadzZmiany();
        }

        private void FormUzytkownicySzczegoly_Closing(object sender, CancelEventArgs e) {
            // Runs on every close, cancel included, so the caller always receives the current id.
            UstawParametr("idUzytkownika", uzytkownicy.IdUzytkownika);
        }

        private void tpPrawa_Enter(object sender, EventArgs e) {

        }
    }
}
