/*
 * Turns a decimal amount into Polish words for złote and grosze. Konwertuj rounds to two decimal
 * places and splits the whole part into four three-digit groups: billions, millions, thousands and
 * units. It turns the fraction into grosze, picks a grammatical form for each group name and for
 * the currency words, and has Zamien spell each group. The pieces are joined in a fixed order:
 * groups from highest to lowest, the złoty form, the grosze words, then the grosze form. Every
 * word carries a leading space, so the result starts with a space.
 */
using System;

namespace GalleLio
{
    /// <summary>
    /// zamiana podanej liczby na napis odpowiadający wartości
    /// </summary>
    public class KwotaSlownie
    {

        #region konstruktor
        /// <summary>
        /// konstrruktor
        /// </summary>
        private KwotaSlownie(){}
        #endregion //konstruktor


        #region static metody klasy

        /// <summary>
        /// konwersja liczby na napis słowny
        /// </summary>
        /// <param name="Kwota">liczba do konywersji</param>
        /// <returns>opis słowny liczby</returns>
        public static string Konwertuj(decimal Kwota)
        {
            long Kwo;
            String KwotaGr = "";
            String Kwo2 = "";
            int I2;
            String KwotaZloty2 = "";
            String KwotaGrosze2 = "";
            String KwotaNaszeRes = "";
            // Nazwy is indexed by group and form. Row 0 is the units group, which has no name.
            // Column 0 is the singular for exactly 1, column 1 the form after 2–4, and column 2
            // the form after 5 and above and after teens.
            String[,] Nazwy = new String[4, 3];
            // Lp holds the twelve digits of the whole part, three per group g: Lp[3g] is the ones
            // digit, Lp[3g+1] the tens and Lp[3g+2] the hundreds.
            long[] Lp = new long[12];
            long[] Koncowka = new long[2];
            // ILP3 holds the chosen Nazwy column for each group, and ILS3 the group values
            // themselves.
            long[] ILP3 = new long[4];
            long[] ILS3 = new long[4];
            String[] LPWords = new String[4];
            String[] LSWords = new String[4];
            Nazwy[3, 0] = " miliard";
            Nazwy[3, 1] = " miliardy";
            Nazwy[3, 2] = " miliardów";
            Nazwy[2, 0] = " milion";
            Nazwy[2, 1] = " miliony";
            Nazwy[2, 2] = " milionów";
            Nazwy[1, 0] = " tysiąc";
            Nazwy[1, 1] = " tysiące";
            Nazwy[1, 2] = " tysięcy";
            Nazwy[0, 0] = "";
            Nazwy[0, 1] = "";
            Nazwy[0, 2] = "";
            // Rounds to whole grosze. decimal.Round without a mode rounds a midpoint to even, so
            // 0.125 becomes 0.12 and 0.135 becomes 0.14.
            Kwota = decimal.Round(Kwota * 100, 0) / 100;
            // Groups are peeled off from the top. Example 1234567.89: ILS3[3] = 0, ILS3[2] = 1,
            // ILS3[1] = 234 and ILS3[0] = 567, which gives Lp[5], Lp[4], Lp[3] = 2, 3, 4. For
            // amounts below one trillion each group stays within 0–999.
            ILS3[3] = (long)(Kwota / 1000000000);
            Lp[11] = ILS3[3] / 100;
            Lp[10] = ILS3[3] / 10 - Lp[11] * 10;
            Lp[9] = ILS3[3] - Lp[11] * 100 - Lp[10] * 10;
            ILS3[2] = (long)(Kwota / 1000000 - ILS3[3] * 1000);
            Lp[8] = ILS3[2] / 100;
            Lp[7] = ILS3[2] / 10 - Lp[8] * 10;
            Lp[6] = ILS3[2] - Lp[8] * 100 - Lp[7] * 10;
            ILS3[1] = (long)(Kwota / 1000 - ILS3[3] * 1000000 - ILS3[2] * 1000);
            Lp[5] = ILS3[1] / 100;
            Lp[4] = ILS3[1] / 10 - Lp[5] * 10;
            Lp[3] = ILS3[1] - Lp[5] * 100 - Lp[4] * 10;
            ILS3[0] = (long)(Kwota - ILS3[3] * 1000000000 - ILS3[2] * 1000000 - ILS3[1] * 1000);
            Lp[2] = ILS3[0] / 100;
            Lp[1] = ILS3[0] / 10 - Lp[2] * 10;
            Lp[0] = ILS3[0] - Lp[2] * 100 - Lp[1] * 10;
            // Whatever remains after the four groups is the fraction, and times 100 it gives
            // grosze from 0 to 99. For 1234567.89, Kwo is 89 and Koncowka holds 8 and 9.
            Kwo = (long)((Kwota - (ILS3[3] * 1000000000 + ILS3[2] * 1000000 + ILS3[1] * 1000 + ILS3[0])) * 100);
            Koncowka[0] = Kwo / 10;
            Koncowka[1] = Kwo - Koncowka[0] * 10;
            for (int I1 = 3; I1 >= 0; I1--)
            {
                // (I1 + 1) * 3 - 2 indexes the tens digit and (I1 + 1) * 3 - 3 the ones digit of
                // group I1. Example: for group 234 the tens digit 3 is not 1 and the ones digit 4
                // lies in 2–4, so form 1, " tysiące". Group 12 takes form 2 through its tens
                // digit, and group 1 takes singular form 0.
                if (ILS3[I1] == 1)
                    ILP3[I1] = 0;
                else if (Lp[(I1 + 1) * 3 - 2] == 1)
                    ILP3[I1] = 2;
                else if (Lp[(I1 + 1) * 3 - 3] < 2 || Lp[(I1 + 1) * 3 - 3] > 4)
                    ILP3[I1] = 2;  // w przypadku 5 6 7 8 9 0
                else ILP3[I1] = 1; // dajemy 2-u,4-ry
            }
            for (int I1 = 3; I1 >= 0; I1--)
            {
                // An empty group adds nothing, so 1000000 reads " jeden milion" with no words for
                // thousands or units.
                if (ILS3[I1] > 0)
                {
                    LPWords[I1] = Zamien(ILS3[I1]);
                    LSWords[I1] = LPWords[I1] + Nazwy[I1, (int)ILP3[I1]];
                }
                else  // 000
                {
                    LSWords[I1] = "";
                }
            }
            // Grosze words appear only for a nonzero fraction; a zero fraction is covered by "
            // zero groszy" below.
            if (Kwo >= 1)
            {
                Kwo2 = Zamien(Kwo);
                KwotaGr = Kwo2;   // Zamien daje już spację przed każdym słowem
            }
            else KwotaGr = "";
            // Each pass recomputes from scratch, so only the last pass, I1 = 0, decides the form.
            // That form depends on the lowest three digits; "zero złotych" and "złoty" only on a
            // whole amount of 0 or 1 złoty (1001 is "tysiąc jeden złotych").
            for (int I1 = 3; I1 >= 0; I1--)
            {
                KwotaZloty2 = " złotych";
                if ((long)Kwota == 0)
                    KwotaZloty2 = " zero złotych"; // takie rzeczy dzieja sie w najlepszych firmach ;)
                if (Lp[(I1 + 1) * 3 - 2] > 0)
                    KwotaZloty2 = " złotych";   // w przypadku 0 albo dwadzieścia albo >4
                // For the units group: 22 has tens 2 and ones 2, so it gives " złote", while 12
                // has tens 1 and keeps " złotych".
                if ((Lp[(I1 + 1) * 3 - 2] != 1) && (Lp[(I1 + 1) * 3 - 3] >= 2 && Lp[(I1 + 1) * 3 - 3] <= 4))
                    KwotaZloty2 = " złote"; // w przypadku 1-4 oraz 21-24
                if ((long)Kwota == 1)
                    KwotaZloty2 = " złoty";
            }
            // From 10 to 20 grosze the form is always " groszy". Otherwise a ones digit of 2–4
            // gives " grosze", as in 22 or 34. Zero gives " zero groszy" and exactly 1 gives "
            // grosz".
            if (Kwo > 1)   /// groszy
            {
                if (Kwo >= 10 && Kwo <= 20) KwotaGrosze2 = " groszy";
                else if (Koncowka[1] >= 2 && Koncowka[1] <= 4) KwotaGrosze2 = " grosze";
                else KwotaGrosze2 = " groszy";
            }
            else if (Kwo == 0)
                KwotaGrosze2 = " zero groszy";
            else KwotaGrosze2 = " grosz";
            for (int I1 = 3; I1 >= 0; I1--)
                KwotaNaszeRes += LSWords[I1];
            // Example 0.50: there are no group words, so the result is " zero złotych", then "
            // pięćdziesiąt", then " groszy" because the ones digit is 0. Example 1.02 gives "
            // jeden złoty dwa grosze".
            KwotaNaszeRes = KwotaNaszeRes + KwotaZloty2 + KwotaGr + KwotaGrosze2;
            return KwotaNaszeRes;
        }
        #region implementacja metod klasy


