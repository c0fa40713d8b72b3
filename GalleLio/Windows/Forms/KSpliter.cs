using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KSpliter.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.Splitter))] 
	public class KSpliter : System.Windows.Forms.Splitter
	{
		/// <summary>
		/// Container for designer-added components, disposed together with the control.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public KSpliter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Dispose

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)	components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#region Metody przes³oniête

		/// <summary>
		/// Only delegates to the base painting.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
		#endregion
	}
}
