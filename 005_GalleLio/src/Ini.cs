using System;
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
        /// Path passed to every call. Relative paths are resolved by the Windows profile API, not
        /// against the current directory.
        /// </summary>
        public string path;
        #endregion

        #region zródła wywołań kernela dla API

		[DllImport("kernel32")]
        private extern static long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private extern static int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);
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
			// WritePrivateProfileString returns a nonzero value on success. Zero is raised as
			// Win32Exception using the last error.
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