        /// <summary>
        /// Spells a number from 1 to 999 by hundreds, tens and units. Every table is offset by one
        /// because digit 0 produces no word, so digit d reads entry d - 1.
        /// </summary>
        private static String Zamien(long liczba)
        {
            int[] Liczba = new int[3];
            String[] Zapis = new String[3];
            int J1;
            String Zap1;
            String[] Nastki = new String[10];
            String[] Jednostki = new String[9];
            String[] Dziesiatki = new String[9];
            String[] Setki = new String[9];
            Zap1 = "";
            Jednostki[0] = " jeden";
            Jednostki[1] = " dwa";
            Jednostki[2] = " trzy";
            Jednostki[3] = " cztery";
            Jednostki[4] = " pięć";
            Jednostki[5] = " sześć";
            Jednostki[6] = " siedem";
            Jednostki[7] = " osiem";
            Jednostki[8] = " dziewięć";
            Nastki[0] = " dziesięć";
            Nastki[1] = " jedenaście";
            Nastki[2] = " dwanaście";
            Nastki[3] = " trzynaście";
            Nastki[4] = " czternaście";
            Nastki[5] = " piętnaście";
            Nastki[6] = " szesnaście";
            Nastki[7] = " siedemnaście";
            Nastki[8] = " osiemnaście";
            Nastki[9] = " dziewiętnaście";
            Dziesiatki[0] = "";
            Dziesiatki[1] = " dwadzieścia";
            Dziesiatki[2] = " trzydzieści";
            Dziesiatki[3] = " czterdzieści";
            Dziesiatki[4] = " pięćdziesiąt";
            Dziesiatki[5] = " sześćdziesiąt";
            Dziesiatki[6] = " siedemdziesiąt";
            Dziesiatki[7] = " osiemdziesiąt";
            Dziesiatki[8] = " dziewięćdziesiąt";
            Setki[0] = " sto";
            Setki[1] = " dwieście";
            Setki[2] = " trzysta";
            Setki[3] = " czterysta";
            Setki[4] = " pięćset";
            Setki[5] = " sześćset";
            Setki[6] = " siedemset";
            Setki[7] = " osiemset";
            Setki[8] = " dziewięćset";
            for (J1 = 2; J1 >= 0; J1--)
            {
                switch (J1)
                {
                    case 2:// ------------------------------- S E T K I
                        Liczba[J1] = (int)(liczba / 100);
                        if (Liczba[J1] > 0)
                            Zapis[J1] = Setki[Liczba[J1] - 1];
                        else Zapis[J1] = "";
                        break;
                    case 1: // -------------------------------- D Z I E S I A T K I
                        // A tens digit of 1 adds nothing here; the teen word is chosen in the
                        // units step.
                        Liczba[J1] = (int)(liczba - Liczba[2] * 100) / 10;
                        if (Liczba[J1] > 1)
                            Zapis[J1] = Dziesiatki[Liczba[J1] - 1];
                        else Zapis[J1] = "";
                        break;
                    case 0: // -------------------------- J E D N O S T K I
                        Liczba[J1] = (int)(liczba - Liczba[2] * 100 - Liczba[1] * 10);
                        // A units digit of 0 still yields a word when the tens digit is 1, giving
                        // " dziesięć" for 10. Example 215: " dwieście", then nothing for the tens,
                        // then Nastki[5], " piętnaście".
                        if (Liczba[J1] > 0 || Liczba[1] == 1)
                        {
                            // For teens the units digit picks the whole word. Example: 17 gives
                            // Nastki[7], " siedemnaście".
                            if (Liczba[1] == 1) Zapis[J1] = Nastki[Liczba[J1]];
                            else Zapis[J1] = Jednostki[Liczba[J1] - 1];
                        }
                        else Zapis[J1] = "";
                        break;
                }
                // Pieces are appended hundreds first, and empty pieces add nothing, so 305 gives "
                // trzysta pięć".
                Zap1 += Zapis[J1];
            }
            return Zap1;
        }
        #endregion //private metody statyczne
        #endregion //static metody kasy
    }
}
