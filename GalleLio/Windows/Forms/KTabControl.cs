using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KTabControl.
	/// </summary>
	[ToolboxBitmap(typeof(Icons),"Icons.KTabControl.bmp")] 
	public class KTabControl : TabControl
	{
		private System.ComponentModel.Container components = null;

		public KTabControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Dispose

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
		#region Wciœniêcie klawisza z cyfr¹ (1-9) -> szybkie przejœcie na zak³adkê
		/// <summary>
		/// Alt+1..Alt+9 select tabs 0..8, and Alt+0 selects tab 9. A digit beyond TabCount falls
		/// through to the base handling.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{  
			if (keyData >= (Keys.Alt | Keys.D0) && keyData <= (Keys.Alt | Keys.D9))
			{
				// With Alt removed, subtracting D1 gives Alt+3 -> 2 and Alt+0 -> -1.
				int index = (int)(keyData & ~Keys.Alt) - (int)Keys.D1; // Ustawienie modyfikatora na brak  
				// Alt+0 maps to the tenth tab.
				index = (index == -1) ? 9 : index ;
				if (TabCount > index)
				{
					SelectedIndex = index;
					// Returning true marks the key as consumed, so it is not processed further.
					return true;
				}
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#endregion
	}
}
