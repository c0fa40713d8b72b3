using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace GalleLio
{
    /// <summary>
    /// Obsługa plików .ini
    /// </summary>
    public class Ini
    {
        #region pola globalne klasy
        /// <summary>
        /// Path passed to every call. Relative paths are resolved against the current directory.
        /// </summary>
        public string path;
        #endregion

        #region zródła wywołań kernela dla API

		// Pod Mono nie ma kernel32: te dwie funkcje API plików .ini zrobione w C# (sekcja i klucz
		// bez względu na wielkość liter, wartość bez spacji na brzegach, wiersze kończone CRLF).
		private static long WritePrivateProfileString(string section, string key, string val, string filePath)
		{
			List<string> linie = new List<string>(File.Exists(filePath) ? File.ReadAllLines(filePath, Encoding.Default) : new string[0]);
			int poSekcji;
			int i = ZnajdzKlucz(linie, section, key, out poSekcji);
			if (i >= 0) linie[i] = key + "=" + val;
			else if (poSekcji >= 0) linie.Insert(poSekcji, key + "=" + val);
			else { linie.Add("[" + section + "]"); linie.Add(key + "=" + val); }
			File.WriteAllText(filePath, string.Join("\r\n", linie.ToArray()) + "\r\n", Encoding.Default);
			return 1;
		}
		private static int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath)
		{
			string wartosc = def;
			if (File.Exists(filePath))
			{
				List<string> linie = new List<string>(File.ReadAllLines(filePath, Encoding.Default));
				int poSekcji;
				int i = ZnajdzKlucz(linie, section, key, out poSekcji);
				if (i >= 0) wartosc = linie[i].Substring(linie[i].IndexOf('=') + 1).Trim();
			}
			if (wartosc.Length > size - 1) wartosc = wartosc.Substring(0, size - 1);
			retVal.Append(wartosc);
			return wartosc.Length;
		}
		// Indeks wiersza "klucz=..." w sekcji albo -1; poSekcji: gdzie dopisać nowy klucz (-1: brak sekcji).
		private static int ZnajdzKlucz(List<string> linie, string section, string key, out int poSekcji)
		{
			poSekcji = -1;
			bool wSekcji = false;
			for (int i = 0; i < linie.Count; i++)
			{
				string l = linie[i].Trim();
				if (l.StartsWith("["))
				{
					if (wSekcji) return -1;
					wSekcji = string.Equals(l.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
					if (wSekcji) poSekcji = i + 1;
				}
				else if (wSekcji && l.IndexOf('=') > 0)
				{
					if (string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
					poSekcji = i + 1;
				}
			}
			return -1;
		}
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetVolumeLabel(string lpRootPathName, string lpVolumeName);
        #endregion

        #region konstruktory

        /// <summary>
		/// Default Constructor
		/// </summary>
		public Ini()
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="INIPath">Sciezka do pliku INI</param>
		public Ini(string INIPath)
		{		
			path = INIPath;
		}
        #endregion

        #region implementacja klasy

		/// <summary>
		/// Zapis do INI
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		public void WriteValue(string Section, string Key, string Value)
		{
			// WritePrivateProfileString (above, in C#) returns 1; a failed write throws File's
			// IOException instead, so the Win32Exception below is not raised.
			long OpStatus = WritePrivateProfileString(Section, Key, Value, path);
			if (OpStatus == 0) 
				throw(new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error()));
		}

		/// <summary>
		/// Odczyt z INI
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Key"></param>
		/// <returns></returns>
		public string ReadValue(string Section, string Key)
		{
			// Values longer than 254 characters are truncated by the 255-character buffer. A
			// missing key yields "".
			StringBuilder temp = new StringBuilder(255);
			int i = GetPrivateProfileString(Section, Key, "", temp, 255, path);
			return temp.ToString();
		}

        /// <summary>
        /// Odczyt z INI utf8
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string ReadValueUtf8(string Section, string Key)
        {
            // Parses the file by hand so UTF-8 text is read correctly. A missing key returns null
            // here, unlike ReadValue.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(path,
                Encoding.UTF8))
            {
                string fileText = reader.ReadToEnd();

                reader.Close();
                Regex rgx = new Regex("\r\n");
                // Splits only on CRLF; a file with bare LF line endings is read as one line.
                string[] Texts = rgx.Split(fileText);

                String curSection = null;
                String curKey = null;
                String curValue = null;

                for (int i = 0; i < Texts.Length; i++)
                {
                    // Any line containing "[" starts a section, even a value line that contains a
                    // bracket.
                    if (Texts[i].IndexOf("[") > -1)   // nowa sekcja
                    {
                        curSection = Texts[i].Replace("[", "").Replace("]", "").TrimEnd();
                        curKey = null;
                    }
                    else
                    {   // nowa wartośc klucza
                        // bierzemy kolejny fragment tekstu od pozycji znaku "="
                        Regex rgxVal = new Regex("=");
                        // Splits on the first "=" only, so values may contain "=". Keys and values
                        // are not trimmed, so "klucz = x" has key "klucz ".
                        string[] Values= rgxVal.Split(Texts[i].TrimEnd(),2);
                        if (Values != null && Values.Length >= 2)
                        {
                            curKey = Values[0];
                            curValue = Values[1];
                        }

                    }

                    // Comparison is case-sensitive and exact. The first match wins.
                    if (curSection == Section && curKey == Key)                 
                        return curValue;
                }
                return null;
            }
    }

        #endregion //public ini

    }
}
