/*
 * Drives the main form's database buttons from end to end. Each test fills the fields with
 * Baza.Wypelnij, clicks a button with Okna.Klik inside Okna.ZOknami and compares the message texts
 * that call returns, then checks the server directly with Baza.Skalar. xUnit makes a new instance
 * for each test, so every test has its own form, Baza and script file, and Dispose closes or
 * removes all three afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using KOLKaP_Admin;
using Xunit;

namespace Tests
{
	/// <summary>The Baza tab: Testuj połączenie, Odtwórz bazę, Dodaj użytkownika, against the stand-in.</summary>
	public class BazaTests : IDisposable
	{
		private readonly FormGlowna form;
		private readonly Baza baza = new Baza();
		/// <summary>
		/// A Guid keeps the script name unique in the shared temp directory. The script's single
		/// value 'śruba' is later read back and compared exactly, so its non-ASCII letter has to
		/// survive the restore.
		/// </summary>
		private readonly string skrypt = Path.Combine(Path.GetTempPath(), "kopia-" + Guid.NewGuid().ToString("N") + ".sql");

		public BazaTests()
		{
			File.WriteAllText(skrypt, "CREATE TABLE towar (nazwa varchar(20));\nINSERT INTO towar VALUES ('śruba');\n");
			form = new FormGlowna();
			form.Show();
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
			baza.Dispose();
			File.Delete(skrypt);
		}

		[Fact]
		public void Testuj_WrongPassword_RightPassword_ReportsDatabase()
		{
			baza.Wypelnij(form, skrypt, "zle-haslo");
			Assert.Equal(new[] { "Nieudana próba połączenia do bazy" }, Okna.ZOknami(() => Okna.Klik(form, "sbTestuj"), DialogResult.OK));
			baza.Wypelnij(form, skrypt);
			// With the right password the connection succeeds and the database does not exist yet.
			// Once it has been created through MASTER, the same click reports it as existing.
			Assert.Equal(new[] { "Test zakończony powodzeniem.\nBRAK bazy o podanej nazwie" }, Okna.ZOknami(() => Okna.Klik(form, "sbTestuj"), DialogResult.OK));
			Baza.Skalar("CREATE DATABASE " + baza.Nazwa, "MASTER");
			Assert.Equal("Test zakończony powodzeniem.\nISTNIEJE już baza o podanej nazwie", Okna.ZOknami(() => Okna.Klik(form, "sbTestuj"), DialogResult.OK)[0]);
		}

		[Fact]
		public void OdtworzBaze_RestoresScript_AppLoginReadsIt_SecondTimeAsksToOverwrite()
		{
			baza.Wypelnij(form, skrypt);
			var okna = Okna.ZOknami(() => Okna.Klik(form, "sbOdtworzBaze"), DialogResult.Yes);
			Assert.Equal("Odtwarzanie bazy zakończono", okna[okna.Count - 1]);
			// Reading the table as the application login shows that the restore both loaded the
			// script and gave that login access.
			Assert.Equal("śruba", Baza.Skalar("SELECT nazwa FROM towar", baza.Nazwa, baza.Aplikacja, "Haslo'1"));

			Baza.Skalar("INSERT INTO towar VALUES (@p0)", baza.Nazwa, Baza.Admin, Baza.AdminHaslo, "nakrętka");
			okna = Okna.ZOknami(() => Okna.Klik(form, "sbOdtworzBaze"), DialogResult.Yes);
			Assert.Contains("Baza " + baza.Nazwa + " już istnieje, nadpisać?", okna);
			// The row added by the admin is gone after the second restore, so answering Yes to the
			// overwrite question replaced the database from the script.
			Assert.Equal(1L, Convert.ToInt64(Baza.Skalar("SELECT count(*) FROM towar", baza.Nazwa, baza.Aplikacja, "Haslo'1")));
		}

		[Fact]
		public void DodajUzytkownika_ExistingDatabase_GivesAppLoginAccess_OnlyWithConfirmedPassword()
		{
			Baza.Skalar("CREATE DATABASE " + baza.Nazwa, "MASTER");
			Baza.Skalar("CREATE TABLE towar (nazwa varchar(20)); INSERT INTO towar VALUES ('klucz')", baza.Nazwa);
			baza.Wypelnij(form, skrypt);
			Okna.Pole<Control>(form, "teAplikacjaHaslo2").Text = "inne";
			// The confirmation question comes before the password check, and the mismatch stops
			// the operation: afterwards no role by that name exists in pg_roles.
			Assert.Equal(new[] { "Użytkownik " + baza.Aplikacja + " zostanie dodany, kontynuować?", "Hasło użytkownika aplikacji i powtórzone hasło użytkownika aplikacji różnią się" },
				Okna.ZOknami(() => Okna.Klik(form, "sbDodajUzytkownika"), DialogResult.Yes));
			Assert.Null(Baza.Skalar("SELECT 1 FROM pg_roles WHERE rolname = @p0", "MASTER", Baza.Admin, Baza.AdminHaslo, baza.Aplikacja));
			baza.Wypelnij(form, skrypt);
			Assert.Equal(new[] { "Użytkownik " + baza.Aplikacja + " zostanie dodany, kontynuować?" }, Okna.ZOknami(() => Okna.Klik(form, "sbDodajUzytkownika"), DialogResult.Yes));
			// 'klucz' exists only in the database created beforehand and not in the script, so the
			// read shows that access was granted to that database without restoring over it.
			Assert.Equal("klucz", Baza.Skalar("SELECT nazwa FROM towar", baza.Nazwa, baza.Aplikacja, "Haslo'1"));
		}

		[Theory]
		[InlineData("teBackup", "", "Nie zdefiniowano pliku z bazą.")]
		[InlineData("teBackup", "/nie/ma/takiego.sql", "Plik: /nie/ma/takiego.sql nie został odnaleziony.")]
		[InlineData("teBaza", "master", "Baza master jest bazą systemową i nie może zostać zastąpiona")]
		[InlineData("teAplikacjaHaslo2", "inne", "Hasło użytkownika aplikacji i powtórzone hasło użytkownika aplikacji różnią się")]
		public void OdtworzBaze_InputChecks_ShowTheirMessages(string pole, string wartosc, string komunikat)
		{
			baza.Wypelnij(form, skrypt);
			Okna.Pole<Control>(form, pole).Text = wartosc;
			var okna = Okna.ZOknami(() => Okna.Klik(form, "sbOdtworzBaze"), DialogResult.Yes);
			// Each bad input gives its rejection as the second message, and the count of two shows
			// that no further box followed it.
			Assert.Equal(komunikat, okna[1]);
			Assert.Equal(2, okna.Count);
		}
	}
}
