using System.Windows.Forms;
using System.Drawing;

namespace GalleLio.Windows.Forms
{
	//<summary>
	//Klasa dziedzicząca po System.Windows.Forms.MainMenu z powodu zmiany ikonki w Toolboxie
	//</summary>
	[ToolboxBitmap (typeof (System.Windows.Forms.MainMenu))]
	public class KMainMenu : System.Windows.Forms.MainMenu
	{
		private System.ComponentModel.Container components = null;

		public KMainMenu()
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
	}
}
