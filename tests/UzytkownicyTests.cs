/*
 * Tests the user and user-group windows by opening them the way the host does and driving them
 * from inside their modal loop through Okno. Okno passes each window opened under wejscie to one
 * callback: the form under test runs kroki, other windows go to odpowiedz or are answered Yes. An
 * exception in that callback is caught, the window is answered Cancel, and the first exception is
 * rethrown after the loop. Without this, a failed assertion inside a dialog would be lost. Dane
 * inserts a second user and group by SQL; results are read from private controls through Okna.Pole
 * and from the tables through app.Skalar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Users and user groups as the host opens them (FormUzytkownicy.Otworz/Wybierz, FormGrupyUzytkownikow
	/// ShowDialog/Wybierz), logged in as the seed ADMIN; the tabs Ogólne and Prawa of the detail forms.
	/// </summary>
	public class UzytkownicyTests : IDisposable
	{
		/// <summary>
		/// Firma is the firm the seed rows belong to and Admini the Administratorzy group; Nowak
		/// and Ksiegowi are the ids Dane inserts.
		/// </summary>
		const string Firma = "00000000-0000-0000-0000-000000000001", Admini = "00000000-0000-0000-0000-000000000010";
		const string Nowak = "00000000-0000-0000-0000-000000000200", Ksiegowi = "00000000-0000-0000-0000-000000000020";
		private readonly Aplikacja app = new Aplikacja();

		public void Dispose() { app.Dispose(); }

		/// <summary>
		/// Read again on each use, so each form is built on the connection Parametry holds at that
		/// moment.
		/// </summary>
		private static SqlConnection Polaczenie { get { return (SqlConnection)Parametry.PodlaczInstancje().Odczytaj("CONNECTION"); } }

		private object Sql(string sql, params object[] wartosci) { return app.Skalar(sql, wartosci); }

		/// <summary>User NOWAK in the Administratorzy group and group Księgowi under the root, put in by hand.</summary>
		private void Dane()
		{
			// One call runs three statements, and parameters are shared among them: @p0 is Nowak's
			// id in the first two, @p5 is Firma, @p6 is Admini and @p7 is "T".
			Sql("INSERT INTO uzytkownicy (id_uzytkownika, login, haslo, nazwisko, imie) VALUES (@p0, @p1, @p2, @p3, @p4);"
				+ "INSERT INTO uzytkownicy_firmy VALUES (@p0, @p5, @p6, @p7);"
				+ "INSERT INTO uzytk_grupy VALUES (@p8, @p6, @p5, @p9, @p7, NULL)", Nowak, "NOWAK", "x", "Nowak", "Anna", Firma, Admini, "T", Ksiegowi, "Księgowi");
		}

		/// <summary>
		/// Opens the form through wejscie; kroki runs in it, the windows it opens are answered by odpowiedz
		/// (questions Yes by default). Returns the texts of the windows shown.
		/// </summary>
		private static List<string> Okno<T>(T form, Action<T> wejscie, Action<T> kroki, Func<Form, DialogResult> odpowiedz = null) where T : Form
		{
			// Holds the first exception raised inside the modal loop, if any.
			Exception blad = null;
			List<string> teksty = Okna.ZOknami(() => wejscie(form), okno =>
			{
				try
				{
					// Only the form itself runs kroki; every other window goes to odpowiedz, or
					// gets Yes when none is given.
					if (okno != form) return odpowiedz != null ? odpowiedz(okno) : DialogResult.Yes;
					kroki(form);
					return DialogResult.OK;
				}
				catch (Exception e)
				{
					// Later exceptions are dropped so the rethrown one is the first failure.
					blad = blad ?? e;
					return DialogResult.Cancel;
				}
			});
			// ExceptionDispatchInfo rethrows with the original stack trace, pointing at the
			// failing line in kroki or odpowiedz.
			if (blad != null) ExceptionDispatchInfo.Capture(blad).Throw();
			return teksty;
		}

		private static List<string> Lista(Action<FormUzytkownicy> kroki, Func<Form, DialogResult> odpowiedz = null)
		{
			// The list is opened with Otworz, while Grupy opens its form with ShowDialog.
			return Okno(new FormUzytkownicy(Polaczenie), f => f.Otworz(), kroki, odpowiedz);
		}

		private static List<string> Grupy(Action<FormGrupyUzytkownikow> kroki, Func<Form, DialogResult> odpowiedz = null)
		{
			return Okno(new FormGrupyUzytkownikow(Polaczenie), f => f.ShowDialog(), kroki, odpowiedz);
		}

		private static string[] Loginy(FormUzytkownicy f)
		{
			return Okna.Pole<DataTable>(f, "dtUzytkownicy").Rows.Cast<DataRow>().Select(r => r["LOGIN"].ToString()).ToArray();
		}

		private static void Wiersz(FormUzytkownicy f, string login)
		{
			// A login that is not in the table gives IndexOf -1.
			Okna.Pole<KDataGrid>(f, "dgUzytkownicy").CurrentRowIndex = Array.IndexOf(Loginy(f), login);
		}

		private static void Klik(Form f, string przycisk) { Okna.Klik(Okna.Pole<Control>(f, "pnPrzyciski"), przycisk); }

		private static void Wpisz(Control w, string pole, string tekst)
		{
			Control c = Okna.Pole<Control>(w, pole);
			// Fails the test instead of typing into a read-only box, so a test cannot pass by
			// filling a field a user could not edit.
			Assert.False(c is TextBoxBase && ((TextBoxBase)c).ReadOnly, pole + " is read-only: a user can't type in it");
			c.Focus();
			c.Text = tekst;
		}

		private static KTreeView Drzewo(Form f) { return Okna.Pole<KTreeView>(f, "tvGrupyUzytkownikow"); }

		/// <summary>Picks the group in FormGrupyUzytkownikow.Wybierz.</summary>
		private static DialogResult WybierzGrupe(Form okno, string id)
		{
			// Nodes are found by the group id as text.
			Drzewo(okno).SelectedNode = Drzewo(okno).FindItem(id);
			Klik(okno, "btnOk");
			return okno.DialogResult;
		}

		/// <summary>Fills Ogólne of a new user: Kowalski Jan, login JKOWALSKI, and clicks for the group.</summary>
		private static Uzytkownicy JanKowalski(Form okno)
		{
			var dane = Okna.Pole<Uzytkownicy>(okno, "uzytkownicy");
			Wpisz(dane, "tbNazwisko", "Kowalski");
			Wpisz(dane, "tbImie", "Jan");
			Wpisz(dane, "tbLogin", "JKOWALSKI");
			// btnNazwaGrupy opens the group picker, which the tests answer with WybierzGrupe.
			Okna.Klik(dane, "btnNazwaGrupy");
			return dane;
		}

		/// <summary>Types the password twice in FormZmianaHaslaUzytkownika and confirms.</summary>
		private static DialogResult Haslo(Form okno, string haslo, string powtorzone)
		{
			Okna.Pole<TextEdit>(okno, "teNoweHaslo").Text = haslo;
			Okna.Pole<TextEdit>(okno, "tePotwierdzenieHasla").Text = powtorzone;
			Okna.Klik(okno, "sbZatwierdz");
			// Returns the result the confirm click set, so a rejected password gives no OK.
			return okno.DialogResult;
		}

		[Fact]
		public void Uzytkownicy_ListAndFilterBySurnameAndLogin()
		{
			Dane();
			string[] wszyscy = null, poNazwisku = null, poLoginie = null;
			Lista(f =>
			{
				wszyscy = Loginy(f);
				// Lower-case "now" is expected to match the surname Nowak.
				Wpisz(f, "tbNazwisko", "now");
				Okna.Klik(f, "kButton1");
				poNazwisku = Loginy(f);
				// Clears the surname so only the login filter applies in the next search.
				Wpisz(f, "tbNazwisko", "");
				Wpisz(f, "tbLogin", "AD");
				Okna.Klik(f, "kButton1");
				poLoginie = Loginy(f);
			});
			Assert.Equal(new[] { "ADMIN", "NOWAK" }, wszyscy);
			Assert.Equal(new[] { "NOWAK" }, poNazwisku);
			Assert.Equal(new[] { "ADMIN" }, poLoginie);
		}

		[Fact]
		public void Uzytkownicy_AddNew_WithPasswordGroupAndRights()
		{
			string[] lista = null;
			var okna = Lista(f =>
			{
				Okna.Pole<MenuItem>(f, "miNowy").PerformClick();
				lista = Loginy(f);
			}, okno =>
			{
				if (okno is FormGrupyUzytkownikow) return WybierzGrupe(okno, Admini);
				// The two entries differ only in case; the test expects them accepted and the
				// stored hash to be that of "TAJNE1".
				if (okno is FormZmianaHaslaUzytkownika) return Haslo(okno, "tajne1", "TAJNE1");
				// The question about overwriting rights from the group defaults is answered No;
				// every other question is answered Yes.
				if (!(okno is FormUzytkownicySzczegoly)) return Okna.Tekst(okno).StartsWith("Czy nadpisać") ? DialogResult.No : DialogResult.Yes;
				var f = (FormUzytkownicySzczegoly)okno;
				var dane = JanKowalski(f);
				Okna.Klik(dane, "sbZmianaHasla");
				// Tab 1 is Prawa, the rights tab.
				f.tcGlowny.SelectedIndex = 1;
				var prawa = Okna.Pole<UzytkownicyPrawa>(f, "uzytkownicyPrawa");
				var drzewo = Okna.Pole<KTreeView>(prawa, "tvUzytkPrawa");
				// Operation node ids are md5 of the operation key cast to uuid, the same form the
				// operacje ids take.
				drzewo.SelectedNode = drzewo.FindItem(Sql("SELECT md5(@p0)::uuid::text", "ADM__UZYTKOWNICY").ToString());
				var odczyt = Okna.Pole<CheckBox>(prawa, "cbUzytkOdczyt");
				odczyt.Focus();
				odczyt.Checked = true;
				Okna.Klik(f, "btnOk");
				return f.DialogResult;
			});
			// The windows are expected in exactly this order: list, new user, group picker,
			// password, then a save question per tab with the overwrite question between them.
			Assert.Equal(new[] { "Użytkownicy", "Nowy użytkownik", "Grupy użytkowników - uprawnienia do aplikacji", "Zmiana hasła",
				"Chcesz zapisać wprowadzone zmiany\nna zakładce 1. Ogólne?", "Czy nadpisać prawa \nużytkownika na podstawie praw domyślych grupy?",
				"Chcesz zapisać wprowadzone zmiany\nna zakładce 2. Prawa?" }, okna);
			Assert.Contains("JKOWALSKI", lista);
			Assert.Equal("Kowalski Jan " + Admini, Sql("SELECT nazwisko || ' ' || imie || ' ' || id_drzewa FROM uzytkownicy JOIN uzytkownicy_firmy USING (id_uzytkownika) WHERE login = @p0", "JKOWALSKI"));
			// The stored password is expected to start with the first 30 characters of the md5 of
			// the upper-case text.
			Assert.StartsWith(Sql("SELECT left(md5(@p0), 30)", "TAJNE1").ToString(), Sql("SELECT haslo FROM uzytkownicy WHERE login = @p0", "JKOWALSKI").ToString());
			// TNNNN is read only, with no change, add, delete or execute right.
			Assert.Equal("ADM__UZYTKOWNICY TNNNN", Sql("SELECT string_agg(klucz || ' ' || odczyt || zmiana || dodawanie || usuwanie || wykonanie, ',') FROM uzytk_prawa JOIN operacje USING (id_operacji) JOIN uzytkownicy USING (id_uzytkownika) WHERE login = @p0", "JKOWALSKI"));
		}
			[Fact]
		public void Uzytkownicy_Edit_View_ChangePassword()
		{
			Dane();
			string widok = null;
			bool tylkoOdczyt = false;
			int prawaWidoku = 0;
			var okna = Lista(f =>
			{
				Wiersz(f, "NOWAK");
				Klik(f, "btnEdytuj");
				// The row is chosen again before Przegladaj.
				Wiersz(f, "NOWAK");
				Klik(f, "btnPrzegladaj");
			}, okno =>
			{
				if (okno is FormZmianaHaslaUzytkownika)
				{
					// Three attempts: mismatched, empty, then matching; each click shows its own
					// message until the last one is accepted.
					Haslo(okno, "abc", "abd");
					Haslo(okno, "", "");
					return Haslo(okno, "nowe", "nowe");
				}
				if (!(okno is FormUzytkownicySzczegoly)) return Okna.Tekst(okno).StartsWith("Czy nadpisać") ? DialogResult.No : DialogResult.Yes;
				var f = (FormUzytkownicySzczegoly)okno;
				var dane = Okna.Pole<Uzytkownicy>(f, "uzytkownicy");
				// The title tells the view window from the edit window, since both come to the
				// same callback.
				if (f.Text.StartsWith("Przegląd"))
				{
					widok = Okna.Pole<TextBox>(dane, "tbImie").Text;
					tylkoOdczyt = Okna.Pole<TextBox>(dane, "tbImie").ReadOnly;
					f.tcGlowny.SelectedIndex = 1;
					// GetNodeCount(true) counts nodes in all subtrees; 11 is expected.
					prawaWidoku = Okna.Pole<KTreeView>(Okna.Pole<UzytkownicyPrawa>(f, "uzytkownicyPrawa"), "tvUzytkPrawa").GetNodeCount(true);
				}
				else
				{
					Wpisz(dane, "tbImie", "Maria");
					Okna.Klik(dane, "sbZmianaHasla");
				}
				Okna.Klik(f, "btnOk");
				return f.DialogResult;
			});
			Assert.Contains("Edycja użytkownika: Nowak Anna", okna);
			Assert.Contains("Hasła nie są zgodne.\nPodpowiedź: Wielkość liter ma znaczenie", okna);
			Assert.Contains("Hasło nie może być puste", okna);
			Assert.Contains("Przegląd uzytkownika: Nowak Maria", okna);
			Assert.Equal("Maria", widok);
			Assert.True(tylkoOdczyt);
			Assert.Equal(11, prawaWidoku);
			Assert.Equal("Maria", Sql("SELECT imie FROM uzytkownicy WHERE login = @p0", "NOWAK"));
			// "nowe" is expected to be stored as the hash of "NOWE".
			Assert.StartsWith(Sql("SELECT left(md5(@p0), 30)", "NOWE").ToString(), Sql("SELECT haslo FROM uzytkownicy WHERE login = @p0", "NOWAK").ToString());
		}

		[Fact]
		public void Uzytkownicy_Delete()
		{
			Dane();
			string[] lista = null;
			var okna = Lista(f =>
			{
				Wiersz(f, "NOWAK");
				Klik(f, "btnUsun");
				lista = Loginy(f);
			});
			Assert.Equal(new[] { "Użytkownicy", "Wybrany użytkownik zostanie usunięty\nChcesz kontynuować?" }, okna);
			Assert.Equal(new[] { "ADMIN" }, lista);
			Assert.Equal(0L, Sql("SELECT count(*) FROM uzytkownicy WHERE login = @p0", "NOWAK"));
		}

		[Fact]
		public void Uzytkownicy_Pick_NothingToPickIsReported()
		{
			Dane();
			var form = new FormUzytkownicy(Polaczenie);
			// The search for NIKT finds nobody, so Ok shows the "nothing chosen" message; the
			// filter is then cleared and NOWAK picked.
			var okna = Okno(form, f => f.Wybierz(), f =>
			{
				Wpisz(f, "tbLogin", "NIKT");
				Okna.Klik(f, "kButton1");
				Klik(f, "btnOk");
				Wpisz(f, "tbLogin", "");
				Okna.Klik(f, "kButton1");
				Wiersz(f, "NOWAK");
				Klik(f, "btnOk");
			});
			Assert.Contains("Żaden rekord nie został wybrany", okna);
			// OdczytajParametr is expected to return the picked row's values by column name.
			Assert.Equal(new object[] { Nowak, "Nowak", "Anna", "NOWAK" }, new[] { "ID_UZYTKOWNIKA", "NAZWISKO", "IMIE", "LOGIN" }.Select(p => form.OdczytajParametr(p)));
		}

		[Fact]
		public void Uzytkownicy_AddFromAnotherFirm()
		{
			// Inserts a second firm with NOWAK linked to it only, with no group.
			Sql("INSERT INTO firmy VALUES (@p0, @p1);"
				+ "INSERT INTO uzytkownicy (id_uzytkownika, login, nazwisko, imie) VALUES (@p2, @p3, @p4, @p5);"
				+ "INSERT INTO uzytkownicy_firmy VALUES (@p2, @p0, NULL, @p6)", "00000000-0000-0000-0000-000000000002", "Druga", Nowak, "NOWAK", "Nowak", "Anna", "T");
			string[] lista = null, inne = null;
			Lista(f =>
			{
				Okna.Pole<MenuItem>(f, "miZFirmy").PerformClick();
				lista = Loginy(f);
			}, okno =>
			{
				if (okno is FormGrupyUzytkownikow) return WybierzGrupe(okno, Admini);
				if (!(okno is FormUzytkownicy)) return DialogResult.Yes;
				// The firm-pick list shows both ADMIN and NOWAK; NOWAK is chosen and then placed
				// in Administratorzy.
				inne = Loginy((FormUzytkownicy)okno);
				Wiersz((FormUzytkownicy)okno, "NOWAK");
				Klik(okno, "btnOk");
				return okno.DialogResult;
			});
			Assert.Equal(new[] { "ADMIN", "NOWAK" }, inne);
			Assert.Equal(new[] { "ADMIN", "NOWAK" }, lista);
			// The new member gets read rights for 11 operations in this firm.
			Assert.Equal(11L, Sql("SELECT count(*) FROM uzytk_prawa WHERE id_firmy = @p0 AND id_uzytkownika = @p1 AND odczyt = @p2", Firma, Nowak, "T"));
		}

		[Fact]
		public void Uzytkownicy_AddNew_RequiredFieldsAreReported_PasswordToo()
		{
			string bladHasla = null;
			var okna = Lista(f => Okna.Pole<MenuItem>(f, "miNowy").PerformClick(), okno =>
			{
				if (okno is FormGrupyUzytkownikow) return WybierzGrupe(okno, Admini);
				if (!(okno is FormUzytkownicySzczegoly)) return DialogResult.Yes;
				// Ok on the empty form brings up the required-fields message before anything is
				// filled.
				Okna.Klik(okno, "btnOk");
				var dane = JanKowalski(okno);
				Okna.Klik(okno, "btnOk");
				// After the fields are filled without a password, the password button still
				// carries its error.
				bladHasla = Okna.Pole<ErrorProvider>(dane, "epUzytkownicy").GetError(Okna.Pole<Control>(dane, "sbZmianaHasla"));
				// Anuluj asks whether to drop the changes; Yes closes without saving, so only
				// ADMIN stays in uzytkownicy.
				Okna.Klik(okno, "btnAnuluj");
				return okno.DialogResult;
			});
			Assert.Contains("Pola: Nazwisko, Imię, Login, Hasło, Nazwa grupy \nsą wymagane", okna);
			Assert.Equal("Hasło jest wymagane", bladHasla);
			Assert.Contains("Chcesz zrezygnowac z wprowadzonych zmian?", okna);
			Assert.Equal(1L, Sql("SELECT count(*) FROM uzytkownicy"));
		}
			private static string[] Wezly(TreeNodeCollection wezly)
		{
			// Flattens the tree depth-first, each node followed by its descendants.
			return wezly.Cast<TreeNode>().SelectMany(w => new[] { w.Text }.Concat(Wezly(w.Nodes))).ToArray();
		}

		private static string Teksty(Control c)
		{
			// Gathers the text of a control and all its children so that text inside an error
			// window can be searched.
			return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Teksty));
		}

		[Fact]
		public void Grupy_Tree_AddUnderRoot_WithRightsTemplate()
		{
			string[] przed = null, po = null;
			var okna = Grupy(f =>
			{
				przed = Wezly(Drzewo(f).Nodes);
				Drzewo(f).SelectedNode = Drzewo(f).FindItem(Admini);
				Klik(f, "btnDodaj");
				po = Wezly(Drzewo(f).Nodes);
			}, okno =>
			{
				if (!(okno is FormGrupyUzytkownikowSzczeg)) return DialogResult.Yes;
				var f = (FormGrupyUzytkownikowSzczeg)okno;
				Wpisz(Okna.Pole<GrupyUzytkownikow>(f, "grupyUzytkownikow"), "tbNazwa", "Kadry");
				f.tcGlowny.SelectedIndex = 1;
				var prawa = Okna.Pole<GrupyUzytkownikowPrawa>(f, "grupyUzytkownikowPrawa");
				var drzewo = Okna.Pole<KTreeView>(prawa, "tvGrupyPrawa");
				drzewo.SelectedNode = drzewo.FindItem(Sql("SELECT md5(@p0)::uuid::text", "ADM__UZYTKOWNICY").ToString());
				var odczyt = Okna.Pole<CheckBox>(prawa, "cbOdczyt");
				odczyt.Focus();
				odczyt.Checked = true;
				Okna.Klik(f, "btnOk");
				return f.DialogResult;
			});
			Assert.Equal(new[] { "Administratorzy" }, przed);
			Assert.Equal(new[] { "Administratorzy", "Kadry" }, po);
			Assert.Contains("Chcesz zapisać wprowadzone zmiany?", okna);
			// The new group's ancestor is the node selected before Dodaj, and it is active.
			Assert.Equal(Admini + " T", Sql("SELECT id_drzewa_przodka || ' ' || aktywna FROM uzytk_grupy WHERE nazwa = @p0", "Kadry"));
			Assert.Equal("ADM__UZYTKOWNICY TNNNN", Sql("SELECT string_agg(klucz || ' ' || odczyt || zmiana || dodawanie || usuwanie || wykonanie, ',') FROM grupy_prawa JOIN operacje USING (id_operacji) JOIN uzytk_grupy g USING (id_drzewa) WHERE g.nazwa = @p0", "Kadry"));
		}

		[Fact]
		public void Grupy_Edit_View()
		{
			Dane();
			string[] po = null;
			string widok = null;
			bool tylkoOdczyt = false;
			int prawaWidoku = 0;
			var okna = Grupy(f =>
			{
				Drzewo(f).SelectedNode = Drzewo(f).FindItem(Ksiegowi);
				Klik(f, "btnEdytuj");
				po = Wezly(Drzewo(f).Nodes);
				Klik(f, "btnPrzegladaj");
			}, okno =>
			{
				if (!(okno is FormGrupyUzytkownikowSzczeg)) return DialogResult.Yes;
				var f = (FormGrupyUzytkownikowSzczeg)okno;
				var dane = Okna.Pole<GrupyUzytkownikow>(f, "grupyUzytkownikow");
				// The edit window opens during btnEdytuj, before po is set; only the window from
				// btnPrzegladaj sees po set with widok still null.
				if (widok == null && po != null)
				{
					widok = Okna.Pole<TextBox>(dane, "tbNazwa").Text;
					tylkoOdczyt = Okna.Pole<TextBox>(dane, "tbNazwa").ReadOnly;
					f.tcGlowny.SelectedIndex = 1;
					prawaWidoku = Okna.Pole<KTreeView>(Okna.Pole<GrupyUzytkownikowPrawa>(f, "grupyUzytkownikowPrawa"), "tvGrupyPrawa").GetNodeCount(true);
				}
				else
					Wpisz(dane, "tbNazwa", "Kadry");
				Okna.Klik(f, "btnOk");
				return f.DialogResult;
			});
			Assert.Contains("Chcesz zapisać wprowadzone zmiany\nna zakładce 1. Ogólne?", okna);
			Assert.Equal(new[] { "Administratorzy", "Kadry" }, po);
			Assert.Equal("Kadry", widok);
			Assert.True(tylkoOdczyt);
			Assert.Equal(11, prawaWidoku);
			Assert.Equal("Kadry", Sql("SELECT nazwa FROM uzytk_grupy WHERE id_drzewa = @p0", Ksiegowi));
		}

		[Fact]
		public void Grupy_Delete_GroupWithUsersIsRefused()
		{
			Dane();
			string[] po = null;
			string blad = "";
			var okna = Grupy(f =>
			{
				Drzewo(f).SelectedNode = Drzewo(f).FindItem(Ksiegowi);
				Klik(f, "btnUsun");
				Drzewo(f).SelectedNode = Drzewo(f).FindItem(Admini);
				Klik(f, "btnUsun");
				po = Wezly(Drzewo(f).Nodes);
			}, okno =>
			{
				// Texts of every window, the error box included, are gathered and answered Yes.
				blad += Teksty(okno);
				return DialogResult.Yes;
			});
			// Both deletes ask first; Księgowi has no users and goes, while Administratorzy holds
			// NOWAK and its delete fails on the foreign key.
			Assert.Equal(2, okna.Count(t => t == "Usunąć grupę?"));
			Assert.Contains("Błąd w czasie w czasie wykonywania procedury sql", okna);
			Assert.Contains("uzytkownicy_firmy_id_drzewa_fkey", blad);
			Assert.Equal(new[] { "Administratorzy" }, po);
			Assert.Equal(1L, Sql("SELECT count(*) FROM uzytk_grupy"));
		}

		[Fact]
		public void Grupy_Pick_NothingSelectedIsReported()
		{
			Dane();
			var form = new FormGrupyUzytkownikow(Polaczenie);
			var okna = Okno(form, f => f.Wybierz(), f =>
			{
				// With no node selected, Ok gives the "nothing chosen" message.
				Drzewo(f).SelectedNode = null;
				Klik(f, "btnOk");
				Drzewo(f).SelectedNode = Drzewo(f).FindItem(Ksiegowi);
				Klik(f, "btnOk");
			});
			Assert.Contains("Żaden rekord nie został wybrany", okna);
			Assert.Equal(new object[] { Ksiegowi, "Księgowi" }, new[] { "ID_DRZEWA", "NAZWA" }.Select(p => form.OdczytajParametr(p)));
		}

		[Fact]
		public void Grupy_Edit_AnulujAsksToDropTheChanges()
		{
			Dane();
			var okna = Grupy(f =>
			{
				Drzewo(f).SelectedNode = Drzewo(f).FindItem(Ksiegowi);
				Klik(f, "btnEdytuj");
			}, okno =>
			{
				if (!(okno is FormGrupyUzytkownikowSzczeg)) return DialogResult.Yes;
				Wpisz(Okna.Pole<GrupyUzytkownikow>(okno, "grupyUzytkownikow"), "tbNazwa", "Kadry");
				Okna.Klik(okno, "btnAnuluj");
				return okno.DialogResult;
			});
			Assert.Contains("Chcesz zrezygnować z wprowadzonych zmian?", okna);
			Assert.Equal("Administratorzy,Księgowi", Sql("SELECT string_agg(nazwa, ',' ORDER BY nazwa) FROM uzytk_grupy"));
		}

		[Fact]
		public void Uzytkownicy_Rights_OnlyTheGroupTemplatesCanBeTicked()
		{
			// Removes the delete right for ADM__UZYTKOWNICY from the Administratorzy template and
			// returns that operation's id, used to find its node.
			string operacja = (string)Sql("UPDATE grupy_prawa SET usuwanie = @p0 WHERE id_drzewa = @p1 AND id_operacji = md5(@p2)::uuid RETURNING id_operacji::text",
				"N", new Guid(Admini), "ADM__UZYTKOWNICY");
			bool[] wlaczone = null;
			Lista(f =>
			{
				Wiersz(f, "ADMIN");
				Klik(f, "btnEdytuj");
			}, okno =>
			{
				if (!(okno is FormUzytkownicySzczegoly)) return DialogResult.Yes;
				((FormUzytkownicySzczegoly)okno).tcGlowny.SelectedIndex = 1;
				var prawa = Okna.Pole<UzytkownicyPrawa>(okno, "uzytkownicyPrawa");
				var drzewo = Okna.Pole<KTreeView>(prawa, "tvUzytkPrawa");
				drzewo.SelectedNode = drzewo.FindItem(operacja);
				// Editing a right enables only the boxes the group template allows, so usuwanie is
				// expected to stay disabled.
				Okna.Klik(prawa, "btnEdytuj");
				wlaczone = new[] { "cbUzytkOdczyt", "cbUzytkZmiana", "cbUzytkDodawanie", "cbUzytkUsuwanie" }.Select(c => Okna.Pole<CheckBox>(prawa, c).Enabled).ToArray();
				// Cancel leaves the user's rights unchanged.
				return DialogResult.Cancel;
			});
			Assert.Equal(new[] { true, true, true, false }, wlaczone);
		}

		[Fact]
		public void Grupy_Edit_OptionsTab_ShowsTheOptions_AddAndRemoveAreSaved()
		{
			int widoczne = 0;
			string poDodaniu = null;
			Grupy(f =>
			{
				Drzewo(f).SelectedNode = Drzewo(f).FindItem(Admini);
				Klik(f, "btnEdytuj");
			}, okno =>
			{
				if (!(okno is FormGrupyUzytkownikowSzczeg)) return DialogResult.Yes;
				var f = (FormGrupyUzytkownikowSzczeg)okno;
				// Tab 2 holds the group's options.
				f.tcGlowny.SelectedIndex = 2;
				var opcje = Okna.Pole<GrupyUzytkownikowOpcje>(f, "grupyUzytkownikowOpcje");
				DataGrid dostepne = Okna.Pole<DataGrid>(opcje, "dgDostepne");
				widoczne = dostepne.VisibleRowCount;
				dostepne.CurrentRowIndex = 2;
				Okna.Klik(opcje, "btnDodaj");
				dostepne.CurrentRowIndex = 0;
				Okna.Klik(opcje, "btnDodaj");
				// Read while the form is still open: each add is expected to be saved at once.
				poDodaniu = Sql("SELECT string_agg(o.nazwa, ',' ORDER BY o.nazwa) FROM opcje_grupy JOIN opcje o USING (id_opcji)").ToString();
				// Row 1 of the assigned grid is expected to be Użytkownicy, since Prawa alone
				// remains.
				Okna.Pole<DataGrid>(opcje, "dgPrzydzielone").CurrentRowIndex = 1;
				Okna.Klik(opcje, "btnUsun");
				Okna.Klik(f, "btnOk");
				return f.DialogResult;
			});
			Assert.Equal(5, widoczne);
			Assert.Equal("Prawa,Użytkownicy", poDodaniu);
			Assert.Equal("Prawa", Sql("SELECT string_agg(o.nazwa, ',') FROM opcje_grupy JOIN opcje o USING (id_opcji)"));
		}
	}
}
