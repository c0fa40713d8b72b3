using System;

namespace GalleLio
{
    /// <summary>
    /// Wspólne funkcje i typy danych do operowania na identyfikatorach
    /// </summary>
    public class Identyfikator
    {

        /// <summary>
        /// Rodzaj identyfikatora
        /// </summary>
        public enum Rodzaj
        {
            /// <summary>
            /// Numer PESEL
            /// </summary>
            PESEL = 0,
            /// <summary>
            /// Numer NIP
            /// </summary>
            NIP = 1,
            /// <summary>
            /// Numer REGON
            /// </summary>
            REGON = 2,
            /// <summary>
            /// Numer konta bankowego (NRB)
            /// </summary>
            NRB = 3
        }


        /// <summary>
        /// Sprawdza poprawnosc zadanego identyfikatora
        /// </summary>
        /// <param name="rodzaj">Rodzaj sprawdzanego identyfikatora</param>
        /// <param name="identyfikator">Wartosc identyfikatora</param>
        /// <returns>True/False</returns>
        public static bool Sprawdz(Identyfikator.Rodzaj rodzaj, string identyfikator)
        {
            // Holds one digit weight per position; the checked identifier's last digit is the
            // check digit.
            string wagi = "";
            int sumaIloczynow = 0;
            switch (rodzaj)
            {
                // A PESEL is 11 digits. The 10 weights cover digits 0..9, and digit 10 is the
                // check digit. Non-digit characters throw FormatException from Convert.ToInt32.
                case Identyfikator.Rodzaj.PESEL:
                    wagi = "1379137913";
                    if (identyfikator.Length != 11)
                        return false;
                    for (int i = 0; i < wagi.Length; i++)
                        sumaIloczynow += Convert.ToInt32(wagi[i].ToString()) * Convert.ToInt32(identyfikator[i].ToString());
                    sumaIloczynow %= 10;
                    // Check digit is (10 - sum mod 10) mod 10. Example: sum mod 10 = 0 gives 10,
                    // which becomes 0.
                    sumaIloczynow = Math.Abs(10 - sumaIloczynow);
                    if (sumaIloczynow >= 10)
                        sumaIloczynow -= 10;
                    if (sumaIloczynow == Convert.ToInt32(identyfikator[identyfikator.Length - 1].ToString()))
                        return true;
                    return false;

                // Dashes are removed first, so "123-456-78-90" is checked as 10 digits. The check
                // runs after the switch.
                case Identyfikator.Rodzaj.NIP:
                    wagi = "657234567";
                    identyfikator = identyfikator.Replace("-", "");
                    if (identyfikator.Length != 10)
                        return false;
                    break;

                // Only the 9-digit REGON is accepted. No spaces or dashes are stripped.
                case Identyfikator.Rodzaj.REGON:
                    wagi = "89234567";
                    if (identyfikator.Length != 9)
                        return false;
                    break;

                case Identyfikator.Rodzaj.NRB:
                    // Spaces are removed, so a grouped account number like "PL-less" 26 digits
                    // with spaces still passes the length check.
                    identyfikator = identyfikator.Trim().Replace(" ", "");
                    if (identyfikator.Length == 26)
                        return SprawdzLiczbeKontrolnaNRB(identyfikator);
                    else
                        return false;
            }

            //nie wszedlem w sekcje z return
            for (int i = 0; i < wagi.Length; i++)
                sumaIloczynow += Convert.ToInt32(wagi[i].ToString()) * Convert.ToInt32(identyfikator[i].ToString());
            // Weighted sum mod 11 must equal the last digit. A remainder of 10 maps to 0 for a
            // REGON and makes a NIP invalid.
            if (sumaIloczynow % 11 % (rodzaj == Identyfikator.Rodzaj.NIP ? 11 : 10) == Convert.ToInt32(identyfikator[identyfikator.Length - 1].ToString()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sprawdzenie poprawnosci konta bankowego w formacie NRB
        /// </summary>
        /// <param name="konto">Sprawdzane konto bankowe w formacie NRB</param>
        /// <returns>True/False</returns>
        private static bool SprawdzLiczbeKontrolnaNRB(string konto)
        {
            Int64 numerKontrolny = 0;
            // Moves the 2 check digits to the end after "2521", the numeric code of the country
            // letters, giving 30 digits for the mod 97 test.
            string wagi = konto.Substring(2, konto.Length - 2) + "2521" + konto.Substring(0, 2);
            string pierwszaCzesc = wagi.Substring(0, 15);
            // 30 digits exceed Int64, so the number is reduced piecewise: the first 15 digits mod
            // 97 are prefixed to the remaining 15. That stays under 18 digits, and the result is
            // the same remainder.
            string drugaCzesc = wagi.Substring(15, wagi.Length - 15);
            drugaCzesc = Convert.ToString(Convert.ToInt64(pierwszaCzesc) % 97) + drugaCzesc;
            numerKontrolny = Convert.ToInt64(drugaCzesc) % 97;
            // A valid account leaves remainder 1.
            if (numerKontrolny == 1)
                return true;
            else
                return false;
        }
        #region public Identyfikator()
        /// <summary>
        /// konstruktor
        /// </summary>
        public Identyfikator()
        {

        }
        #endregion //public Identyfikator()
    }
}
