/*
 * Drives the table dictionary and table log windows through their private controls and fields,
 * then checks the result both on screen and in the database. Each test gets a new Aplikacja and a
 * dictionary form that the constructor shows on the connection Parametry holds under "CONNECTION".
 * Buttons are clicked inside Okna.ZOknami, which takes a callback that answers each window the
 * click opens. The tests compare the list ZOknami returns with the window texts they expect.
 * Helpers turn DataTable rows into "A|B|C" strings so the assertions compare plain string arrays.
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
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe;
using Przyklad;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The table dictionary (FormSlownikTabel, FormSlownikTabelSzczegoly with the history of log switches)
	/// and the table log (FormLogTabeli), opened as the host opens them, logged in as ADMIN.
	/// </summary>
	public class SlownikTabelTests : IDisposable
	{
		/// <summary>
		/// The tests use these ids as expected values: IdAdmina is the _ID_UZYTKOWNIKA of the ADMIN
		/// change in the log, and IdJana is the id given to the inserted user JAN.
		/// </summary>
		private const string IdAdmina = "00000000-0000-0000-0000-000000000100", IdJana = "00000000-0000-0000-0000-000000000200";
		private readonly Aplikacja app = new Aplikacja();
		/// <summary>
		/// One connection serves every form of the test and ZmienJakoAplikacja, which opens and
		/// closes it around its command, so it must be closed whenever that helper runs.
		/// </summary>
		private readonly SqlConnection conn = (SqlConnection)Parametry.PodlaczInstancje().Odczytaj("CONNECTION");
		private readonly FormSlownikTabel slownik;

		public SlownikTabelTests()
		{
			// Field initializers have already run here, so conn is set when the form is built.
			slownik = new FormSlownikTabel(conn);
			slownik.Show();
		}

		public void Dispose()
		{
			slownik.Close();
			app.Dispose();
		}

		private string[] Wiersze
		{
			// Reads the form's own DataTable in the order it holds its rows. After adding
			// UZYTKOWNICY and then opcje, the expected result is "Opcje|opcje|N",
			// "Użytkownicy|UZYTKOWNICY|T", which is not insertion order, so row indexes passed to
			// Wybierz and LogTabeli follow that order.
			get { return Okna.Pole<DataTable>(slownik, "dtSlownikTabel").Rows.Cast<DataRow>().Select(r => r["OPIS"] + "|" + r["NAZWA"] + "|" + r["STAN"]).ToArray(); }
		}

		/// <summary>A button of the dictionary's PanelPrzyciski.</summary>
		private static void Przycisk(Form form, string przycisk) { Okna.Klik(Okna.Pole<PanelPrzyciski>(form, "pnPrzyciski"), przycisk); }

		/// <summary>
		/// odpowiedz answers every window opened while the button click runs; the returned list is
		/// what tests compare with expected message texts.
		/// </summary>
		private List<string> Klik(string przycisk, Func<Form, DialogResult> odpowiedz) { return Okna.ZOknami(() => Przycisk(slownik, przycisk), odpowiedz); }

		/// <summary>
		/// The index is zero-based: with rows Opcje and Użytkownicy, 1 picks Użytkownicy.
		/// </summary>
		private void Wybierz(int wiersz) { Okna.Pole<KDataGrid>(slownik, "dgSlownikTabel").CurrentRowIndex = wiersz; }

		private static void Wpisz<T>(Form okno, string pole, Action<T> wpis) where T : Control
		{
			T kontrolka = Okna.Pole<T>(okno, pole);
			// The control gets focus before the change, the way typing into it would.
			kontrolka.Focus();
			wpis(kontrolka);
		}

		/// <summary>Fills FormSlownikTabelSzczegoly and clicks Ok; "Zapisać?" and messages are answered OK.</summary>
		private static Func<Form, DialogResult> Szczegoly(string nazwa, string opis, bool logi)
		{
			// Windows other than the detail form, such as the save question or a message, are
			// answered OK.
			return okno =>
			{
				if (!(okno is FormSlownikTabelSzczegoly)) return DialogResult.OK;
				Wpisz<KTextBox>(okno, "tbNazwa", t => t.Text = nazwa);
				Wpisz<KTextBox>(okno, "tbOpis", t => t.Text = opis);
				Wpisz<KCheckBox>(okno, "cbLogi", c => c.Checked = logi);
				Okna.Klik(okno, "btnOk");
				// Returns whatever result the Ok click left on the form instead of forcing OK.
				return okno.DialogResult;
			};
		}

		/// <summary>"Pokaż historię" in the detail form: the switches as STAN|LOGIN.</summary>
		private static string[] Historia(Form okno)
		{
			// Ticking cbHistoria is what fills dtHistoria, so the table is read only after the
			// tick.
			Okna.Pole<CheckBox>(okno, "cbHistoria").Checked = true;
			return Okna.Pole<DataTable>(okno, "dtHistoria").Rows.Cast<DataRow>().Select(r => r["STAN"] + "|" + r["LOGIN"]).ToArray();
		}

		[Fact]
		public void Dodaj_ListsEntries_SwitchingLogOnIsInHistory()
		{
			Assert.Empty(Wiersze);
			Klik("btnDodaj", Szczegoly("UZYTKOWNICY", "Użytkownicy", true));
			Klik("btnDodaj", Szczegoly("opcje", "Opcje", false));
			Assert.Equal(new[] { "Opcje|opcje|N", "Użytkownicy|UZYTKOWNICY|T" }, Wiersze);
			// Only the switch-on of UZYTKOWNICY, made as ADMIN, is expected; adding opcje with the
			// log off should leave no history row of its own.
			Assert.Equal("T|ADMIN", app.Skalar("SELECT h.stan || '|' || u.login FROM historia_wlaczen_logu h JOIN uzytkownicy u USING (id_uzytkownika)"));
		}

		[Fact]
		public void Edytuj_SwitchesLogOff_PrzegladajShowsEntryAndBothSwitches()
		{
			Klik("btnDodaj", Szczegoly("UZYTKOWNICY", "Użytkownicy", true));
			// The name is retyped in lower case and the log switched off; the list keeps the name
			// as typed.
			Klik("btnEdytuj", Szczegoly("uzytkownicy", "Użytkownicy aplikacji", false));
			Assert.Equal(new[] { "Użytkownicy aplikacji|uzytkownicy|N" }, Wiersze);

			string[] widok = null;
			Klik("btnPrzegladaj", okno =>
			{
				widok = new[] { okno.Text, Okna.Pole<KTextBox>(okno, "tbNazwa").Text, Okna.Pole<KTextBox>(okno, "tbOpis").Text }
					.Concat(Historia(okno)).ToArray();
				Okna.Klik(okno, "btnOk");
				return DialogResult.OK;
			});
			// The history lists the switch-on from Dodaj and then the switch-off from Edytuj, both
			// by ADMIN.
			Assert.Equal(new[] { "Tabela - przeglądanie", "uzytkownicy", "Użytkownicy aplikacji", "T|ADMIN", "N|ADMIN" }, widok);
		}

		[Fact]
		public void Usun_AsksFirst_ThenDeletesTheChosenEntry()
		{
			Klik("btnDodaj", Szczegoly("UZYTKOWNICY", "Użytkownicy", true));
			Klik("btnDodaj", Szczegoly("opcje", "Opcje", false));
			Wybierz(1);
			// Answering No to the question must leave both rows in place.
			Assert.Equal(new[] { "Wybrany rekord zostanie usunięty\nChcesz kontynuować?" }, Klik("btnUsun", okno => DialogResult.No));
			Assert.Equal(2, Wiersze.Length);
			// The row is chosen again before the second attempt.
			Wybierz(1);
			Klik("btnUsun", okno => DialogResult.Yes);
			Assert.Equal(new[] { "Opcje|opcje|N" }, Wiersze);
			// Deleting the UZYTKOWNICY entry also leaves no rows in its switch history.
			Assert.Equal(0L, app.Skalar("SELECT count(*) FROM historia_wlaczen_logu"));
		}

		[Fact]
		public void Zapisz_RefusedByDatabase_ShowsItsMessage()
		{
			Klik("btnDodaj", Szczegoly("opcje", "Opcje", false));
			// Switching the log on for a table that does not exist is refused by the database; the
			// last window shown carries its message, which names the table in quotes.
			Assert.Contains("\"nie_ma_takiej\"", Klik("btnDodaj", Szczegoly("nie_ma_takiej", "Brak", true)).Last());
			Assert.Equal(new[] { "Opcje|opcje|N" }, Wiersze);
		}

		/// <summary>A change made as the application makes it: on its connection, which names the logged-in user.</summary>
		private void ZmienJakoAplikacja(string sql, params object[] wartosci)
		{
			// Runs on the application's own connection so the change is attributed to the
			// logged-in user.
			conn.Open();
			SqlCommand cmd = new SqlCommand(sql, conn);
			// Parameters are named @p0, @p1 and so on by position in wartosci.
			for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
			cmd.ExecuteNonQuery();
			conn.Close();
		}

		/// <summary>FormLogTabeli with the table picked through its "Tabela..." button (the dictionary's pick mode).</summary>
		private FormLogTabeli LogTabeli(int wiersz)
		{
			FormLogTabeli log = new FormLogTabeli(conn);
			log.Show();
			// btnTabela opens the dictionary in pick mode; the wanted row is chosen and Ok pressed
			// there, while any other window gets OK.
			Okna.ZOknami(() => Okna.Klik(log, "btnTabela"), okno =>
			{
				if (!(okno is FormSlownikTabel)) return DialogResult.OK;
				Okna.Pole<KDataGrid>(okno, "dgSlownikTabel").CurrentRowIndex = wiersz;
				Przycisk(okno, "btnOk");
				return DialogResult.OK;
			});
			return log;
		}

		private static DataTable PokazLog(FormLogTabeli log)
		{
			Okna.Klik(log, "btnPokazLog");
			return Okna.Pole<DataTable>(log, "dtLogiTabeli");
		}

		[Fact]
		public void Log_PickedTable_FilteredByUserAndDates()
		{
			Klik("btnDodaj", Szczegoly("opcje", "Opcje", false));
			Klik("btnDodaj", Szczegoly("UZYTKOWNICY", "Użytkownicy", true));
			Logowanie.Zaloguj(Baza.Serwer, app.Baza.Nazwa, Aplikacja.Login, Aplikacja.Haslo);  // its login time stamp
			ZmienJakoAplikacja("UPDATE uzytkownicy SET imie = @p0 WHERE login = @p1", "Adam", "ADMIN");
			app.Skalar("UPDATE uzytkownicy SET nazwisko = @p0 WHERE login = @p1", "Nowak", "ADMIN");  // a login that is no user of the application
			ZmienJakoAplikacja("UPDATE opcje SET nazwa = @p0", "x");  // a table not in the log

			// Row 1 is UZYTKOWNICY because the dictionary lists Opcje first.
			FormLogTabeli log = LogTabeli(1);
			Assert.Equal("UZYTKOWNICY", Okna.Pole<KTextBox>(log, "tbTabela").Text);
			// Three changes are logged for UZYTKOWNICY: the two made on the application's
			// connection carry ADMIN, and the one made through app.Skalar carries no login.
			Assert.Equal(new object[] { "ADMIN", "ADMIN", DBNull.Value }, PokazLog(log).Rows.Cast<DataRow>().Select(r => r["_LOGIN"]).ToArray());

			// "Wybranego użytkownika": ADMIN, the one user, picked through the "..." button
			Okna.Pole<KRadioButton>(log, "rbWybranyUzytkownik").Checked = true;
			// The user is chosen in FormUzytkownicy by pressing its Ok.
			Okna.ZOknami(() => Okna.Klik(log, "btnUzytkownik"), okno =>
			{
				if (okno is FormUzytkownicy) Przycisk(okno, "btnOk");
				return okno.DialogResult;
			});
			DataRow zmiana = PokazLog(log).Rows.Cast<DataRow>().Last();
			// The last row is the application's update of imie: _IMIE holds Adam, while the plain
			// IMIE and NAZWISKO columns hold Admin and ADMINISTRATOR.
			Assert.Equal(new object[] { "U", "ADMIN", "Adam", IdAdmina, "Admin", "ADMINISTRATOR" },
				new[] { zmiana["_OPERACJA"], zmiana["_LOGIN"], zmiana["_IMIE"], zmiana["_ID_UZYTKOWNIKA"], zmiana["IMIE"], zmiana["NAZWISKO"] });
			// With the user filter on, the label counts the two ADMIN rows.
			Assert.Equal("Ilość pozycji: 2", Okna.Pole<KLabel>(log, "lblIloscPozycji").Text);

			// An end date of yesterday excludes all of today's changes; tomorrow with any user
			// brings all three back.
			Okna.Pole<KDateTimePicker>(log, "dtpDataDo").Value = DateTime.Today.AddDays(-1);
			Assert.Empty(PokazLog(log).Rows);
			Okna.Pole<KDateTimePicker>(log, "dtpDataDo").Value = DateTime.Today.AddDays(1);
			Okna.Pole<KRadioButton>(log, "rbDowolnyUzytkownik").Checked = true;
			Assert.Equal(3, PokazLog(log).Rows.Count);
			log.Close();
		}

		/// <summary>The grid's columns with the first row's values as they are shown.</summary>
		private static string[] Siatka(FormLogTabeli log)
		{
			KDataGrid grid = Okna.Pole<KDataGrid>(log, "dgModyfikacje");
			// Pending messages are processed so the grid shows the new data before its cells are
			// read.
			Application.DoEvents();
			return Okna.Pole<KTableStyle>(log, "tsModyfikacje").GridColumnStyles.Cast<DataGridColumnStyle>()
				.Select((c, i) => c.MappingName + "=" + grid[0, i]).ToArray();
		}

		[Fact]
		public void Log_XmlOfTheChangeAsColumns_ColumnChoice()
		{
			Klik("btnDodaj", Szczegoly("UZYTKOWNICY", "Użytkownicy", true));
			app.Skalar("INSERT INTO uzytkownicy (id_uzytkownika, login, nazwisko, imie) VALUES (@p0, @p1, @p2, @p3)", IdJana, "JAN", "Kowalski", "Jan");
			ZmienJakoAplikacja("DELETE FROM uzytkownicy WHERE login = @p0", "JAN");
			FormLogTabeli log = LogTabeli(0);
			// Restricts the log to deletions, so the one remaining row is JAN's delete.
			Okna.Pole<KRadioButton>(log, "rbDelete").Checked = true;
			PokazLog(log);
			// The panel holds one checkbox per column of the logged table, named after the column.
			Assert.Equal(new[] { "ID_UZYTKOWNIKA", "LOGIN", "NAZWISKO", "IMIE", "ADMINISTRATOR" },
				Okna.Pole<Panel>(log, "pnCBKolumny").Controls.Cast<Control>().Select(c => c.Name).ToArray());
			string jan = "ID_UZYTKOWNIKA=" + IdJana;
			// The first column is skipped because it is the change date, whose value varies;
			// cbData is unticked below to remove it.
			Assert.Equal(new[] { "_OPERACJA=D", jan, "LOGIN=JAN", "NAZWISKO=Kowalski", "IMIE=Jan", "ADMINISTRATOR=N" }, Siatka(log).Skip(1));

			Okna.Pole<Panel>(log, "pnCBKolumny").Controls.Cast<KCheckBox>().Single(c => c.Name == "LOGIN").Checked = false;
			Okna.Pole<KCheckBox>(log, "cbData").Checked = false;
			Okna.Pole<KCheckBox>(log, "cbLogin").Checked = true;
			Assert.Equal(new[] { "_OPERACJA=D", "_LOGIN=ADMIN", jan, "NAZWISKO=Kowalski", "IMIE=Jan", "ADMINISTRATOR=N" }, Siatka(log));
			// btnOdwroc inverts the column choice: LOGIN comes back and the other data columns go,
			// while _OPERACJA and _LOGIN stay.
			Okna.Klik(log, "btnOdwroc");
			Assert.Equal(new[] { "_OPERACJA=D", "_LOGIN=ADMIN", "LOGIN=JAN" }, Siatka(log));
			// btnWszystkie ticks every data column again.
			Okna.Klik(log, "btnWszystkie");
			Assert.Equal(new[] { "_OPERACJA=D", "_LOGIN=ADMIN", jan, "LOGIN=JAN", "NAZWISKO=Kowalski", "IMIE=Jan", "ADMINISTRATOR=N" }, Siatka(log));
			log.Close();
		}

		[Fact]
		public void Wybierz_EmptyDictionary_SaysNothingIsChosen()
		{
			FormLogTabeli log = new FormLogTabeli(conn);
			log.Show();
			var okna = Okna.ZOknami(() => Okna.Klik(log, "btnTabela"), okno =>
			{
				if (!(okno is FormSlownikTabel)) return DialogResult.OK;
				// Ok with nothing chosen in an empty dictionary brings up the "nothing chosen"
				// message, then Anuluj closes the picker.
				Przycisk(okno, "btnOk");
				Przycisk(okno, "btnAnuluj");
				return DialogResult.Cancel;
			});
			Assert.Equal(new[] { "Słownik tabel", "Żaden rekord nie został wybrany" }, okna);
			// Cancelling the pick leaves the table box empty.
			Assert.Equal("", Okna.Pole<KTextBox>(log, "tbTabela").Text);
			log.Close();
		}
	}
}
