using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using KOLKaP_Admin;

namespace Tests
{
	/// <summary>
	/// The SQL Server stand-in on localhost and its admin login (README: start-baza.sh), and a
	/// database of the tests' own that is dropped afterwards.
	/// </summary>
	class Baza : IDisposable
	{
		public const string Serwer = "localhost", Admin = "kolkap_admin", AdminHaslo = "Admin123";
		/// <summary>
		/// The random suffix keeps runs apart. The name goes unquoted into CREATE and DROP
		/// statements, so it must stay letters, digits and underscores.
		/// </summary>
		public readonly string Nazwa = "kolkap_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		public readonly string Aplikacja = "kolkap_app_" + Guid.NewGuid().ToString("N").Substring(0, 8);

		public static string Polaczenie(string baza, string login = Admin, string haslo = AdminHaslo)
		{
			// Pooling is off so that closing a connection really ends its session and nothing
			// keeps holding the test database.
			return "User id=" + login + ";data source=" + Serwer + ";password=" + haslo + ";initial catalog=" + baza + ";Pooling=False;";
		}

		public static object Skalar(string sql, string baza, string login = Admin, string haslo = AdminHaslo, params object[] wartosci)
		{
			using (SqlConnection con = new SqlConnection(Polaczenie(baza, login, haslo)))
			using (SqlCommand cmd = new SqlCommand(sql, con))
			{
				for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
				con.Open();
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>Fills the Baza tab's connection and restore fields as a user would.</summary>
		public void Wypelnij(FormGlowna form, string backup, string haslo = AdminHaslo)
		{
			Okna.Pole<TextEdit>(form, "teSerwer").Text = Serwer;
			Okna.Pole<TextEdit>(form, "teLogin").Text = Admin;
			Okna.Pole<TextEdit>(form, "teHaslo").Text = haslo;
			Okna.Pole<TextEdit>(form, "teBaza").Text = Nazwa;
			Okna.Pole<TextEdit>(form, "teBackup").Text = backup;
			Okna.Pole<TextEdit>(form, "teData").Text = Path.Combine(Path.GetTempPath(), Nazwa);
			Okna.Pole<TextEdit>(form, "teLog").Text = Path.Combine(Path.GetTempPath(), Nazwa);
			Okna.Pole<TextEdit>(form, "teAplikacjaLogin").Text = Aplikacja;
			Okna.Pole<TextEdit>(form, "teAplikacjaHaslo").Text = "Haslo'1";
			Okna.Pole<TextEdit>(form, "teAplikacjaHaslo2").Text = "Haslo'1";
		}

		public void Dispose()
		{
			// IF EXISTS lets disposal run even when a test never created the database or role.
			Skalar("DROP DATABASE IF EXISTS " + Nazwa + " WITH (FORCE)", "MASTER");
			Skalar("DROP ROLE IF EXISTS " + Aplikacja, "MASTER");
		}
	}
}
