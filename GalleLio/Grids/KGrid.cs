/*
 * A Windows Forms control that draws a grid of Cell objects, held in a two-dimensional array
 * indexed [column,row], with leading fixed header rows and columns and a scrollable body. Property
 * setters either rebuild the whole array through Ustaw or push their value into the affected block
 * of cells and repaint. Scrolling moves the cells' rectangles: OdswiezPolozenie shifts body cells
 * both ways, header rows only sideways and header columns only up and down, so bar values and cell
 * positions must change together. Mouse and keyboard handlers keep a rectangular selection between
 * poczSel and koncSel and re-mark cells through CzyscSelekcje and UstawSelekcje. BeginUpdate and
 * EndUpdate hold back painting while the count is above zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleLio.Grids
{
	public class KGrid : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The order matters: InitializeComponent creates the scroll bars that InicjujWlasciwosci
		/// writes to, and InicjujWlasciwosci sets the counts, sizes and colours that Ustaw reads
		/// when it builds the cells.
		/// </summary>
		public KGrid()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InicjujWlasciwosci();
			Ustaw();
			Invalidate();
		}
		/// <summary>
		/// Sets the starting state: 8 rows by 2 columns with one header row and one header column,
		/// so with the default sizes there is a single 40-pixel body column of seven rows. Being
		/// virtual, an override runs here, before Ustaw builds any cell.
		/// </summary>
		protected virtual void InicjujWlasciwosci()
		{
			
			updateCount = 0;
			
			this.kolorTla=SystemColors.Info;
			this.kolorLinii=SystemColors.ControlDark;
			this.kolorTekstu=SystemColors.WindowText;

			this.rowCount=8;
			this.colCount=2;
			
			this.fixedColCount =1;
			this.fixedRowCount =1;
			this.fixedRowsKolorTekstu =SystemColors.WindowText;
			this.fixedRowsKolorTla =SystemColors.Control;
			this.fixedColsKolorTekstu =SystemColors.WindowText;
			this.fixedColsKolorTla =SystemColors.Control;
			
			// This goes through the overridden Font setter, but cells is still null at this point,
			// so it only stores the font on the base control.
			this.Font = new Font("Tahoma",10);
			this.fixedColsFont=new Font("Tahoma",10);
			this.fixedRowsFont =new Font("Tahoma",10);
			
			// The value -1 marks "no selection yet"; Ustaw tests poczSel.Row for it and then
			// places the first selection on the top-left body cell.
			poczSel = new CellPoz(-1,-1);
			koncSel = new CellPoz(-1,-1);
			
			this.lastSelectedCell=new CellPoz(-1,-1);
			this.IsInputKey(Keys.Down);

			this.allowResize=true;
			this.visibleHScroll=true;
			this.visibleVScroll=true;

			// With both bars at 0, the OdswiezPolozenie call in the first Ustaw shifts nothing.
			this.vScrollBar.Value=0;
			this.hScrollBar.Value=0;
			EnableDoubleBuffering();
		}
		/// <summary>
		/// UserPaint together with AllPaintingInWmPaint and DoubleBuffer routes all drawing through
		/// OnPaint into an off-screen buffer, so scrolling and resizing repaint without flicker.
		/// Selectable lets the control take focus and receive key events. UpdateStyles applies the
		/// new bits at once.
		/// </summary>
		protected void EnableDoubleBuffering()
		{
			// Set the value of the double-buffering style bits to true. 
			this.SetStyle(ControlStyles.DoubleBuffer | 
				ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.CacheText |
				ControlStyles.Selectable,
				true); 
			this.UpdateStyles(); 
		}
		/// <summary>
		/// Allocates a fresh array, so every Cell is new: cell text, selection marks and sizes
		/// changed with the mouse are all reset. Cells are laid out column by column, with x
		/// advancing by each column's width and y restarting at 0 for each column. With the
		/// defaults, column 0 spans x 0..80 and column 1 spans 80..120, and row 0 spans y 0..40,
		/// row 1 spans 40..80.
		/// </summary>
		protected virtual void Ustaw()
		{	
			ustawianie=true;
			int x=0;
			int y=0;
			cells= new Cell[colCount,rowCount];
			
			for(int col =0;col<colCount;col++)
			{
				for(int row=0;row<rowCount;row++)
				{
					// The cell's place relative to the fixed counts picks its type. With one
					// header row and one header column, [0,0] is Empty, [0,3] is FixedCol, [2,0]
					// is FixedRow and [2,3] is Normal.
					if(col>=fixedColCount&&row>=fixedRowCount)UstawKomorke(CellType.Normal,col,row,x,y);
					else if(col<fixedColCount&&row>=fixedRowCount)UstawKomorke(CellType.FixedCol,col,row,x,y);
					else if(col>=fixedColCount&&row<fixedRowCount)UstawKomorke(CellType.FixedRow,col,row,x,y);
					else UstawKomorke(CellType.Empty,col,row,x,y);
					cells[col,row].Grid=this;
					
					// Each cell in the column starts directly under the one above it.
					y+=cells[col,row].Rect.Height;
				}
				y=0;
				// Row 0's width stands for the whole column, because UstawKomorke gives every cell
				// of a column the same width: fixedColsWidth for columns below fixedColCount and
				// colsWidth for the others.
				x+=cells[col,0].Rect.Width;
			}
			// The new cells are laid out unscrolled; they move to where the bars stand.
			OdswiezPolozenie(-hScrollBar.Value,-vScrollBar.Value);
			// The bars' maxima and visibility must follow the new total size, and the bars may
			// also pull the cells back if the old scroll position is now past the end.
			UstawScrolle();
			
			// Row -1 is the initial "no selection" state set in InicjujWlasciwosci; a selection that
			// lowered counts leave outside the grid starts again there too. It assumes at least one
			// body row and column exist, or the indexing below goes out of range.
			if( this.poczSel.Row==-1 || this.poczSel.Col>=colCount || this.poczSel.Row>=rowCount ||
				this.koncSel.Col>=colCount || this.koncSel.Row>=rowCount)
			{
				this.poczSel.Row=this.fixedRowCount;
				this.poczSel.Col=this.fixedColCount;
				// koncSel and lastSelectedCell are set to the same cell as poczSel, which gives a
				// one-cell selection.
				this.koncSel.Clone(this.poczSel);
				this.lastSelectedCell.Clone(this.poczSel);	
				this.cells[this.fixedColCount,this.fixedRowCount].Selected=true;
				UstawSelekcje();
			}
			ustawianie=false;
		}
		/// <summary>
		/// Called only from Ustaw, right after it re-creates the array, so each call there creates
		/// a new Cell and clears its selection mark. The width comes from whether the column is a
		/// header column and the height from whether the row is a header row.
		/// </summary>
		private void UstawKomorke(CellType typ, int col, int row, int x, int y)
		{
			int heightF=this.fixedRowsHeight;
			int widthF=this.fixedColsWidth;
			if(cells[col,row]==null)
				cells[col,row] = new Cell();
			cells[col,row].Selected = false;

			
			this.cells[col,row].KolorLinii=this.kolorLinii;
			
			// The case labels match the names of the CellType values that Ustaw passes in.
			switch (typ.ToString())
			{
				case "Empty":
					// The corner cell takes header sizes and header-row colours, but the control
					// Font rather than fixedRowsFont.
					this.cells[col,row].Rect=new Rectangle(x,y,widthF,heightF);
					this.cells[col,row].KolorTla=this.fixedRowsKolorTla;
					this.cells[col,row].KolorTekstu=this.fixedRowsKolorTekstu;
					this.cells[col,row].Font=this.Font;
					this.cells[col,row].WyrownaniePionowe=this.FixedRowsWyrownaniePionowe;
					this.cells[col,row].WyrownaniePoziome=this.fixedRowsWyrownaniePoziome;
				
					break;

				case "FixedRow":
					// A header-row cell has a body column's width and a header row's height.
					this.cells[col,row].Rect=new Rectangle(x,y,colsWidth,heightF);
					this.cells[col,row].KolorTla=this.fixedRowsKolorTla;
					this.cells[col,row].KolorTekstu=this.fixedRowsKolorTekstu;
					this.cells[col,row].Font=this.fixedRowsFont;
					this.cells[col,row].WyrownaniePionowe=this.fixedRowsWyrownaniePionowe;
					this.cells[col,row].WyrownaniePoziome=this.fixedRowsWyrownaniePoziome;
					
					break;

				case "FixedCol":
					// A header-column cell has a header column's width and a body row's height.
					this.cells[col,row].Rect=new Rectangle(x,y,widthF,rowsHeight);
					this.cells[col,row].KolorTla=this.fixedColsKolorTla;
					this.cells[col,row].KolorTekstu=this.fixedColsKolorTekstu;
					this.cells[col,row].Font=this.fixedColsFont;
					this.cells[col,row].WyrownaniePionowe=this.fixedColsWyrownaniePionowe;
					this.cells[col,row].WyrownaniePoziome=this.fixedColsWyrownaniePoziome;
				
					break;
				case "Normal":
					this.cells[col,row].Rect=new Rectangle(x,y,colsWidth,rowsHeight);
					this.cells[col,row].KolorTla=this.kolorTla;
					this.cells[col,row].KolorTekstu=this.kolorTekstu;
					this.cells[col,row].Font=this.Font;
					this.cells[col,row].WyrownaniePionowe=this.wyrownaniePionowe;
					this.cells[col,row].WyrownaniePoziome=this.wyrownaniePoziome;
					break;
			}
			
				
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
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
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar.LargeChange = 1;
			this.hScrollBar.Location = new System.Drawing.Point(0, 336);
			this.hScrollBar.Maximum = 0;
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(464, 16);
			this.hScrollBar.TabIndex = 0;
			this.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar_ValueChanged);
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.LargeChange = 1;
			this.vScrollBar.Location = new System.Drawing.Point(448, 0);
			this.vScrollBar.Maximum = 0;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(16, 336);
			this.vScrollBar.TabIndex = 0;
			this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			// KGrid
			// 
			this.Controls.Add(this.vScrollBar);
			this.Controls.Add(this.hScrollBar);
			this.Name = "KGrid";
			this.Size = new System.Drawing.Size(464, 352);
			this.ResumeLayout(false);

		}
		#endregion

		public bool AddRow()
		{
			return true;
		}
		/// <summary>
		/// Copies the grid-wide body colours, alignments and the text set through Tekst into every
		/// selected body cell. Only the body block is scanned, so header cells are not changed. It
		/// returns true in every case.
		/// </summary>
		public bool Modyfikuj()
		{
			for(int col=fixedColCount;col<colCount;col++)
				for (int row=this.fixedRowCount;row<rowCount;row++)
				{
					if (this.cells[col,row].Selected==true)
					{
						this.cells[col,row].KolorTekstu=this.kolorTekstu;
						this.cells[col,row].KolorTla=this.kolorTla;
						this.cells[col,row].Tekst=this.FTekst;
						this.cells[col,row].WyrownaniePionowe=wyrownaniePionowe;
						this.cells[col,row].WyrownaniePoziome=this.wyrownaniePoziome;
					}
				Invalidate();
				}
			return true;
		}
		/// <summary>
		/// While updateCount is above zero, nothing is drawn, not even the base painting. The
		/// Invalidate in the final EndUpdate brings the deferred paint.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(updateCount>0)return;
			base.OnPaint (e);
			
			Odrysuj(e);
		}
		/// <summary>
		/// Walks columns and rows from the last index down to 0. Cells with lower indices, headers
		/// included, are therefore drawn later, so where a scrolled body cell overlaps a header,
		/// the header's drawing lands on top.
		/// </summary>
		protected virtual void Odrysuj(System.Windows.Forms.PaintEventArgs e)
		{
			for(int col=this.ColCount;col>0;col--)
				for(int row=this.RowCount;row>0;row--)
					if(Widoczny(this.cells[col-1,row-1].Rect))cells[col-1,row-1].Odrysuj(e);
					
		}
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			Invalidate();
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			Invalidate();
		}
		/// <summary>
		/// A new size changes the visible area, so the bar maxima and visibility are recomputed. If
		/// the current scroll position now exceeds the new maximum, UstawScrolle also shifts the
		/// cells back.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			UstawScrolle();
			Invalidate();
		}
		
		#region Properties
		private bool hideSelection=false;
		
		[DescriptionAttribute("")]
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		public bool HideSelection
		{
			get
			{
				return hideSelection;
			}
			set 
			{
				hideSelection=value;
			}
		}
		/// <summary>
		/// OnMouseDown checks this before starting a mouse selection on a body cell. OnKeyDown does
		/// not check it.
		/// </summary>
		private bool selectable= true;
		
		[BrowsableAttribute(true)]
		[DescriptionAttribute("")]
		[CategoryAttribute("Grid")]
		public bool Selekcja
		{
			get
			{
				return selectable;
			}
			set 
			{
				this.selectable= value;
			}
		}
		/// <summary>
		/// Every out-of-range read ends in IndexOutOfRangeException, either from the explicit test
		/// or from the array itself. A Cell stored through the setter keeps its own Rect and Grid,
		/// and the next Ustaw discards it.
		/// </summary>
		public Cell this[int Col, int Row]
		{
			get
			{
				if ((Col < 0) || (Row <0) || (Col > this.colCount) || (Row >this.rowCount)) 
				{
					throw new IndexOutOfRangeException("Indeks poza zakresem"); 
				}
				return this.cells[Col,Row];
			}
			set
			{
				this.cells[Col,Row]=value;
			}
		}
		
		#region zmienne
		/// <summary>
		/// Indexed [column,row]. Each cell's Rect holds its current on-screen position, already
		/// shifted by the scroll offsets.
		/// </summary>
		protected Cell[,] cells;
		/// <summary>
		/// poczSel is the anchor and koncSel is the moving end; either may lie before the other.
		/// The PoczSel and KoncSel properties put them in order.
		/// </summary>
		protected CellPoz poczSel;
		protected CellPoz koncSel;
		/// <summary>
		/// The cell most recently reached by the mouse or keyboard. While resizing, it holds the
		/// column and row being resized.
		/// </summary>
		protected CellPoz lastSelectedCell;
		
		private Color fixedRowsKolorTekstu;
		private Color fixedRowsKolorTla;
		private Color fixedColsKolorTekstu;
		private Color fixedColsKolorTla;
		private Color kolorTla;
		private Color kolorLinii;
		private Color kolorTekstu;

		/// <summary>
		/// These are the pixel sizes Ustaw gives new cells. Mouse resizing then changes individual
		/// columns and rows until the next rebuild.
		/// </summary>
		private int colsWidth=40;
		private int rowsHeight=40;
		private int fixedRowsHeight =40;
		private int fixedColsWidth  =80;
		private int rowCount;
		private int colCount;
		private int fixedRowCount =1;
		private int fixedColCount =1;

		private HorizontalCellTextAlgin wyrownaniePoziome;
		private VerticalCellTextAlgin wyrownaniePionowe;
		private Font fixedRowsFont;
		private HorizontalCellTextAlgin fixedRowsWyrownaniePoziome;
		private VerticalCellTextAlgin fixedRowsWyrownaniePionowe;
		private Font fixedColsFont;
		private HorizontalCellTextAlgin fixedColsWyrownaniePoziome;
		private VerticalCellTextAlgin fixedColsWyrownaniePionowe;

		/// <summary>
		/// The nesting depth of BeginUpdate calls. It is checked by OnPaint and CzyscSelekcje.
		/// </summary>
		protected int updateCount;
		private bool allowResize;
		private bool visibleHScroll;
		private bool visibleVScroll;

		/// <summary>
		/// While resizing, deltaX and deltaY hold the mouse position at the press and oldWidth and
		/// oldHeight the cell's size at the press. The new size is the old size plus the distance
		/// moved since the press.
		/// </summary>
		private bool resizing;
		private int deltaX;
		private int oldWidth;
		private int deltaY;
		private int oldHeight;
		/// <summary>
		/// True from a mouse press on a body cell until the next mouse release.
		/// </summary>
		private bool selecting;
		/// <summary>
		/// Holds the text set through Tekst. Only Modyfikuj copies it into cells.
		/// </summary>
		private string FTekst;
		protected System.Windows.Forms.HScrollBar hScrollBar;
		protected System.Windows.Forms.VScrollBar vScrollBar;
		#endregion

		#region Właściwości
		/// <summary>
		/// Setting it rebuilds every cell through Ustaw unless a rebuild is already running. After
		/// the rebuild, cells come back unselected unless Ustaw resets the selection, although
		/// poczSel and koncSel keep their values.
		/// </summary>
		[DescriptionAttribute("Ilość wszystkich kolumn w gridzie")]
		[DefaultValueAttribute(2)]
                
		[CategoryAttribute("Grid")]
		public virtual int ColCount
		{
			get
			{
				return colCount;
			}
			set 
			{
				colCount=value;
				if(!ustawianie) Ustaw();
			}
		}
		/// <summary>
		/// Applies to every non-header column and rebuilds the grid whether or not ustawianie is
		/// set.
		/// </summary>
		[DefaultValueAttribute(40)]
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Szerokość kolumn \"roboczych\"")]
		public int DefaultColWidth
		{
			get
			{
				return colsWidth;
			}
			set 
			{
				colsWidth=value;
				Ustaw();
			}
		}

		[DefaultValueAttribute(8)]
		[DescriptionAttribute("Ilość wszystkich wierszy w gridzie")]
		[CategoryAttribute("Grid")]
		public virtual int RowCount
		{
			get
			{
				return rowCount;
			}
			set
			{
				rowCount=value;
				if(!ustawianie) Ustaw();
			}
		}
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Wysokość wierszy \"roboczych\"")]
		
		public int DefaultRowHeight
		{
			get
			{
				return rowsHeight;
			}
			set 
			{
				rowsHeight=value;
				Ustaw();
			}
		}
		/// <summary>
		/// Changing it moves the boundary between header and body cells, which changes both cell
		/// types and scrolling behaviour, so the whole grid is rebuilt.
		/// </summary>
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Ilość kolumn nagłówkowych")]
		[DefaultValueAttribute(1)]
		public virtual int FixedColCount
		{
			get
			{
				return fixedColCount;
			}
			set
			{
				fixedColCount=value;
				if(!ustawianie) Ustaw();
			}
		}
		
		/// <summary>
		/// The extra Invalidate repaints at once with the new header widths.
		/// </summary>
		[CategoryAttribute("Grid")]
		[DefaultValueAttribute(80)]
		[DescriptionAttribute("Szerokość kolumn nagłówkowych")]
		public int FixedColsWidth
		{
			get
			{
				return fixedColsWidth;
			}
			set 
			{
				fixedColsWidth=value;
				if(!ustawianie)
				{
					Ustaw();
					Invalidate();
				}
			}
		}
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Ilość wierszy nagłówkowych")]
		[DefaultValueAttribute(1)]
		public virtual int FixedRowCount
		{
			get
			{
				return fixedRowCount;
			}
			set
			{
				fixedRowCount=value;
				if(!ustawianie) Ustaw();
			}
		}
		/// <summary>
		/// Rebuilds only once cells exist; unlike the count setters, it does not check ustawianie.
		/// </summary>
		[DescriptionAttribute("Wysokość wierszy nagłówkowych")]
		[CategoryAttribute("Grid")]
		
		public int FixedRowsHeight
		{
			get
			{
				return fixedRowsHeight;
			}
			set 
			{
				fixedRowsHeight=value;
				if(cells!=null)Ustaw();
			}
		}
		/// <summary>
		/// Applied to every cell, headers included, without a rebuild.
		/// </summary>
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Kolor linii siatki")]
		public Color KolorLinii
		{
			get
			{
				return kolorLinii;
			}
			set 
			{
				kolorLinii=value;
				if (cells!=null)
				{
					for(int col=0;col<colCount;col++)
						for(int row=0;row<rowCount;row++)
							this.cells[col,row].KolorLinii=kolorLinii;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Only the body block gets the colour; header cells keep their own colours.
		/// </summary>
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Kolor tła komórek")]
		public Color KolorTla
		{
			get
			{
				return kolorTla;
			}
			set 
			{
				kolorTla=value;
				if (cells!=null)
				{
					for(int col=this.fixedColCount;col<colCount;col++)
						for(int row=this.fixedRowCount;row<rowCount;row++)
							this.cells[col,row].KolorTla=kolorTla;
					Invalidate();
				}
			}
		}
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Font")]
		[CategoryAttribute("Grid")]
        public override System.Drawing.Font Font
        {
			get
			{
				return base.Font;
			}
			set 
			{
				base.Font=value;
				if (cells!=null)
				{
					for(int col=this.fixedColCount;col<colCount;col++)
						for(int row=this.fixedRowCount;row<rowCount;row++)
							this.cells[col,row].Font=this.Font;
					Invalidate();
				}
			}
		}
		[DescriptionAttribute("Kolor tekstu komórek")]
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		public Color KolorTekstu
		{
			get
			{
				return kolorTekstu;
			}
			set 
			{
				kolorTekstu=value;
				if (cells!=null)
				{
					for(int col=this.fixedColCount;col<colCount;col++)
						for(int row=this.fixedRowCount;row<rowCount;row++)
							this.cells[col,row].KolorTekstu=KolorTekstu;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Covers whole header rows across all columns, so corner cells get this font too, whereas
		/// Ustaw gives them the control Font.
		/// </summary>
		[DescriptionAttribute("Czcionka wierszy nagłówkowych")]
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		public Font FixedRowsFont
		{
			get
			{
				return fixedRowsFont;
			}
			set 
			{
				fixedRowsFont=value;
				if (cells!=null)
				{
					for(int col=0;col<colCount;col++)
						for(int row=0;row<fixedRowCount;row++)
							this.cells[col,row].Font=FixedRowsFont;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Covers whole header rows, corner cells included.
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Kolor tekstu wierszy nagłówkowych")]
		[CategoryAttribute("Grid")]
		public Color FixedRowsKolorTekstu
		{
			get
			{
				return fixedRowsKolorTekstu;
			}
			set 
			{
				fixedRowsKolorTekstu=value;
				if (cells!=null)
				{
					for(int col=0;col<colCount;col++)
						for(int row=0;row<fixedRowCount;row++)
							this.cells[col,row].KolorTekstu=fixedRowsKolorTekstu;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Covers header columns only below the header rows; corner cells keep their font.
		/// </summary>
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Czcionka kolumn nagłówkowych")]
		public Font FixedColsFont
		{
			get
			{
				return fixedColsFont;
			}
			set 
			{
				fixedColsFont=value;
				if (cells!=null)
				{
					for(int col=0;col<fixedColCount;col++)
						for(int row=fixedRowCount;row<rowCount;row++)
							this.cells[col,row].Font=fixedColsFont;
					Invalidate();
				}
			}
		}
		[DescriptionAttribute("Kolor tekstu kolumn nagłówkowych")]
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		public Color FixedColsKolorTekstu
		{
			get
			{
				return fixedColsKolorTekstu;
			}
			set 
			{
				fixedColsKolorTekstu=value;
				if (cells!=null)
				{
					for(int col=0;col<fixedColCount;col++)
						for(int row=fixedRowCount;row<rowCount;row++)
							this.cells[col,row].KolorTekstu=fixedColsKolorTekstu;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Covers whole header rows, corner cells included.
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Kolor tła wierszy nagłówkowych")]
		[CategoryAttribute("Grid")]
		public Color FixedRowsKolorTla
		{
			get
			{
				return fixedRowsKolorTla;
			}
			set 
			{
				fixedRowsKolorTla=value;
				if (cells!=null)
				{
					for(int col=0;col<colCount;col++)
						for(int row=0;row<fixedRowCount;row++)
							this.cells[col,row].KolorTla=FixedRowsKolorTla;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Covers header columns only below the header rows.
		/// </summary>
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Kolor tła kolumn nagłówkowych")]
		public Color FixedColsKolorTla
		{
			get
			{
				return fixedColsKolorTla;
			}
			set 
			{
				fixedColsKolorTla=value;
				if (cells!=null)
				{
					for(int col=0;col<fixedColCount;col++)
						for(int row=fixedRowCount;row<rowCount;row++)
							this.cells[col,row].KolorTla=fixedColsKolorTla;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Only body cells are updated.
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Wyrównanie tekstu w komórkach w poziomie")]
		[CategoryAttribute("Grid")]
		public HorizontalCellTextAlgin WyrownaniePoziome
		{
			get
			{
				return wyrownaniePoziome;
			}
			set 
			{
				wyrownaniePoziome=value;
				if (cells!=null)
				{
					for(int col=this.fixedColCount;col<colCount;col++)
						for(int row=this.fixedRowCount;row<rowCount;row++)
							this.cells[col,row].WyrownaniePoziome=wyrownaniePoziome;
					Invalidate();
				}
			}
		}
		[DescriptionAttribute("Wyrównanie tekstu w komórkach w pionie")]
		[CategoryAttribute("Grid")]
		[BrowsableAttribute(true)]
		public VerticalCellTextAlgin WyrownaniePionowe
		{
			get
			{
				return wyrownaniePionowe;
			}
			set 
			{
				wyrownaniePionowe=value;
				if (cells!=null)
				{
					for(int col=this.fixedColCount;col<colCount;col++)
						for(int row=this.fixedRowCount;row<rowCount;row++)
							this.cells[col,row].WyrownaniePionowe=wyrownaniePionowe;
					Invalidate();
					}
			}
		}
		/// <summary>
		/// Covers header rows across all columns, corner cells included.
		/// </summary>
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Wyrównanie tekstu w wierszach nagłówkowych w poziomie")]
		public HorizontalCellTextAlgin FixedRowsWyrownaniePoziome
		{
			get
			{
				return fixedRowsWyrownaniePoziome;
			}
			set 
			{
				fixedRowsWyrownaniePoziome=value;
				if (cells!=null)
				{
					for(int col=0;col<colCount;col++)
						for(int row=0;row<fixedRowCount;row++)
							this.cells[col,row].WyrownaniePoziome=fixedRowsWyrownaniePoziome;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// This loop starts at fixedColCount, so corner cells keep their earlier vertical alignment
		/// while the other header-row cells change.
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Wyrównanie tekstu w wierszach nagłówkowych w pionie")]
		[CategoryAttribute("Grid")]
		public VerticalCellTextAlgin FixedRowsWyrownaniePionowe
		{
			get
			{
				return fixedRowsWyrownaniePionowe;
			}
			set 
			{
				fixedRowsWyrownaniePionowe=value;
				if (cells!=null)
				{
					for(int col=this.fixedColCount;col<colCount;col++)
						for(int row=0;row<fixedRowCount;row++)
							this.cells[col,row].WyrownaniePionowe=fixedRowsWyrownaniePionowe;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Covers header columns only below the header rows.
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Wyrównanie tekstu w kolumnach nagłówkowych w poziomie")]
		[CategoryAttribute("Grid")]
		public HorizontalCellTextAlgin FixedColsWyrownaniePoziome
		{
			get
			{
				return fixedColsWyrownaniePoziome;
			}
			set 
			{
				fixedColsWyrownaniePoziome=value;
				if (cells!=null)
				{
					for(int col=0;col<fixedColCount;col++)
						for(int row=this.fixedRowCount;row<rowCount;row++)
							this.cells[col,row].WyrownaniePoziome=fixedColsWyrownaniePoziome;
					Invalidate();
				}
			}
		}
		[CategoryAttribute("Grid")]
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Wyrównanie tekstu w kolumnach nagłówkowych w pionie")]
		public VerticalCellTextAlgin FixedColsWyrownaniePionowe
		{
			get
			{
				return fixedColsWyrownaniePionowe;
			}
			set 
			{
				fixedColsWyrownaniePionowe=value;
				if (cells!=null)
				{
					for(int col=0;col<fixedColCount;col++)
						for(int row=this.fixedRowCount;row<rowCount;row++)
							this.cells[col,row].WyrownaniePionowe=fixedColsWyrownaniePionowe;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Stores the text only; it reaches cells when Modyfikuj runs. At design time it also
		/// repaints.
		/// </summary>
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		public string Tekst
		{
			
			get
			{
				return this.FTekst;
			}
			
			set
			{
				FTekst=value;
				if(this.DesignMode)Invalidate();
			}
		}

		/// <summary>
		/// When false, OnMouseMove does not set the split cursors over header cells, and without
		/// those cursors OnMouseDown starts no resize.
		/// </summary>
		[CategoryAttribute("Grid")]
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Jezeli true to można myszką zmieniać rozmiary wierszy i kolumn")]
	        public virtual bool AllowResize
		{
			get
			{
				return allowResize;
			}
			set 
			{
				allowResize=value;
			}
		}
		/// <summary>
		/// Read by UstawScrolle. When false, the bar stays hidden, but its Maximum is still set, so
		/// ScrollToCell and Scroll can still move the grid sideways.
		/// </summary>
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Jezeli false to poziomy pasek przewijania pozostaje niewidoczny")]
		[CategoryAttribute("Grid")]
		public bool HorizontalScroll
		{
			get
			{
				return visibleHScroll;
			}
			set
			{
				visibleHScroll=value;
			}
		}
		[DescriptionAttribute("Jezeli false to pionowy pasek przewijania pozostaje niewidoczny")]
		[BrowsableAttribute(true)]
		[CategoryAttribute("Grid")]
		public bool VericalScroll
		{
			get
			{
				return visibleVScroll;
			}
			set
			{
				visibleVScroll=value;
			}
		}
		/// <summary>
		/// Returns whichever end comes first, comparing columns and then rows. With poczSel (3,2)
		/// and koncSel (1,5) it returns (1,5). This is an end of the selection, not necessarily its
		/// top-left corner: with poczSel (1,5) and koncSel (3,2) it returns (1,5), the end with the
		/// larger row.
		/// </summary>
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Pierwsza komórka zaznaczenia")]
		[BrowsableAttribute(false)]
		public CellPoz PoczSel
		{
			get
			{
				if(this.poczSel.Col<this.koncSel.Col) return this.poczSel;
				else if(this.poczSel.Col>this.koncSel.Col)return this.koncSel;
				else if(this.poczSel.Row<this.koncSel.Row)return this.poczSel;
				else return this.koncSel;
			}
		}
		
		/// <summary>
		/// Returns the end that PoczSel does not return. With poczSel (1,5) and koncSel (3,2) it
		/// returns (3,2).
		/// </summary>
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Ostatnia komórka zaznaczenia")]
		[BrowsableAttribute(false)]
		public CellPoz KoncSel
		{
			get
			{
				if(this.poczSel.Col<this.koncSel.Col) return this.koncSel;
				else if(this.poczSel.Col>this.koncSel.Col)return this.poczSel;
				else if(this.poczSel.Row<this.koncSel.Row)return this.koncSel;
				else return this.poczSel;
				
			}
		}
		
		#endregion
		#region Zdarzenia

		/// <summary>Zdarzenie wywoływane w trakcie zaznaczania obszaru</summary>
		[DescriptionAttribute("Zdarzenie wywoływane w trakcie zaznaczania obszaru")]
		[CategoryAttribute("Grid")]
		public event EventHandler Selecting;
		/// <summary>Zdarzenie wywoływane po zanzaczeniu obszaru</summary>
		[CategoryAttribute("Grid")]
		[DescriptionAttribute("Zdarzenie wywoływane po zanzaczeniu obszaru")]
		public event EventHandler Selected;
		/// <summary>Zdarzenie wywoływane w trakcie przewijania paska poziomego</summary>
		[DescriptionAttribute("Zdarzenie wywoływane w trakcie przewijania paska poziomego")]
		[CategoryAttribute("Grid")]
		public event ScrollEventHandler HorizontalScrolling;
		/// <summary>Zdarzenie wywoływane w trakcie przewijania paska pionowego</summary>
		[DescriptionAttribute("Zdarzenie wywoływane w trakcie przewijania paska pionowego")]
		[CategoryAttribute("Grid")]
		public event ScrollEventHandler VerticalScrolling;

		/// <summary>
		/// Selecting is raised by UstawSelekcje and by a mouse press that starts a selection.
		/// </summary>
		protected virtual void OnSelecting(System.EventArgs e)
		{
			if(Selecting!=null)
				Selecting(this, e);
		}
		/// <summary>
		/// Selected is raised on every mouse release and on key releases that pass the test in
		/// OnKeyUp.
		/// </summary>
		protected virtual void OnSelected(System.EventArgs e)
		{
			if(Selected!=null)
				Selected(this, e);
		}
		/// <summary>
		/// Raised from the bars' ValueChanged handlers, so it fires for changes made in code as
		/// well as by the user.
		/// </summary>
		protected virtual void OnHorizontalScrolling(ScrollEventArgs e)
		{
			if(HorizontalScrolling!=null)
				HorizontalScrolling(this,e);
		}
		protected virtual void OnVerticalScrolling(ScrollEventArgs e)
		{
			if(VerticalScrolling!=null)
				VerticalScrolling(this,e);
		}
		#endregion
		/// <summary>
		/// Calls nest; painting resumes only after a matching EndUpdate for each call.
		/// </summary>
		public void BeginUpdate()
		{
			updateCount++;
		}
		/// <summary>
		/// Unbalanced calls never drive the count below zero. The final EndUpdate resets both bars
		/// to 0, with the cells, and recomputes the layout, so any scroll position is lost.
		/// </summary>
		public void EndUpdate()
		{
			if(updateCount>0)updateCount--;
			if(updateCount ==0)
			{
				int dx=this.hScrollBar.Value, dy=this.vScrollBar.Value;
				this.hScrollBar.Value=0;
				this.vScrollBar.Value=0;
				// Both values are already 0 here, so any clamping UstawScrolle does moves the
				// cells by nothing.
				UstawScrolle();
				// The cells move back by as much as the bars did.
				OdswiezPolozenie(dx,dy);
				Invalidate();
				
			}
		}
		/// <summary>
		/// While an update is open it returns at once, so a selection made then adds to the cells
		/// already marked.
		/// </summary>
		protected void CzyscSelekcje()
		{
			if(updateCount>0) return;
			 for (int col=0; col<this.ColCount;col++)
				for(int row=0; row<this.RowCount;row++)
					cells[col,row].Selected=false;
		}
		/// <summary>
		/// Marks every cell in the inclusive rectangle spanned by poczSel and koncSel, in whichever
		/// direction they lie. For example, poczSel (3,4) and koncSel (1,2) mark columns 1..3 and
		/// rows 2..4, nine cells. It does not clear old marks, so callers run CzyscSelekcje first.
		/// </summary>
		protected virtual void UstawSelekcje()
		{	
			if(this.poczSel.Col<=this.koncSel.Col)
			{
				for(int i=this.poczSel.Col;i<=this.koncSel.Col;i++)
				if(this.poczSel.Row<=this.koncSel.Row)
				{
					for(int j=this.poczSel.Row; j<=this.koncSel.Row;j++)
						cells[i,j].Selected=true;
				}
				else
				{
					for(int j=this.koncSel.Row; j<=this.poczSel.Row;j++)
						cells[i,j].Selected=true;
				}
			}
			else
			{
				for(int i=this.koncSel.Col;i<=this.poczSel.Col;i++)
					if(this.poczSel.Row<=this.koncSel.Row)
					{
						for(int j=this.poczSel.Row; j<=this.koncSel.Row;j++)
							cells[i,j].Selected=true;
					}
					else
					{
						for(int j=this.koncSel.Row; j<=this.poczSel.Row;j++)
							cells[i,j].Selected=true;
					}
			}
			this.OnSelecting(new EventArgs());
		}
		/// <summary>
		/// While true, the ColCount, RowCount, FixedColCount and FixedRowCount setters store their
		/// value without calling Ustaw. Ustaw sets it for the length of a rebuild.
		/// </summary>
		protected bool ustawianie=false;
		#endregion
		#region Obsługa myszki
		/// <summary>
		/// A linear scan, column by column, for the first cell whose Rect contains the point, with
		/// left and top edges inclusive and right and bottom edges exclusive. Headers are scanned
		/// before body cells in the same column or row, so where a scrolled body cell overlaps a
		/// header, the header is reported. If no cell contains the point, it returns false and
		/// leaves Col and Row as they were.
		/// </summary>
		protected bool MouseToCell(int X, int Y, ref int Col, ref int Row)
		{
			if(cells!=null)
				for(int col=0; col<this.colCount;col++)
					for(int row=0; row<this.rowCount;row++)
						if(cells[col,row]!=null)
						{
							if(	X>=cells[col,row].rect.X && 
								X<cells[col,row].rect.X+cells[col,row].rect.Width&& 
								Y>=cells[col,row].rect.Y&& 
								Y<cells[col,row].rect.Y+cells[col,row].rect.Height)
							{
								Col =col;
								Row = row;
								return true;
							}
						}
			return false;
		}

		/// <summary>
		/// The same scan as the overload above, but it returns the cell itself, or null when no
		/// cell contains the point.
		/// </summary>
		public Cell MouseToCell(int X, int Y)
		{
			if(cells!=null)
				for(int col=0; col<this.colCount;col++)
					for(int row=0; row<this.rowCount;row++)
						if(cells[col,row]!=null)
						{
							if(	X>=cells[col,row].rect.X && 
								X<cells[col,row].rect.X+cells[col,row].rect.Width&& 
								Y>=cells[col,row].rect.Y&& 
								Y<cells[col,row].rect.Y+cells[col,row].rect.Height)
							{
								return cells[col,row];
							}
						}
			return null;
		}
		
		/// <summary>
		/// A press on a body cell, when selection is allowed, starts a one-cell selection with
		/// either the left or the right button. Otherwise, a left press while OnMouseMove has set a
		/// split cursor starts a resize of that cell's row or column, recording the press point and
		/// the starting size.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			int col=0;
			int row=0;
			
			if(MouseToCell(e.X,e.Y,ref col,ref row))
			{
				if(row>=fixedRowCount&&col>= fixedColCount&&this.selectable)
				{
						
						selecting=true;
							
						if(e.Button==MouseButtons.Left)
						{
							CzyscSelekcje();
							cells[col,row].Selected=true;
							this.poczSel.Col=col;
							this.poczSel.Row=row;
							this.koncSel.Clone(this.poczSel);
							this.lastSelectedCell.Clone(this.poczSel);
							this.OnSelecting(new EventArgs());	
							Invalidate();	
						}
						if(e.Button==MouseButtons.Right)
						{
							CzyscSelekcje();
							cells[col,row].Selected=true;
							this.poczSel.Col=col;
							this.poczSel.Row=row;
							this.koncSel.Clone(this.poczSel);
							this.lastSelectedCell.Clone(this.poczSel);
							this.OnSelecting(new EventArgs());
							Invalidate();	
						}
				}
				else
					if(e.Button==MouseButtons.Left)
						if(this.Cursor==Cursors.HSplit)
				{
					// HSplit resizes the row, so the height and Y coordinate at the press are
					// recorded.
					resizing=true;
					this.lastSelectedCell.Col=col;
					this.lastSelectedCell.Row=row;
					deltaY=e.Y;
					oldHeight=cells[col,row].Rect.Height;
				}
						else if( this.Cursor==Cursors.VSplit)
						{
							resizing=true;
							this.lastSelectedCell.Col=col;
							this.lastSelectedCell.Row=row;
							deltaX=e.X;
							oldWidth=cells[col,row].Rect.Width;
						}
				
						
			}
			
			base.OnMouseDown(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Ends both modes. Selected is raised on every release, even when nothing was selected
			// or resized.
			if(resizing)resizing=false;
			if(selecting)selecting=false;
			base.OnMouseUp (e);
			this.OnSelected(e);
		}
		/// <summary>
		/// Acts only while the pointer is over a cell. It resizes, extends a selection, or, when
		/// hovering over a header, sets the cursor that tells OnMouseDown to resize.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			int col=0;
			int row=0;
			if(MouseToCell(e.X,e.Y,ref col,ref row))
			{
				CellPoz mouseMoveCellPoz = new CellPoz(col,row);
				if(resizing)
				{
					if(this.Cursor==Cursors.VSplit)
					{
						// The new width is oldWidth plus the distance moved. For example, with
						// oldWidth 40 and a press at x=100, x=125 gives 65. dx is the change from
						// the column's current width, so the columns to the right move only by
						// what changed since the last move. A size of 0 or less is ignored.
						if(oldWidth+(e.X-this.deltaX)>0)
						{
							// The columns to the right move by as much as the width changes.
							int dx=oldWidth+(e.X-this.deltaX)-this.cells[lastSelectedCell.Col,0].rect.Width;
							for(int x=0; x<rowCount;x++)
								this.cells[lastSelectedCell.Col,x].rect.Width=oldWidth+(e.X-this.deltaX);
							for(int c=lastSelectedCell.Col+1; c<colCount;c++)
								for(int x=0; x<rowCount;x++)
									this.cells[c,x].rect.X+=dx;
						}
					}
					else if (this.Cursor==Cursors.HSplit)
					{
						if(oldHeight+(e.Y-this.deltaY)>0)
							{
							// The same scheme as the width change above: the rows below shift by
							// the change in height since the last move.
							int dy=oldHeight+(e.Y-this.deltaY)-this.cells[0,lastSelectedCell.Row].rect.Height;
							for(int x=0; x<colCount;x++)
								this.cells[x,lastSelectedCell.Row].rect.Height=oldHeight+(e.Y-this.deltaY);
							for(int r=lastSelectedCell.Row+1; r<rowCount;r++)
								for(int x=0; x<colCount;x++)
									this.cells[x,r].rect.Y+=dy;
						}
					}
					
					
					// The grid's total size changed, so the bar maxima must follow.
					UstawScrolle();
					Invalidate();
				}
				else if (selecting)
				{
					this.Cursor = Cursors.Default; 
					if(mouseMoveCellPoz.Row>=fixedRowCount && mouseMoveCellPoz.Col>= fixedColCount)
					{
						this.Cursor = Cursors.Default; 
						// koncSel moves only when the pointer enters a different cell from
						// lastSelectedCell. A left drag extends the rectangle from the anchor, and
						// a right drag moves a one-cell selection.
						if(!mouseMoveCellPoz.Equals(this.lastSelectedCell))
							if(e.Button==MouseButtons.Left)
							{
						
								this.koncSel.Clone(mouseMoveCellPoz);
								this.lastSelectedCell.Clone(mouseMoveCellPoz);
								// With the mouse held, coordinates can lie past the control's
								// edges, and the view then scrolls to keep the newest cell
								// visible.
								if(e.X>this.Width)ScrollToCell(lastSelectedCell.Col,lastSelectedCell.Row);
								if(e.Y>this.Height)ScrollToCell(lastSelectedCell.Col,lastSelectedCell.Row);
							} 
							else if (e.Button==MouseButtons.Right)
							{
								this.poczSel.Clone(mouseMoveCellPoz);
								this.koncSel.Clone(mouseMoveCellPoz);
								this.lastSelectedCell.Clone(mouseMoveCellPoz);
							}
					
					}
					else 
					{
						// Over the headers near the left or top edge, the view scrolls back toward
						// lastSelectedCell. The thresholds come from GetDlugoscGrida and
						// GetWysokoscGrida.
						if(e.X<this.GetDlugoscGrida(0,fixedColCount))ScrollToCell(lastSelectedCell.Col,lastSelectedCell.Row);
						if(e.Y<GetWysokoscGrida(0,fixedRowCount-1))ScrollToCell(lastSelectedCell.Col,lastSelectedCell.Row);
					}
					// The marks are rebuilt from the two ends on every move.
					CzyscSelekcje();
					UstawSelekcje();
					Invalidate();
				}
				else if(mouseMoveCellPoz.Row<fixedRowCount || mouseMoveCellPoz.Col< fixedColCount)
				{
					if(allowResize)
					{
						if( e.X<cells[mouseMoveCellPoz.Col,mouseMoveCellPoz.Row].Rect.Right && e.X>cells[mouseMoveCellPoz.Col,mouseMoveCellPoz.Row].Rect.Right-5)this.Cursor=Cursors.VSplit;
						else if(e.Y<cells[mouseMoveCellPoz.Col,mouseMoveCellPoz.Row].Rect.Bottom && e.Y>cells[mouseMoveCellPoz.Col,mouseMoveCellPoz.Row].Rect.Bottom-5)this.Cursor=Cursors.HSplit;
						else this.Cursor = Cursors.Default; 
					}
				}
				else
					this.Cursor = Cursors.Default;
			}
			base.OnMouseMove (e);

		}
		#endregion
		#region Obsługa klawiatury
		/// <summary>
		/// Selected fires when the released key is Shift itself or Shift is not held. While
		/// extending with Shift and the arrow keys, it therefore fires once, on releasing Shift.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if(e.KeyCode==Keys.ShiftKey||!e.Shift)OnSelected(e);
			base.OnKeyUp (e);
		}
		/// <summary>
		/// Moves koncSel within the body. Arrows stop at the header boundary and at the last row or
		/// column: with one header row and 8 rows, Up stops at row 1 and Down at row 7. End and
		/// Home set the column, and Prior and Next set the row.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			int col=this.koncSel.Col;
			int row=this.koncSel.Row;
			switch (e.KeyCode.ToString())
			{
				case "Tab":
					Control c;
					// Focus moves to the next or previous control on the form. Both selection ends
					// stay as they are, because the test below keeps Tab from collapsing poczSel.
					if(e.Shift) c =this.ParentForm.GetNextControl(this,false);
					else c =this.ParentForm.GetNextControl(this,true);
					if(c!=null)
					{
						c.Focus();
						e.Handled=true;
					}
					break;
				case "Down":
					if(row<this.rowCount-1)this.koncSel.Row +=1;
					break;
				case "Up":
					if(row>this.fixedRowCount)this.koncSel.Row -=1;
					break;
				case "Right":
					if(col<this.colCount-1)this.koncSel.Col +=1;
					break;
				case "Left":
					if(col>this.fixedColCount)this.koncSel.Col -=1;
					break;
				case "End":
					this.koncSel.Col=this.colCount-1;
					break;
				case "Home":
					this.koncSel.Col=this.fixedColCount;
					break;
				case "Prior":
					this.koncSel.Row=this.fixedRowCount;
					break;
				case "Next":
					this.koncSel.Row=this.rowCount-1;
					break;

			}
			// These lines run for every key, including ones not handled above. Any key pressed
			// without Shift, other than Tab, collapses the selection to koncSel and scrolls it
			// into view.
			if(e.Shift==false&& e.KeyCode !=Keys.Tab)this.poczSel.Clone(this.koncSel);
			this.lastSelectedCell.Clone(this.koncSel);	
			ScrollToCell(lastSelectedCell.Col,lastSelectedCell.Row);			
			CzyscSelekcje();
			UstawSelekcje();
			Invalidate();
			
			base.OnKeyDown (e);
		}
		/// <summary>
		/// Returning true for every key lets the arrows and Tab reach OnKeyDown instead of being
		/// used for dialog navigation; Tab is handled there by hand.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			return true;
		}
		#endregion
		#region Scrolle i Skale
		/// <summary>
		/// Works in pixels: the maximum is the content size minus the visible size. A grid 600 wide
		/// in a 464-wide control with the 16-pixel vertical bar showing gives 600-448=152. Because
		/// LargeChange is 1, a user can drag a bar all the way to Maximum. The horizontal bar is
		/// settled first, so the vertical calculation already knows whether the horizontal bar is
		/// showing.
		/// </summary>
		private void UstawScrolle()
		{
			
			int vertWid=0;
			if(vScrollBar.Visible)vertWid=vScrollBar.Width;
			int maxScroll = (this.GetDlugoscGrida()) -(this.Width-vertWid);
			// If the position is past the new end, the cells are pulled back by the excess and the
			// value is lowered. A negative maximum clamps to 0.
			if(hScrollBar.Value>maxScroll)
			{
				if(maxScroll<0)maxScroll=0;
				this.OdswiezPolozenie(hScrollBar.Value-maxScroll,0);
				hScrollBar.Value = maxScroll;
			}
			if(GetDlugoscGrida()>this.Width-vertWid)
			{
				if(this.visibleHScroll)hScrollBar.Visible=true;
				else hScrollBar.Visible=false;
				hScrollBar.Maximum=maxScroll;
			}
			else hScrollBar.Visible =false;
			int horizHig=0;
			if(hScrollBar.Visible)horizHig =hScrollBar.Height;
			maxScroll = (this.GetWysokoscGrida()) -(this.Height-horizHig);
			if(vScrollBar.Value>maxScroll)
			{
				if(maxScroll<0)maxScroll=0;
				this.OdswiezPolozenie(0,vScrollBar.Value-maxScroll);
				vScrollBar.Value = maxScroll;
			}
			if(GetWysokoscGrida()>this.Height-horizHig)
			{
				if(this.visibleVScroll)vScrollBar.Visible=true;
				else vScrollBar.Visible=false;
		
				vScrollBar.Maximum=maxScroll;
			}
			else vScrollBar.Visible =false;
		}
		/// <summary>
		/// Moves both scroll bars by (x,y) pixels, clamping each to its Minimum..Maximum, then
		/// shifts the cells by the amount actually applied.
		/// </summary>
		protected void Scroll(int x,int y)
		{
			int staryX=hScrollBar.Value, staryY=vScrollBar.Value;
			// For example, with Value 100, Maximum 152 and x=80, the bar clamps to 152 and the
			// cells shift by 100-152=-52.
			if (hScrollBar.Value + x <= hScrollBar.Maximum && hScrollBar.Value + x >= hScrollBar.Minimum)
            {
                hScrollBar.Value += x;
            }
			else
			{
				if(hScrollBar.Value+x>hScrollBar.Maximum) hScrollBar.Value=hScrollBar.Maximum;
				else if(hScrollBar.Value+x<hScrollBar.Minimum) hScrollBar.Value=hScrollBar.Minimum;
			}
			if(vScrollBar.Value+y<=vScrollBar.Maximum && vScrollBar.Value+y>=vScrollBar.Minimum)
            {
                vScrollBar.Value+=y;
            }
			else
			{
				if(vScrollBar.Value+y>vScrollBar.Maximum) vScrollBar.Value=vScrollBar.Maximum;
				else if(vScrollBar.Value+y<vScrollBar.Minimum) vScrollBar.Value=vScrollBar.Minimum;
			}
			// komórki przesuwane o tyle, o ile przesunęły się paski (także po przycięciu do końca)
			OdswiezPolozenie(staryX-hScrollBar.Value,staryY-vScrollBar.Value);
		}
		/// <summary>
		/// Computes the scroll needed to bring the cell fully into view between the headers and the
		/// far edge. A 10-pixel margin is added, except when the target is the first body row or
		/// column. For example, with a visible height of 336 and a cell Bottom of 400,
		/// dy=400-336+10=74, which leaves the bottom at 326. The far-edge test runs second, so it
		/// overrides the near-edge result.
		/// </summary>
		protected void ScrollToCell(int col, int row)
		{
			int dx=0;
			int dy=0;
			int visibleHeig=0;
			int visibleWidth=0;
			

			int ostatniaKolumnaStala=0;
			int ostatniWierszStaly =0;

			if(hScrollBar.Visible==true)visibleHeig=this.Height-hScrollBar.Height;
			else visibleHeig=this.Height;
			if(vScrollBar.Visible==true)visibleWidth=this.Width-vScrollBar.Width;
			else visibleWidth=this.Width;
			// With no header columns or rows, column 0 or row 0 is used as the reference edge.
			if(this.FixedColCount>0)ostatniaKolumnaStala=this.FixedColCount-1;
			if(this.FixedRowCount>0) ostatniWierszStaly = this.FixedRowCount-1;
			
			if(this.cells[col,row].Rect.Top<this.cells[col,ostatniWierszStaly].Rect.Bottom)
				if(row== this.FixedRowCount) dy = this.cells[col,row].Rect.Top-this.cells[col,ostatniWierszStaly].Rect.Bottom;
				else dy = this.cells[col,row].Rect.Top-this.cells[col,ostatniWierszStaly].Rect.Bottom-10;
			if (cells[col,row].Rect.Bottom>visibleHeig)
					dy=cells[col,row].Rect.Bottom - visibleHeig+10;

			if(this.cells[col,row].Rect.Left<this.cells[ostatniaKolumnaStala,row].Rect.Right)
				if(col== this.FixedColCount) dx = this.cells[col,row].Rect.Left-this.cells[ostatniaKolumnaStala,row].Rect.Right;
				else dx = this.cells[col,row].Rect.Left-this.cells[ostatniaKolumnaStala,row].Rect.Right-10;
			if (cells[col,row].Rect.Right>visibleWidth)
				dx =cells[col,row].Rect.Right -visibleWidth+10;

			
			
			this.Scroll(dx,dy);
		}
		
		/// <summary>
		/// The bar raises Scroll before taking NewValue, so the difference from the current Value
		/// is the distance moved. Going from 30 to 50 shifts the cells by -20. Value changes made
		/// in code raise no Scroll, which is why Scroll, UstawScrolle and EndUpdate shift the cells
		/// themselves.
		/// </summary>
		private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			this.OdswiezPolozenie(this.hScrollBar.Value-e.NewValue,0);
			this.Invalidate();
		}

		private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			this.OdswiezPolozenie(0,this.vScrollBar.Value-e.NewValue);
			Invalidate();
		}
		/// <summary>
		/// Runs for every change of Value, whether made by the user or in code.
		/// </summary>
		private void hScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			ScrollEventArgs scrE = new ScrollEventArgs(hScrollBar.Value);
			this.OnHorizontalScrolling(scrE);
			Invalidate();
		}
		private void vScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			ScrollEventArgs scrE = new ScrollEventArgs(vScrollBar.Value);
			this.OnVerticalScrolling(scrE);
			Invalidate();
		}
		/// <summary>
		/// Adds the offsets to cell positions; a negative dx moves cells left, as when the bar
		/// moves right. Body cells move both ways, header-column cells only vertically, header-row
		/// cells only horizontally, and corner cells do not move. A bar moving from 0 to 30 calls
		/// this with -30.
		/// </summary>
		protected virtual void OdswiezPolozenie(int dx,int dy)
		{
			if(this.cells!=null)
				for(int col=0;col<colCount;col++)
					for(int row=0;row<rowCount;row++)
						if(col>=this.fixedColCount && row>=this.fixedRowCount)
						{							
							cells[col,row].rect.X+=dx;
							cells[col,row].rect.Y+=dy;
						}
						else if(col<this.fixedColCount && row>=this.fixedRowCount)cells[col,row].rect.Y+=dy;
						else if(col>=this.fixedColCount && row<this.fixedRowCount)cells[col,row].rect.X+=dx;
		}
		/// <summary>
		/// With both bounds at 0, and for rectangles of non-negative size, the test amounts to
		/// right edge &gt; 0, left edge &lt; Width, bottom &gt; 0 and top &lt; Height. For example,
		/// X=-50 with width 40 gives a right edge of -10, so the cell is not drawn.
		/// </summary>
		protected virtual bool Widoczny(Rectangle rect)
		{
			int vertWid=0;
			int horizHig =0;
			if(rect.X>vertWid || rect.X+rect.Width>vertWid)
				if(rect.Y>horizHig || rect.Y+rect.Height>horizHig)
					if(rect.X<this.Width || rect.X+rect.Width<this.Width)
						if(rect.Y<this.Height || rect.Y+rect.Height<this.Height)
							return true;
			return false;
		}
		/// <summary>
		/// Returns the pixel width from column start through column koniec, or 0 for a reversed or
		/// out-of-range range or when cells is null. When the range starts inside the header
		/// columns, the header part and the body part are measured separately, so scrolling does
		/// not change the result. With an 80-pixel header and three 40-pixel body columns scrolled
		/// by 30, the result is 80+(170-50)=200.
		/// </summary>
		protected int GetDlugoscGrida(int start, int koniec)
		{
			int ret=0;
			if(start<0 || start>=this.colCount || koniec <0||koniec >= this.colCount||koniec<start)
				{
				return 0;
				}
			else
			{
				if(cells!=null)if(this.FixedColCount >0&&start<this.FixedColCount)
				{
					ret+=cells[this.FixedColCount-1,0].rect.Right-cells[start,0].rect.Left;
					ret+=this.cells[koniec,0].rect.Right-this.cells[FixedColCount,0].rect.Left;
				}
				else 
					ret +=this.cells[koniec,0].rect.Right-cells[start,0].rect.Left;
				return ret;
			}
		}
		/// <summary>
		/// The whole grid's width, which UstawScrolle compares with the visible width.
		/// </summary>
		protected virtual int GetDlugoscGrida()
		{
			return GetDlugoscGrida(0,this.colCount-1);
		}
		/// <summary>
		/// Returns the pixel height from row start through row koniec, measured the same way as the
		/// widths: 0 for a bad range or null cells, and the header and body parts taken separately
		/// so that scrolling does not change the result.
		/// </summary>
		protected int GetWysokoscGrida(int start,int koniec)
		{
			int ret=0;
			if(start<0 || start>=this.rowCount || koniec <0||koniec >= this.rowCount||koniec<start)
			{
				return 0;
			}
			
			else
			{
				if(cells!=null)if (this.FixedRowCount>0&&start<FixedRowCount)
				{
					ret+=cells[0,FixedRowCount-1].rect.Bottom-cells[0,start].rect.Top;
					ret+=cells[0,koniec].rect.Bottom-cells[0,FixedRowCount].rect.Top;
				}
				else ret=cells[0,koniec].rect.Bottom-cells[0,start].rect.Top;
				
				
				return ret;
			}
		}
		/// <summary>
		/// The whole grid's height, which UstawScrolle compares with the visible height.
		/// </summary>
		protected virtual int GetWysokoscGrida()
		{
			return GetWysokoscGrida(0,this.rowCount-1);
		}
		#endregion
	}


}
