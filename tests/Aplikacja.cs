using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GalleLio;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using Przyklad;

namespace Tests
{
	/// <summary>
	/// The application database restored from sql/baza.sql into a database of the test's own, with
	/// the application's SQL login (as "Odtwórz bazę" leaves it) in the example's Przyklad.ini, and the
	/// example's login step done as the seed administrator ADMIN (no password), so Parametry and Prawa
	/// are what the WUprawnienia_NET forms read.
	/// </summary>
	class Aplikacja : IDisposable
	{
		public const string Login = "ADMIN", Haslo = "", HasloAplikacji = "Kolkap1";
		public readonly Baza Baza = new Baza();

		public static string Skrypt
		{
			get
			{
				string katalog = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(katalog, "sql", "baza.sql"))) katalog = Path.GetDirectoryName(katalog);
				return Path.Combine(katalog, "sql", "baza.sql");
			}
		}

		public Aplikacja()
		{
			using (SqlConnection con = new SqlConnection(Baza.Polaczenie("MASTER")))
			{
				con.Open();
				DataTable pliki = new DataTable();
				SqlCommand cmd = new SqlCommand("RESTORE FILELISTONLY FROM DISK=@backup", con);
				cmd.Parameters.AddWithValue("@backup", Skrypt);
				pliki.Load(cmd.ExecuteReader());
				cmd = new SqlCommand("RESTORE DATABASE @baza FROM DISK=@backup WITH REPLACE, MOVE @d TO @pd, MOVE @l TO @pl", con);
				cmd.Parameters.AddWithValue("@baza", Baza.Nazwa);
				cmd.Parameters.AddWithValue("@backup", Skrypt);
				cmd.Parameters.AddWithValue("@d", pliki.Rows[0][0]);
				cmd.Parameters.AddWithValue("@pd", "d.mdf");
				cmd.Parameters.AddWithValue("@l", pliki.Rows[1][0]);
				cmd.Parameters.AddWithValue("@pl", "l.ldf");
				cmd.ExecuteNonQuery();
			}
			using (SqlConnection con = new SqlConnection(Baza.Polaczenie(Baza.Nazwa)))
			{
				con.Open();
				SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT 1 FROM MASTER..SYSLOGINS WHERE NAME=@l) EXEC sp_addlogin @l, @h, @b", con);
				cmd.Parameters.AddWithValue("@l", Baza.Aplikacja);
				cmd.Parameters.AddWithValue("@h", HasloAplikacji);
				cmd.Parameters.AddWithValue("@b", Baza.Nazwa);
				cmd.ExecuteNonQuery();
				cmd = new SqlCommand("EXEC sp_grantdbaccess @l, @l", con);
				cmd.Parameters.AddWithValue("@l", Baza.Aplikacja);
				cmd.ExecuteNonQuery();
				cmd = new SqlCommand("EXEC SP_ADDROLEMEMBER 'DB_OWNER', @l", con);
				cmd.Parameters.AddWithValue("@l", Baza.Aplikacja);
				cmd.ExecuteNonQuery();
			}
			Ini ini = new Ini(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Przyklad.ini"));
			ini.WriteValue("Aplikacja", "Login", Baza.Aplikacja);
			ini.WriteValue("Aplikacja", "Haslo", HasloAplikacji);
			Logowanie.Zaloguj(Baza.Serwer, Baza.Nazwa, Login, Haslo);
		}

		/// <summary>A value read from the application database, for checking what a form saved; values go as @p0, @p1, ...</summary>
		public object Skalar(string sql, params object[] wartosci) { return Baza.Skalar(sql, Baza.Nazwa, Baza.Admin, Baza.AdminHaslo, wartosci); }

		public void Dispose()
		{
			// The database goes: later tests' error messages must not log to it (OknoKomunikatu reads CONNECTION_STRING).
			Parametry.PodlaczInstancje().Ustaw("CONNECTION_STRING", null);
			Baza.Dispose();
		}
	}
}
