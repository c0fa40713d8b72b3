using System.Windows.Forms;
using System.ComponentModel;

namespace GalleLio.Windows.Forms
{
	//<summary>
	//Klasa dziedzicząca po System.Windows.Forms.NumericUpDown
	//</summary>
	public class KNumericUpDown : System.Windows.Forms.NumericUpDown
	{
		private System.ComponentModel.Container components = null;

		public KNumericUpDown(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}
		public KNumericUpDown()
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
