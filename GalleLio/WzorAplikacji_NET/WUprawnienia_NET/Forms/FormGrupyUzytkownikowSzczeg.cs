/*
 * A tabbed dialog for browsing, adding or editing a user group, with pages for general data,
 * rights patterns and options, each hosted by its own user control. On load it reads the "AKCJA"
 * parameter to set the mode and has the general control display the group, keeping the id that
 * call returns for the other two pages. Switching tabs checks the general page in edit mode and
 * loads the rights or options page with that id on each visit. OK and Cancel route through
 * ZapiszZmiany, which writes rights before general data and jumps back to a page whose write
 * fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalleLio.Actions;
using static GalleLio.Forms;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
    public class FormGrupyUzytkownikowSzczeg : Wzorcowe.KFormZakladki
    {
        private TabPage tpOgolne;
        private GrupyUzytkownikow grupyUzytkownikow;
        private TabPage tpWzorcePraw;
        private GrupyUzytkownikowPrawa grupyUzytkownikowPrawa;
        /// <summary>
        /// Id returned by the general control on load; the rights and options pages are shown with
        /// it.
        /// </summary>
        private String newId;
        private TabPage tpOpcje;
        private GrupyUzytkownikowOpcje grupyUzytkownikowOpcje;

        /// <summary>
        /// Name of the tab being left; "start" before any switch, and "inna" after code forces the
        /// selection back, so the tab change that this triggers skips the general-page check.
        /// </summary>
        private String opuszczonaZakladka = "start";
        /// <summary>
        /// Set only once the rights page has been shown, so rights that were never loaded are not
        /// written.
        /// </summary>
        private bool zapiszPrawa = false;

        private System.ComponentModel.IContainer components = null;
    
        #region Konstruktory

        public FormGrupyUzytkownikowSzczeg(
            System.Data.SqlClient.SqlConnection conn) : base(conn)
        {
            InitializeComponent();
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Returns false if any attempted write fails; in browse mode nothing is written and it
        /// returns true. If both writes fail, the general page ends up selected because it is
        /// handled last.
        /// </summary>
        private Boolean ZapiszZmiany(
            DialogResult dialogResult)
        {
            bool czyZapisacZmianyPrzezIstniejaceObiekty = true;
            if (zapiszPrawa)
            {
                if ((AkcjaOtwierania)OdczytajParametr("AKCJA") != AkcjaOtwierania.actPrzegladaj)
                {
                    if (!grupyUzytkownikowPrawa.WprowadzZmiany(dialogResult))
                    {
                        opuszczonaZakladka = "inna";
                        tcGlowny.SelectedTab = tpWzorcePraw;
                        czyZapisacZmianyPrzezIstniejaceObiekty = false;
                    }
                }
            }
            if ((AkcjaOtwierania)OdczytajParametr("AKCJA") != AkcjaOtwierania.actPrzegladaj)
            {
                if (!grupyUzytkownikow.WprowadzZmiany(dialogResult))
                {
                    opuszczonaZakladka = "inna";
                    tcGlowny.SelectedTab = tpOgolne;
                    czyZapisacZmianyPrzezIstniejaceObiekty = false;
                }
            }
            return czyZapisacZmianyPrzezIstniejaceObiekty;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Kod generowany przez projektanta formularzy Windows

        /// <summary>
        /// Besides layout, this hooks the tab change, OK, Cancel and Load handlers that drive the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.tpOgolne = new System.Windows.Forms.TabPage();
            this.grupyUzytkownikow = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.GrupyUzytkownikow();
            this.tpWzorcePraw = new System.Windows.Forms.TabPage();
            this.grupyUzytkownikowPrawa = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.GrupyUzytkownikowPrawa();
            this.tpOpcje = new System.Windows.Forms.TabPage();
            this.grupyUzytkownikowOpcje = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.GrupyUzytkownikowOpcje();
            this.tcGlowny.SuspendLayout();
            this.tpOgolne.SuspendLayout();
            this.tpWzorcePraw.SuspendLayout();
            this.tpOpcje.SuspendLayout();
            // 
            // pnDolny
            // 
            this.pnDolny.Location = new System.Drawing.Point(0, 338);
            this.pnDolny.Name = "pnDolny";
            this.pnDolny.Size = new System.Drawing.Size(576, 35);
            // 
            // tcGlowny
            // 
            this.tcGlowny.Controls.Add(this.tpOgolne);
            this.tcGlowny.Controls.Add(this.tpWzorcePraw);
            this.tcGlowny.Controls.Add(this.tpOpcje);
            this.tcGlowny.Name = "tcGlowny";
            this.tcGlowny.Size = new System.Drawing.Size(576, 338);
            this.tcGlowny.SelectedIndexChanged += new System.EventHandler(this.tcGlowny_SelectedIndexChanged);
            // 
            // actAnuluj
            // 
            this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
            this.actAnuluj.AddEventToControls();
            // 
            // actOk
            // 
            this.actOk.OnExecute += new System.EventHandler(this.actOk_OnExecute);
            this.actOk.AddEventToControls();
            // 
            // tpOgolne
            // 
            this.tpOgolne.Controls.Add(this.grupyUzytkownikow);
            this.tpOgolne.Location = new System.Drawing.Point(4, 22);
            this.tpOgolne.Name = "tpOgolne";
            this.tpOgolne.Size = new System.Drawing.Size(568, 312);
            this.tpOgolne.TabIndex = 0;
            this.tpOgolne.Text = "1. Ogólne";
            // 
            // grupyUzytkownikow
            // 
            this.grupyUzytkownikow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grupyUzytkownikow.Location = new System.Drawing.Point(0, 0);
            this.grupyUzytkownikow.Name = "grupyUzytkownikow";
            this.grupyUzytkownikow.Size = new System.Drawing.Size(568, 312);
            this.grupyUzytkownikow.TabIndex = 0;
            // 
            // tpWzorcePraw
            // 
            this.tpWzorcePraw.Controls.Add(this.grupyUzytkownikowPrawa);
            this.tpWzorcePraw.Location = new System.Drawing.Point(4, 22);
            this.tpWzorcePraw.Name = "tpWzorcePraw";
            this.tpWzorcePraw.Size = new System.Drawing.Size(328, 256);
            this.tpWzorcePraw.TabIndex = 1;
            this.tpWzorcePraw.Text = "2. Wzorce praw";
            // 
            // grupyUzytkownikowPrawa
            // 
            this.grupyUzytkownikowPrawa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grupyUzytkownikowPrawa.Location = new System.Drawing.Point(0, 0);
            this.grupyUzytkownikowPrawa.Name = "grupyUzytkownikowPrawa";
            this.grupyUzytkownikowPrawa.Size = new System.Drawing.Size(328, 256);
            this.grupyUzytkownikowPrawa.TabIndex = 0;
            // 
            // tpOpcje
            // 
            this.tpOpcje.Controls.Add(this.grupyUzytkownikowOpcje);
            this.tpOpcje.Location = new System.Drawing.Point(4, 22);
            this.tpOpcje.Name = "tpOpcje";
            this.tpOpcje.Size = new System.Drawing.Size(456, 256);
            this.tpOpcje.TabIndex = 2;
            this.tpOpcje.Text = "3. Opcje";
            // 
            // grupyUzytkownikowOpcje
            // 
            this.grupyUzytkownikowOpcje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grupyUzytkownikowOpcje.Location = new System.Drawing.Point(0, 0);
            this.grupyUzytkownikowOpcje.Name = "grupyUzytkownikowOpcje";
            this.grupyUzytkownikowOpcje.Size = new System.Drawing.Size(456, 256);
            this.grupyUzytkownikowOpcje.TabIndex = 0;
            // 
            // FormGrupyUzytkownikowSzczeg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(576, 373);
            this.MinimumSize = new System.Drawing.Size(472, 344);
            this.Name = "FormGrupyUzytkownikowSzczeg";
            this.Text = "Grupy użytkowników - uprawnienia aplikacji";
            this.Load += new System.EventHandler(this.FormGrupyUzytkownikowSzczeg_Load);
            this.tcGlowny.ResumeLayout(false);
            this.tpOgolne.ResumeLayout(false);
            this.tpWzorcePraw.ResumeLayout(false);
            this.tpOpcje.ResumeLayout(false);
        }

        #endregion

        #region Obsługa zdarzeń

        private void FormGrupyUzytkownikowSzczeg_Load(object sender, System.EventArgs e)
        {
            // Browse mode makes the pages read-only; add mode hides Cancel.
            switch ((AkcjaOtwierania)OdczytajParametr("AKCJA"))
            {
                case AkcjaOtwierania.actPrzegladaj:
                    GalleLio.Forms.FormUtils.UstawDoPrzegladaj(tcGlowny); 
                break;
                case AkcjaOtwierania.actDodaj:
                    actAnuluj.Visible = false;
                    break;
            }

            newId = grupyUzytkownikow.Wyswietl(OdczytajParametr("ID_DRZEWA").ToString(), OdczytajParametr("ID_DRZEWA_PRZODKA").ToString(), (AkcjaOtwierania)OdczytajParametr("AKCJA"));
        }

        private void actAnuluj_OnExecute(object sender, System.EventArgs e)
        {
            // Browse mode closes without asking; otherwise the form closes only on a Yes answer.
            if ((AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actPrzegladaj)
            {
                Close();
            }
            else
            {
                DialogResult dialogResult = OknoKomunikatu.Wyswietl("Chcesz zrezygnować z wprowadzonych zmian?", "",
                    OknoKomunikatu.Rodzaj.Pytanie);

                if (dialogResult == DialogResult.Yes)
                {
                    Close();
                }
            }
        }

        private void actOk_OnExecute(object sender, System.EventArgs e)
        {
            // The confirmation question is asked only when both controls report DoZapisu;
            // otherwise the write runs with DialogResult.None. Either way the form stays open if
            // ZapiszZmiany returns false.
            if (grupyUzytkownikow.DoZapisu() && grupyUzytkownikowPrawa.DoZapisu())
            {
                DialogResult dialogResult = OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany?", "",
                    OknoKomunikatu.Rodzaj.Pytanie);
                if (ZapiszZmiany(dialogResult))
                {
                    Close();
                }
            }
            else
            {
                if (ZapiszZmiany(DialogResult.None))
                {
                    Close();
                }
            }
        }

        private void tcGlowny_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //sprawdź czy nie opuszczono zakładki 'Ogólne'
            if (opuszczonaZakladka == tpOgolne.Name || opuszczonaZakladka == "start")
            {
                // Example: in edit mode, clicking tab 2 right after opening runs this with the
                // "start" marker; if the general write fails, the marker becomes "inna" and tab 1
                // is reselected, and that reselection re-enters this handler but skips the check.
                // On success Cancel is hidden.
                if ((AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actEdytuj)
                {
                    if (grupyUzytkownikow.WprowadzZmiany(DialogResult.None) == false)
                    {
                        opuszczonaZakladka = "inna";
                        tcGlowny.SelectedTab = tpOgolne;
                    }
                    else
                    {
                        actAnuluj.Visible = false;
                    }
                }
            }

            // Remember the current tab so the next change knows which one was left.
            opuszczonaZakladka = tcGlowny.SelectedTab.Name;
            if (tcGlowny.SelectedTab == tpWzorcePraw)
            {
                // jest to zabezpieczenie przed zapisaniem wzorca praw przed 'Ogólnymi'; w sytuacji gdy się go utworzy i id jest puste
                zapiszPrawa = true;
                // Reloaded on every visit with the id from the general page and the tree id.
                grupyUzytkownikowPrawa.Wyswietl(newId, OdczytajParametr("ID_DRZEWA").ToString(), (AkcjaOtwierania)OdczytajParametr("AKCJA"));
            }
            else if (tcGlowny.SelectedTab == tpOgolne) { }
            else if (tcGlowny.SelectedTab == tpOpcje)
            {
                // The options control is read-only exactly when the form was opened for browsing.
                grupyUzytkownikowOpcje.Wyswietl(newId, (AkcjaOtwierania)OdczytajParametr("AKCJA") == AkcjaOtwierania.actPrzegladaj);
            }
        }
        #endregion    
    }
}
