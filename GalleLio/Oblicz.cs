using System;

namespace GalleLio
{
    /// <summary>
    /// Klasa zawiera statyczne metody
    /// </summary>
    public class Oblicz
    {
        #region public metody
        /// <summary>
        /// Zaokrąglenie double do wskazanej precyzji
        /// </summary>
        /// <param name="wartosc">wartosc do zaokrąglenia</param>
        /// <param name="precyzja">ilosc miejsc po przecinku</param>
        /// <returns>wartosc zaokrąglona</returns>
        public static double RoundUp(double wartosc, int precyzja)
        {
            // Example: precyzja 2 gives factor 100. Half values round away from zero, so 2.345
            // gives 234.5 + 0.5, which truncates to 235, then 2.35.
            int factor = (int)Math.Pow(10, precyzja);
            if (wartosc >= 0)
                wartosc = Math.Truncate(wartosc * factor + 0.5);
            else
                wartosc = Math.Truncate(wartosc * factor - 0.5);
            // Binary doubles may still show tiny representation errors after division.
            return wartosc / factor;
        }

        /// <summary>
        /// Zaokrąglenie decimal do wskazanej precyzji
        /// </summary>
        /// <param name="wartosc">wartosc do zaokrąglenia</param>
        /// <param name="precyzja">ilosc miejsc po przecinku</param>
        /// <returns>wartosc zaokrąglona</returns>
        public static decimal RoundUp(decimal wartosc, int precyzja)
        {
            // Same half-away-from-zero rule as the double overload.
            int factor = (int)Math.Pow(10, precyzja);
            if (wartosc >= 0)
                wartosc = Math.Truncate(wartosc * factor + Convert.ToDecimal(0.5));
            else
                wartosc = Math.Truncate(wartosc * factor - Convert.ToDecimal(0.5));
            return wartosc / factor;
        }

        #endregion //public metody

        #region constructor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Oblicz()
        { 
        }
        #endregion //constructor
    }

}
