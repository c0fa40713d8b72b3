using System;
using System.Windows.Forms;

namespace GalleLio.Utils
{
	/// <summary>
	/// Metody rozszerzające kontrolek, wołające GalleLio.Forms.
	/// </summary>
	public static class FormsRozszerzenia
	{
		/// <summary>
		/// Ustawia kontrolkę i jej dzieci na przeglądanie (GalleLio.Forms.UstawDoPrzegladaj).
		/// </summary>
		public static void UstawDoPrzegladaj(this Control kontrolka)
		{
			GalleLio.Forms.UstawDoPrzegladaj(kontrolka);
		}
	}
}
