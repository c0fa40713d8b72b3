/*
 * Drives the main form end to end against a freshly restored database. The constructor finds
 * sql/baza.sql by walking up from the test binaries, fills the form with it, then clicks restore
 * and test, collecting the dialog texts. The test adds, edits, views and deletes versions through
 * the button panel, answering each window that pops up with a callback. After each step it checks
 * both the grid rows and the konfiguracja_personel table.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using KOLKaP_Admin;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The Wersje panel as FormGlowna joins it: sql/baza.sql restored with "Odtwórz bazę", "Testuj"
	/// finds the database, then PanelPrzyciski lists, adds, edits, views and deletes through FormWersjeSzczegoly.
	/// </summary>
	public class WersjeTests : IDisposable
	{
		private readonly FormGlowna form;
		private readonly Baza baza = new Baza();

		public WersjeTests()
		{
			string skrypt = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(skrypt, "sql", "baza.sql"))) skrypt = Path.GetDirectoryName(skrypt);
			form = new FormGlowna();
			form.Show();
			baza.Wypelnij(form, Path.Combine(skrypt, "sql", "baza.sql"));
			// Restore is clicked before Testuj, and AddRange appends the Testuj messages after the
			// restore ones, so Last() in the test reads the Testuj result.
			przygotowanie = Okna.ZOknami(() => Okna.Klik(form, "sbOdtworzBaze"), DialogResult.Yes);
			przygotowanie.AddRange(Okna.ZOknami(() => Okna.Klik(form, "sbTestuj"), DialogResult.OK));
		}

		private readonly System.Collections.Generic.List<string> przygotowanie;

		public void Dispose()
		{
			form.Close();
			form.Dispose();
			baza.Dispose();
		}

		private Control Panel { get { return Okna.Pole<Control>(form, "pnPrzyciskiWersje"); } }
		private GridControl Grid { get { return Okna.Pole<GridControl>(form, "gcWersje"); } }
		private string[] Wiersze { get { return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray(); } }

		private void Klik(string przycisk) { Okna.Klik(Panel, przycisk); }

		/// <summary>Types the value in FormWersjeSzczegoly and saves; questions are answered Yes.</summary>
		private static Func<Form, DialogResult> Wpisz(string wartosc)
		{
			return okno =>
			{
				// Any other window, such as a confirmation, is answered Yes.
				if (!(okno is FormWersjeSzczegoly)) return DialogResult.Yes;
				TextEdit te = Okna.Pole<TextEdit>(okno, "teWartosc");
				te.Focus();
				te.Text = wartosc;
				Okna.Klik(okno, "btnOk");
				// Reports whatever result btnOk left on the details form.
				return okno.DialogResult;
			};
		}

		private string Tabela(string kolumna)
		{
			// Joins the column over all rows, sorted by wartosc_varchar, so rows 2.0.0 and 1.0.0
			// give "1.0.0,2.0.0"; the argument is pasted into the SQL, so pass only a column name.
			return (string)Baza.Skalar("SELECT string_agg(" + kolumna + ", ',' ORDER BY wartosc_varchar) FROM konfiguracja_personel", baza.Nazwa);
		}

		[Fact]
		public void AddTwo_EditOne_ViewIt_DeleteOther_GridAndTableAgree()
		{
			Assert.Equal("Test zakończony powodzeniem.\nISTNIEJE już baza o podanej nazwie", przygotowanie.Last());
			Assert.True(Panel.Enabled);
			Assert.Empty(Wiersze);

			Okna.ZOknami(() => Klik("btnDodaj"), Wpisz("1.0.0"));
			Okna.ZOknami(() => Klik("btnDodaj"), Wpisz("2.0.0"));
			Assert.Equal(new[] { "1.0.0", "2.0.0" }, Wiersze);
			Assert.Equal("1.0.0,2.0.0", Tabela("wartosc_varchar"));

			// The current cell picks the row that Edytuj opens.
			Grid.CurrentCell = Grid.Rows[0].Cells[0];
			Okna.ZOknami(() => Klik("btnEdytuj"), Wpisz("1.5.0"));
			Assert.Equal(new[] { "1.5.0", "2.0.0" }, Wiersze);
			Assert.Equal("WERSJA", Baza.Skalar("SELECT nazwa FROM konfiguracja_personel WHERE wartosc_varchar = '1.5.0'", baza.Nazwa));

			Grid.CurrentCell = Grid.Rows[0].Cells[0];
			string widok = null;
			// Reads the text shown by the view window, then closes it with OK.
			Okna.ZOknami(() => Klik("btnPrzegladaj"), okno => { widok = Okna.Pole<TextEdit>(okno, "teWartosc").Text; return DialogResult.OK; });
			Assert.Equal("1.5.0", widok);

			// After the edit, row 1 holds 2.0.0, so deleting it leaves only 1.5.0.
			Grid.CurrentCell = Grid.Rows[1].Cells[0];
			Assert.Equal(new[] { "Wybrany rekord zostanie usunięty\nChcesz kontynuować?" }, Okna.ZOknami(() => Klik("btnUsun"), DialogResult.Yes));
			Assert.Equal(new[] { "1.5.0" }, Wiersze);
			Assert.Equal("1.5.0", Tabela("wartosc_varchar"));
		}
	}
}
