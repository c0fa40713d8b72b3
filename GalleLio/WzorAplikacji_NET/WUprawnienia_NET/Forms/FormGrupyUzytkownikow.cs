/*
 * Shows a tree of user groups that a stored procedure returns for the current user and company,
 * and lets the user add, edit, view or delete groups through a details form, or pick one group
 * when opened through Wybierz. Load fills the tree and wires the button panel's actions. Add, edit
 * and delete then call Odswiez, which refills the same DataTable through the same reused command
 * and reselects the node that was selected before. Selection mode is signalled only by the OK
 * button's caption, which actOk_OnExecute checks.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using GalleLio.Windows.Forms;

using GalleLio.Actions;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using static GalleLio.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
  public partial class FormGrupyUzytkownikow : KForm
  {

    Parametry parametry = Parametry.PodlaczInstancje();
    Prawa prawa = Prawa.PodlaczInstancje();

    #region Konstruktory

    public FormGrupyUzytkownikow(SqlConnection conn)
      : base(conn)
    {
      InitializeComponent();
    }

    private void WczytajDane()
    {
      // The stored user and company values must be in Guid text form, or the Guid constructor
      // throws here.
      cmdGrupyUzytk.Parameters["@P_ID_UZYTK"].Value = new Guid(parametry.Odczytaj("ID_UZYTKOWNIKA").ToString());
      cmdGrupyUzytk.Parameters["@P_ID_FIRMY"].Value = new Guid(parametry.Odczytaj("ID_FIRMY").ToString());
      // The tree id is reset to null so the shared command never carries an id from earlier use.
      cmdGrupyUzytk.Parameters["@P_ID_DRZEWA"].Value = null;
      
      Data.GetTable(cmdGrupyUzytk, dtGrupyUzytkDrzewo);
     
      // The DataSource is bound only here; Odswiez refills this same table and just rebuilds the
      // tree.
      this.tvGrupyUzytkownikow.DataSource = dtGrupyUzytkDrzewo;
      this.tvGrupyUzytkownikow.BuildTree();
    }


    #endregion

    #region Metody edycji paramtrów formatki

    /// <summary>
    /// The caption "Wybierz" acts as the mode flag tested in actOk_OnExecute. Cancel is wired here,
    /// before ShowDialog raises Load, and the dialog is modal.
    /// </summary>
    public void Wybierz()
    {
      this.pnPrzyciski.btnOk.Text = "Wybierz";
      this.pnPrzyciski.btnAnuluj.Visible = true;
      this.pnPrzyciski.actAnuluj.OnExecute += new EventHandler(actAnuluj_OnExecute);
      this.pnPrzyciski.actAnuluj.AddEventToControls();
      ShowDialog();

    }
    #endregion

    #region Metody
    private void Odswiez()
    {
      // An empty string means nothing was selected. The id is saved as text so that, after the
      // tree is rebuilt, the node can be found again with FindItem.
      string id_drzewa_znajdz = "";
      if (this.tvGrupyUzytkownikow.SelectedNode != null)
        id_drzewa_znajdz = ((TreeItem)this.tvGrupyUzytkownikow.SelectedNode).Id.ToString();

      cmdGrupyUzytk.Parameters["@P_ID_UZYTK"].Value = new Guid(parametry.Odczytaj("ID_UZYTKOWNIKA").ToString());
      cmdGrupyUzytk.Parameters["@P_ID_FIRMY"].Value = new Guid(parametry.Odczytaj("ID_FIRMY").ToString());
      cmdGrupyUzytk.Parameters["@P_ID_DRZEWA"].Value = null;
      Data.GetTable(cmdGrupyUzytk, dtGrupyUzytkDrzewo);
      this.tvGrupyUzytkownikow.BuildTree();


      if (id_drzewa_znajdz != "")
      {
        TreeNode tr = tvGrupyUzytkownikow.FindItem(id_drzewa_znajdz);
        if (tr != null )
        {
          ExpandNodes(tr);
          this.tvGrupyUzytkownikow.SelectedNode = tr;
        }
      }
    }

    /// <summary>
    /// Expands recursively up to the root so the reselected node is visible; a node three levels
    /// deep expands itself, its parent and its grandparent.
    /// </summary>
    private void ExpandNodes(TreeNode tr)
    {
      tr.Expand();
      if (tr.Parent != null)
        this.ExpandNodes(tr.Parent);
    }

    #endregion

    #region Zdarzenia głowne
    private void FormGrupyUzytkownikow_Load(object sender, EventArgs e)
    {
      WczytajDane();
      pnPrzyciski.actOk.OnExecute += new EventHandler(actOk_OnExecute);
      pnPrzyciski.actEdytuj.OnExecute += new EventHandler(actEdytuj_OnExecute);
      pnPrzyciski.actPrzegladaj.OnExecute += new EventHandler(actPrzegladaj_OnExecute);
      pnPrzyciski.actDodaj.OnExecute += new EventHandler(actDodaj_OnExecute);
      pnPrzyciski.actUsun.OnExecute += new EventHandler(actUsun_OnExecute);

      pnPrzyciski.actOk.AddEventToControls();
      pnPrzyciski.actEdytuj.AddEventToControls();
      pnPrzyciski.actPrzegladaj.AddEventToControls();
      pnPrzyciski.actDodaj.AddEventToControls();
      pnPrzyciski.actUsun.AddEventToControls();
    }


    private void actOk_OnExecute(object sender, EventArgs e)
    {
      // Only in selection mode is the chosen id and name stored with UstawParametr for the caller;
      // in any other mode OK just closes the form.
      if (this.pnPrzyciski.btnOk.Text == "Wybierz")
      {
        if (this.tvGrupyUzytkownikow.SelectedNode == null)
        {
          OknoKomunikatu.Wyswietl("Żaden rekord nie został wybrany", "", OknoKomunikatu.Rodzaj.Informacja);
          return;
        }

        TreeItem ti = (TreeItem)this.tvGrupyUzytkownikow.SelectedNode;
        UstawParametr("ID_DRZEWA", ti.Id.ToString());
        UstawParametr("NAZWA", ti.Name.ToString());
      }
      this.Close();
    }

    private void actEdytuj_OnExecute(object sender, EventArgs e)
    {
      // Refreshes after the modal details form closes so its changes show in the tree.
      FormatkaSzczegolow(AkcjaOtwierania.actEdytuj);
      Odswiez();
    }

    private void actPrzegladaj_OnExecute(object sender, EventArgs e)
    {
      FormatkaSzczegolow(AkcjaOtwierania.actPrzegladaj);
    }
    
    private void actDodaj_OnExecute(object sender,EventArgs e)
    {
      FormatkaSzczegolow(AkcjaOtwierania.actDodaj);
      Odswiez();
    }

    private void FormatkaSzczegolow(AkcjaOtwierania akcjaFormatki)
    {
      // Nothing opens without a selected node, even for Dodaj; the selected node's id and parent
      // id are passed to the details form.
      if (this.tvGrupyUzytkownikow.SelectedNode != null)
      {
        FormGrupyUzytkownikowSzczeg f = new FormGrupyUzytkownikowSzczeg((SqlConnection)parametry.Odczytaj("CONNECTION"));
        f.UstawParametr("ID_DRZEWA", ((TreeItem)this.tvGrupyUzytkownikow.SelectedNode).Id.ToString());
        f.UstawParametr("ID_DRZEWA_PRZODKA", ((TreeItem)this.tvGrupyUzytkownikow.SelectedNode).ParentId.ToString());
        f.UstawParametr("AKCJA", akcjaFormatki);
        f.ShowDialog();
      }
    }

    private void actUsun_OnExecute(object sender, EventArgs e)
    {
      if ((this.tvGrupyUzytkownikow.SelectedNode != null) &&
          (OknoKomunikatu.Wyswietl("Usunąć grupę?", null, OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes))
      {

        cmdGrupyUzytkUsun.Parameters["@P_ID_DRZEWA"].Value = 
          new Guid(((TreeItem)this.tvGrupyUzytkownikow.SelectedNode).Id.ToString());

        try
        {
          // The connection is opened here and closed in finally, and Odswiez also runs in finally,
          // so the tree reloads whether the delete succeeded or failed.
          cmdGrupyUzytkUsun.Connection.Open();
          cmdGrupyUzytkUsun.ExecuteNonQuery();
        }
        catch (SqlException ex)
        {
          // The error text combines the procedure name, the server message and the form's
          // description.
          OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql",
            ex.Procedure.ToString() + "\n\n" + ex.Message + "\n" + this.ToString(), OknoKomunikatu.Rodzaj.Blad);
        }
        finally
        {
          cmdGrupyUzytkUsun.Connection.Close();
          Odswiez();
        }


      }
    }

    private void actAnuluj_OnExecute(object sender, EventArgs e)
    {
      this.Close();
    }
    #endregion
  }
}
