using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalleLio.Actions;
using GalleLio.Windows.Forms;
using DevExpress.XtraEditors;
namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe
{
  /// <summary>
  /// Formatka wzorcowa z zakładkami oraz przyciskami OK i Anuluj
  /// </summary>
  public class KFormZakladki : KForm
  {


    #region Destruktor
    /// <summary> 
    /// Wyczyść wszystkie używane zasoby.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Designer

    #region Deklaracja pól klasy
    protected global::GalleLio.Windows.Forms.KPanel pnDolny;
    /// <summary>
    /// Kontrolka zawierająca zakładki.
    /// </summary>
    public global::GalleLio.Windows.Forms.KTabControl tcGlowny;
    /// <summary>
    /// Kolekcja akcji zakładek.
    /// </summary>
    public global::GalleLio.Actions.KActionList alZakladki;
    /// <summary>
    /// Kontrolka powodująca zamknięcie formatki
    /// </summary>
    public global::GalleLio.Actions.KAction actAnuluj;
    /// <summary>
    /// Kontrolka
    /// </summary>
    public global::GalleLio.Actions.KAction actOk;
    /// <summary>
    /// Lista obrazów dla zakładek.
    /// </summary>
    public System.Windows.Forms.ImageList ilZakladki;
    /// <summary>
    /// Kontrolka zatwierdzająca
    /// </summary>
    public global::DevExpress.XtraEditors.SimpleButton btnOk;
    /// <summary>
    /// Kontrolka powodująca zamknięcie formatki
    /// </summary>
    public global::DevExpress.XtraEditors.SimpleButton btnAnuluj;

    private global::System.ComponentModel.IContainer components = null;
    #endregion

    #region Tworzenie formatki
    public KFormZakladki()
    {
      InitializeComponent();
      UstawPozycjeOk();
    }
    /// <summary>
    /// Konstruktor dodatkowy.
    /// </summary>
    /// <param name="conn">Połączenie z bazą.</param>
    public KFormZakladki(System.Data.SqlClient.SqlConnection conn) : base(conn)
    {
      InitializeComponent();
      UstawPozycjeOk();
    }
    #endregion

    #region Obsluga przechwycenia zmiany zakladki
    /// <summary>
    /// Zdarzenie jest wywoływane jest przed zmianą zakładki, niezależnie od TabControla, na którym ona leży
    /// </summary>
    [global::System.ComponentModel.DescriptionAttribute("Zdarzenie jest wywoływane jest przed zmianą zakładki, niezależnie od TabControla, na którym ona leży")]
    [global::System.ComponentModel.CategoryAttribute("Firma Przykładowa")]
    public event TabChangingEventHandler TabChanging;

    [global::System.ComponentModel.CategoryAttribute("Firma Przykładowa")]
    public event EventHandler TabChanged;

    /// <summary>
    /// Wartości dla komunikatu z Windows, wiadomości.
    /// </summary>
    private enum Messages
    {
      /// <summary>
      /// WM_NOTIFY
      /// </summary>
      WM_NOTIFY = 0x004E,
      /// <summary>
      /// TCN_FIRST
      /// </summary>
      TCN_FIRST = -550,
      /// <summary>
      /// TCN_SELCHANGING
      /// </summary>
      TCN_SELCHANGING = (TCN_FIRST - 2),
      /// <summary>
      /// TCN_SELCHANGE
      /// </summary>
      TCN_SELCHANGE = (TCN_FIRST - 1)
    }

    /// <summary>
    /// Struktura opisująca obiekt przesyłający komunikat.
    /// </summary>
    private struct NMHDR
    {
      /// <summary>
      /// Uchwyt.
      /// </summary>
      public IntPtr hwndFrom;	// Window handle of control sending message
      /// <summary>
      /// Id.
      /// </summary>
      public IntPtr idFrom;	        // Identifier of control sending message
      /// <summary>
      /// Rodzaj wiadomości.
      /// </summary>
      public Messages code;                  // Specifies the notification code
    }


    /// <summary>
    /// Przyjęcie komunikatów z Windows.
    /// </summary>
    /// <param name="m">Komunikat.</param>
    protected override void WndProc(ref Message m)
    {
      bool mess = false;
      if (m.Msg == (int)Messages.WM_NOTIFY)
      {
        NMHDR nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
        if (nmhdr.code == Messages.TCN_SELCHANGING)
        {
          TabChangingEventArgs e = new TabChangingEventArgs();
          this.OnTabChanging(e);
          if (!e.Change)
          {
            m.Result = new IntPtr(1);
            mess = true;
          }
        }
        else if (nmhdr.code == Messages.TCN_SELCHANGE)
        {
          OnTabChanged(new EventArgs());
        }
      }
      if (!mess)
        base.WndProc(ref m);
    }
    #endregion

    #region Inicjowanie zdarzenia zmiany zakładki
    /// <summary>
    /// Metoda wywoływania w momencie zmiany zakładki.
    /// </summary>
    /// <param name="e">Wllasciwości zdarzenia.</param>
    protected virtual void OnTabChanging(TabChangingEventArgs e)
    {
      if (this.TabChanging != null)
        this.TabChanging(this,e);
    }

    protected virtual void OnTabChanged(EventArgs e)
    {
      if (this.TabChanged != null)
        this.TabChanged(this, e);
    }
    #endregion

    #region Zdarzenia OK Anuluj
    private void btnAnuluj_VisibleChanged(object sender, EventArgs e)
    {
      UstawPozycjeOk();
    }

    private void btnOk_TextChanged(object sender, EventArgs e)
    {
      if (this.btnOk.Text == "Zamknij" || this.btnOk.Text == "&Zamknij")
        this.actOk.ImageIndex = 7;
      else if (this.btnOk.Text == "OK" || this.btnOk.Text == "&OK" || this.btnOk.Text == "Ok" || this.btnOk.Text == "&Ok" ||
               this.btnOk.Text == "Zapisz" || this.btnOk.Text == "&Zapisz")
        this.actOk.ImageIndex = 5;
    }
    #endregion

    #region Metody
    private void UstawPozycjeOk()
    {
      if (!btnAnuluj.Visible)
        btnOk.Location = new Point(btnAnuluj.Left, 5);
      else
        btnOk.Location = new Point(btnAnuluj.Left - 96, 5);
    }
    #endregion


    #region Kod generowany przez Projektanta składników
    /// <summary>
    /// Wymagana metoda obsługi projektanta — nie należy modyfikować
    /// jej zawartości w edytorze kodu.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KFormZakladki));
      this.pnDolny = new GalleLio.Windows.Forms.KPanel();
      this.btnAnuluj = new global::DevExpress.XtraEditors.SimpleButton();
      this.btnOk = new global::DevExpress.XtraEditors.SimpleButton();
      this.ilZakladki = new System.Windows.Forms.ImageList(this.components);
      this.tcGlowny = new GalleLio.Windows.Forms.KTabControl();
      this.alZakladki = new GalleLio.Actions.KActionList(this.components);
      this.actAnuluj = new GalleLio.Actions.KAction();
      this.actOk = new GalleLio.Actions.KAction();
      this.pnDolny.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      // 
      // alZakladki
      // 
      this.alZakladki.Akcje.AddRange(new GalleLio.Actions.KAction[] {
            this.actAnuluj,
            this.actOk});
      // 
      // actAnuluj
      // 
      this.actAnuluj.ImageIndex = 4;
      this.actAnuluj.ImageList = this.imageList;
      this.actAnuluj.Name = "actAnuluj";
      this.actAnuluj.Text = "&Anuluj";
      this.actAnuluj.AddEventToControls();
      // 
      // actOk
      // 
      this.actOk.ImageIndex = 5;
      this.actOk.ImageList = this.imageList;
      this.actOk.Name = "actOk";
      this.actOk.Text = "&Ok";
      this.actOk.AddEventToControls();
      // 
      // pnDolny
      // 
      this.pnDolny.Controls.Add(this.btnAnuluj);
      this.pnDolny.Controls.Add(this.btnOk);
      this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnDolny.Location = new System.Drawing.Point(0, 238);
      this.pnDolny.Name = "pnDolny";
      this.pnDolny.Size = new System.Drawing.Size(422, 35);
      this.pnDolny.TabIndex = 0;
      // 
      // btnAnuluj
      // 
      this.alZakladki.SetAkcja(this.btnAnuluj, this.actAnuluj);
      this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAnuluj.ImageIndex = 4;
      this.btnAnuluj.ImageList = this.imageList;
      this.btnAnuluj.Location = new System.Drawing.Point(328, 5);
      this.btnAnuluj.Name = "btnAnuluj";
      this.alZakladki.SetPrzypisujAtrybuty(this.btnAnuluj, true);
      this.btnAnuluj.Size = new System.Drawing.Size(90, 25);
      this.btnAnuluj.TabIndex = 7;
      this.btnAnuluj.Text = "&Anuluj";
      this.btnAnuluj.VisibleChanged += new System.EventHandler(this.btnAnuluj_VisibleChanged);
      // 
      // btnOk
      // 
      this.alZakladki.SetAkcja(this.btnOk, this.actOk);
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.ImageIndex = 5;
      this.btnOk.ImageList = this.imageList;
      this.btnOk.Location = new System.Drawing.Point(232, 5);
      this.btnOk.Name = "btnOk";
      this.alZakladki.SetPrzypisujAtrybuty(this.btnOk, true);
      this.btnOk.Size = new System.Drawing.Size(90, 25);
      this.btnOk.TabIndex = 6;
      this.btnOk.Text = "&Ok";
      this.btnOk.TextChanged += new System.EventHandler(this.btnOk_TextChanged);
      // 
      // ilZakladki
      // 
      this.ilZakladki.ImageSize = new System.Drawing.Size(16, 16);
      this.ilZakladki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilZakladki.ImageStream")));
      this.ilZakladki.TransparentColor = System.Drawing.Color.White;
      // 
      // tcGlowny
      // 
      this.tcGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tcGlowny.Location = new System.Drawing.Point(0, 0);
      this.tcGlowny.Name = "tcGlowny";
      this.tcGlowny.SelectedIndex = 0;
      this.tcGlowny.Size = new System.Drawing.Size(422, 238);
      this.tcGlowny.TabIndex = 0;
      this.tcGlowny.SelectedIndexChanged += new System.EventHandler(this.tcGlowny_SelectedIndexChanged);
      // 
      // KFormZakladki
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(422, 273);
      this.Controls.Add(this.tcGlowny);
      this.Controls.Add(this.pnDolny);
      this.Name = "KFormZakladki";
      this.Text = "KFormZakladki";
      this.pnDolny.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    private void tcGlowny_SelectedIndexChanged(object sender, EventArgs e)
    {
      ZnajdzPanele(this.tcGlowny.SelectedTab);
    }

    private void ZnajdzPanele(Control controlka)
    {
      System.Collections.IEnumerator enm = controlka.Controls.GetEnumerator();
      while (enm.MoveNext())
      {
        if (enm.Current is PanelPrzyciski)
          (enm.Current as PanelPrzyciski).UstawSkroty();
        else
          ZnajdzPanele((Control)enm.Current);
      }
    }
  }
  #endregion
}
