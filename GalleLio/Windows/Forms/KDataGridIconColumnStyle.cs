/*
 * Draws an image in each cell of a DataGrid column, taking the bitmap from the cell value as
 * ImageSource says: a resource name in the assembly of the grid's form, image bytes, a file path,
 * or an ImageList index. The column has no editor: Edit and Abort do nothing and Commit reports
 * success. Paint fills the row background like the other column styles, then loads a fresh bitmap
 * through GetBitmap, makes TransparentColor see-through, places it with SetImagePosition and
 * disposes it. Load and draw failures come out as plain Exceptions with fixed messages.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
namespace GalleLio
{
	namespace Windows.Forms
	{
		/// <summary>
		/// Selects how GetBitmap reads a cell value; a value that does not suit the chosen source
		/// either throws or draws nothing, depending on the source.
		/// </summary>
		public enum ImageSource 
		{
			File,
			DataSet,
			Assembly,
			ImageList
		} ;

		public class KDataGridIconColumnStyle : KDataGridColumnStyle
		{
	
			#region Private Variables

			private ImageSource imageSource;
			private ImageList imageList;
			private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;
			/// <summary>
			/// MakeTransparent turns every pixel of this colour in the loaded bitmap see-through
			/// before drawing.
			/// </summary>
			private Color transparentColor=Color.Transparent;
			/// <summary>
			/// True stretches the whole bitmap into the cell; false draws it at its own size,
			/// placed by ImageAlign.
			/// </summary>
			private bool fitToCell=false;

			#endregion

			#region Public Properties

			public KDataGridIconColumnStyle()
			{}
		
			[Category("Galderel Info S.A.")]
			public ImageSource ImageSource
			{
				get { return imageSource;}
				set { imageSource = value;}
			}

			[Category("Galderel Info S.A.")]
			public ContentAlignment ImageAlign
			{
				get { return imageAlign;}
				set { imageAlign = value;}
			}

			[Category("Galderel Info S.A.")]
			public Color TransparentColor
			{
				get { return transparentColor;}
				set { transparentColor = value;}
			}

			[Category("Galderel Info S.A.")]
			public ImageList ImageList
			{
				get { return imageList; }
				set {imageList = value; }
			}

			[Category("Galderel Info S.A.")]
			public bool FitToCell
			{
				get { return fitToCell; }
				set {fitToCell = value; }
			}

			#endregion
			#region Method for inherited class

			protected override void Abort (int rowNum)
			{
			}

			protected override bool Commit (CurrencyManager dataSource, int rowNum)
			{
				return true;	// successfully committed
			}

			protected override void Edit (CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
			{
			}

			protected override Size GetPreferredSize (Graphics g, object value)
			{	
				// Icons ask for 16 by 18 pixels and rows for 18 pixels high.
				return new Size(16,18);				
			}

			protected override int GetMinimumHeight ()
			{
				return 18;
			}

			protected override int GetPreferredHeight (Graphics g, object value)
			{
				return 18;
			}

			protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
			{
				Paint (g, bounds, source, rowNum, false);
			}

			protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
			{
				Paint (g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
			}

			protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
			{	
				// Colours are saved before OnCheckConditions and restored after drawing, so
				// changes for this row apply to this cell only.
				ArrayList preChanges = new ArrayList () ;
				preChanges.AddRange(new Color[]{BackColor, AlternatingBackColor});

				OnCheckConditions(source.List[rowNum]);
				SolidBrush backgroundBrush = new SolidBrush(BackColor);

				if (rowNum % 2 == 0)
					backgroundBrush.Color = BackColor;
				else
					backgroundBrush.Color = AlternatingBackColor;
				if (rowNum == DataGrid.CurrentRowIndex)
					if (DataGrid.ContainsFocus)
						backgroundBrush.Color = DataGridTableStyle.SelectionBackColor;
					else if (DataGridTableStyle is KTableStyle)
						backgroundBrush.Color = ((KTableStyle)DataGridTableStyle).InactiveSelectionBackColor;
				g.FillRectangle(backgroundBrush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
				backgroundBrush.Dispose();
			
				// A new bitmap is built on every paint and disposed in the finally block below.
				Bitmap bmpColValue= GetBitmap(GetColumnValueAtRow(source,rowNum));

				if (bmpColValue != null) 
				{
					try
					{
						int x=0,y=0,width=0,height=0;
						bmpColValue.MakeTransparent(this.transparentColor);
						SetImagePosition(ImageAlign,bounds,bmpColValue.Width,bmpColValue.Height,FitToCell,out x, out y);
						if (fitToCell)
						{
							width = bmpColValue.Width;
							height = bmpColValue.Height;
						}
						else
						{
							width = bounds.Width;
							height = bounds.Height;
						}
						// DrawImage maps the source rectangle (x, y, width, height) onto bounds.
						// With FitToCell the source is the whole image, so it is stretched;
						// otherwise it is a cell-sized window whose negative offsets pad the
						// image. Example: 16x16 image, 100x18 cell, MiddleCenter gives x =
						// (16-100)/2 = -42, y = (16-18)/2 = -1, so it is drawn 1:1 about 42 pixels
						// in and 1 down.
						g.DrawImage(bmpColValue,bounds ,x,y,width,height,GraphicsUnit.Pixel);
					}
					catch
					{
						// Any drawing failure is replaced by a plain Exception with a fixed
						// message; the bitmap is still disposed.
						throw new Exception("Błąd podczas rysowania obrazka w kolumnie");
					}
					finally
					{
						bmpColValue.Dispose();
					}
				}

				BackColor=(Color)preChanges[0];
				AlternatingBackColor=(Color)preChanges[1];
				OnAfterCellPaint();
			}
			#endregion
			#region Auxiliary Methods
			private Bitmap GetBitmap (object data)
			{
				Bitmap bmp = null;
				switch (imageSource)
				{
					case ImageSource.Assembly:
						// The value's text is taken as a manifest resource name in the assembly
						// that defines the grid's form type.
						bmp = GetBitmapFromAssembly(data.ToString());
						break;
					case ImageSource.DataSet:
						bmp = GetBitmapFromDataSet(data);
						break;
					case ImageSource.File:
						if (data != DBNull.Value)
							bmp = GetBitmapFromFile(data.ToString());
						break;
					case ImageSource.ImageList:
						if (data is int)
							bmp = (Bitmap)this.imageList.Images[(int)data];
						break;
				}				
				return bmp;
			}
			private Bitmap GetBitmapFromAssembly (string resourceName)
			{
				// A null or empty name returns null; a DBNull cell, whose text is empty, draws
				// only the background.
				if (resourceName != null && resourceName != "") 
				{
					try
					{
						Stream stream =DataGrid.FindForm().GetType().Assembly.GetManifestResourceStream(resourceName);
						return new Bitmap(stream);
					}
					catch
					{
						throw new Exception("Błąd podczas odczytu bitmapy z assembly");
					}
				}
				else 
					return null;
			}

			private Bitmap  GetBitmapFromDataSet (object data)
			{
				// Raw bytes are decoded as an image; DBNull gives no image, while any other type
				// or undecodable bytes throw.
				if (data is byte[])
				{
					try
					{
						MemoryStream ms = new MemoryStream((byte[]) data);
						return new Bitmap(ms);
					}
					catch
					{
						throw new Exception("DataSet nie zawiera poprawnej bitmapy");
					}
				}
				else if (data == DBNull.Value)
					return null;
				else
					throw new Exception("DataSet nie zawiera poprawnej bitmapy");
			}

			private Bitmap GetBitmapFromFile (string fileName)
			{
				try
				{
					// Any load failure, such as a missing file, is rethrown as a plain Exception
					// with a fixed message.
					return new Bitmap(fileName);
				}
				catch
				{
					throw new Exception("Błąd podczas odczytywania bitmapy z pliku");
				}
			}

			private void SetImagePosition(ContentAlignment imageAlign,Rectangle rect,int imageWidth,int imageHeight,bool fitToRect,out int x,out int y)
			{
				// When fitting, the offsets stay 0 so the whole image is the source rectangle.
				if (fitToRect == true)
				{
					x=0;
					y=0;
					return;
				}
				x=0;
				y=0;

				switch(imageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						y=0;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						// Offsets are source coordinates: imageHeight - rect.Height lines up the
						// bottom edges, e.g. 16 - 18 = -2 puts the image 2 pixels down.
						y=(imageHeight-rect.Height);
						break;
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleRight:
						// Integer division truncates toward zero, e.g. (16 - 19) / 2 = -1.
						y=(imageHeight-rect.Height)/2;
						break;
				}
				switch(imageAlign)
				{
					case	ContentAlignment.BottomLeft:
					case	ContentAlignment.MiddleLeft:
					case	ContentAlignment.TopLeft:
						x=0;
						break;
					case	ContentAlignment.BottomRight	:
					case	ContentAlignment.MiddleRight	:
					case	ContentAlignment.TopRight		:
						x=(imageWidth-rect.Width);
						break;
					case	ContentAlignment.BottomCenter	:
					case	ContentAlignment.MiddleCenter	:
					case	ContentAlignment.TopCenter		:
						x=(imageWidth-rect.Width)/2;
						break;
				}
			}
			#endregion
		}
	}
}
