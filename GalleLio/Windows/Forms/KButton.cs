/*
 * Paints a button whose Image is kept beside its Text as one group, placed by TextAlign and
 * RightToLeft. With AnchorImageToText on, an Image set and a FlatStyle other than System, OnPaint
 * first lets the base Button draw, which gives the border. It then paints over the interior to
 * hide the base image and text, works out an image rectangle and a text rectangle inside a margin,
 * and draws both. They are greyed when the button is disabled, and a focus rectangle is added when
 * it has focus. In every other case painting is left to the base Button.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KButton.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.Button))]
	public class KButton : System.Windows.Forms.Button
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When true, and an Image is set, OnPaint lays out the image and text itself; when false,
		/// the base Button paints unchanged.
		/// </summary>
		private bool _anchorImageToText;
		/// <summary>
		/// Pixel inset from the client edge to the content, and also the gap between image and
		/// text; Flat style adds one more pixel to the inset.
		/// </summary>
		private int _margin;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public KButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_anchorImageToText = false;
			_margin = 4;
		}

		//Czy image związany z przyciskiem ma być stały i nie zależny od rozmiaru etykiety ?
		[DefaultValue(false), Category("Contoso Components"),
		Description("Właściwość informująca czy skojarzony Image z przyciskiem ma być zakotwiczony względem Textu.")]
		public bool AnchorImageToText
		{
			get{return _anchorImageToText;}
			// Invalidate makes the next paint use the new layout mode at once.
			set{_anchorImageToText=value;
				Invalidate();}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		//Zaimplementowanie kotwicy przy obrazie
		protected override void OnPaint(PaintEventArgs pea)
		{
			// FlatStyle.System is drawn by the operating system, so custom painting is skipped for
			// it.
			if(_anchorImageToText==true && Image!=null && FlatStyle!=FlatStyle.System)
			{
				// The base paints first so its border stays; everything from 2 pixels inside the
				// client edge is then covered, hiding the image and text the base drew.
				base.OnPaint(pea);
				if(this.BackgroundImage!=null)
					pea.Graphics.FillRectangle(new TextureBrush(this.BackgroundImage),
					Rectangle.Inflate(this.ClientRectangle,-2,-2));
				else
					if(this.FlatStyle!=FlatStyle.Flat)
					pea.Graphics.FillRectangle(new SolidBrush(BackColor),
					Rectangle.Inflate(this.ClientRectangle,-2,-2));
				else
				{
					//Tworzy bitmapę przycisku 
					Bitmap bm=new Bitmap(this.ClientSize.Width,this.ClientSize.Height,pea.Graphics);
					// For Flat style the base is rendered off-screen and the pixel at (2,2) is
					// sampled, so the fill uses the face colour the base actually produced, which
					// need not equal BackColor.
					Graphics tg=Graphics.FromImage(bm);
					PaintEventArgs pe=new PaintEventArgs(tg,this.ClientRectangle);

					base.OnPaint(pe);
					//Tworzy przycisk z zadanym kolorem tła
					pea.Graphics.FillRectangle(new SolidBrush(
						bm.GetPixel(2,2)), Rectangle.Inflate(this.ClientRectangle,-2,-2));

					//Zwalnia obiekty
					tg.Dispose();
					pe.Dispose();
					bm.Dispose();
				}

				//Wyświetla obraz przycisku z kotwicą
				Rectangle rc=new Rectangle(FlatStyle!=FlatStyle.Flat ? _margin : _margin + 1,
					FlatStyle!=FlatStyle.Flat ? _margin : _margin + 1,
					this.ClientSize.Width-2*(FlatStyle!=FlatStyle.Flat ? _margin : _margin + 1),
					this.ClientSize.Height-2*(FlatStyle!=FlatStyle.Flat ? _margin : _margin + 1));

				// rc is the client area inset by the margin; a 100x30 non-flat button gives rc =
				// (4,4,92,22).
				Rectangle imgRc=new Rectangle();
				Rectangle txtRc=new Rectangle();
				StringFormat nsf=new StringFormat();
				// Trailing spaces are counted in the measured width, and the hotkey prefix is
				// shown so an ampersand underlines its letter.
				nsf.FormatFlags|=StringFormatFlags.MeasureTrailingSpaces;
				nsf.HotkeyPrefix=System.Drawing.Text.HotkeyPrefix.Show;
				Size txtSize=pea.Graphics.MeasureString(Text,Font,rc.Width,nsf).ToSize();	
				// An image larger than rc is clamped to rc, and DrawImage scales it into that
				// smaller rectangle.
				imgRc.Width=this.Image.Size.Width > rc.Width ? rc.Width : this.Image.Size.Width;

				imgRc.Height=this.Image.Size.Height > rc.Height ? rc.Height : this.Image.Size.Height;

				// The text rectangle always spans rc's full height; vertical placement of the text
				// comes from LineAlignment.
				txtRc.Height=rc.Height;
				switch(TextAlign)
				{
					case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft:
						if(RightToLeft!=RightToLeft.Yes)
						{
							imgRc.X=rc.Left;
							txtRc.X=imgRc.Right+this._margin;
							txtRc.Width=rc.Right-txtRc.X;
							nsf.Alignment=StringAlignment.Near;
						}
						else
						{
							txtRc.X=rc.Left;
							// Right-to-left puts the text first and the image just after the
							// measured text width plus the margin.
							imgRc.X=rc.Left+txtSize.Width+this._margin;
							txtRc.Width=txtSize.Width+1;
							nsf.Alignment=StringAlignment.Near;
						}
						break;
					case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
						if(RightToLeft!=RightToLeft.Yes)
						{
							// Image, margin and text are centred as one group and never start left
							// of rc; with rc.Left 4, width 92, image 16, text 40, the offset is
							// (92-16-40-4)/2 = 16, so the image is at 20 and the text at 40.
							imgRc.X= rc.Left+(rc.Width-Image.Width-txtSize.Width-_margin)/2 < rc.Left ? 
								rc.Left : rc.Left+(rc.Width-Image.Width-txtSize.Width-_margin)/2;
							txtRc.X= imgRc.Right+this._margin;
							txtRc.Width=rc.Right-txtRc.X;
							nsf.Alignment= StringAlignment.Near;
						}
						else
						{
							txtRc.X=rc.Left;
							// Right-to-left centring places the image after the centred text; the
							// text is right-aligned (Far) in the space that ends one margin before
							// the image.
							imgRc.X=rc.Left+(rc.Width-Image.Width-txtSize.Width-_margin)/2 + 
								txtSize.Width+this._margin < rc.Left ? rc.Left : 
								rc.Left+(rc.Width-Image.Width-txtSize.Width-_margin)/2 + 
								txtSize.Width+this._margin;
							txtRc.Width=imgRc.X-txtRc.X-_margin;
							nsf.Alignment=StringAlignment.Far;
						}
						break;
					case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
						if(RightToLeft!=RightToLeft.Yes)
						{
							// The group is pushed right so that text, one extra pixel, margin and
							// image end at rc.Right, clamped to rc.Left.
							imgRc.X=rc.Right-txtSize.Width-1-Image.Width-this._margin < rc.Left ? 
								rc.Left : rc.Right-txtSize.Width-1-Image.Width-this._margin;
							txtRc.X=imgRc.Right+this._margin;
							txtRc.Width=rc.Right-txtRc.X;
							nsf.Alignment=StringAlignment.Near;
						}
						else
						{
							imgRc.X=rc.Right-Image.Width < rc.Left ? rc.Left : rc.Right-Image.Width;
							txtRc.X=rc.X;
							txtRc.Width=rc.Width-imgRc.Width-_margin;
							nsf.Alignment=StringAlignment.Far;
						}
						break;
				}
						
				switch(TextAlign)
				{
					case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight:
						imgRc.Y=rc.Top;
						txtRc.Y=rc.Y;
						nsf.LineAlignment=StringAlignment.Near;
						break;
					case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
						// The image is centred vertically and clamped to rc.Top; rc height 22 and
						// image height 16 give 11-8+4 = 7.
						imgRc.Y=rc.Height/2-Image.Height/2+rc.Top < rc.Top ? 
							rc.Top : rc.Height/2-Image.Height/2+rc.Top;
						txtRc.Y=rc.Y;
						nsf.LineAlignment=StringAlignment.Center;
						break;
					case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
						imgRc.Y=rc.Bottom-Image.Size.Height < rc.Top ? rc.Top : rc.Bottom-Image.Size.Height;
						txtRc.Y=rc.Y;
						nsf.LineAlignment=StringAlignment.Far;
						break;
				}

				if(Enabled)
					pea.Graphics.DrawImage(Image,imgRc);
				else
					ControlPaint.DrawImageDisabled(pea.Graphics,Image,imgRc.X,imgRc.Y,BackColor);

				// Text is skipped when the image leaves no positive width for it.
				if(txtRc.Width>0 && txtRc.Height>0)
					if(Enabled)
					pea.Graphics.DrawString(Text,Font,new SolidBrush(ForeColor),txtRc,nsf);
				else
					ControlPaint.DrawStringDisabled(pea.Graphics,Text,Font,BackColor,txtRc,nsf);

				if(Focused)
					ControlPaint.DrawFocusRectangle(pea.Graphics,rc);

				nsf.Dispose();
			}
			else
				base.OnPaint(pea);
		}
	}
}
