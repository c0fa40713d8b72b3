using System.Drawing;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Ikona pliku programu dla okien KForm.
	/// </summary>
	public static class ExtractIcon
	{
		/// <summary>Ikona skojarzona z plikiem albo null, gdy jej nie ma.</summary>
		public static Icon GetIcon(string sciezka, bool mala, bool nakladka)
		{
			try
			{
				Icon ikona = Icon.ExtractAssociatedIcon(sciezka);
				return ikona == null || !mala ? ikona : new Icon(ikona, System.Windows.Forms.SystemInformation.SmallIconSize);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	}
}
