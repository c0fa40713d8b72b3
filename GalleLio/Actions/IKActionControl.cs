using System;
using System.Windows.Forms;

namespace GalleLio.Actions
{
	/// <summary>
	/// Both delegates take the plain EventArgs signature, so any System.EventHandler-shaped method
	/// can be wrapped by either of them.
	/// </summary>
	public delegate void CollectionEventHandler(object sender, EventArgs args);
	public delegate void KActionEventHandler(object sender, System.EventArgs args);

	/// <summary>
	/// Kontrolka obslugujaca aktywacje akcji
	/// </summary>
	public interface IKActionControl
	{
		/// <summary>
		/// Widzialnosc
		/// </summary>
		bool Visible {get; set;}
		/// <summary>
		/// Mozliwie aktywowania akcji
		/// </summary>
		bool Enabled {get; set;}
		/// <summary>
		/// wlasnosc Text
		/// </summary>
		string Text {get; set;}
		/// <summary>
		/// indeks ikonki
		/// </summary>
		int ImageIndex {get; set;}
		/// <summary>
		/// lista ikonek
		/// </summary>
		ImageList ImageList {get; set;}
		/// <summary>
		/// Zdarzenie Execute
		/// </summary>
		event System.EventHandler Execute;
	}
}
