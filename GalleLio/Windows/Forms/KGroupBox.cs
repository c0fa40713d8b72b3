using System.Windows.Forms;
using System.Drawing;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Group box that adds nothing yet; the override only forwards painting to the base class,
	/// leaving room for custom drawing.
	/// </summary>
	[ToolboxBitmap (typeof (Icons), "Icons.KGroupBox.bmp")]
	public class KGroupBox : System.Windows.Forms.GroupBox
	{
		private System.ComponentModel.Container components = null;

		public KGroupBox()
		{
			InitializeComponent();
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
