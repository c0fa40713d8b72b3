/*
 * Exercises FormKonfiguracja against the database that Aplikacja opens, checking both what the
 * option grid shows and what konfig_firmy or konfig_uzytk hold afterwards. Each test calls
 * Konfiguruj, and all work on the option pages happens inside its callback while the modal
 * FormKonfiguracjaOpcjiUzytkownika is up. The callback drives the pages through Opcja, Wartosci
 * and Blad, which all reach the rows through Lista. Lista gives the grid's CurrencyManager: its
 * List is the rows in grid order and its Current is the selected row. Values read in the callback
 * are kept in locals and asserted after the window has closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe;
using Przyklad;
using Xunit;

namespace Tests
{
	/// <summary>
	/// FormKonfiguracja as the host opens it: the company's and a user's options by group, their value
	/// editors and saving; Parametry's options read and saved through the database; the error log.
	/// </summary>
	public class KonfiguracjaTests
	{
		/// <summary>
		/// Opens FormKonfiguracja, picks Firmy or Użytkownika, clicks Konfiguruj; strony gets the option pages
		/// of FormKonfiguracjaOpcjiUzytkownika and gives how it closes. Questions are answered Yes.
		/// </summary>
		private static List<string> Konfiguruj(bool firmy, Func<Form, KonfiguracjaOpcjiUzytkownikow[], DialogResult> strony)
		{
			// The connection comes from the Parametry instance. The using block disposes the form
			// even when an assertion inside throws.
			using (FormKonfiguracja form = new FormKonfiguracja((SqlConnection)Parametry.PodlaczInstancje().Odczytaj("CONNECTION")))
			{
				// The form is shown non-modally so its radio buttons and button can be clicked
				// directly. The configuration window that btnOk opens is modal and is handled by
				// ZOknami.
				form.Show();
				// rbOgolne picks the company group and rbUzytkownik the current user. The tests
				// show the choice in the next window's title: "Konfiguracja grupy: Firma" or
				// "Konfiguracja użytkownika: …".
				Okna.Pole<RadioButton>(form, firmy ? "rbOgolne" : "rbUzytkownik").PerformClick();
				// The answer callback runs from the window's own message queue, so an exception
				// thrown there would not reach the test directly. It is stored here and rethrown
				// once the window is closed.
				Exception blad = null;
				// Each tab of tcGlowny holds exactly one KonfiguracjaOpcjiUzytkownikow, and the
				// pages are passed in tab order, so strony[0] is the first tab. Single throws if a
				// tab holds none or more than one.
				List<string> okna = Okna.ZOknami(() => Okna.Klik(form, "btnOk"), okno =>
				{
					// Any other modal window, such as the question whether to save changes, is
					// answered Yes.
					if (!(okno is FormKonfiguracjaOpcjiUzytkownika)) return DialogResult.Yes;
					// A failure inside the window is carried out of it, so that the window closes and the test fails.
					try { return strony(okno, Okna.Pole<TabControl>(okno, "tcGlowny").TabPages.Cast<TabPage>().Select(tp => tp.Controls.OfType<KonfiguracjaOpcjiUzytkownikow>().Single()).ToArray()); }
					catch (Exception ex) { blad = ex; return DialogResult.Cancel; }
				});
				// The original failure is kept as the inner exception.
				if (blad != null) throw new Exception("W oknie konfiguracji", blad);
				// These are the texts of the modal windows in the order they opened. The list is
				// empty when btnOk opened none, as happens when the user lacks the right to
				// configure.
				return okna;
			}
		}

		/// <summary>
		/// The manager is looked up in the page's own BindingContext with the grid's DataSource and
		/// DataMember, so it is the one the grid itself moves.
		/// </summary>
		private static CurrencyManager Lista(KonfiguracjaOpcjiUzytkownikow strona)
		{
			DataGrid dg = Okna.Pole<DataGrid>(strona, "dgKonfigOpcje");
			return (CurrencyManager)strona.BindingContext[dg.DataSource, dg.DataMember];
		}

		/// <summary>Option name = value shown in the grid, for each row of a page.</summary>
		private static string Wartosci(KonfiguracjaOpcjiUzytkownikow strona)
		{
			// WARTOSC_WYSWIETL is the displayed column, so a cleared check box reads Nie and a
			// password reads as its mask. For example, two rows give "A=1, B=2".
			return string.Join(", ", Lista(strona).List.Cast<DataRowView>().Select(r => r["NAZWA"] + "=" + r["WARTOSC_WYSWIETL"]));
		}

		/// <summary>Selects the option's tab and row in the grid (the editor follows it); with edytuj clicks Edytuj.</summary>
		private static Control Opcja(KonfiguracjaOpcjiUzytkownikow strona, string nazwa, bool edytuj = true)
		{
			((TabControl)strona.Parent.Parent).SelectedTab = (TabPage)strona.Parent;
			// The row is found by NAZWA in the binding list, which the grid shows in the same
			// order, so the list index is the grid row index.
			Okna.Pole<DataGrid>(strona, "dgKonfigOpcje").CurrentRowIndex = Lista(strona).List.Cast<DataRowView>().ToList().FindIndex(r => r["NAZWA"].ToString() == nazwa);
			// Without edytuj the editor is only inspected, as in the test that lists each option's
			// editor kind.
			if (edytuj) Okna.Klik(strona, "btnEdytuj");
			// edPole is read after the row is selected because the page puts an editor of the
			// option's kind there. Each option can therefore give a different control.
			Control pole = Okna.Pole<Control>(strona, "edPole");
			// Focusing the editor means the next Klik takes focus away from it, which runs its
			// validation before the button acts.
			pole.Focus();
			return pole;
		}

		/// <summary>
		/// This is the text the page's ErrorProvider set on the editor. An empty string means the
		/// last save passed validation.
		/// </summary>
		private static string Blad(KonfiguracjaOpcjiUzytkownikow strona)
		{
			return Okna.Pole<ErrorProvider>(strona, "epKonfigOpcje").GetError(Okna.Pole<Control>(strona, "edPole"));
		}

		[Fact]
		public void Firmy_TextAndNumberSavedAndKeptOnReopen_SavedRowStaysCurrent_RealOutOfRangeOrNotANumberRefused()
		{
			using (Aplikacja app = new Aplikacja())
			{
				// Both are filled inside the callback and asserted only after the window has
				// closed.
				string blad = null, poZapisie = null;
				Konfiguruj(true, (okno, strony) =>
				{
					Assert.Equal("Konfiguracja grupy: Firma", okno.Text);
					// Each option is saved by the page's own btnZapisz, not by the window's OK.
					Opcja(strony[0], "NAZWA_FIRMY").Text = "Kolkap sp. z o.o.";
					Okna.Klik(strony[0], "btnZapisz");
					((NumericUpDown)Opcja(strony[0], "DNI_PRZECHOWYWANIA_LOGU")).Value = 45;
					Okna.Klik(strony[0], "btnZapisz");
					// After a save the grid's current row stays on the option just saved.
					Assert.Equal("DNI_PRZECHOWYWANIA_LOGU", ((DataRowView)Lista(strony[0]).Current)["NAZWA"]);
					// The assertion below shows RABAT_MAKSYMALNY accepts 0 to 50. Its stored value
					// is 5.
					Control rabat = Opcja(strony[0], "RABAT_MAKSYMALNY");
					rabat.Text = "75";
					// 75 is above 50, so the save is refused and the range error is set on the
					// editor.
					Okna.Klik(strony[0], "btnZapisz");
					blad = Blad(strony[0]);
					// Text that is not a number fails a different check from the range one. The
					// two messages are joined with " / ".
					rabat.Text = "dużo";
					Okna.Klik(strony[0], "btnZapisz");
					blad += " / " + Blad(strony[0]);
					// Anuluj drops the refused edit, so the grid shows the stored 5 again.
					Okna.Klik(strony[0], "btnAnuluj");
					poZapisie = Wartosci(strony[0]);
					Okna.Klik(okno, "btnAnuluj");
					return okno.DialogResult;
				});
				// The range message comes first, then the not-a-number message.
				Assert.Equal("liczba musi zawierać się w granicach <0;50> / możesz wpisać tylko liczbę", blad);
				string ponownie = null;
				// A second opening reloads the values from the database, so matching text proves
				// the saves were stored and not only held in the grid.
				Konfiguruj(true, (okno, strony) => { ponownie = Wartosci(strony[0]); return DialogResult.Cancel; });
				Assert.Equal(poZapisie, ponownie);
				Assert.StartsWith("NAZWA_FIRMY=Kolkap sp. z o.o., DNI_PRZECHOWYWANIA_LOGU=45, RABAT_MAKSYMALNY=5,", ponownie);
				// Only the two accepted saves have rows, ordered by id_opcji. Neither refused
				// discount wrote anything.
				Assert.Equal("Kolkap sp. z o.o.,45", app.Skalar("SELECT string_agg(wartosc, ',' ORDER BY id_opcji) FROM konfig_firmy"));
			}
		}

		[Fact]
		public void Uzytkownika_CheckBoxAndShortcutSavedByOk_KeptOnReopen_ShortcutGivenTwiceRefused_KeptOneAccepted_NoneWithoutTheRight()
		{
			using (Aplikacja app = new Aplikacja())
			{
				// Here the edits are only made in the editors, and the window's OK is what saves
				// them.
				List<string> okna = Konfiguruj(false, (okno, strony) =>
				{
					Assert.Equal("Konfiguracja użytkownika: ADMINISTRATOR Admin", okno.Text);
					((KCheckBox)Opcja(strony[0], "POTWIERDZAJ_USUWANIE")).Checked = false;
					((ComboBox)Opcja(strony[1], "SKROT_NOWY")).SelectedItem = "F5";
					// OK with unsaved edits asks whether to save. The question is answered Yes,
					// and its text is the last window seen.
					Okna.Klik(okno, "btnOk");
					return okno.DialogResult;
				});
				Assert.Equal("Chcesz zapisać wprowadzone zmiany?", okna.Last());
				string ogolne = null, skroty = null, blad = null, bezZmiany = null;
				Konfiguruj(false, (okno, strony) =>
				{
					ogolne = Wartosci(strony[0]);
					skroty = Wartosci(strony[1]);
					// SKROT_NOWY is saved again unchanged. Its own key must not count as a clash,
					// so the error stays empty.
					Opcja(strony[1], "SKROT_NOWY");
					Okna.Klik(strony[1], "btnZapisz");
					bezZmiany = Blad(strony[1]);
					((ComboBox)Opcja(strony[1], "SKROT_ZAPISZ")).SelectedItem = "F5";
					// F5 is now held by SKROT_NOWY, so giving it to SKROT_ZAPISZ as well is
					// refused.
					Okna.Klik(strony[1], "btnZapisz");
					blad = Blad(strony[1]);
					return DialogResult.Cancel;
				});
				// The grid shows Nie for the cleared check box. PODPIS has no value.
				Assert.Equal("POTWIERDZAJ_USUWANIE=Nie, PODPIS=, LICZBA_OSTATNICH=5", ogolne);
				Assert.Equal("SKROT_NOWY=F5, SKROT_ZAPISZ=F2", skroty);
				Assert.Equal("", bezZmiany);
				Assert.Equal("dany skrót jest już przypisany", blad);
				// Values are stored as codes, so the check box is N rather than the shown Nie. The
				// rows are ordered by id_opcji.
				Assert.Equal("N,F5", app.Skalar("SELECT string_agg(wartosc, ',' ORDER BY id_opcji) FROM konfig_uzytk"));

				// Without the right to configure his own options the user gets no configuration.
				app.Skalar("UPDATE uzytk_prawa SET wykonanie = @p0 WHERE id_operacji = md5(@p1)::uuid", "N", "ADM__KONFIG__UZYTK");
				// The UPDATE just above turns the right off, and logging in again makes the
				// session see the changed right.
				Logowanie.Zaloguj(Baza.Serwer, app.Baza.Nazwa, Aplikacja.Login, Aplikacja.Haslo);
				// With the right off, btnOk opens no modal window, so no texts come back.
				Assert.Empty(Konfiguruj(false, (okno, strony) => DialogResult.Cancel));
			}
		}

		[Fact]
		public void EachValueEditor_ShowsItsKind_ListDateAndPasswordSaved()
		{
			using (Aplikacja app = new Aplikacja())
			{
				// A second group, Księgowość, is added so the group option's list offers more than
				// the seed group.
				app.Skalar("INSERT INTO uzytk_grupy VALUES (@p0, @p1, @p2, @p3, @p4, NULL)", new Guid("00000000-0000-0000-0000-000000000011"),
					new Guid("00000000-0000-0000-0000-000000000010"), new Guid("00000000-0000-0000-0000-000000000001"), "Księgowość", "T");
				var edytory = new List<string>();
				// The callback selects each row without Edytuj and records the row's KONTROLKA
				// code next to the class of the editor it produced.
				Func<Form, KonfiguracjaOpcjiUzytkownikow[], DialogResult> przegladaj = (okno, strony) =>
				{
					// The rows are copied to a list first, so moving the grid's position while
					// selecting does not disturb the loop.
					foreach (KonfiguracjaOpcjiUzytkownikow strona in strony)
						foreach (DataRowView r in Lista(strona).List.Cast<DataRowView>().ToList())
							edytory.Add(r["KONTROLKA"] + ":" + Opcja(strona, r["NAZWA"].ToString(), false).GetType().Name);
					return DialogResult.Cancel;
				};
				// User pages are listed first and company pages second, which fixes the order of
				// the expected string.
				Konfiguruj(false, przegladaj);
				Konfiguruj(true, przegladaj);
				Assert.Equal("B:KCheckBox M:KTextBox I:NumericUpDown H:KComboBox H:KComboBox E:KTextBox I:NumericUpDown R:KTextBox "
					+ "D:KDateTimePicker C:KComboBox P:KTextBox", string.Join(" ", edytory));

				Konfiguruj(true, (okno, strony) =>
				{
					// The list's items are group names and include the group inserted above.
					ComboBox lista = (ComboBox)Opcja(strony[0], "GRUPA_NOWYCH_UZYTKOWNIKOW");
					Assert.Equal(new[] { "Administratorzy", "Księgowość" }, lista.Items.Cast<object>().Select(o => o.ToString()));
					lista.SelectedItem = "Księgowość";
					Okna.Klik(strony[0], "btnZapisz");
					((DateTimePicker)Opcja(strony[0], "DATA_ZAMKNIECIA")).Value = new DateTime(2025, 3, 31);
					Okna.Klik(strony[0], "btnZapisz");
					// A password option shows only a mask in the grid; the typed text goes to the
					// database.
					Opcja(strony[0], "HASLO_SMTP").Text = "tajne";
					Okna.Klik(strony[0], "btnZapisz");
					// The expected date text is built with DateTime's own ToString, the same way
					// the grid's display text is produced.
					Assert.EndsWith("DATA_ZAMKNIECIA=" + new DateTime(2025, 3, 31) + ", GRUPA_NOWYCH_UZYTKOWNIKOW=Księgowość, HASLO_SMTP=*****", Wartosci(strony[0]));
					return DialogResult.Cancel;
				});
				string wartosc = "SELECT wartosc FROM konfig_firmy WHERE id_opcji = @p0";
				// A list option stores the chosen group's id, not its name.
				Assert.Equal("00000000-0000-0000-0000-000000000011", app.Skalar(wartosc, new Guid("00000000-0000-0000-0000-000000002105")));
				// The password is stored as it was typed.
				Assert.Equal("tajne", app.Skalar(wartosc, new Guid("00000000-0000-0000-0000-000000002106")));
			}
		}

		[Fact]
		public void Parametry_OdczytajThroughDatabase_ZapiszOpcje_WarnsOfValueNotInItsTable()
		{
			using (Aplikacja app = new Aplikacja())
			{
				Parametry p = Parametry.PodlaczInstancje();
				string admin = p.Odczytaj("ID_UZYTKOWNIKA").ToString();
				// Given a kind letter, Odczytaj reads the option's value. An R option comes back
				// as text.
				Assert.Equal("5", p.Odczytaj("RABAT_MAKSYMALNY", "R"));
				// An unknown option name yields DBNull.Value rather than an exception.
				Assert.Equal(DBNull.Value, p.Odczytaj("NIE_MA_TAKIEJ_OPCJI", "E"));

				// A value the option accepts is saved without any window opening.
				Assert.Empty(Okna.ZOknami(() => p.ZapiszOpcje("00000000-0000-0000-0000-000000002103", admin, "12,5", "12,5", "", "RABAT_MAKSYMALNY"), DialogResult.OK));
				Assert.Equal("12,5", p.Odczytaj("RABAT_MAKSYMALNY", "R"));

				string obca = Guid.NewGuid().ToString();
				// The new GUID matches no row in any table, so the save shows a warning. The
				// warning is answered OK and the value is still written, as the read below shows.
				List<string> okna = Okna.ZOknami(() => p.ZapiszOpcje("00000000-0000-0000-0000-000000002105", admin, obca, "?", "ADM", "GRUPA_NOWYCH_UZYTKOWNIKOW"), DialogResult.OK);
				Assert.StartsWith("Wartość parametru z poza zakresu", Assert.Single(okna));
				Assert.Equal(obca, p.Odczytaj("GRUPA_NOWYCH_UZYTKOWNIKOW", "C"));
			}
		}

		[Fact]
		public void OknoKomunikatu_ErrorsAreWrittenToTheErrorLog_InformationIsNot()
		{
			using (Aplikacja app = new Aplikacja())
			{
				// Blad messages go to the bledy table; Informacja messages do not, so only two
				// rows are written.
				Okna.ZOknami(() => OknoKomunikatu.Wyswietl("Nie udało się zapisać", "Brak miejsca na dysku", OknoKomunikatu.Rodzaj.Blad), DialogResult.OK);
				Okna.ZOknami(() => OknoKomunikatu.Wyswietl("Zapisano", "", OknoKomunikatu.Rodzaj.Informacja), DialogResult.OK);
				// The exception is thrown and caught so that the overload taking an Exception gets
				// a real one.
				try { throw new InvalidOperationException("Zły stan"); }
				catch (Exception ex) { Okna.ZOknami(() => OknoKomunikatu.Wyswietl("Operacja przerwana", ex), DialogResult.OK); }

				// miejsce holds the first text given to Wyswietl, here from the earliest row.
				Assert.Equal("Nie udało się zapisać", app.Skalar("SELECT miejsce FROM bledy ORDER BY data LIMIT 1"));
				// komunikat holds the second text. For the exception it is the given text and the
				// exception's Message, separated by two spaces.
				Assert.Equal("Brak miejsca na dysku | Operacja przerwana  Zły stan", app.Skalar("SELECT string_agg(komunikat, ' | ' ORDER BY data) FROM bledy"));
				// The version column is compared with the first 12 characters of WERSJA_APLIKACJI,
				// and both error rows match.
				Assert.Equal(2L, app.Skalar("SELECT count(*) FROM bledy WHERE wersja = left(@p0, 12)", Parametry.PodlaczInstancje().Odczytaj("WERSJA_APLIKACJI")));
			}
		}
	}
}
