/*
 * Shows one shared "please wait" form and the wait cursor, and counts nested requests so that only
 * the last matching close removes them. The first Wyswietl creates the form and may show it, later
 * calls only raise the counter, and Zamknij lowers it and disposes at zero, so each Wyswietl needs
 * one Zamknij.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
  public class OknoOczekiwania : KForm
  {
    private System.ComponentModel.IContainer components = null;

    private KPanel pnGlowny;
    private KLabel lbGlowna;
    private static OknoOczekiwania oknoOczekiwania;
    public enum Rodzaj { kursor, oknoStandard }

    /// <summary>
    /// Nesting depth, which the constructor sets to 1 so the first call counts itself; after two
    /// Wyswietl calls, one Zamknij leaves 1 and the form stays.
    /// </summary>
    private static int licznikWywolan;


    private OknoOczekiwania()
    {
      InitializeComponent();
      licznikWywolan = 1;
    }

    public static void Wyswietl()
    {
      if (OknoOczekiwania.oknoOczekiwania == null)
      {
        OknoOczekiwania.oknoOczekiwania = new OknoOczekiwania();
        Cursor.Current = Cursors.WaitCursor;
      }
      else
        OknoOczekiwania.licznikWywolan++;
    }

    public static void Wyswietl(Rodzaj rodzajOkna)
    {
      if (OknoOczekiwania.oknoOczekiwania == null)
      {
        OknoOczekiwania.oknoOczekiwania = new OknoOczekiwania();
        Cursor.Current = Cursors.WaitCursor;
        // With kursor only the wait cursor is set; the form is created but never shown.
        if (rodzajOkna == Rodzaj.oknoStandard)
        {
          OknoOczekiwania.oknoOczekiwania.Show();
          // Update paints the form at once, before control returns to the caller.
          OknoOczekiwania.oknoOczekiwania.Update();
        }

      }
      else
        OknoOczekiwania.licznikWywolan++;
    }


    public static void Zamknij()
    {
      if (--OknoOczekiwania.licznikWywolan == 0)
      {
        // Disposing and clearing the reference lets the next Wyswietl build a fresh form.
        OknoOczekiwania.oknoOczekiwania.Dispose();
        OknoOczekiwania.oknoOczekiwania = null;
        Cursor.Current = Cursors.Arrow;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Kod wygenerowany przez Projektanta składników

    private void InitializeComponent()
    {
      this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
      this.lbGlowna = new GalleLio.Windows.Forms.KLabel();
      this.pnGlowny.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnGlowny
      // 
      this.pnGlowny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnGlowny.Controls.Add(this.lbGlowna);
      this.pnGlowny.Location = new System.Drawing.Point(10, 5);
      this.pnGlowny.Name = "pnGlowny";
      this.pnGlowny.Size = new System.Drawing.Size(300, 110);
      this.pnGlowny.TabIndex = 1;
      // 
      // lbGlowna
      // 
      this.lbGlowna.AutoSize = true;
      this.lbGlowna.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lbGlowna.Location = new System.Drawing.Point(47, 39);
      this.lbGlowna.Name = "lbGlowna";
      this.lbGlowna.Size = new System.Drawing.Size(204, 31);
      this.lbGlowna.TabIndex = 0;
      this.lbGlowna.Text = "Proszę czekać ...";
      this.lbGlowna.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // OknoOczekiwania
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(320, 120);
      this.ControlBox = false;
      this.Controls.Add(this.pnGlowny);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OknoOczekiwania";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "";
      this.TopMost = true;
      this.ZapisujPolozenie = false;
      this.pnGlowny.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
