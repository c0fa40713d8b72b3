using System;
using System.Security.Cryptography;
using System.Text;

namespace GalleLio.Repozytorium.Uzytkownicy
{
	/// <summary>
	/// Funkcje skrótu haseł użytkowników.
	/// </summary>
	public class HashFunkcje
	{
		/// <summary>
		/// Skrót MD5 tekstu (UTF-8) jako 32 małe znaki szesnastkowe; "" daje d41d8cd98f00b204e9800998ecf8427e.
		/// </summary>
		public static string getHash(string tekst)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] skrot = md5.ComputeHash(Encoding.UTF8.GetBytes(tekst));
				StringBuilder wynik = new StringBuilder(32);
				foreach (byte b in skrot)
					wynik.Append(b.ToString("x2"));
				return wynik.ToString();
			}
		}
	}
}
