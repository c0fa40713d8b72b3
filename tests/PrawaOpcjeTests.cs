/*
 * Drives the rights tree, the options dictionary and the user's toolbar options through their real
 * forms and checks the database tables behind them. Each test opens a form on the session's
 * connection, triggers an action, and lets Okna.ZOknami answer the detail dialog with one of the
 * helper answers. Wpisz fills fields and presses OK. Odczytaj reads a field and cancels. ZBledami
 * collects validation errors. Otwarte records dialogs that stayed open. Wezel finds tree nodes by
 * a depth-first walk, and Nazwy lists the table rows that are not deleted.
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
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rights tree (FormPrawa + FormPrawaSzczegoly), the options dictionary (FormOpcjeLista +
	/// FormOpcjeSzczegoly) and the logged-in user's toolbar options (FormOpcjeUzytkownika), opened as
	/// the host opens them, on sql/baza.sql restored and logged into as ADMIN.
	/// </summary>
	public class PrawaOpcjeTests
	{
		/// <summary>
		/// This is the id of the seed Administracja group, which new rights added under it must
		/// carry as their parent.
		/// </summary>
		private const string Administracja = "00000000-0000-0000-0000-000000001000";

		/// <summary>
		/// The connection is read from Parametry on each use.
		/// </summary>
		private static SqlConnection Polaczenie { get { return (SqlConnection)Parametry.PodlaczInstancje().Odczytaj("CONNECTION"); } }

		/// <summary>
		/// Answers the detail dialog of type T: fills its fields (name, text; a check box takes "T"),
		/// clicks OK and answers its questions Yes. Other windows (messages) are answered Yes.
		/// </summary>
		private static Func<Form, DialogResult> Wpisz<T>(params string[] pola)
		{
			return okno =>
			{
				// Any other window, such as a save question, is answered Yes.
				if (!(okno is T)) return DialogResult.Yes;
				// pola holds pairs of field name and value, so its length must be even.
				for (int i = 0; i < pola.Length; i += 2)
				{
					Control pole = Okna.Pole<Control>(okno, pola[i]);
					// Each field is focused before it is set, so that leaving it runs its
					// validation.
					pole.Focus();
					if (pole is CheckBox) ((CheckBox)pole).Checked = pola[i + 1] == "T";
					else pole.Text = pola[i + 1];
				}
				Okna.Klik(okno, "btnOk");
				// A dialog still visible after OK has refused the save. It is closed with Cancel
				// so the test can go on, and the refusal shows in the window texts.
				return okno.Visible ? DialogResult.Cancel : okno.DialogResult;
			};
		}

		/// <summary>Opens the detail dialog of type T, reads a field and closes it with Anuluj.</summary>
		private static Func<Form, DialogResult> Odczytaj<T>(string pole, List<string> wynik)
		{
			return okno =>
			{
				if (!(okno is T)) return DialogResult.Yes;
				// The field is read before Anuluj closes the dialog.
				wynik.Add(Okna.Pole<Control>(okno, pole).Text);
				Okna.Klik(okno, "btnAnuluj");
				return DialogResult.Cancel;
			};
		}

		private static TreeItem Wezel(KTreeView drzewo, string nazwa)
		{
			// Returns the first node with that text in depth-first order, or null when none
			// matches.
			return Wezly(drzewo.Nodes).FirstOrDefault(w => w.Text == nazwa);
		}

		private static IEnumerable<TreeItem> Wezly(TreeNodeCollection wezly)
		{
			// The walk is pre-order: a node, then all its descendants, then its next sibling.
			foreach (TreeItem w in wezly)
			{
				yield return w;
				foreach (TreeItem d in Wezly(w.Nodes)) yield return d;
			}
		}

		[Fact]
		public void Prawa_AddUnderGroup_Edit_View_Delete()
		{
			using (Aplikacja app = new Aplikacja())
			using (FormPrawa form = new FormPrawa(Polaczenie))
			{
				form.Show();
				KTreeView drzewo = Okna.Pole<KTreeView>(form, "tvPrawa");
				Control panel = Okna.Pole<Control>(form, "panelPrzyciski");
				drzewo.SelectedNode = Wezel(drzewo, "Administracja");
				// The seed group has 10 children before anything is added.
				Assert.Equal(10, drzewo.SelectedNode.Nodes.Count);

				// menuItem3 adds a right as a child of the selected node. Only the read box is
				// ticked.
				Okna.ZOknami(() => Okna.Pole<MenuItem>(form, "menuItem3").PerformClick(),
					Wpisz<FormPrawaSzczegoly>("tbNazwa", "Faktury", "tbKlucz", "FAKTURY", "tbOpis", "Słownik faktur", "cbOdczyt", "T"));
				TreeItem nowy = Wezel(drzewo, "Faktury");
				Assert.Equal(Administracja, nowy.Parent == null ? null : ((TreeItem)nowy.Parent).Id);
				// The last two letters are the read and change rights, T and N, matching the
				// ticked read box and the clear change box.
				Assert.Equal("T/FAKTURY/Słownik faktur/TN", app.Skalar("SELECT o.typ || '/' || o.klucz || '/' || o.opis || '/' || p.odczyt || p.zmiana FROM operacje o"
					+ " JOIN uzytk_prawa p ON p.id_operacji = o.id_operacji WHERE o.nazwa = @p0 AND o.id_operacji_nadrz = @p1", "Faktury", Administracja));

				drzewo.SelectedNode = nowy;
				// Only the name changes; the key stays FAKTURY.
				Okna.ZOknami(() => Okna.Klik(panel, "btnEdytuj"), Wpisz<FormPrawaSzczegoly>("tbNazwa", "Faktury VAT"));
				Assert.Equal("FAKTURY", app.Skalar("SELECT klucz FROM operacje WHERE nazwa = @p0", "Faktury VAT"));

				// The node is looked up again under its new name.
				drzewo.SelectedNode = Wezel(drzewo, "Faktury VAT");
				List<string> widok = new List<string>();
				Okna.ZOknami(() => Okna.Klik(panel, "btnPrzegladaj"), Odczytaj<FormPrawaSzczegoly>("tbKlucz", widok));
				Assert.Equal(new[] { "FAKTURY" }, widok);

				// Deleting asks a single question with a line break in it. It is answered Yes.
				Assert.Equal(new[] { "Wybrany rekord zostanie usunięty\nChcesz kontynuować?" }, Okna.ZOknami(() => Okna.Klik(panel, "btnUsun"), DialogResult.Yes));
				Assert.Null(Wezel(drzewo, "Faktury VAT"));
				Assert.Equal(0L, app.Skalar("SELECT count(*) FROM operacje WHERE klucz = @p0", "FAKTURY"));
				// No row of uzytk_prawa is left without its operation after the delete.
				Assert.Equal(0L, app.Skalar("SELECT count(*) FROM uzytk_prawa p LEFT JOIN operacje o USING (id_operacji) WHERE o.id_operacji IS NULL"));
			}
		}

		[Fact]
		public void Prawa_AddGroup_Subgroup_Option()
		{
			using (Aplikacja app = new Aplikacja())
			using (FormPrawa form = new FormPrawa(Polaczenie))
			{
				form.Show();
				KTreeView drzewo = Okna.Pole<KTreeView>(form, "tvPrawa");
				// menuItem1 adds a top-level group, so the new node has no parent.
				Okna.ZOknami(() => Okna.Pole<MenuItem>(form, "menuItem1").PerformClick(), Wpisz<FormPrawaSzczegoly>("tbNazwa", "Sprzedaż", "tbKlucz", "SPRZEDAZ"));
				drzewo.SelectedNode = Wezel(drzewo, "Sprzedaż");
				Assert.Null(drzewo.SelectedNode.Parent);
				// menuItem2 adds a subgroup under the selected group.
				Okna.ZOknami(() => Okna.Pole<MenuItem>(form, "menuItem2").PerformClick(), Wpisz<FormPrawaSzczegoly>("tbNazwa", "Faktury", "tbKlucz", "SPRZEDAZ__FAKTURY"));
				drzewo.SelectedNode = Wezel(drzewo, "Faktury");
				// menuItem4 adds an option under the selected subgroup, with only the execute box
				// ticked.
				Okna.ZOknami(() => Okna.Pole<MenuItem>(form, "menuItem4").PerformClick(),
					Wpisz<FormPrawaSzczegoly>("tbNazwa", "Drukuj", "tbKlucz", "SPRZEDAZ__FAKTURY__DRUKUJ", "cbWykonanie", "T"));
				Assert.Equal("Drukuj", Wezel(drzewo, "Faktury").Nodes[0].Text);
				// Each entry gives the type (G or O), the key and the parent's name, or '-' when
				// there is none. The entries are sorted by key.
				Assert.Equal("G SPRZEDAZ -,G SPRZEDAZ__FAKTURY Sprzedaż,O SPRZEDAZ__FAKTURY__DRUKUJ Faktury", app.Skalar("SELECT string_agg(o.typ || ' ' || o.klucz || ' ' || coalesce(n.nazwa, '-'), ','"
					+ " ORDER BY o.klucz) FROM operacje o LEFT JOIN operacje n ON n.id_operacji = o.id_operacji_nadrz WHERE o.klucz LIKE @p0", "SPRZEDAZ%"));
				// The letters are read, change, add, delete and execute. Only execute was ticked.
				Assert.Equal("NNNNT", app.Skalar("SELECT odczyt || zmiana || dodawanie || usuwanie || wykonanie FROM uzytk_prawa p JOIN operacje o USING (id_operacji) WHERE o.klucz = @p0", "SPRZEDAZ__FAKTURY__DRUKUJ"));
			}
		}

		/// <summary>Fills the fields of a detail dialog, clicks OK, records its field errors, then cancels it (questions answered Yes).</summary>
		private static Func<Form, DialogResult> ZBledami<T>(string pole, string wartosc, string bledy, string[] sprawdzane, List<string> wynik)
		{
			return okno =>
			{
				if (!(okno is T)) return DialogResult.Yes;
				Control c = Okna.Pole<Control>(okno, pole);
				c.Focus();
				c.Text = wartosc;
				// OK is pressed with the other fields as the dialog left them, so a required empty
				// field makes the dialog refuse and set its errors.
				Okna.Klik(okno, "btnOk");
				ErrorProvider ep = Okna.Pole<ErrorProvider>(okno, bledy);
				// An empty entry after the colon means that field has no error.
				wynik.AddRange(sprawdzane.Select(n => n + ": " + ep.GetError(Okna.Pole<Control>(okno, n))));
				// Anuluj after an edit asks whether to abandon the changes, and that question is
				// answered Yes.
				Okna.Klik(okno, "btnAnuluj");
				return DialogResult.Cancel;
			};
		}

		/// <summary>A save the database refuses: the dialog, its question, then the form's error message.</summary>
		private static string[] Blad(string okno) { return new[] { okno, "Chcesz zapisać wprowadzone zmiany?", "Bląd DataAdapter.Update(...)" }; }

		/// <summary>Answers as odpowiedz does, and adds to otwarte each window still open after its answer.</summary>
		private static Func<Form, DialogResult> Otwarte(Func<Form, DialogResult> odpowiedz, List<Form> otwarte)
		{
			return okno =>
			{
				// The wrapped answer runs first, so by the next line it has already pressed OK.
				DialogResult wynik = odpowiedz(okno);
				// A dialog still visible after the answer was not closed by its own OK.
				if (okno.Visible) otwarte.Add(okno);
				return wynik;
			};
		}

		/// <summary>The windows shown but the one that logging the error (W_BLEDY) may add before the form's message.</summary>
		private static string[] Pierwsze3(List<string> okna) { return new[] { okna[0], okna[1], okna.Last() }; }

		[Fact]
		public void Prawa_Mistakes_ShowTheFormsMessages_FailedSaveKeepsTheDialog()
		{
			using (Aplikacja app = new Aplikacja())
			using (FormPrawa form = new FormPrawa(Polaczenie))
			{
				form.Show();
				KTreeView drzewo = Okna.Pole<KTreeView>(form, "tvPrawa");
				drzewo.SelectedNode = Wezel(drzewo, "Administracja");
				// Deleting the seed group is refused with a single message.
				Assert.Equal(new[] { "Wybrany rekord nie może zostać usunięty." }, Okna.ZOknami(() => Okna.Klik(Okna.Pole<Control>(form, "panelPrzyciski"), "btnUsun"), DialogResult.OK));

				List<string> bledy = new List<string>();
				// Only the key is filled, so OK is refused with an error on tbNazwa alone.
				Assert.Equal(new[] { "Prawo", "Chcesz zrezygnowac z wprowadzonych zmian?" }, Okna.ZOknami(() => Okna.Pole<MenuItem>(form, "menuItem4").PerformClick(),
					ZBledami<FormPrawaSzczegoly>("tbKlucz", "FAKTURY", "epPrawa", new[] { "tbNazwa", "tbKlucz" }, bledy)));
				Assert.Equal(new[] { "tbNazwa: nie wprowadziłeś żadnego znaku", "tbKlucz: " }, bledy);

				List<Form> otwarte = new List<Form>();
				// The key ADM__UZYTKOWNICY already exists, so the database refuses the insert. The
				// form shows its DataAdapter.Update message and the dialog stays open.
				Assert.Equal(Blad("Prawo"), Pierwsze3(Okna.ZOknami(() => Okna.Pole<MenuItem>(form, "menuItem4").PerformClick(),
					Otwarte(Wpisz<FormPrawaSzczegoly>("tbNazwa", "Drugie prawo użytkowników", "tbKlucz", "ADM__UZYTKOWNICY"), otwarte))));
				Assert.Contains(otwarte, okno => okno is FormPrawaSzczegoly);
				// The count is the seed's 11 operations: the group and its 10 children.
				Assert.Equal(11L, app.Skalar("SELECT count(*) FROM operacje"));
			}
		}

		private static string[] Nazwy(DataTable tabela)
		{
			// Deleted rows that are not yet accepted are skipped, because reading their columns
			// throws.
			return tabela.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r["NAZWA"].ToString()).ToArray();
		}

		[Fact]
		public void Opcje_Add_AddedRowIsCurrent_Edit_View_Delete_FirstAddedToAnEmptyList()
		{
			using (Aplikacja app = new Aplikacja())
			using (FormOpcjeLista form = new FormOpcjeLista(Polaczenie))
			{
				form.Show();
				DataTable opcje = Okna.Pole<DataSet>(form, "dsOpcje").Tables["OPCJE"];
				DataGrid grid = Okna.Pole<DataGrid>(form, "dgOpcje");
				Control panel = Okna.Pole<Control>(form, "panelPrzyciski");
				// The seed has five options.
				Assert.Equal(new[] { "Użytkownicy", "Grupy użytkowników", "Prawa", "Opcje", "Konfiguracja" }, Nazwy(opcje));

				Okna.ZOknami(() => Okna.Klik(panel, "btnDodaj"), Wpisz<FormOpcjeSzczegoly>("tbIndex", "5", "tbNazwaAkcji", "actFaktury", "tbNazwa", "Faktury"));
				Assert.Equal("Faktury", Nazwy(opcje).Last());
				Assert.Equal("actFaktury/5", app.Skalar("SELECT akcja || '/' || indeks FROM opcje WHERE nazwa = @p0", "Faktury"));

				// The new row is the sixth, at index 5, and it stays the grid's current row after
				// the save.
				Assert.Equal(5, grid.CurrentRowIndex);
				// Editing changes only the name; the action stays actFaktury.
				Okna.ZOknami(() => Okna.Klik(panel, "btnEdytuj"), Wpisz<FormOpcjeSzczegoly>("tbNazwa", "Faktury VAT"));
				Assert.Equal("Faktury VAT", Nazwy(opcje).Last());
				Assert.Equal("actFaktury", app.Skalar("SELECT akcja FROM opcje WHERE nazwa = @p0", "Faktury VAT"));

				// The position is set to the added row before each action.
				grid.CurrentRowIndex = 5;
				List<string> widok = new List<string>();
				Okna.ZOknami(() => Okna.Klik(panel, "btnPrzegladaj"), Odczytaj<FormOpcjeSzczegoly>("tbNazwaAkcji", widok));
				Assert.Equal(new[] { "actFaktury" }, widok);

				grid.CurrentRowIndex = 5;
				Assert.Equal(new[] { "Wybrany rekord zostanie usunięty\nChcesz kontynuować?" }, Okna.ZOknami(() => Okna.Klik(panel, "btnUsun"), DialogResult.Yes));
				// The delete leaves the five seed options.
				Assert.Equal(5, Nazwy(opcje).Length);
				Assert.Equal(0L, app.Skalar("SELECT count(*) FROM opcje WHERE akcja = @p0", "actFaktury"));

				// Emptying the table checks that adding also works when the grid starts with no
				// rows.
				app.Skalar("DELETE FROM opcje");
				using (FormOpcjeLista pusta = new FormOpcjeLista(Polaczenie))
				{
					pusta.Show();
					Okna.ZOknami(() => Okna.Klik(Okna.Pole<Control>(pusta, "panelPrzyciski"), "btnDodaj"), Wpisz<FormOpcjeSzczegoly>("tbIndex", "5", "tbNazwaAkcji", "actFaktury", "tbNazwa", "Faktury"));
					Assert.Equal(new[] { "Faktury" }, Nazwy(Okna.Pole<DataSet>(pusta, "dsOpcje").Tables["OPCJE"]));
				}
			}
		}

		[Fact]
		public void Opcje_Mistakes_ShowTheFormsMessages_FailedSaveKeepsTheDialog()
		{
			using (Aplikacja app = new Aplikacja())
			using (FormOpcjeLista form = new FormOpcjeLista(Polaczenie))
			{
				form.Show();
				Control panel = Okna.Pole<Control>(form, "panelPrzyciski");
				List<string> bledy = new List<string>();
				// Only the name is filled, so the index and action fields get the required-field
				// error.
				Assert.Equal(new[] { "Opcja", "Chcesz zrezygnować z wprowadzonych zmian?" }, Okna.ZOknami(() => Okna.Klik(panel, "btnDodaj"),
					ZBledami<FormOpcjeSzczegoly>("tbNazwa", "Faktury", "epOpcje", new[] { "tbIndex", "tbNazwaAkcji", "tbNazwa" }, bledy)));
				Assert.Equal(new[] { "tbIndex: nie wprowadziłeś żadnego znaku", "tbNazwaAkcji: nie wprowadziłeś żadnego znaku", "tbNazwa: " }, bledy);

				List<Form> otwarte = new List<Form>();
				// "siedem" passes the dialog's own checks but is refused by the database save. The
				// dialog therefore stays open after the form's Update message.
				Assert.Equal(Blad("Opcja"), Pierwsze3(Okna.ZOknami(() => Okna.Klik(panel, "btnDodaj"), Otwarte(Wpisz<FormOpcjeSzczegoly>("tbIndex", "siedem", "tbNazwaAkcji", "actFaktury", "tbNazwa", "Faktury"), otwarte))));
				Assert.Contains(otwarte, okno => okno is FormOpcjeSzczegoly);
				// The refused insert leaves the five seed options.
				Assert.Equal(5L, app.Skalar("SELECT count(*) FROM opcje"));
			}
		}

		[Fact]
		public void OpcjeUzytkownika_NoneYet_TwoChosenAreShown_DownMovesOne_KeptAfterReopening_RemovedOneIsAvailable_FailedClearingSavesNothing()
		{
			using (Aplikacja app = new Aplikacja())
			{
				using (FormOpcjeUzytkownika form = new FormOpcjeUzytkownika(Polaczenie))
				{
					form.Show();
					// The title carries the user's name and login.
					Assert.Equal("Opcje na pasku narzędzi (ADMINISTRATOR  Admin)", form.Text);
					Control opcje = Okna.Pole<Control>(form, "opcjeUzytkownika");
					// With nothing chosen yet, the up and remove buttons are disabled.
					Assert.DoesNotContain(new[] { "btnUp", "btnUsun" }, przycisk => Okna.Pole<Control>(opcje, przycisk).Enabled);
					DataGrid dostepne = Okna.Pole<DataGrid>(opcje, "dgDostepne");
					// Available rows are Użytkownicy, Grupy użytkowników, Prawa, Opcje,
					// Konfiguracja. Row 2 (Prawa) is added first and then row 0 (Użytkownicy), so
					// the chosen list reads Prawa, Użytkownicy.
					dostepne.CurrentRowIndex = 2;
					Okna.Klik(opcje, "btnDodaj");
					dostepne.CurrentRowIndex = 0;
					Okna.Klik(opcje, "btnDodaj");
					DataGrid wybrane = Okna.Pole<DataGrid>(opcje, "dgPrzydzielone");
					Assert.Equal(2, wybrane.VisibleRowCount);
					wybrane.CurrentRowIndex = 0;
					// Down moves Prawa from row 0 to row 1, and the selection follows it.
					Okna.Klik(opcje, "btnDown");
					Assert.Equal(1, wybrane.CurrentRowIndex);
					// Row 1, column 0 is now Prawa.
					Assert.Equal("Prawa", wybrane[1, 0]);
					Okna.Klik(form, "btnOk");
				}
				// lp stores the order starting at 1, so the saved order is Użytkownicy then Prawa.
				Assert.Equal("Użytkownicy 1,Prawa 2", app.Skalar("SELECT string_agg(o.nazwa || ' ' || u.lp, ',' ORDER BY u.lp) FROM opcje_uzytk u JOIN opcje o USING (id_opcji)"
					+ " WHERE u.id_uzytkownika = @p0 AND u.id_firmy = @p1", "00000000-0000-0000-0000-000000000100", "00000000-0000-0000-0000-000000000001"));

				using (FormOpcjeUzytkownika form = new FormOpcjeUzytkownika(Polaczenie))
				{
					form.Show();
					Control opcje = Okna.Pole<Control>(form, "opcjeUzytkownika");
					Assert.Equal(new[] { "Użytkownicy", "Prawa" }, Nazwy(Okna.Pole<DataTable>(opcje, "dtOpcjeUzytkow")));
					// Options already chosen are left out of the available list.
					Assert.Equal(new[] { "Grupy użytkowników", "Opcje", "Konfiguracja" }, Nazwy(Okna.Pole<DataTable>(opcje, "dtOpcje")));
					DataGrid dostepne = Okna.Pole<DataGrid>(opcje, "dgDostepne");
					// Three adds move every remaining available option to the chosen list.
					for (int i = 0; i < 3; i++)
						Okna.Klik(opcje, "btnDodaj");
					Assert.Equal(0, dostepne.VisibleRowCount);
					// Row 1 of the chosen list is Prawa. Removing it returns Prawa as the only
					// available option.
					Okna.Pole<DataGrid>(opcje, "dgPrzydzielone").CurrentRowIndex = 1;
					Okna.Klik(opcje, "btnUsun");
					Assert.Equal(1, dostepne.VisibleRowCount);
					Assert.Equal("Prawa", dostepne[0, 0]);

					// The function that clears the user's options is replaced with one that always
					// raises, so saving with OK fails.
					app.Skalar("CREATE OR REPLACE FUNCTION w_opcje_uzytk_usun_wszystkie(p_id_uzytkownika uuid, p_id_firmy uuid) RETURNS void LANGUAGE plpgsql AS 'BEGIN RAISE EXCEPTION ''zablokowane''; END'");
					// The form's SQL error message is the last window opened.
					Assert.Equal("Błąd w czasie w czasie wykonywania procedury sql", Okna.ZOknami(() => Okna.Klik(form, "btnOk"), DialogResult.OK).Last());
				}
				// The stored options are unchanged, so the failed save kept none of the edits made
				// in this form.
				Assert.Equal("Użytkownicy 1,Prawa 2", app.Skalar("SELECT string_agg(o.nazwa || ' ' || u.lp, ',' ORDER BY u.lp) FROM opcje_uzytk u JOIN opcje o USING (id_opcji)"
					+ " WHERE u.id_uzytkownika = @p0 AND u.id_firmy = @p1", "00000000-0000-0000-0000-000000000100", "00000000-0000-0000-0000-000000000001"));
			}
		}
	}
}
