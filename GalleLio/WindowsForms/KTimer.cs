using System.ComponentModel;
using System.Windows.Forms;

namespace GalleLio.WindowsForms
{
	/// <summary>
	/// Summary description for KTimer.
	/// </summary>
	public class KTimer: Timer
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Adding the timer to the container lets its owner dispose it along with the other
		/// components.
		/// </summary>
		public KTimer(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		/// <summary>
		/// Parameterless constructor for a timer created without a container.
		/// </summary>
		public KTimer()
		{
			InitializeComponent();
		}
		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on explicit disposal.
			if(disposing && components != null)	components.Dispose();
			base.Dispose (disposing);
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
	}
}
