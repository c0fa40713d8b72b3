using System.Windows.Forms;
using System.Drawing;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Label that defaults to right-middle alignment, so text sits against the edit control placed
	/// after it; a designer setting can still override it.
	/// </summary>
	[ToolboxBitmap (typeof (Icons), "Icons.KLabel.bmp")]
	public class KLabel : System.Windows.Forms.Label
	{
		private System.ComponentModel.Container components = null;

		public KLabel()
		{
			InitializeComponent();
			this.TextAlign = ContentAlignment.MiddleRight;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
		}
		#endregion

		protected override void OnPaint (PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
	}
}
