/*
 * ComboBox that differs from the base only in setting ForeColor, at construction, to the shared
 * label text colour; painting and disposal pass through to the base.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KComboBox.
	/// </summary>
	[ToolboxBitmap(typeof(Icons), "Icons.KComboBox.bmp")]
	public class KComboBox : System.Windows.Forms.ComboBox
	{
		private System.ComponentModel.Container components = null;

		public KComboBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Uses the same shared colour as the other controls' labels, so the text colour
            // matches them.
            ForeColor = Colors.KolorTekstuLabelka;
		}

		#region Metody

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region kod generowany przez Designer

		/// <summary>
		/// The container created here is the one Dispose releases when disposing is true.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		#endregion
	}
}
