using System.Drawing;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	public partial class KDateEdit
	{
		/// <summary>
		/// Obszar przycisku rozwijania przy prawej krawędzi pola; pusty, gdy ShowDropDown jest wyłączone.
		/// </summary>
		private void AdjustDropDownRect()
		{
			int szerokosc = this.ShowDropDown ? SystemInformation.VerticalScrollBarWidth : 0;
			this.dropDownRect = new Rectangle(this.ClientSize.Width - szerokosc, 0, szerokosc, this.ClientSize.Height);
		}
	}
}
