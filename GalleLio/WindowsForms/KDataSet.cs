/*
 * Makes a DataSet usable as a designer component: the container constructor adds it to the given
 * container, and its own components container is disposed with it.
 */
using System.Data;
using System.Drawing;
namespace GalleLio.WindowsForms
{
	[ToolboxBitmap(typeof (DataSet))]
	public class KDataSet : DataSet
	{
		private System.ComponentModel.Container components = null;
		public KDataSet(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		public KDataSet()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
