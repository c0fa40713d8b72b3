using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;

namespace Przyklad
{
	/// <summary>
	/// "Przyklad.exe NazwaFormularza": logowanie w FormLogowanie (serwer, baza, użytkownik z tabeli
	/// użytkowników i jego hasło), potem formularz WUprawnienia_NET otwarty tak, jak otwiera go program wywołujący.
	/// </summary>
	public static class Formularze
	{
		public static readonly string[] Nazwy = { "FormUzytkownicy", "FormGrupyUzytkownikow", "FormPrawa", "FormOpcjeLista",
			"FormOpcjeUzytkownika", "FormSlownikTabel", "FormLogTabeli", "FormKonfiguracja", "FormZmianaHaslaUzytkownika" };

		/// <summary>Loguje i otwiera formularz; false, gdy nazwa nie jest nazwą formularza WUprawnienia_NET.</summary>
		public static bool Otworz(string nazwa)
		{
			if (Array.IndexOf(Nazwy, nazwa) < 0) return false;
			if (Zaloguj()) Pokaz(nazwa);
			return true;
		}

		/// <summary>FormLogowanie, a po "Loguj" Logowanie.Zaloguj; nieudane logowanie pokazuje okno błędu.</summary>
		public static bool Zaloguj()
		{
			using (FormLogowanie logowanie = new FormLogowanie())
			{
				if (logowanie.ShowDialog() != DialogResult.OK) return false;
				try
				{
					Logowanie.Zaloguj(logowanie.Serwer, logowanie.Baza, logowanie.Uzytkownik, logowanie.Haslo);
					return true;
				}
				catch (Exception ex)
				{
					OknoKomunikatu.Wyswietl("Nieudane logowanie użytkownika " + logowanie.Uzytkownik + " do bazy " + logowanie.Baza, ex);
					return false;
				}
			}
		}

		/// <summary>Formularz zalogowanego użytkownika, z połączeniem z Parametry.</summary>
		public static void Pokaz(string nazwa)
		{
			Parametry parametry = Parametry.PodlaczInstancje();
			SqlConnection conn = (SqlConnection)parametry.Odczytaj("CONNECTION");
			if (nazwa == "FormUzytkownicy")
			{
				using (FormUzytkownicy form = new FormUzytkownicy(conn)) form.Otworz();
				return;
			}
			Form okno;
			switch (nazwa)
			{
				case "FormGrupyUzytkownikow": okno = new FormGrupyUzytkownikow(conn); break;
				case "FormPrawa": okno = new FormPrawa(conn); break;
				case "FormOpcjeLista": okno = new FormOpcjeLista(conn); break;
				case "FormOpcjeUzytkownika": okno = new FormOpcjeUzytkownika(conn); break;
				case "FormSlownikTabel": okno = new FormSlownikTabel(conn); break;
				case "FormLogTabeli": okno = new FormLogTabeli(conn); break;
				case "FormKonfiguracja": okno = new FormKonfiguracja(conn); break;
				default: okno = new FormZmianaHaslaUzytkownika(conn, parametry.Odczytaj("ID_UZYTKOWNIKA")); break;
			}
			using (okno) okno.ShowDialog();
		}
	}
}
