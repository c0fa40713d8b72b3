namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET
{
	/// <summary>
	/// Prawo do jednego klucza (ADM__...): odczyt, zmiana, dodawanie, usuwanie, wykonanie.
	/// </summary>
	public class Prawo
	{
		public bool Odczyt { get; set; }
		public bool Zmiana { get; set; }
		public bool Dodawanie { get; set; }
		public bool Usuwanie { get; set; }
		public bool Wykonanie { get; set; }
	}
}
