using System;
using System.Windows.Forms;

namespace GalleLio.Grids
{
	/// <summary>
	/// Klasa reprezentuj¹ca tydzieñ.
	/// </summary>
	public class Tydzien
	{
		/// <summary>
		/// Nazwy dni tygodnia
		/// </summary>
		public static string[] Nazwy = 
			{
				"Poniedziałek", "Wtorek", "Środa", "Czwartek",
				"Piątek", "Sobota", "Niedziela"
			};
		/// <summary>
		/// Skrócone nazwy dni tygodnia
		/// </summary>
		public static string[] NazwySkrocone=
			{
				"Pn", "Wt", "Śr", "Cz",
				"Pt", "So", "Nd"		 
			};
	

		/// <summary>
		/// Metoda statyczna okrelaj¹ca dzieñ tygodnia na podstawie podanej daty
		/// </summary>
		/// <param name="data">Data</param>
		/// <returns>Dzieñ tygodnia</returns>
		public static int DzienTygodnia(DateTime data)
		{
			// Poniedzia³ek numer = 1
			switch(data.DayOfWeek.ToString())
			{
				// Monday is 1 through Sunday 7, so Tydzien.Nazwy[n-1] gives the matching name.
				case "Monday":
					return 1;
				case "Tuesday":
					return 2;
				case "Wednesday":
					return 3;
				case "Thursday":
					return 4;
				case "Friday":
					return 5;
				case "Saturday":
					return 6;
				case "Sunday":
					return 7;
			}

			// Not reached for a real DayOfWeek, as the seven cases cover all its names.
			return 0;
		}
	
	}

	/// <summary>
	/// Klasa reprezentujaca miesi¹c.
	/// </summary>
	public class Miesiac
	{
		/// <summary>
		/// Nazwy miesiêcy
		/// </summary>
		public static string[] Nazwy = 
			{
				"Styczeń", "Luty", "Marzec", "Kwiecień",
				"Maj", "Czerwiec", "Lipiec", "Sierpień",
				"Wrzesień", "Październik", "Listopad", "Grudzień"
			};
		/// <summary>
		/// Metoda statyczna obliczaj¹ca liczbê tygodni w podanym miesi¹cu
		/// </summary>
		/// <param name="data">Data</param>
		/// <returns>Liczba tygodni</returns>
		public static int IleTygodni(DateTime data)
		{
			// Takes the weekday offset from data itself, so data should be the 1st. A 31-day month
			// starting Wednesday gives ceil((3+31-1)/7) = ceil(4.71) = 5 weeks.
			int ile = Convert.ToInt32(System.Math.Ceiling((Tydzien.DzienTygodnia(data)+ System.DateTime.DaysInMonth(data.Year,data.Month) -1) / 7.0));
			return ile;
		}

		/// <summary>
		/// Metoda statyczna obliczaj¹ca liczbê miesiêcy wymagan¹ do zawarcia przedzia³u miêdzy datami.
		/// </summary>
		/// <param name="dataOd">Data pocz¹tkowa przedzia³u</param>
		/// <param name="dataDo">Data koñcowa przedzia³u</param>
		public static int IleMiesiecy(DateTime dataOd, DateTime dataDo)
		{
			int ile=0;
			// Counts monthly steps while still before dataDo: Jan 15 to Mar 10 gives 2, and an end
			// not after the start gives 0. AddMonths clamps day 31 to the month end.
			for(DateTime tmp=dataOd; tmp < dataDo; tmp=tmp.AddMonths(1))
				ile++;

			return ile;
		}
	}	

	/// <summary>
	/// Argumenty zdarzenia przewijania siatki.
	/// </summary>
	public class ScrollEventArgs : EventArgs
	{
		/// <summary>
		/// Indeks pocz¹tkowy widocznych komórek w siatce
		/// </summary>
		public int pozycja;

		/// <summary>
		/// Konstruktor klasy
		/// </summary>
		/// <param name="pozycja">Indeks pocz¹tkowy widocznych komórek w siatce</param>
		public ScrollEventArgs(int pozycja)
		{
			// Inside GalleLio.Grids this class hides System.Windows.Forms.ScrollEventArgs; qualify
			// the name to reach the other one.
			this.pozycja = pozycja;
		}
	}

	
}
