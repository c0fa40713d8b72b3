using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KPictureBox.
	/// </summary>
	[ToolboxBitmap(typeof(Icons),"Icons.KPictureBox.bmp")] 
	public class KPictureBox : PictureBox
	{
		private System.ComponentModel.Container components = null;

		public KPictureBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region W³asnoœci
		/// <summary>
		/// Exchanges the picture as encoded bytes. The getter re-encodes Image in its RawFormat (PNG for in-memory images) and returns null when there is no picture.
		/// </summary>
		[Category("Contoso S.A.")]
		[Browsable(false)]
		public byte[] Value
		{
			get
			{
				if (this.Image==null) return null;
				MemoryStream ms = new MemoryStream();
				this.Image.Save(ms,Image.RawFormat.Guid==ImageFormat.MemoryBmp.Guid ? ImageFormat.Png : Image.RawFormat);
				return ms.ToArray();
			}
			set 
			{
				// Null clears the picture. Any other array must decode as a bitmap, or the Bitmap
				// constructor throws.
				if (value!=null)
				{
					MemoryStream ms = new MemoryStream(value);
					this.Image = new Bitmap(ms);
				}
				else
				{
					this.Image = null;
				}
				// ValueChanged fires on every set, including null and identical bytes.
				OnValueChaneged(new EventArgs());
			}
		}
		#endregion
		#region Zdarzenie OnValueChanged
		[Category("Contoso S.A.")]
		public event System.EventHandler ValueChanged;
		
		protected virtual void OnValueChaneged(EventArgs e)
		{  
			if (ValueChanged!=null) ValueChanged(this, e);
		}
		#endregion
		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)	components.Dispose();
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
	}
}
