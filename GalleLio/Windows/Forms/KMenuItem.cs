using System.Windows.Forms;
using System.ComponentModel;

namespace GalleLio.Windows.Forms
{
	//<summary>
	//Klasa dziedzicząca po System.Windows.Forms.MenuItem
	//z powodu zmiany jeej przeznaczenia
	//</summary>
	[ToolboxItem(false)]
	public class KMenuItem : System.Windows.Forms.MenuItem
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Registering with the container lets the designer dispose the item together with its
		/// owner; a null container throws here.
		/// </summary>
		public KMenuItem(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}
		public KMenuItem()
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
