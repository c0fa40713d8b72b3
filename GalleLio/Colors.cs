/*
 * Holds the application's shared UI colors as static fields behind read/write properties, so any
 * form or grid reads or overrides one process-wide value. Reset puts every field back to the value
 * its initializer gives.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


namespace GalleLio
{
	#region "Settings"

	public sealed class Colors
	{
		/// <summary>
		/// A private constructor on a sealed class means no instance can be made or derived;
		/// everything is reached through the static members.
		/// </summary>
		private Colors(){}

		#region GalleLio.Colors

		#region kolor t³a gridów
		/// <summary>
		/// The initializer sets the start-up value, and Reset assigns the same value again, so
		/// changing a default means editing both places.
		/// </summary>
		private static Color kolorTlaGrida = Color.FromArgb(255,255,255,230);
		public static Color KolorTlaGrida
		{
			get{return kolorTlaGrida;}
			set{kolorTlaGrida = value;}
		}
		#endregion

		#region kolor wiersza normalnego w gridzie
		private static Color kolorWierszaN = Color.FromArgb(255,255,255,230);
		public static Color KolorWierszaN
		{
			get{return kolorWierszaN;}
			set{kolorWierszaN = value;}
		}
		#endregion

		#region kolor wiersza podœwietlonego w gridzie
		private static Color kolorWierszaP = Color.FromArgb(255,255,255,230);
		public static Color KolorWierszaP
		{
			get{return kolorWierszaP;}
			set{kolorWierszaP = value;}
		}
		#endregion

		#region kolorKontrolki - kolor przycisków
		/// <summary>
		/// Starts equal to kolorPolaNieAktywnego; the two are separate fields, so setting one
		/// leaves the other unchanged.
		/// </summary>
		private static Color kolorKontrolki = Color.FromArgb(255,212,208,200);
		public static Color KolorKontrolki
		{
			get{return kolorKontrolki;}
			set{kolorKontrolki = value;}
		}
		#endregion

		#region kolorPolaWymaganego - kolor pola wymaganego
		
		private static Color kolorPolaWymaganego = Color.FromArgb(255,255,255,230);
		public static Color KolorPolaWymaganego
		{
			get{return kolorPolaWymaganego;}
			set{kolorPolaWymaganego = value;}
		}
		#endregion

		#region kolorPolaNieWymaganego - kolor pola nie wymaganego
		private static Color kolorPolaNieWymaganego = Color.FromArgb(255,255,255,255);
		public static Color KolorPolaNieWymaganego
		{
			get{return kolorPolaNieWymaganego;}
			set{kolorPolaNieWymaganego = value;}
		}
		#endregion

		#region kolor pola nie aktywnego
		private static Color kolorPolaNieAktywnego = Color.FromArgb(255,212,208,200);

		public static Color KolorPolaNieAktywnego
		{
			get{return kolorPolaNieAktywnego;}
			set{kolorPolaNieAktywnego = value;}
		}
		#endregion

		#region kolor tekstu w polu edycyjnym
		private static Color kolorTekstuEdycja = Color.FromArgb(255,0,0,0);

		public static Color KolorTekstuEdycja
		{
			get{return kolorTekstuEdycja;}
			set{kolorTekstuEdycja = value;}
		}
		#endregion
		#region kolor tekstu w labelce
		private static Color kolorTekstuLabelka = Color.FromArgb(255,0,0,0);

		public static Color KolorTekstuLabelka
		{
			get{return kolorTekstuLabelka;}
			set{kolorTekstuLabelka = value;}
		}
		#endregion

		#endregion

		/// <summary>
		/// Restores all nine fields to their initializer values. Color is a struct and nothing here
		/// raises an event, so a control that already copied a color keeps the old value until it
		/// reads the property again.
		/// </summary>
		public static void Reset()
		{

			kolorTlaGrida = Color.FromArgb(255,255,255,230);
			kolorWierszaN = Color.FromArgb(255,255,255,230);
			kolorWierszaP = Color.FromArgb(255,255,255,230);
			kolorPolaWymaganego = Color.FromArgb(255,255,255,230);
			kolorPolaNieWymaganego = Color.FromArgb(255,255,255,255);
			kolorPolaNieAktywnego = Color.FromArgb(255,212,208,200);
			kolorTekstuEdycja = Color.FromArgb(255,0,0,0);
			kolorTekstuLabelka = Color.FromArgb(255,0,0,0);
			kolorKontrolki = Color.FromArgb(255,212,208,200);
			


		}


	}
	#endregion

}
