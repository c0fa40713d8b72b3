using System;
using System.Data.SqlClient;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET;
using Przyklad;
using Xunit;

namespace Tests
{
	/// <summary>The example's login step: Parametry and Prawa for the seed administrator.</summary>
	public class LogowanieTests
	{
		[Fact]
		public void Zaloguj_SetsParametryAndRights_WrongPasswordIsRefused()
		{
			using (Aplikacja aplikacja = new Aplikacja())
			{
				Parametry p = Parametry.PodlaczInstancje();
				Assert.Equal(new Guid("00000000-0000-0000-0000-000000000100"), p.Odczytaj("ID_UZYTKOWNIKA"));
				Assert.Equal(new Guid("00000000-0000-0000-0000-000000000001"), p.Odczytaj("ID_FIRMY"));
				Assert.Equal("ADMINISTRATOR", p.Odczytaj("NAZWISKO"));
				Assert.Equal("S", p.Odczytaj("GRUPA_ADMIN"));
				Assert.IsType<SqlConnection>(p.Odczytaj("CONNECTION"));
				Assert.True(Prawa.PodlaczInstancje().ADM__UZYTKOWNICY.Usuwanie);
				Assert.NotNull(aplikacja.Skalar("SELECT data_logowania FROM uzytkownicy WHERE login = 'ADMIN'"));

				Assert.Throws<SqlException>(() => Logowanie.Zaloguj(Baza.Serwer, aplikacja.Baza.Nazwa, Aplikacja.Login, "zle"));
			}
		}
	}
}
