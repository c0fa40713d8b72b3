/*
 * Lays out a grid of day rows by quarter-hour columns. Row 0 is the header, column 0 holds each
 * day's DayHeaderCell, and columns 1 to 96 hold DateTimeCell slots of 15 minutes each. Setting
 * DataOd or DataDo rebuilds the whole cell array through Ustaw, which walks every cell row by row
 * while advancing a running time and pixel offsets. The DateTime indexer finds a slot by matching
 * a day header's date and then the slot's time. Od and Do turn the selection corners poczSel and
 * koncSel into a start time and an exclusive end time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
namespace GalleLio.Grids
{
	public class	KScheduleGrid	 : KGrid
	{
		/// <summary>
		/// The default range covers today-3 to today+4, which is eight days, so Ustaw builds
		/// RowCount 9 (one header row plus eight day rows).
		/// </summary>
		private DateTime dataOd = DateTime.Today.AddDays(-3);
		private DateTime dataDo=DateTime.Today.AddDays(4);
		public KScheduleGrid()
		{
			
			InitializeComponent();

			
		}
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
		private System.ComponentModel.IContainer components = null;
		
		#region properties
		
		public DateTimeCell this[DateTime time]  //29.04.2005
		{
			get
			{
				// The first index runs over quarter-hour columns up to 96, and the second, named
				// col here, stays below RowCount and walks the day rows. It starts at 1 because
				// row 0 holds the corner cell, which is not a DayHeaderCell.
				for(int col = 1;col<RowCount;col++)
				{
					if(time.Date==((DayHeaderCell)this[0,col]).Data.Date)
					{
						// The last slot starts at 23:45, and its Data.AddMinutes(15).TimeOfDay
						// wraps to 00:00, so the range test below could never match it. That slot
						// is returned directly instead.
						if(time.TimeOfDay>=new TimeSpan(23,45,00))
						{
							return (DateTimeCell)this[96,col];
						}

						// Column k starts at (k-1)*15 minutes. For example, 10:07 matches the slot
						// starting at 10:00, which is column 41.
						for(int row=1;row<96;row++)
						{
							if(time.TimeOfDay>=((DateTimeCell)this[row,col]).Data.TimeOfDay)
								if(time.TimeOfDay<((DateTimeCell)this[row,col]).Data.AddMinutes(15).TimeOfDay)
							{
								return (DateTimeCell)this[row,col];
							}
						}
					}
				}
				// Reached when no day row has the requested date, meaning the time lies outside
				// DataOd to DataDo.
				return null;
			}
			set
			{
				// Uses the same lookup as the getter, but stores value into the matching slot and
				// replaces the cell object held there.
				for(int col = 1;col<RowCount;col++)
				{
					if(time.Date==((DayHeaderCell)this[0,col]).Data.Date)
					{
						if(time.TimeOfDay>=new TimeSpan(23,45,00))
						{
							this[96,col]=value;
						}
						for(int row=1;row<96;row++)
						{
							if(time.TimeOfDay>=((DateTimeCell)this[row,col]).Data.TimeOfDay)
								if(time.TimeOfDay<((DateTimeCell)this[row,col]).Data.AddMinutes(15).TimeOfDay)
							{
								this[row,col]=value;
							}
						}
					}
				}
			}
		}


		//metoda przypisuje datê pocz¹tkow¹ dla grida 

		[CategoryAttribute("GalleLio - Daty")]
		public DateTime DataOd
		{
			get
			{
				// Returns the earlier of the two fields, so DataOd and DataDo stay ordered
				// whichever one was assigned first.
				if(dataDo>dataOd)
					return dataOd;
				else
					return dataDo;
			}
			set
			{
				dataOd = value;
				// ustawianie is true while Ustaw runs, so a date assigned during a rebuild does
				// not start a nested rebuild.
				if(!ustawianie)
				Ustaw();
			}
		}


		//metoda przypisuje datê koñcow¹ dla grida 
		[CategoryAttribute("GalleLio - Daty")]
		public DateTime DataDo
		{
			get
			{
				if(dataDo>dataOd)
					return dataDo;
				else
					return dataOd;
			}
			set
			{
				
				dataDo = value;
				if(!ustawianie)
					Ustaw();
			}
		}

		//metoda zwraca datê pocz¹tkow¹ zaznaczonego obszaru
		[Browsable(false),
		Description("Zwraca początkowy czas selekcji")]
		public DateTime Od
		{
			// When both corners lie inside the grid, returns the Data of whichever corner comes
			// first. Rows are compared first, and columns only when the rows tie. With no valid
			// selection it falls back to DataOd.
			get
			{
				//czy indeksy nie s¹ null'em
				if(	poczSel.Col>=0 
					&& poczSel.Col<ColCount 
					&& koncSel.Col>=0 
					&& koncSel.Col<ColCount 
					&& poczSel.Row>=0 
					&& poczSel.Row<RowCount 
					&& koncSel.Row>=0 
					&& koncSel.Row<RowCount  )
				{
					
					// Starts from whichever corner comes first, comparing rows and using columns
					// only on a tie.
					if(poczSel.Row<koncSel.Row)
					{
						// Example: poczSel at row 3, column 10 and koncSel at row 2, column 50
						// takes the row 2 branch and returns that slot's start time.
						return((DateTimeCell)cells[poczSel.Col,poczSel.Row] ).Data;
					}
					else if(poczSel.Row>koncSel.Row)
					{
						return((DateTimeCell)	cells[koncSel.Col,koncSel.Row] ).Data;
					}
					
					else if(poczSel.Col<koncSel.Col)
					{
						return((DateTimeCell)	 cells[poczSel.Col,poczSel.Row] ).Data;
					}
					
					else
					{
						return((DateTimeCell)	 cells[koncSel.Col,koncSel.Row] ).Data;
					}
					
				}
				else
				{
					return DataOd;
				}
			}
		}
		
		//metoda zwraca now¹ datê koñcow¹
		[Browsable(false),
		Description("Zwraca datę końcową zaznaczonego obszaru")
		]
		public DateTime Do
		{
			get
			{
				//czy indeksy nie s¹ null'em
				if(	poczSel.Col>=0 
					&& poczSel.Col<ColCount 
					&& koncSel.Col>=0 
					&& koncSel.Col<ColCount 
					&& poczSel.Row>=0 
					&& poczSel.Row<RowCount 
					&& koncSel.Row>=0 
					&& koncSel.Row<RowCount  )
				{
					
					// Picks the later corner. Adding 15 minutes makes the end exclusive, so a
					// selection ending on the 10:00 slot gives 10:15.
					if(poczSel.Row<koncSel.Row)
					{
						return((DateTimeCell)	cells[koncSel.Col,koncSel.Row] ).Data.AddMinutes(15);
					}
					else if(poczSel.Row>koncSel.Row)
					{
						return((DateTimeCell)	cells[poczSel.Col,poczSel.Row] ).Data.AddMinutes(15);
					}
					
					else if(poczSel.Col<koncSel.Col)
					{
						return((DateTimeCell)	cells[koncSel.Col,koncSel.Row] ).Data.AddMinutes(15);
					}
					
					else
					{
						return((DateTimeCell)	 cells[poczSel.Col,poczSel.Row] ).Data.AddMinutes(15);
					}
					
				}
				else
				{
					return DataDo;
				}
			}
		}


		/// <summary>
		/// Gets a value indicating whether KScheduleGrid columns can be resized.
		/// </summary>
		[Browsable(false)]
		public override bool AllowResize
		{
			// These overrides only hide the counts from the designer's property grid. The setters
			// inherited from KGrid stay usable, and InicjujWlasciwosci and Ustaw assign through
			// them.
			get	{return base.AllowResize;}
		}
		
		/// <summary>
		/// Gets the number of columns in the grid.
		/// </summary>
		[Browsable(false)]
		public override int ColCount
		{
			get {return base.ColCount;}
		}

		/// <summary>
		/// Gets the number of fixed columns in the KScheduleGrid.
		/// </summary>
			[Browsable(false)]	public override int FixedColCount
		{
			get {return base.FixedColCount;}
		}
		
		/// <summary>
		/// Gets the number of fixed rows in the KScheduleGrid.
		/// </summary>
		[Browsable(false)]
		public override int FixedRowCount
		{
			get	{return base.FixedRowCount;}
		}
		
		/// <summary>
		/// Gets the number of rows in the KScheduleGrid.
		/// </summary>
		[Browsable(false)]
		public override int RowCount
		{
			get {return base.RowCount;}
		}

		#endregion
		
		#region private methods

		protected  override void InicjujWlasciwosci()
		{
			base.InicjujWlasciwosci ();

			//29.04.05 Najmniejsza precyzja podzia³u to jeden dzieñ wiêc 96 wystarczy
			ColCount 			= 	97;
			RowCount 			= 	8;
			DefaultColWidth		= 	7;
			DefaultRowHeight	=	20;
			FixedRowsHeight		=	20;
			FixedColCount		=	1;
			AllowResize			=	false;
		}

		protected override void Ustaw()
		{
			// The flag is cleared at the end whether or not the range check passes.
			ustawianie = true;

			int dx = 0;
			int dy = 0;
			
			DateTime time = DataOd.Date;
			
			TimeSpan timeSpan;
			
			// Only whole days count. From today-3 to today+4 gives Days = 7, so RowCount becomes
			// 9, which covers both end days inclusively.
			timeSpan = DataDo.Date-DataOd.Date;
			//walidacja dat i pozosta³ych ustawieñ
			if(timeSpan.Days>=0)
			{
				//W jednym rzêdzie bêdzie 96 kwadransów czyli 24 godziny w dniu
				
				RowCount = timeSpan.Days+2;
				
				// Every rebuild starts from a fresh array, so each helper below creates its own
				// cell object.
				cells = new Cell[ColCount,RowCount ];
				
				for(int row = 0;row<RowCount;row++)
				{
					for(int col=0;col<ColCount;col++)
					{
						if( col>=FixedColCount 
							&& row >= FixedRowCount)
						{
							
							UstawKomorke(time, col, row, dx, dy);
							
							// After the 96 slots of a row, time has advanced exactly 24 hours. The
							// next row's header cell therefore receives the next day's midnight.
							time=time.AddMinutes(15);
							dx += cells[col,row].Rect.Width;
						}
						else if(	col<FixedColCount 
									&& row >= FixedRowCount )
						{
							// The header column is visited before the slots of its row, so it
							// receives the row's midnight. The indexer later matches dates against
							// this value.
							UstawKolumneNaglowkowa(time, col, row, dx, dy);
							dx += cells[col,row].Rect.Width;
						}
						else if(	col>=FixedColCount 
									&& row < FixedRowCount )
						{
							// Header-row cells advance the offset by DefaultColWidth, so their x
							// positions line up with the slot columns below.
							UstawWierszNaglowkowy(col, row, dx);
							dx += DefaultColWidth;
						}
						else
						{
							UstawRog(  col,  row,  dx,  dy)
								;
							dx +=cells[col,row].Rect.Width;
						}
						cells[col,row].Grid = this;
					}
					dx = 0;
					// Row height is taken from the row's column-0 cell: FixedRowsHeight for the
					// header and day-header cells.
					dy +=cells[0,row].Rect.Height;
				}
				
				
				// Replaces cells[1,0] with a single TimeBarHeaderCell that starts after the header
				// column and spans all 96 slots (7 × 96 = 672 pixels by default).
				this.UstawWierszNaglowkowy();
				
				// On the first build only, selects the first data cell and copies that position
				// into koncSel and lastSelectedCell, so Od and Do have a valid selection.
				if(poczSel.Row == -1) 
				{
					poczSel.Row = FixedColCount;
					poczSel.Col = FixedRowCount;
					koncSel.Clone(poczSel);
					lastSelectedCell.Clone(poczSel);
					cells[FixedColCount, FixedRowCount].Selected = true;
					UstawSelekcje();
				}
				
				Invalidate();
			}
			ustawianie = false;
		}	

		/// <summary>
		/// Positions one slot at (x, y), copies the grid's colors, font and alignment, and stores
		/// the slot's start time. Selection is cleared unless the column-0 branch below applies.
		/// </summary>
		private void UstawKomorke(DateTime time, int col, int row, int x, int y)
		{
			if(cells[col,row] == null)
				cells[col,row] = new DateTimeCell();
			
			((DateTimeCell)cells[col,row]).rect.X = x;
			((DateTimeCell)cells[col,row]).rect.Y = y;
			((DateTimeCell)cells[col,row]).rect.Height = DefaultRowHeight;
			((DateTimeCell)cells[col,row]).rect.Width = DefaultColWidth;
			((DateTimeCell)cells[col,row]).KolorLinii = KolorLinii;
			((DateTimeCell)cells[col,row]).Font = Font;
			((DateTimeCell)cells[col,row]).FontDat = Font;
			((DateTimeCell)cells[col,row]).WyrownaniePionowe = WyrownaniePionowe;
			((DateTimeCell)cells[col,row]).WyrownaniePoziome = WyrownaniePoziome;
			((DateTimeCell)cells[col,row]).KolorTekstu =KolorTekstu ;
			((DateTimeCell)cells[col,row]).KolorDat =KolorTekstu ;
			((DateTimeCell)cells[col,row]).KolorTla = KolorTla;
			((DateTimeCell)cells[col,row]).Selected = false;
			((DateTimeCell)cells[col,row]).Data = time;
			((DateTimeCell)cells[col,row]).ShowDate = false;
			
			if(poczSel.Row == -1 && col == 0)
			{
				poczSel.Col = 0;
				poczSel.Row = 1;
				koncSel.Col = 0;
				koncSel.Row = 1;
				((DateTimeCell)cells[col,row] ).Selected = true;
				
			}
			((DateTimeCell)cells[col,row]).Grid = this;
		}
		//29.04.05 Poszerzae Wiersz nag³ówkowy z datami
		private void UstawWierszNaglowkowy()
		{
			
			cells[1,0] = new TimeBarHeaderCell();
			cells[1,0].Selected = false;
			cells[1,0].KolorLinii = KolorLinii;
			Rectangle r = new Rectangle(FixedColsWidth,0,DefaultColWidth*96,FixedRowsHeight);
			cells[1,0].Rect =r;
			cells[1,0].KolorTla =FixedRowsKolorTla ;
			cells[1,0].KolorTekstu =FixedRowsKolorTekstu;
			cells[1,0].Font =FixedRowsFont  ;
			cells[1,0].WyrownaniePionowe = FixedRowsWyrownaniePionowe;
			cells[1,0].WyrownaniePoziome=FixedRowsWyrownaniePoziome  ;
			cells[1,0].Grid=this;
		}

		private void UstawWierszNaglowkowy(int col, int row, int x)
		{
			if(cells[col,row] == null) cells[col,row] = new Cell();
			
			// przypisz rektangle
			Rectangle r = new Rectangle(x,0,DefaultColWidth,FixedRowsHeight);
			cells[col,row].Rect =r;

			//dodane
            
			cells[col,row].KolorTla =FixedRowsKolorTla ;
			cells[col,row].KolorTekstu =FixedRowsKolorTekstu;
			cells[col,row].Font =FixedRowsFont  ;
			cells[col,row].WyrownaniePionowe = FixedRowsWyrownaniePionowe;
			cells[col,row].WyrownaniePoziome=FixedRowsWyrownaniePoziome ;
			cells[col,row].Grid=this;
			
			
			
		}

		//29.04.05 Poszerzae Kolumna nag³ówkowa z tekstem

		private void UstawKolumneNaglowkowa(DateTime data, int col, int row, int x, int y)
		{
			// The day header takes the width of the header column and the height of the header
			// row, and its Data holds the row's date at midnight.
			if(cells[col,row] == null) cells[col,row] = new DayHeaderCell();
			cells[col,row].Grid=this;
			
			// przypisz rektangle
			Rectangle r = new Rectangle(x,y,FixedColsWidth,FixedRowsHeight);
			cells[col,row].Rect =r;
			
			//dodane
			cells[col,row].KolorLinii  =KolorLinii  ;
			cells[col,row].KolorTla =FixedRowsKolorTla ;
			cells[col,row].KolorTekstu =KolorTekstu ;
			cells[col,row].Font =Font;
			cells[col,row].WyrownaniePionowe =WyrownaniePionowe ;
			cells[col,row].WyrownaniePoziome=WyrownaniePoziome  ;
			((DayHeaderCell)cells[col,row]).Data = data;
		}

		//29.04.05 Poszerzae Narozniki  nag³ówkowe w komórkach ustalonych
		private void UstawRog(int col, int row, int x, int y)
		{
			// The corner cell at column 0 of the header row carries only styling and has no date.
			if(cells[col,row] == null) cells[col,row] = new Cell();
			cells[col,row].Grid=this;
			
			// przypisz rektangle
			Rectangle r = new Rectangle(x,y,FixedColsWidth,FixedRowsHeight);
			cells[col,row].Rect =r;
			
			//dodane
			cells[col,row].KolorLinii  =KolorLinii  ;
			cells[col,row].KolorTla =FixedRowsKolorTla ;
			cells[col,row].KolorTekstu =KolorTekstu ;
			cells[col,row].Font =Font;
			cells[col,row].WyrownaniePionowe =WyrownaniePionowe ;
			cells[col,row].WyrownaniePoziome=WyrownaniePoziome  ;
		
		}



		#endregion
		
	
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			hScrollBar.Name = "hScrollBar";
			vScrollBar.Name = "vScrollBar";
			// 
			// KScheduleGrid
			//
			Name			=	"KScheduleGrid";
			Size			=	new System.Drawing.Size(464, 568);
		}
		#endregion
	}
}
