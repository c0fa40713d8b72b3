/*
 * ContextMenu subclass that adds only a designer component container, created in
 * InitializeComponent and released by Dispose; menu behaviour is the base class's.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KContextMenu.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.ContextMenu))]
	public class KContextMenu : System.Windows.Forms.ContextMenu
	{
		private System.ComponentModel.Container components = null;

		public KContextMenu()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Kod generowany przez Designer

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion
	}
}
