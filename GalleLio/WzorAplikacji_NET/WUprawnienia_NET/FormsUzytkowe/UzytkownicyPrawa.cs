/*
 * Loads one user's rights for the current company as a tree of operations, shows three sets of
 * rights for the selected node, lets the user edit their own T/N flags and saves the changed rows.
 * A caller first runs one of the Wyswietl overloads, which fills dsUzytkPrawa with the
 * W_UZYTK_PRAWA_DRZEWO procedure, builds the tree and calls UstalPrawa. UstalPrawa reads the
 * binding manager's current row, shows the matching panels, decodes the group and available bit
 * masks into check boxes and enables the user's boxes. Ticking a user box writes T or N into the
 * bound row, and cbCheckedChanged then enables the save and restore buttons. Zapisz, reached from
 * the Zastosuj button or from WprowadzZmiany, sends only changed rows to W_UZYTK_PRAWA_ZAPISZ. The
 * fields idUzytkownika, akcjaZakladki, odwiedzony and pierwszeWejscie carry state between these
 * calls, so Wyswietl must run before any save.
 */
namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Data;
  using System.Windows.Forms;
  using System.Data.SqlClient;
  using GalleLio.Actions;
  using GalleLio.Windows.Forms;
  using GalleLio.WzorAplikacji_NET.WParametry_NET;
  /// <summary>
  /// User control that edits the rights of one user. All loading, display and saving go through the
  /// single table W_UZYTK_PRAWA_DRZEWO in dsUzytkPrawa.
  /// </summary>
  public class UzytkownicyPrawa : System.Windows.Forms.UserControl
  {
    private GalleLio.Windows.Forms.KPanel pnGlowny;
    private GalleLio.Windows.Forms.KPanel pnPodTreeView;
    private GalleLio.Windows.Forms.KPanel pnPrawy;
    private GalleLio.Windows.Forms.KPanel pnSrodkowyWypelniajacy;
    private GalleLio.Windows.Forms.KPanel pnOpis;
    private GalleLio.Windows.Forms.KGroupBox gbOpis;
    private GalleLio.Windows.Forms.KLabel lbOpis;
    private GalleLio.Windows.Forms.KPanel pnOpisLewy;
    private GalleLio.Windows.Forms.KPanel pnOpisPrawy;
    private GalleLio.Windows.Forms.KPanel pnBevel2;
    private GalleLio.Windows.Forms.KPanel pnPEdycja;
    private GalleLio.Windows.Forms.KButton btnEdytuj;
    private GalleLio.Windows.Forms.KPanel pnBevel;
    private GalleLio.Windows.Forms.KPanel pnPZapiszAnuluj;
    private GalleLio.Windows.Forms.KButton btnAnuluj;
    private GalleLio.Windows.Forms.KButton btnZapisz;
    private GalleLio.Windows.Forms.KPanel pnPWykonanie;
    private GalleLio.Windows.Forms.KCheckBox cbWlasneWykonanie;
    private GalleLio.Windows.Forms.KCheckBox cbWykonanie;
    private GalleLio.Windows.Forms.KPanel pnPWszystkie;
    private GalleLio.Windows.Forms.KCheckBox cbWlasneUsuwanie;
    private GalleLio.Windows.Forms.KCheckBox cbWlasneDodawanie;
    private GalleLio.Windows.Forms.KCheckBox cbWlasneZmiana;
    private GalleLio.Windows.Forms.KCheckBox cbWlasneOdczyt;
    private GalleLio.Windows.Forms.KCheckBox cbUsuwanie;
    private GalleLio.Windows.Forms.KCheckBox cbDodawanie;
    private GalleLio.Windows.Forms.KCheckBox cbZmiana;
    private GalleLio.Windows.Forms.KCheckBox cbOdczyt;
    private GalleLio.Windows.Forms.KLabel kLabel2;
    private GalleLio.Windows.Forms.KLabel kLabel1;
    private GalleLio.Windows.Forms.KPanel pnNaglowek;
    private System.Windows.Forms.ImageList ilUzytkPrawa;
    private GalleLio.Actions.KActionList alUzytkPrawa;
    private GalleLio.Actions.KAction actEdytuj;
    private GalleLio.Actions.KAction actZapisz;
    private GalleLio.Actions.KAction actAnuluj;
    private GalleLio.Windows.Forms.KCheckBox cbUzytkWykonanie;
    private GalleLio.Windows.Forms.KCheckBox cbUzytkUsuwanie;
    private GalleLio.Windows.Forms.KCheckBox cbUzytkDodawanie;
    private GalleLio.Windows.Forms.KCheckBox cbUzytkZmiana;
    private GalleLio.Windows.Forms.KCheckBox cbUzytkOdczyt;
    private GalleLio.Windows.Forms.KLabel kLabel3;
    private GalleLio.Windows.Forms.KTreeView tvUzytkPrawa;
    /// <summary>
    /// Shared parameter store. ID_FIRMY is read from it on every load and every save, and its text
    /// must be a valid Guid because it is passed to the Guid constructor.
    /// </summary>
    private GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry parametry = WParametry_NET.Parametry.PodlaczInstancje();
    /// <summary>
    /// Rights arrive as bit flags that are ORed together; for example PRAWA_GRUPY = 5 means read
    /// (1) and add (4), and 31 means all five rights.
    /// </summary>
    private const int P_ODCZYT = 1;
    private const int P_ZMIANA = 2;
    private const int P_DODAWANIE = 4;
    private const int P_USUWANIE = 8;
    private const int P_WYKONANIE = 16;
    private System.ComponentModel.IContainer components;
        /// <summary>
        /// Identifier text of the edited user. Wyswietl sets it, and Zapisz converts it back to a
        /// Guid for the save procedure, so Wyswietl must have run before a save.
        /// </summary>
        private string idUzytkownika;
        /// <summary>
        /// Set only by the Enter handler and never reset. It lets Zapisz skip a tab the user never
        /// opened.
        /// </summary>
        private bool odwiedzony = false;
    /// <summary>
    /// Its select command fills the table and its update command writes modified rows. No insert or
    /// delete command is set.
    /// </summary>
    private System.Data.SqlClient.SqlDataAdapter daUzytkPrawa;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private System.Data.DataSet dsUzytkPrawa;
        private System.Data.DataTable dtUzytkPrawa;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn12;
        private GalleLio.Windows.Forms.KPanel pnPNaglowek;
        /// <summary>
        /// Stored procedure that returns the tree rows. It takes the user and company identifiers
        /// as parameters.
        /// </summary>
        private System.Data.SqlClient.SqlCommand cmdUzytkPrawaDrzewo;
        /// <summary>
        /// Save procedure. The user and company parameters are set by hand, and the operation
        /// identifier and the five T/N flags are taken from each row through their source columns.
        /// </summary>
        private System.Data.SqlClient.SqlCommand cmdUzytkPrawaZapisz;
    private GalleLio.Windows.Forms.KButton btnOdwroc;
    private GalleLio.Windows.Forms.KButton btnWszystkie;
    private System.Windows.Forms.ImageList ilOpcje;
    private GalleLio.Actions.KAction actWszystkie;
    private GalleLio.Actions.KAction actOdwroc;
    /// <summary>
    /// True until the first Wyswietl call has greyed the buttons. Later calls without a forced
    /// refresh leave the button state alone, so edits still waiting to be saved keep the buttons
    /// active.
    /// </summary>
    private bool pierwszeWejscie = true;
    /// <summary>
    /// Opening mode from the last Wyswietl call. WlaczCheckBoxUzytkownik reads it to keep the check
    /// boxes disabled in browse mode.
    /// </summary>
    private GalleLio.Forms.AkcjaOtwierania akcjaZakladki;
    public UzytkownicyPrawa()
    {
      // Only the controls, the data objects and the bindings are created here. No data is read
      // until Wyswietl is called.
      InitializeComponent();
    }

    // Zwraca Guid aktualnie wybranego wiersza
    public System.Guid GetSelectetId()
    {
      // With no rows loaded, Guid.Empty is returned instead of reading from a missing current row.
      if (dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count > 0)
        return new System.Guid(((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current)["ID_OPERACJI"].ToString());
      else
        return System.Guid.Empty;
    }
    // Wyświetla dane w formularzu
    public void Wyswietl(string id, GalleLio.Forms.AkcjaOtwierania akcja, bool zawszeOdswiezaj, System.Guid selectedId)
    {
      // The three-argument overload loads the data and builds the tree first, so the node search
      // below runs on a tree that is already complete.
      this.Wyswietl(id, akcja, zawszeOdswiezaj);
      // Ustawia Bindingcontext w zależności od przypisanego węzła
      if (!selectedId.Equals(Guid.Empty))
      {
        // The node is found by the operation's identifier text, which matches the tree's FieldId
        // column ID_OPERACJI.
        tvUzytkPrawa.SelectedNode = tvUzytkPrawa.FindItem(selectedId.ToString());
        // Expanding the found node shows its child operations right away.
        tvUzytkPrawa.SelectedNode.Expand();
      }
      // Keeps the selected node highlighted after focus leaves the tree.
      tvUzytkPrawa.HideSelection = false;
      tvUzytkPrawa.Focus();
    }
    // Wyświetla dane w formularzu
    public void Wyswietl(string id, GalleLio.Forms.AkcjaOtwierania akcja, bool zawszeOdswiezaj, int selectedRow)
    {
      // Position is a zero-based index into the table's bound view. For example, 3 moves the
      // current row to the fourth row.
      this.Wyswietl(id, akcja, zawszeOdswiezaj);
      // Ustawia Bindingcontext w zależności od wybranego wiersza
      tvUzytkPrawa.BindingContext[tvUzytkPrawa.DataSource, tvUzytkPrawa.DataMember].Position = selectedRow;
      tvUzytkPrawa.HideSelection = false;
      tvUzytkPrawa.Focus();
    }
    // Wyświetla dane w formularzu
    public void Wyswietl(string id, GalleLio.Forms.AkcjaOtwierania akcja, bool zawszeOdswiezaj)
    {
      akcjaZakladki = akcja;
      idUzytkownika = id;
      // The company identifier is set again on every call because the parameters live on the
      // shared command object.
      cmdUzytkPrawaDrzewo.Parameters["@P_ID_FIRMY"].Value = new System.Guid(parametry.Odczytaj("ID_FIRMY").ToString());
      // The id must be Guid text. Otherwise the Guid constructor throws before any data is read.
      cmdUzytkPrawaDrzewo.Parameters["@P_ID_UZYTKOWNIKA"].Value = new System.Guid(id);
      // Pobiera dane z bazy danych
      if (zawszeOdswiezaj || (!zawszeOdswiezaj && dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count <= 0))
      {
        // The table is cleared first so that reloading for another user does not merge rows by the
        // ID_OPERACJI primary key.
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Clear();
        // This block runs only when a refresh is forced or nothing has been loaded yet. Reopening
        // the tab with zawszeOdswiezaj false therefore keeps edits that have not been saved.
        try
        {
          // The adapter opens and closes sqlConnection1 itself and runs the select command with
          // the two parameters set above.
          daUzytkPrawa.Fill(dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"]);
        }
        catch (System.Exception exception)
        {
          // If loading fails, the message is shown and the tree is still built from whatever rows
          // the table holds, which may be none.
          OknoKomunikatu.Wyswietl("Błąd podczas pobierania praw użytkownika", exception);
        }
        // BuildTree links rows through ID_OPERACJI_NADRZ to their parent's ID_OPERACJI and labels
        // nodes with NAZWA, as set up in InitializeComponent.
        tvUzytkPrawa.BuildTree();
        tvUzytkPrawa.SortByName();
        // Rows are marked unchanged after loading, so GetChanges later reports only the user's
        // edits.
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].AcceptChanges();
      }
      // In browse mode the whole control is switched to read only. WlaczCheckBoxUzytkownik then
      // also skips enabling the user's check boxes.
      if (akcja == GalleLio.Forms.AkcjaOtwierania.actPrzegladaj)
        GalleLio.Forms.UstawDoPrzegladaj(this);
      // Runs after the browse-mode switch, so WlaczCheckBoxUzytkownik sees the mode stored in
      // akcjaZakladki.
      UstalPrawa();
      // The group and available-rights check boxes are display only. Only the user's own check
      // boxes are ever enabled.
      WylaczCheckBoxGrupa();
      // Runs after UstalPrawa because UstalPrawa only sets Checked. The Enabled state of these
      // boxes is set here.
      WylaczCheckBoxWlasne();

      // po pierwszym wejsciu wyszarz przyciski
      if (zawszeOdswiezaj || (!zawszeOdswiezaj && pierwszeWejscie))
      {
        // A new load has no changes yet, so Zastosuj and Przywróć start disabled.
        WyszarzPrzyciski();
        pierwszeWejscie = false;
      }
      tvUzytkPrawa.Select();
    }
    // Wyświetla dane w formularzu
    public void Wyswietl(string id, GalleLio.Forms.AkcjaOtwierania akcja)
    {
      // Same as the three-argument call, except that it reloads only when the table is empty.
      this.Wyswietl(id, akcja, false);
    }
    /// <summary>
    /// Disables the boxes that show available rights. They are display only and are not bound to
    /// any column.
    /// </summary>
    private void WylaczCheckBoxWlasne()
    {
      cbWlasneOdczyt.Enabled = false;
      cbWlasneZmiana.Enabled = false;
      cbWlasneDodawanie.Enabled = false;
      cbWlasneUsuwanie.Enabled = false;
      cbWlasneWykonanie.Enabled = false;
    }
    /// <summary>
    /// Disables the boxes that show group rights. Like the available-rights boxes, they are filled
    /// only by UstalPrawa.
    /// </summary>
    private void WylaczCheckBoxGrupa()
    {
      cbOdczyt.Enabled = false;
      cbZmiana.Enabled = false;
      cbDodawanie.Enabled = false;
      cbUsuwanie.Enabled = false;
      cbWykonanie.Enabled = false;
    }
    /// <summary>
    /// Sets Enabled only outside browse mode. In browse mode the boxes keep the state set by the
    /// browse-mode switch.
    /// </summary>
    private void WlaczCheckBoxUzytkownik()
    {
      if (akcjaZakladki != GalleLio.Forms.AkcjaOtwierania.actPrzegladaj)
      {
        // A user right can be edited only where the user's own groups make it available.
        // Unavailable rights stay disabled even in edit mode.
        cbUzytkOdczyt.Enabled = cbWlasneOdczyt.Checked;
        cbUzytkZmiana.Enabled = cbWlasneZmiana.Checked;
        cbUzytkDodawanie.Enabled = cbWlasneDodawanie.Checked;
        cbUzytkUsuwanie.Enabled = cbWlasneUsuwanie.Checked;
        cbUzytkWykonanie.Enabled = cbWlasneWykonanie.Checked;
      }
    }
    /// <summary>
    /// Recomputes the right-hand panel from the current row. Both Wyswietl and each node selection
    /// call it.
    /// </summary>
    private void UstalPrawa()
    {
      //  Ustalenie typu operacji : grupa operacji (G)
      //                            operacja (O)
      //                            operacja T/N (T)
      //                            operacja lista (M)
      string s;
      // An empty table is treated like a group node, so every rights panel is hidden.
      if (dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count > 0)
        s = ((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current)["TYP"].ToString();
      else
        s = "G";
      // Operation type decides which right panels are shown. A group (G) shows none, a yes/no
      // operation (T) shows the read/change/add/delete panel, and O or M show only execute. Any
      // other type leaves the panels as they were.
      if (s == "G")
      {
        pnPWykonanie.Visible = false;
        pnPWszystkie.Visible = false;
        pnPNaglowek.Visible = false;
      }
      else if (s == "O")
      {
        pnPWykonanie.Visible = true;
        pnPWszystkie.Visible = false;
        pnPNaglowek.Visible = true;
      }
      else if (s == "T")
      {
        pnPWykonanie.Visible = false;
        pnPWszystkie.Visible = true;
        pnPNaglowek.Visible = true;
      }
      else if (s == "M")
      {
        pnPWykonanie.Visible = true;
        pnPWszystkie.Visible = false;
        pnPNaglowek.Visible = true;
      }

      //  Wyświetlenie praw dla danego użytkownika lub grupy
      int i;

      //  Prawa dla całej grupy
      if (dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count > 0)
        i = System.Convert.ToInt32(((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current)["PRAWA_GRUPY"].ToString());
      else
        i = 0;

      // Bits are tested one at a time. For example, PRAWA_GRUPY = 18 is 16 + 2, so only Zmiana and
      // Wykonanie are checked, and 0 clears all five boxes.
      cbOdczyt.Checked = (i & P_ODCZYT) > 0;
      cbZmiana.Checked = (i & P_ZMIANA) > 0;
      cbDodawanie.Checked = (i & P_DODAWANIE) > 0;
      cbUsuwanie.Checked = (i & P_USUWANIE) > 0;
      cbWykonanie.Checked = (i & P_WYKONANIE) > 0;

      //  Prawa dostępne dla użytkownika, własnych grup
      if (dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count > 0)
        i = System.Convert.ToInt32(((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current)["PRAWA_DOSTEPNE"].ToString());
      else
        i = 0;

      // This mask decides which user check boxes can be enabled. For example, 3 allows only read
      // and change.
      cbWlasneOdczyt.Checked = (i & P_ODCZYT) > 0;
      cbWlasneZmiana.Checked = (i & P_ZMIANA) > 0;
      cbWlasneDodawanie.Checked = (i & P_DODAWANIE) > 0;
      cbWlasneUsuwanie.Checked = (i & P_USUWANIE) > 0;
      cbWlasneWykonanie.Checked = (i & P_WYKONANIE) > 0;

      //  Prawa poszczególnego użytkownika
      WlaczCheckBoxUzytkownik();
    }

    /// <summary>
    /// Wprowadza zmiany do bazy danych
    /// </summary>
    /// <param name="dialogResult">Informacja dotycząca wyświetlania okienka z komunikatem
    /// DialogResult.None – komunikat jest wyświetlany - rozsyłanie zmian po column-.Update collection 
    /// DialogResult.Yes – Informacja o wyraieniu zgody na dokonywanie zmian bez komunikatu - rozsyłanie zmian po column-.Update collection 
    /// DialogResult.No – Informacja o braku zgody na dokonywanie zmian bez komunikatu</param>
    /// <returns>Zwraca informację o wykonaniu operacji. Pory braku zgody na wykonanie wartość mówiąca o tym jest zwracana bez względu na przekazany parametr</returns>
    public bool WprowadzZmiany(DialogResult dialogResult)
    {
      // Public entry for a host window. It behaves exactly like pressing Zastosuj, with the dialog
      // choice passed through.
      return Zapisz(dialogResult);
    }
    /// <summary>
    /// Sprawdza czy wystepuje potrzeba zapisu danych w komponencie
    /// </summary>
    /// <returns>Informacja czy istnieją dane do zapisu</returns>
    public bool DoZapisu()
    {
      // With no rows there is nothing to save, and the current row is not touched.
      if (dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count > 0)
      {
        ((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current).EndEdit();
        // The pending edit on the current row is committed first. Without that, a tick that was
        // not yet ended would not show in GetChanges.
        System.Data.DataTable dtDoZapisu = dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].GetChanges();
        ((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current).BeginEdit();
        // The current row is put back into edit mode before the result is returned, so the bound
        // check boxes keep working.
        return (dtDoZapisu != null);
      }
      else
        return false;
    }
    /// <summary>
    /// Zapisuje dane
    /// </summary>
    /// <param name="dialogResult">Informacja dotycząca wyświetlania okienka z komunikatem
    /// DialogResult.None – komunikat jest wyświetlany - rozsyłanie zmian po column-.Update collection 
    /// DialogResult.Yes – Informacja o wyraieniu zgody na dokonywanie zmian bez komunikatu - rozsyłanie zmian po column-.Update collection 
    /// DialogResult.No – Informacja o braku zgody na dokonywanie zmian bez komunikatu</param>
    /// <returns>Zwraca informację o wykonaniu operacji.Pory braku zgody na wykonanie wartość mówiąca o tym jest zwracana bez względu na przekazany parametr</returns>
    private bool Zapisz(DialogResult dialogResult)
    {
      // Stays true when the tab was never entered, when nothing changed and when the save
      // succeeds.
      bool ok = true;
      // Nothing is saved unless the control has been entered at least once, so a tab that was
      // never opened reports success without touching the database.
      if(odwiedzony)
      {
        // Both non-column parameters are filled once here and are reused for every row the adapter
        // updates.
        cmdUzytkPrawaZapisz.Parameters["@P_ID_FIRMY"].Value = new System.Guid(parametry.Odczytaj("ID_FIRMY").ToString());
        cmdUzytkPrawaZapisz.Parameters["@P_ID_UZYTKOWNIKA"].Value = new System.Guid(idUzytkownika);

        ((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current).EndEdit();
        // Null means no row differs from the loaded or last accepted data, so nothing is sent and
        // no question is asked.
        System.Data.DataTable dtDoZapisu = dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].GetChanges();
        if (dtDoZapisu != null)
        {
          // None means the user is asked first. Yes saves without asking. Any other answer keeps
          // the changes, returns false and reopens the row edit.
          if (dialogResult == DialogResult.None)
            dialogResult = OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany\nna zakładce " + this.Parent.Text + "?",
              "", OknoKomunikatu.Rodzaj.Pytanie);
          // Only an explicit Yes, given by the caller or by the user, leads to the update.
          if (dialogResult == DialogResult.Yes)
          {
            try
            {
              // Only changed rows are sent, and each one goes through the W_UZYTK_PRAWA_ZAPISZ
              // procedure. Because the adapter has only an update command, the table is expected
              // to hold modified rows only.
              daUzytkPrawa.Update(dtDoZapisu);
              // After a successful save the rows are accepted, so DoZapisu and GetChanges report
              // nothing until the next edit.
              dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].AcceptChanges();
              // Na zapisane nie wskazuje nawigator dlatego wyszarzanie przycisku zapisz wywoływane bezpośrednio
                WyszarzPrzyciski();
            }
            catch (System.Data.SqlClient.SqlException SQLerr)
            {
              // The message shows the failing procedure, the server's text and the control's name.
              OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)", SQLerr.Procedure.ToString() + "\n\n" +
                SQLerr.Message + "\n" + this.ToString(), OknoKomunikatu.Rodzaj.Blad);
              // On a database error the changes stay pending in the table, so the user can try
              // again or restore them.
              return false;
            }
          }
          else
          {
            // A refusal is reported as false whatever the caller passed in, and the row is
            // reopened for further editing.
            ok = false;
            ((DataRowView)BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current).BeginEdit();
          }
        }
                // The check boxes for the current node are refreshed after each save attempt,
                // because accepting or keeping changes can alter the bound values.
                UstalPrawa();
            }
      // False comes only from a refusal. A database error already returned false in the catch
      // block.
      return ok;
    }
        
        /// <summary>
        /// Releasing the container disposes the image lists and the action list created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Lays out the tree filling the left side and a 264-pixel right panel that holds the
        /// header labels, the rights panels, the description and the buttons. Only the five user
        /// boxes are bound, through Value to the ODCZYT, ZMIANA, DODAWANIE, USUWANIE and WYKONANIE
        /// columns, where T means checked and N means unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UzytkownicyPrawa));
            this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
            this.pnPodTreeView = new GalleLio.Windows.Forms.KPanel();
            this.tvUzytkPrawa = new GalleLio.Windows.Forms.KTreeView();
            this.dsUzytkPrawa = new System.Data.DataSet();
            this.dtUzytkPrawa = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.pnPrawy = new GalleLio.Windows.Forms.KPanel();
            this.pnOpis = new GalleLio.Windows.Forms.KPanel();
            this.gbOpis = new GalleLio.Windows.Forms.KGroupBox();
            this.lbOpis = new GalleLio.Windows.Forms.KLabel();
            this.pnOpisLewy = new GalleLio.Windows.Forms.KPanel();
            this.pnOpisPrawy = new GalleLio.Windows.Forms.KPanel();
            this.pnSrodkowyWypelniajacy = new GalleLio.Windows.Forms.KPanel();
            this.pnBevel2 = new GalleLio.Windows.Forms.KPanel();
            this.pnPEdycja = new GalleLio.Windows.Forms.KPanel();
            this.btnEdytuj = new GalleLio.Windows.Forms.KButton();
            this.ilUzytkPrawa = new System.Windows.Forms.ImageList(this.components);
            this.pnBevel = new GalleLio.Windows.Forms.KPanel();
            this.pnPZapiszAnuluj = new GalleLio.Windows.Forms.KPanel();
            this.btnOdwroc = new GalleLio.Windows.Forms.KButton();
            this.ilOpcje = new System.Windows.Forms.ImageList(this.components);
            this.btnWszystkie = new GalleLio.Windows.Forms.KButton();
            this.btnAnuluj = new GalleLio.Windows.Forms.KButton();
            this.btnZapisz = new GalleLio.Windows.Forms.KButton();
            this.pnPWykonanie = new GalleLio.Windows.Forms.KPanel();
            this.cbUzytkWykonanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbWlasneWykonanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbWykonanie = new GalleLio.Windows.Forms.KCheckBox();
            this.pnPWszystkie = new GalleLio.Windows.Forms.KPanel();
            this.cbUzytkUsuwanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbUzytkDodawanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbUzytkZmiana = new GalleLio.Windows.Forms.KCheckBox();
            this.cbUzytkOdczyt = new GalleLio.Windows.Forms.KCheckBox();
            this.cbWlasneUsuwanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbWlasneDodawanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbWlasneZmiana = new GalleLio.Windows.Forms.KCheckBox();
            this.cbWlasneOdczyt = new GalleLio.Windows.Forms.KCheckBox();
            this.cbUsuwanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbDodawanie = new GalleLio.Windows.Forms.KCheckBox();
            this.cbZmiana = new GalleLio.Windows.Forms.KCheckBox();
            this.cbOdczyt = new GalleLio.Windows.Forms.KCheckBox();
            this.pnPNaglowek = new GalleLio.Windows.Forms.KPanel();
            this.kLabel3 = new GalleLio.Windows.Forms.KLabel();
            this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
            this.kLabel1 = new GalleLio.Windows.Forms.KLabel();
            this.pnNaglowek = new GalleLio.Windows.Forms.KPanel();
            this.cmdUzytkPrawaDrzewo = new System.Data.SqlClient.SqlCommand();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.cmdUzytkPrawaZapisz = new System.Data.SqlClient.SqlCommand();
            this.alUzytkPrawa = new GalleLio.Actions.KActionList(this.components);
            this.actEdytuj = new GalleLio.Actions.KAction();
            this.actAnuluj = new GalleLio.Actions.KAction();
            this.actZapisz = new GalleLio.Actions.KAction();
            this.actWszystkie = new GalleLio.Actions.KAction();
            this.actOdwroc = new GalleLio.Actions.KAction();
            this.daUzytkPrawa = new System.Data.SqlClient.SqlDataAdapter();
            this.pnGlowny.SuspendLayout();
            this.pnPodTreeView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsUzytkPrawa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUzytkPrawa)).BeginInit();
            this.pnPrawy.SuspendLayout();
            this.pnOpis.SuspendLayout();
            this.gbOpis.SuspendLayout();
            this.pnPEdycja.SuspendLayout();
            this.pnPZapiszAnuluj.SuspendLayout();
            this.pnPWykonanie.SuspendLayout();
            this.pnPWszystkie.SuspendLayout();
            this.pnPNaglowek.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnGlowny
            // 
            this.pnGlowny.Controls.Add(this.pnPodTreeView);
            this.pnGlowny.Controls.Add(this.pnPrawy);
            this.pnGlowny.Controls.Add(this.pnNaglowek);
            this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnGlowny.Location = new System.Drawing.Point(0, 0);
            this.pnGlowny.Name = "pnGlowny";
            this.pnGlowny.Size = new System.Drawing.Size(640, 480);
            this.pnGlowny.TabIndex = 0;
            // 
            // pnPodTreeView
            // 
            this.pnPodTreeView.Controls.Add(this.tvUzytkPrawa);
            this.pnPodTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnPodTreeView.Location = new System.Drawing.Point(0, 16);
            this.pnPodTreeView.Name = "pnPodTreeView";
            this.pnPodTreeView.Size = new System.Drawing.Size(376, 464);
            this.pnPodTreeView.TabIndex = 2;
            // 
            // tvUzytkPrawa
            // 
            this.tvUzytkPrawa.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
            this.tvUzytkPrawa.DataMember = "W_UZYTK_PRAWA_DRZEWO";
            this.tvUzytkPrawa.DataSource = this.dsUzytkPrawa;
            this.tvUzytkPrawa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvUzytkPrawa.FieldId = "ID_OPERACJI";
            this.tvUzytkPrawa.FieldName = "NAZWA";
            this.tvUzytkPrawa.FieldParentId = "ID_OPERACJI_NADRZ";
            this.tvUzytkPrawa.ImageIndex = -1;
            this.tvUzytkPrawa.Location = new System.Drawing.Point(0, 0);
            this.tvUzytkPrawa.Name = "tvUzytkPrawa";
            this.tvUzytkPrawa.SelectedImageIndex = -1;
            this.tvUzytkPrawa.Size = new System.Drawing.Size(376, 464);
            this.tvUzytkPrawa.TabIndex = 0;
            this.tvUzytkPrawa.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvUzytkPrawa_AfterSelect);
            // 
            // dsUzytkPrawa
            // 
            this.dsUzytkPrawa.DataSetName = "NewDataSet";
            this.dsUzytkPrawa.Locale = new System.Globalization.CultureInfo("pl-PL");
            this.dsUzytkPrawa.Tables.AddRange(new System.Data.DataTable[] {
                                                                            this.dtUzytkPrawa});
            // 
            // dtUzytkPrawa
            // 
            this.dtUzytkPrawa.Columns.AddRange(new System.Data.DataColumn[] {
                                                                              this.dataColumn1,
                                                                              this.dataColumn2,
                                                                              this.dataColumn3,
                                                                              this.dataColumn4,
                                                                              this.dataColumn5,
                                                                              this.dataColumn6,
                                                                              this.dataColumn7,
                                                                              this.dataColumn8,
                                                                              this.dataColumn9,
                                                                              this.dataColumn10,
                                                                              this.dataColumn11,
                                                                              this.dataColumn12});
            this.dtUzytkPrawa.Constraints.AddRange(new System.Data.Constraint[] {
                                                                                  new System.Data.UniqueConstraint("Constraint1", new string[] {
                                                                                                                                                 "ID_OPERACJI"}, true)});
            this.dtUzytkPrawa.PrimaryKey = new System.Data.DataColumn[] {
                                                                          this.dataColumn1};
            this.dtUzytkPrawa.TableName = "W_UZYTK_PRAWA_DRZEWO";
            // 
            // dataColumn1
            // 
            this.dataColumn1.AllowDBNull = false;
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
            this.dataColumn4.ColumnName = "NAZWA";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "ODCZYT";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "ZMIANA";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "DODAWANIE";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "WYKONANIE";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "PRAWA_GRUPY";
            this.dataColumn9.DataType = typeof(int);
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "PRAWA_DOSTEPNE";
            this.dataColumn10.DataType = typeof(int);
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "USUWANIE";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "OPIS";
            // 
            // pnPrawy
            // 
            this.pnPrawy.Controls.Add(this.pnOpis);
            this.pnPrawy.Controls.Add(this.pnSrodkowyWypelniajacy);
            this.pnPrawy.Controls.Add(this.pnBevel2);
            this.pnPrawy.Controls.Add(this.pnPEdycja);
            this.pnPrawy.Controls.Add(this.pnBevel);
            this.pnPrawy.Controls.Add(this.pnPZapiszAnuluj);
            this.pnPrawy.Controls.Add(this.pnPWykonanie);
            this.pnPrawy.Controls.Add(this.pnPWszystkie);
            this.pnPrawy.Controls.Add(this.pnPNaglowek);
            this.pnPrawy.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnPrawy.Location = new System.Drawing.Point(376, 16);
            this.pnPrawy.Name = "pnPrawy";
            this.pnPrawy.Size = new System.Drawing.Size(264, 464);
            this.pnPrawy.TabIndex = 1;
            // 
            // pnOpis
            // 
            this.pnOpis.Controls.Add(this.gbOpis);
            this.pnOpis.Controls.Add(this.pnOpisLewy);
            this.pnOpis.Controls.Add(this.pnOpisPrawy);
            this.pnOpis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnOpis.Location = new System.Drawing.Point(0, 152);
            this.pnOpis.Name = "pnOpis";
            this.pnOpis.Size = new System.Drawing.Size(264, 202);
            this.pnOpis.TabIndex = 7;
            // 
            // gbOpis
            // 
            this.gbOpis.Controls.Add(this.lbOpis);
            this.gbOpis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO.NAZWA"));
            this.gbOpis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOpis.Location = new System.Drawing.Point(8, 0);
            this.gbOpis.Name = "gbOpis";
            this.gbOpis.Size = new System.Drawing.Size(248, 202);
            this.gbOpis.TabIndex = 2;
            this.gbOpis.TabStop = false;
            this.gbOpis.Text = "Opis";
            // 
            // lbOpis
            // 
            this.lbOpis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO.OPIS"));
            this.lbOpis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbOpis.Location = new System.Drawing.Point(3, 16);
            this.lbOpis.Name = "lbOpis";
            this.lbOpis.Size = new System.Drawing.Size(242, 183);
            this.lbOpis.TabIndex = 0;
            this.lbOpis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnOpisLewy
            // 
            this.pnOpisLewy.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnOpisLewy.Location = new System.Drawing.Point(0, 0);
            this.pnOpisLewy.Name = "pnOpisLewy";
            this.pnOpisLewy.Size = new System.Drawing.Size(8, 202);
            this.pnOpisLewy.TabIndex = 1;
            // 
            // pnOpisPrawy
            // 
            this.pnOpisPrawy.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnOpisPrawy.Location = new System.Drawing.Point(256, 0);
            this.pnOpisPrawy.Name = "pnOpisPrawy";
            this.pnOpisPrawy.Size = new System.Drawing.Size(8, 202);
            this.pnOpisPrawy.TabIndex = 0;
            // 
            // pnSrodkowyWypelniajacy
            // 
            this.pnSrodkowyWypelniajacy.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnSrodkowyWypelniajacy.Location = new System.Drawing.Point(0, 128);
            this.pnSrodkowyWypelniajacy.Name = "pnSrodkowyWypelniajacy";
            this.pnSrodkowyWypelniajacy.Size = new System.Drawing.Size(264, 24);
            this.pnSrodkowyWypelniajacy.TabIndex = 8;
            // 
            // pnBevel2
            // 
            this.pnBevel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnBevel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBevel2.Location = new System.Drawing.Point(0, 354);
            this.pnBevel2.Name = "pnBevel2";
            this.pnBevel2.Size = new System.Drawing.Size(264, 3);
            this.pnBevel2.TabIndex = 6;
            this.pnBevel2.Visible = false;
            // 
            // pnPEdycja
            // 
            this.pnPEdycja.Controls.Add(this.btnEdytuj);
            this.pnPEdycja.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnPEdycja.Location = new System.Drawing.Point(0, 357);
            this.pnPEdycja.Name = "pnPEdycja";
            this.pnPEdycja.Size = new System.Drawing.Size(264, 40);
            this.pnPEdycja.TabIndex = 5;
            this.pnPEdycja.Visible = false;
            // 
            // btnEdytuj
            // 
            this.alUzytkPrawa.SetAkcja(this.btnEdytuj, this.actEdytuj);
            this.btnEdytuj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEdytuj.ImageIndex = 2;
            this.btnEdytuj.ImageList = this.ilUzytkPrawa;
            this.btnEdytuj.Location = new System.Drawing.Point(168, 8);
            this.btnEdytuj.Name = "btnEdytuj";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.btnEdytuj, false);
            this.btnEdytuj.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnEdytuj.Size = new System.Drawing.Size(90, 25);
            this.btnEdytuj.TabIndex = 0;
            this.btnEdytuj.Text = "&Edytuj";
            // 
            // ilUzytkPrawa
            // 
            this.ilUzytkPrawa.ImageSize = new System.Drawing.Size(16, 16);
            this.ilUzytkPrawa.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUzytkPrawa.ImageStream")));
            this.ilUzytkPrawa.TransparentColor = System.Drawing.Color.White;
            // 
            // pnBevel
            // 
            this.pnBevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnBevel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBevel.Location = new System.Drawing.Point(0, 397);
            this.pnBevel.Name = "pnBevel";
            this.pnBevel.Size = new System.Drawing.Size(264, 3);
            this.pnBevel.TabIndex = 4;
            this.pnBevel.Visible = false;
            // 
            // pnPZapiszAnuluj
            // 
            this.pnPZapiszAnuluj.Controls.Add(this.btnOdwroc);
            this.pnPZapiszAnuluj.Controls.Add(this.btnWszystkie);
            this.pnPZapiszAnuluj.Controls.Add(this.btnAnuluj);
            this.pnPZapiszAnuluj.Controls.Add(this.btnZapisz);
            this.pnPZapiszAnuluj.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnPZapiszAnuluj.Location = new System.Drawing.Point(0, 400);
            this.pnPZapiszAnuluj.Name = "pnPZapiszAnuluj";
            this.pnPZapiszAnuluj.Size = new System.Drawing.Size(264, 64);
            this.pnPZapiszAnuluj.TabIndex = 3;
            // 
            // btnOdwroc
            // 
            this.alUzytkPrawa.SetAkcja(this.btnOdwroc, this.actOdwroc);
            this.btnOdwroc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOdwroc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOdwroc.ImageIndex = 3;
            this.btnOdwroc.ImageList = this.ilOpcje;
            this.btnOdwroc.Location = new System.Drawing.Point(8, 32);
            this.btnOdwroc.Name = "btnOdwroc";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.btnOdwroc, true);
            this.btnOdwroc.Size = new System.Drawing.Size(90, 25);
            this.btnOdwroc.TabIndex = 10;
            this.btnOdwroc.Text = "&Odwróć";
            // 
            // ilOpcje
            // 
            this.ilOpcje.ImageSize = new System.Drawing.Size(16, 16);
            this.ilOpcje.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOpcje.ImageStream")));
            this.ilOpcje.TransparentColor = System.Drawing.Color.White;
            // 
            // btnWszystkie
            // 
            this.alUzytkPrawa.SetAkcja(this.btnWszystkie, this.actWszystkie);
            this.btnWszystkie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWszystkie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnWszystkie.ImageIndex = 2;
            this.btnWszystkie.ImageList = this.ilOpcje;
            this.btnWszystkie.Location = new System.Drawing.Point(8, 8);
            this.btnWszystkie.Name = "btnWszystkie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.btnWszystkie, true);
            this.btnWszystkie.Size = new System.Drawing.Size(90, 25);
            this.btnWszystkie.TabIndex = 9;
            this.btnWszystkie.Text = "&Wszystkie";
            // 
            // btnAnuluj
            // 
            this.alUzytkPrawa.SetAkcja(this.btnAnuluj, this.actAnuluj);
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnuluj.ImageIndex = 0;
            this.btnAnuluj.ImageList = this.ilUzytkPrawa;
            this.btnAnuluj.Location = new System.Drawing.Point(168, 32);
            this.btnAnuluj.Name = "btnAnuluj";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.btnAnuluj, false);
            this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Przywróć";
            // 
            // btnZapisz
            // 
            this.alUzytkPrawa.SetAkcja(this.btnZapisz, this.actZapisz);
            this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapisz.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnZapisz.ImageIndex = 1;
            this.btnZapisz.ImageList = this.ilUzytkPrawa;
            this.btnZapisz.Location = new System.Drawing.Point(168, 8);
            this.btnZapisz.Name = "btnZapisz";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.btnZapisz, false);
            this.btnZapisz.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnZapisz.Size = new System.Drawing.Size(90, 25);
            this.btnZapisz.TabIndex = 0;
            this.btnZapisz.Text = "&Zastosuj";
            // 
            // pnPWykonanie
            // 
            this.pnPWykonanie.Controls.Add(this.cbUzytkWykonanie);
            this.pnPWykonanie.Controls.Add(this.cbWlasneWykonanie);
            this.pnPWykonanie.Controls.Add(this.cbWykonanie);
            this.pnPWykonanie.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnPWykonanie.Location = new System.Drawing.Point(0, 104);
            this.pnPWykonanie.Name = "pnPWykonanie";
            this.pnPWykonanie.Size = new System.Drawing.Size(264, 24);
            this.pnPWykonanie.TabIndex = 2;
            // 
            // cbUzytkWykonanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbUzytkWykonanie, null);
            this.cbUzytkWykonanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbUzytkWykonanie.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO.WYKONANIE"));
            this.cbUzytkWykonanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbUzytkWykonanie.Location = new System.Drawing.Point(8, 0);
            this.cbUzytkWykonanie.Name = "cbUzytkWykonanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbUzytkWykonanie, false);
            this.cbUzytkWykonanie.Size = new System.Drawing.Size(88, 24);
            this.cbUzytkWykonanie.TabIndex = 2;
            this.cbUzytkWykonanie.Text = "&Wykonanie";
            this.cbUzytkWykonanie.Value = "N";
            this.cbUzytkWykonanie.ValueChecked = "T";
            this.cbUzytkWykonanie.ValueNull = "";
            this.cbUzytkWykonanie.ValueUnchecked = "N";
            this.cbUzytkWykonanie.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
            // 
            // cbWlasneWykonanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbWlasneWykonanie, null);
            this.cbWlasneWykonanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbWlasneWykonanie.Location = new System.Drawing.Point(224, 0);
            this.cbWlasneWykonanie.Name = "cbWlasneWykonanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbWlasneWykonanie, false);
            this.cbWlasneWykonanie.Size = new System.Drawing.Size(16, 24);
            this.cbWlasneWykonanie.TabIndex = 1;
            this.cbWlasneWykonanie.Value = "N";
            this.cbWlasneWykonanie.ValueChecked = "T";
            this.cbWlasneWykonanie.ValueNull = "";
            this.cbWlasneWykonanie.ValueUnchecked = "N";
            // 
            // cbWykonanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbWykonanie, null);
            this.cbWykonanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbWykonanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbWykonanie.Location = new System.Drawing.Point(96, 0);
            this.cbWykonanie.Name = "cbWykonanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbWykonanie, false);
            this.cbWykonanie.Size = new System.Drawing.Size(88, 24);
            this.cbWykonanie.TabIndex = 0;
            this.cbWykonanie.Value = "N";
            this.cbWykonanie.ValueChecked = "T";
            this.cbWykonanie.ValueNull = "";
            this.cbWykonanie.ValueUnchecked = "N";
            // 
            // pnPWszystkie
            // 
            this.pnPWszystkie.Controls.Add(this.cbUzytkUsuwanie);
            this.pnPWszystkie.Controls.Add(this.cbUzytkDodawanie);
            this.pnPWszystkie.Controls.Add(this.cbUzytkZmiana);
            this.pnPWszystkie.Controls.Add(this.cbUzytkOdczyt);
            this.pnPWszystkie.Controls.Add(this.cbWlasneUsuwanie);
            this.pnPWszystkie.Controls.Add(this.cbWlasneDodawanie);
            this.pnPWszystkie.Controls.Add(this.cbWlasneZmiana);
            this.pnPWszystkie.Controls.Add(this.cbWlasneOdczyt);
            this.pnPWszystkie.Controls.Add(this.cbUsuwanie);
            this.pnPWszystkie.Controls.Add(this.cbDodawanie);
            this.pnPWszystkie.Controls.Add(this.cbZmiana);
            this.pnPWszystkie.Controls.Add(this.cbOdczyt);
            this.pnPWszystkie.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnPWszystkie.Location = new System.Drawing.Point(0, 32);
            this.pnPWszystkie.Name = "pnPWszystkie";
            this.pnPWszystkie.Size = new System.Drawing.Size(264, 72);
            this.pnPWszystkie.TabIndex = 1;
            // 
            // cbUzytkUsuwanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbUzytkUsuwanie, null);
            this.cbUzytkUsuwanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbUzytkUsuwanie.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO.USUWANIE"));
            this.cbUzytkUsuwanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbUzytkUsuwanie.Location = new System.Drawing.Point(8, 56);
            this.cbUzytkUsuwanie.Name = "cbUzytkUsuwanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbUzytkUsuwanie, false);
            this.cbUzytkUsuwanie.Size = new System.Drawing.Size(88, 16);
            this.cbUzytkUsuwanie.TabIndex = 15;
            this.cbUzytkUsuwanie.Text = "&Usuwanie";
            this.cbUzytkUsuwanie.Value = "N";
            this.cbUzytkUsuwanie.ValueChecked = "T";
            this.cbUzytkUsuwanie.ValueNull = "";
            this.cbUzytkUsuwanie.ValueUnchecked = "N";
            this.cbUzytkUsuwanie.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
            // 
            // cbUzytkDodawanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbUzytkDodawanie, null);
            this.cbUzytkDodawanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbUzytkDodawanie.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO.DODAWANIE"));
            this.cbUzytkDodawanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbUzytkDodawanie.Location = new System.Drawing.Point(8, 38);
            this.cbUzytkDodawanie.Name = "cbUzytkDodawanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbUzytkDodawanie, false);
            this.cbUzytkDodawanie.Size = new System.Drawing.Size(88, 16);
            this.cbUzytkDodawanie.TabIndex = 14;
            this.cbUzytkDodawanie.Text = "&Dodawanie";
            this.cbUzytkDodawanie.Value = "N";
            this.cbUzytkDodawanie.ValueChecked = "T";
            this.cbUzytkDodawanie.ValueNull = "";
            this.cbUzytkDodawanie.ValueUnchecked = "N";
            this.cbUzytkDodawanie.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
            // 
            // cbUzytkZmiana
            // 
            this.alUzytkPrawa.SetAkcja(this.cbUzytkZmiana, null);
            this.cbUzytkZmiana.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbUzytkZmiana.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO.ZMIANA"));
            this.cbUzytkZmiana.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbUzytkZmiana.Location = new System.Drawing.Point(8, 16);
            this.cbUzytkZmiana.Name = "cbUzytkZmiana";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbUzytkZmiana, false);
            this.cbUzytkZmiana.Size = new System.Drawing.Size(88, 24);
            this.cbUzytkZmiana.TabIndex = 13;
            this.cbUzytkZmiana.Text = "Zmia&na";
            this.cbUzytkZmiana.Value = "N";
            this.cbUzytkZmiana.ValueChecked = "T";
            this.cbUzytkZmiana.ValueNull = "";
            this.cbUzytkZmiana.ValueUnchecked = "N";
            this.cbUzytkZmiana.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
            // 
            // cbUzytkOdczyt
            // 
            this.alUzytkPrawa.SetAkcja(this.cbUzytkOdczyt, null);
            this.cbUzytkOdczyt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbUzytkOdczyt.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO.ODCZYT"));
            this.cbUzytkOdczyt.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbUzytkOdczyt.Location = new System.Drawing.Point(8, 0);
            this.cbUzytkOdczyt.Name = "cbUzytkOdczyt";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbUzytkOdczyt, false);
            this.cbUzytkOdczyt.Size = new System.Drawing.Size(88, 24);
            this.cbUzytkOdczyt.TabIndex = 12;
            this.cbUzytkOdczyt.Text = "&Odczyt";
            this.cbUzytkOdczyt.Value = "N";
            this.cbUzytkOdczyt.ValueChecked = "T";
            this.cbUzytkOdczyt.ValueNull = "";
            this.cbUzytkOdczyt.ValueUnchecked = "N";
            this.cbUzytkOdczyt.CheckedChanged += new System.EventHandler(this.cbCheckedChanged);
            // 
            // cbWlasneUsuwanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbWlasneUsuwanie, null);
            this.cbWlasneUsuwanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbWlasneUsuwanie.Location = new System.Drawing.Point(224, 56);
            this.cbWlasneUsuwanie.Name = "cbWlasneUsuwanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbWlasneUsuwanie, false);
            this.cbWlasneUsuwanie.Size = new System.Drawing.Size(16, 16);
            this.cbWlasneUsuwanie.TabIndex = 11;
            this.cbWlasneUsuwanie.Value = "N";
            this.cbWlasneUsuwanie.ValueChecked = "T";
            this.cbWlasneUsuwanie.ValueNull = "";
            this.cbWlasneUsuwanie.ValueUnchecked = "N";
            // 
            // cbWlasneDodawanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbWlasneDodawanie, null);
            this.cbWlasneDodawanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbWlasneDodawanie.Location = new System.Drawing.Point(224, 38);
            this.cbWlasneDodawanie.Name = "cbWlasneDodawanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbWlasneDodawanie, false);
            this.cbWlasneDodawanie.Size = new System.Drawing.Size(16, 16);
            this.cbWlasneDodawanie.TabIndex = 10;
            this.cbWlasneDodawanie.Value = "N";
            this.cbWlasneDodawanie.ValueChecked = "T";
            this.cbWlasneDodawanie.ValueNull = "";
            this.cbWlasneDodawanie.ValueUnchecked = "N";
            // 
            // cbWlasneZmiana
            // 
            this.alUzytkPrawa.SetAkcja(this.cbWlasneZmiana, null);
            this.cbWlasneZmiana.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbWlasneZmiana.Location = new System.Drawing.Point(224, 16);
            this.cbWlasneZmiana.Name = "cbWlasneZmiana";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbWlasneZmiana, false);
            this.cbWlasneZmiana.Size = new System.Drawing.Size(16, 24);
            this.cbWlasneZmiana.TabIndex = 9;
            this.cbWlasneZmiana.Value = "N";
            this.cbWlasneZmiana.ValueChecked = "T";
            this.cbWlasneZmiana.ValueNull = "";
            this.cbWlasneZmiana.ValueUnchecked = "N";
            // 
            // cbWlasneOdczyt
            // 
            this.alUzytkPrawa.SetAkcja(this.cbWlasneOdczyt, null);
            this.cbWlasneOdczyt.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbWlasneOdczyt.Location = new System.Drawing.Point(224, 0);
            this.cbWlasneOdczyt.Name = "cbWlasneOdczyt";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbWlasneOdczyt, false);
            this.cbWlasneOdczyt.Size = new System.Drawing.Size(16, 24);
            this.cbWlasneOdczyt.TabIndex = 8;
            this.cbWlasneOdczyt.Value = "N";
            this.cbWlasneOdczyt.ValueChecked = "T";
            this.cbWlasneOdczyt.ValueNull = "";
            this.cbWlasneOdczyt.ValueUnchecked = "N";
            // 
            // cbUsuwanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbUsuwanie, null);
            this.cbUsuwanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbUsuwanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbUsuwanie.Location = new System.Drawing.Point(96, 56);
            this.cbUsuwanie.Name = "cbUsuwanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbUsuwanie, false);
            this.cbUsuwanie.Size = new System.Drawing.Size(88, 16);
            this.cbUsuwanie.TabIndex = 7;
            this.cbUsuwanie.Value = "N";
            this.cbUsuwanie.ValueChecked = "T";
            this.cbUsuwanie.ValueNull = "";
            this.cbUsuwanie.ValueUnchecked = "N";
            // 
            // cbDodawanie
            // 
            this.alUzytkPrawa.SetAkcja(this.cbDodawanie, null);
            this.cbDodawanie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbDodawanie.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbDodawanie.Location = new System.Drawing.Point(96, 38);
            this.cbDodawanie.Name = "cbDodawanie";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbDodawanie, false);
            this.cbDodawanie.Size = new System.Drawing.Size(88, 16);
            this.cbDodawanie.TabIndex = 6;
            this.cbDodawanie.Value = "N";
            this.cbDodawanie.ValueChecked = "T";
            this.cbDodawanie.ValueNull = "";
            this.cbDodawanie.ValueUnchecked = "N";
            // 
            // cbZmiana
            // 
            this.alUzytkPrawa.SetAkcja(this.cbZmiana, null);
            this.cbZmiana.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbZmiana.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbZmiana.Location = new System.Drawing.Point(96, 16);
            this.cbZmiana.Name = "cbZmiana";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbZmiana, false);
            this.cbZmiana.Size = new System.Drawing.Size(88, 24);
            this.cbZmiana.TabIndex = 5;
            this.cbZmiana.Value = "N";
            this.cbZmiana.ValueChecked = "T";
            this.cbZmiana.ValueNull = "";
            this.cbZmiana.ValueUnchecked = "N";
            // 
            // cbOdczyt
            // 
            this.alUzytkPrawa.SetAkcja(this.cbOdczyt, null);
            this.cbOdczyt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbOdczyt.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cbOdczyt.Location = new System.Drawing.Point(96, 0);
            this.cbOdczyt.Name = "cbOdczyt";
            this.alUzytkPrawa.SetPrzypisujAtrybuty(this.cbOdczyt, false);
            this.cbOdczyt.Size = new System.Drawing.Size(88, 24);
            this.cbOdczyt.TabIndex = 4;
            this.cbOdczyt.Value = "N";
            this.cbOdczyt.ValueChecked = "T";
            this.cbOdczyt.ValueNull = "";
            this.cbOdczyt.ValueUnchecked = "N";
            // 
            // pnPNaglowek
            // 
            this.pnPNaglowek.Controls.Add(this.kLabel3);
            this.pnPNaglowek.Controls.Add(this.kLabel2);
            this.pnPNaglowek.Controls.Add(this.kLabel1);
            this.pnPNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnPNaglowek.Location = new System.Drawing.Point(0, 0);
            this.pnPNaglowek.Name = "pnPNaglowek";
            this.pnPNaglowek.Size = new System.Drawing.Size(264, 32);
            this.pnPNaglowek.TabIndex = 0;
            // 
            // kLabel3
            // 
            this.kLabel3.AutoSize = true;
            this.kLabel3.Location = new System.Drawing.Point(40, 16);
            this.kLabel3.Name = "kLabel3";
            this.kLabel3.Size = new System.Drawing.Size(65, 16);
            this.kLabel3.TabIndex = 4;
            this.kLabel3.Text = "Użytkownik:";
            this.kLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kLabel2
            // 
            this.kLabel2.AutoSize = true;
            this.kLabel2.Location = new System.Drawing.Point(208, 16);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.Size = new System.Drawing.Size(45, 16);
            this.kLabel2.TabIndex = 3;
            this.kLabel2.Text = "Własne:";
            this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kLabel1
            // 
            this.kLabel1.AutoSize = true;
            this.kLabel1.Location = new System.Drawing.Point(152, 16);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Size = new System.Drawing.Size(39, 16);
            this.kLabel1.TabIndex = 2;
            this.kLabel1.Text = "Grupa:";
            this.kLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnNaglowek
            // 
            this.pnNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnNaglowek.Location = new System.Drawing.Point(0, 0);
            this.pnNaglowek.Name = "pnNaglowek";
            this.pnNaglowek.Size = new System.Drawing.Size(640, 16);
            this.pnNaglowek.TabIndex = 0;
            this.pnNaglowek.Visible = false;
            // 
            // cmdUzytkPrawaDrzewo
            // 
            this.cmdUzytkPrawaDrzewo.CommandText = "[W_UZYTK_PRAWA_DRZEWO]";
            this.cmdUzytkPrawaDrzewo.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUzytkPrawaDrzewo.Connection = this.sqlConnection1;
            this.cmdUzytkPrawaDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUzytkPrawaDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUzytkPrawaDrzewo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=sa;data source=sqlserver.example;persist secu" +
    "rity info=False;initial catalog=WZORAPLIKACJI_NET";
            // 
            // cmdUzytkPrawaZapisz
            // 
            this.cmdUzytkPrawaZapisz.CommandText = "[W_UZYTK_PRAWA_ZAPISZ]";
            this.cmdUzytkPrawaZapisz.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUzytkPrawaZapisz.Connection = this.sqlConnection1;
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPERACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OPERACJI"));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ODCZYT", System.Data.SqlDbType.VarChar, 1, "ODCZYT"));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZMIANA", System.Data.SqlDbType.VarChar, 1, "ZMIANA"));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DODAWANIE", System.Data.SqlDbType.VarChar, 1, "DODAWANIE"));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_USUWANIE", System.Data.SqlDbType.VarChar, 1, "USUWANIE"));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYKONANIE", System.Data.SqlDbType.VarChar, 1, "WYKONANIE"));
            this.cmdUzytkPrawaZapisz.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // alUzytkPrawa
            // 
            this.alUzytkPrawa.Akcje.AddRange(new GalleLio.Actions.KAction[] {
                                                                           this.actEdytuj,
                                                                           this.actZapisz,
                                                                           this.actAnuluj,
                                                                           this.actWszystkie,
                                                                           this.actOdwroc});
            this.actEdytuj.ImageIndex = 2;
            this.actEdytuj.ImageList = this.ilUzytkPrawa;
            this.actEdytuj.Name = "actEdytuj";
            this.actEdytuj.Text = "&Edytuj";
            this.actEdytuj.OnExecute += new System.EventHandler(this.actEdytuj_OnExecute);
            this.actEdytuj.AddEventToControls();
            // 
            // actAnuluj
            // 
            this.actAnuluj.ImageIndex = 0;
            this.actAnuluj.ImageList = this.ilUzytkPrawa;
            this.actAnuluj.Name = "actAnuluj";
            this.actAnuluj.Text = "&Anuluj";
            this.actAnuluj.OnExecute += new System.EventHandler(this.actAnuluj_OnExecute);
            this.actAnuluj.AddEventToControls();
            // 
            // actZapisz
            // 
            this.actZapisz.ImageIndex = 1;
            this.actZapisz.ImageList = this.ilUzytkPrawa;
            this.actZapisz.Name = "actZapisz";
            this.actZapisz.Text = "&Zapisz";
            this.actZapisz.OnExecute += new System.EventHandler(this.actZapisz_OnExecute);
            this.actZapisz.AddEventToControls();
            // 
            // actWszystkie
            // 
            this.actWszystkie.ImageIndex = 2;
            this.actWszystkie.ImageList = this.ilOpcje;
            this.actWszystkie.Name = "actWszystkie";
            this.actWszystkie.Text = "&Wszystkie";
            this.actWszystkie.OnExecute += new System.EventHandler(this.actWszystkie_OnExecute);
            this.actWszystkie.AddEventToControls();
            // 
            // actOdwroc
            // 
            this.actOdwroc.ImageIndex = 3;
            this.actOdwroc.ImageList = this.ilOpcje;
            this.actOdwroc.Name = "actOdwroc";
            this.actOdwroc.Text = "&Odwróć";
            this.actOdwroc.OnExecute += new System.EventHandler(this.actOdwroc_OnExecute);
            this.actOdwroc.AddEventToControls();
            // 
            // daUzytkPrawa
            // 
            this.daUzytkPrawa.SelectCommand = this.cmdUzytkPrawaDrzewo;
            this.daUzytkPrawa.UpdateCommand = this.cmdUzytkPrawaZapisz;
            // 
            // UzytkownicyPrawa
            // 
            this.Controls.Add(this.pnGlowny);
            this.Name = "UzytkownicyPrawa";
            this.Size = new System.Drawing.Size(640, 480);
            this.Enter += new System.EventHandler(this.UzytkownicyPrawa_Enter);
            this.pnGlowny.ResumeLayout(false);
            this.pnPodTreeView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsUzytkPrawa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUzytkPrawa)).EndInit();
            this.pnPrawy.ResumeLayout(false);
            this.pnOpis.ResumeLayout(false);
            this.gbOpis.ResumeLayout(false);
            this.pnPEdycja.ResumeLayout(false);
            this.pnPZapiszAnuluj.ResumeLayout(false);
            this.pnPWykonanie.ResumeLayout(false);
            this.pnPWszystkie.ResumeLayout(false);
            this.pnPNaglowek.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    #region Akcje
        // wybranie innej gałęzi w drzewie
    private void tvUzytkPrawa_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // A new node moves the current row, so panels, masks and enabled states are all recomputed.
      UstalPrawa();
    }
    // zapisz
    private void actZapisz_OnExecute(object sender, System.EventArgs e)
    {
      // None makes Zapisz ask for confirmation before writing.
      Zapisz(DialogResult.None);
    }
    // edytuj
    private void actEdytuj_OnExecute(object sender, System.EventArgs e)
    {
      // Edit mode swaps the edit panel for the save and restore panel before it enables the user's
      // check boxes.
      pnPEdycja.Visible = false;
      // The save and restore buttons become visible in edit mode. Whether they are enabled still
      // depends on pending changes.
      pnPZapiszAnuluj.Visible = true;
      // Editing still respects the available-rights mask for the current node.
      WlaczCheckBoxUzytkownik();
    }
    // anuluj
    private void actAnuluj_OnExecute(object sender, System.EventArgs e)
    {
      ((DataRowView)this.BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current).EndEdit();
      // Restoring rejects the changes in every row, not only the selected operation.
      dtUzytkPrawa.RejectChanges();
      // After the rejection no changes remain, so both buttons are disabled.
      WyszarzPrzyciski();
    }
    // przejście do innej zakładki = uruchomienie kontrolki
    private void UzytkownicyPrawa_Enter(object sender, System.EventArgs e)
    {
      // Entering the control is what allows Zapisz to write, because it sets the flag that Zapisz
      // checks.
      odwiedzony = true;
    }
    #endregion

    #region Obsługa checkbox'a i zapis danych
        /// <summary>
        /// Attached only to the five user check boxes. The group and available-rights boxes never
        /// raise it.
        /// </summary>
        private void cbCheckedChanged(object sender, System.EventArgs e)
        {
            // Focus moves to the tree before the row edit is ended, which takes it away from the
            // clicked check box. The buttons are then enabled only if some row really differs from
            // the loaded data.
            tvUzytkPrawa.Select();
            ((DataRowView)this.BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current).EndEdit();
            // GetChanges covers the whole table, so a pending change in any row keeps the buttons
            // enabled.
            if (dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].GetChanges() != null)
            {
                btnZapisz.Enabled = true;
                btnAnuluj.Enabled = true;
            }
            ((DataRowView)this.BindingContext[dsUzytkPrawa, "W_UZYTK_PRAWA_DRZEWO"].Current).BeginEdit();
        }
        /// <summary>
        /// Called after a load, after a successful save and after a restore, each of which leaves
        /// the table with no changes.
        /// </summary>
        private void WyszarzPrzyciski()
        {
            btnZapisz.Enabled = false;
            btnAnuluj.Enabled = false;
        }
    #endregion

    /// <summary>
    /// Works on the table directly instead of through the check boxes, so no CheckedChanged event
    /// enables the buttons here.
    /// </summary>
    private void actWszystkie_OnExecute(object sender, EventArgs e)
    {
      // Every row gets all five rights set to T, including group rows and rights the user's groups
      // do not make available.
      for (int i = 0; i < dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count; i++)
      {
        // The value T matches ValueChecked on the bound check boxes, so the current node shows as
        // ticked.
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["ODCZYT"] = "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["ZMIANA"] = "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["DODAWANIE"] = "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["USUWANIE"] = "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["WYKONANIE"] = "T";
        // Each row's edit is ended so that its change is counted by GetChanges before saving.
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i].EndEdit();
      }
      // The tree is fully expanded so that every changed operation can be seen.
      tvUzytkPrawa.ExpandAll();
    }

    /// <summary>
    /// Inverts all five flags in every row, whether or not that right is available to the user.
    /// </summary>
    private void actOdwroc_OnExecute(object sender, EventArgs e)
    {
      for (int i = 0; i < dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows.Count; i++)
      {
        // Each flag is inverted. T becomes N, and any other value, including N, becomes T. The
        // cast expects each flag to hold a string.
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["ODCZYT"] = (string)dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["ODCZYT"] == "T" ? "N" : "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["ZMIANA"] = (string)dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["ZMIANA"] == "T" ? "N" : "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["DODAWANIE"] = (string)dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["DODAWANIE"] == "T" ? "N" : "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["USUWANIE"] = (string)dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["USUWANIE"] == "T" ? "N" : "T";
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["WYKONANIE"] = (string)dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i]["WYKONANIE"] == "T" ? "N" : "T";
        // Ending each row's edit makes the inverted values count as changes for Zapisz.
        dsUzytkPrawa.Tables["W_UZYTK_PRAWA_DRZEWO"].Rows[i].EndEdit();
      }
      // As with Wszystkie, all rows are changed, so the user is shown the whole tree.
      tvUzytkPrawa.ExpandAll();
    }
  }
}
