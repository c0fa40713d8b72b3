using System;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Klasa służąca do przekazania argumentów.
	/// </summary>
	public class KCheckConditionEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the row item exactly as the caller passed it, stored unchanged and exposed
		/// read-only through CurrentRow.
		/// </summary>
		private object currentRow;

		/// <summary>
		/// Konstruktor. Tworzy nowy obiekt KCheckConditionEventArgs
		/// </summary>
		/// <param name="currentRow">Obiekt currentRow</param>
		public KCheckConditionEventArgs(object currentRow) {
			this.currentRow = currentRow;
		}
	
		/// <summary>
		/// Aktualny wiersz
		/// </summary>
		public object CurrentRow {
			get {
				return currentRow; 
			}
		}
	}
}
