using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using GalleLio;
using GalleLio.Repozytorium.Uzytkownicy;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET;

namespace Przyklad
{
	/// <summary>
	/// Część hosta dla formularzy WUprawnienia_NET: łączy się z bazą z FormLogowanie loginem SQL aplikacji (sekcja
	/// [Aplikacja], klucze Login i Haslo pliku Przyklad.ini obok Przyklad.exe), sprawdza hasło użytkownika
	/// z tabeli użytkowników, ustawia Parametry, które czytają formularze, i wczytuje Prawa zalogowanego użytkownika.
	/// </summary>
	public static class Logowanie
	{
		public static void Zaloguj(string serwer, string baza, string uzytkownik, string haslo)
		{
			Ini ini = new Ini(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Przyklad.ini"));
			string polaczenie = "User id=" + ini.ReadValue("Aplikacja", "Login") + ";data source=" + serwer + ";password=" + ini.ReadValue("Aplikacja", "Haslo")
				+ ";initial catalog=" + baza + ";packet size=4096;persist security info=True;Pooling=False;";
			SqlConnection conn = new SqlConnection(polaczenie);
			Guid idUzytkownika, idFirmy;
			Parametry parametry = Parametry.PodlaczInstancje();
			conn.Open();
			try
			{
				SqlCommand cmd = new SqlCommand("SELECT u.id_uzytkownika, u.imie, u.nazwisko, uf.id_firmy, g.administratorzy"
					+ " FROM uzytkownicy u JOIN uzytkownicy_firmy uf ON uf.id_uzytkownika = u.id_uzytkownika AND uf.aktywny = 'T'"
					+ " LEFT JOIN uzytk_grupy g ON g.id_drzewa = uf.id_drzewa WHERE upper(u.login) = upper(@login)"
					+ " AND coalesce(u.haslo, '') = @haslo", conn);
				cmd.Parameters.AddWithValue("@login", uzytkownik);
				// Skrót jak w FormZmianaHaslaUzytkownika (z wielkich liter, VarChar(30)); bez hasła (NULL) loguje puste hasło.
				cmd.Parameters.Add("@haslo", SqlDbType.VarChar, 30).Value = haslo == "" ? "" : HashFunkcje.getHash(haslo.ToUpper());
				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					if (!dr.Read())
						throw new ApplicationException("Błędne hasło użytkownika " + uzytkownik + " albo nie jest on aktywnym użytkownikiem żadnej firmy.");
					idUzytkownika = dr.GetGuid(0);
					idFirmy = dr.GetGuid(3);
					parametry.Ustaw("ID_UZYTKOWNIKA", idUzytkownika);
					parametry.Ustaw("IMIE", dr.GetString(1));
					parametry.Ustaw("NAZWISKO", dr.GetString(2));
					parametry.Ustaw("ID_FIRMY", idFirmy);
					parametry.Ustaw("GRUPA_ADMIN", dr.IsDBNull(4) ? "" : dr.GetString(4));
				}
				PodajUzytkownika(conn, idUzytkownika);
				cmd = new SqlCommand("UPDATE uzytkownicy SET data_logowania = @teraz WHERE id_uzytkownika = @id", conn);
				cmd.Parameters.AddWithValue("@teraz", DateTime.Now);
				cmd.Parameters.AddWithValue("@id", idUzytkownika);
				cmd.ExecuteNonQuery();
				Prawa.PodlaczInstancje().Wczytaj(conn, idUzytkownika, idFirmy);
			}
			finally
			{
				conn.Close();
			}
			// Wszyscy łączą się jednym loginem SQL: każde otwarcie połączenia podaje bazie zalogowanego użytkownika (log tabel).
			conn.StateChange += (s, e) =>
			{
				if (e.CurrentState == ConnectionState.Open) PodajUzytkownika(conn, idUzytkownika);
			};
			parametry.Ustaw("CONNECTION", conn);
			parametry.Ustaw("CONNECTION_STRING", polaczenie);
			parametry.Ustaw("WERSJA_APLIKACJI", Application.ProductVersion);
		}

		/// <summary>Podaje bazie zalogowanego użytkownika na tym połączeniu (czyta go log tabel).</summary>
		private static void PodajUzytkownika(SqlConnection conn, Guid idUzytkownika)
		{
			SqlCommand kto = new SqlCommand("sp_set_session_context", conn);
			kto.CommandType = CommandType.StoredProcedure;
			kto.Parameters.AddWithValue("@key", "ID_UZYTKOWNIKA");
			kto.Parameters.AddWithValue("@value", idUzytkownika);
			kto.ExecuteNonQuery();
		}
	}
}
