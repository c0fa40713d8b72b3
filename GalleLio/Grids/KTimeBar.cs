using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalleLio.Grids
{
	/// <summary>
	/// Kontrolka uk³adu czasu, zawiera komórki DateTimeCell
	/// </summary>
	/// <remarks> 
	///	Klaska jest przydatna do wy¶wietlania dat w wybranym formacie.
	///	</remarks>
	[ToolboxBitmap(typeof(Icons), "Icons.KTimeBar.bmp")]
	public class KTimeBar : KGrid
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components  = null;
		
		public KTimeBar()  :  base()
		{
			InitializeComponent();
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

		#region private methods

		/// <summary>
		/// Procedura inicjalizuje podstawowe w³asnoœci kontrolki
		///</summary>
		protected  override void InicjujWlasciwosci()
		{
			base.InicjujWlasciwosci();

			// One row of 96 quarter-hour columns for a single day, with no fixed column.
			ColCount			=	24*(60/15);
			// Row 0 is the hour scale and row 1 holds the slots. The indexer and Od/Do scan rows
			// from 1.
			RowCount			=	2;
			DefaultColWidth		=	7;
			DefaultRowHeight	=	20;
			FixedRowsHeight		=	20;
			FixedColCount		=	0;
			AllowResize			=	false;
		}
		
		/// <summary>
		/// Procedura ustawia dodatkowe w³asnoœci kontrolki
		///</summary>
		protected override void Ustaw()
		{
			int dx = 0;
			int dy = 0;
			
			cells = new Cell[ColCount,RowCount];
			
			// Slots start at midnight of Data, whatever its time part.
			DateTime time = new DateTime(date.Year, date.Month, date.Day, 0,0,0,0);
			
			for(int row = 0;row<RowCount;row++)
			{
				for(int col=0;col<ColCount;col++)
				{
					// Header cells take no x position. Only slot cells advance dx.
					if(row == 0)
					{
						// Ustaw nag³ówek
						UstawNaglowek(col, 0);
					}
					else
					{
						UstawKomorke(time, col, row, dx, dy);
						
						time=time.AddMinutes(15);
						dx += cells[col,row].Rect.Width;					
					}
				}
				dy +=cells[0,row].Rect.Height;
				dx = 0;
			}
			
			// With no selection, selects the quarter holding the current time. The Od/Do setters
			// match only slots with the same date as now.
			if(poczSel.Row < 0)
			{
				Od =DateTime.Now;
				Do =DateTime.Now;
			}
			else
			{
				this.UstawSelekcje();
			}
		}
		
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
			
			// The first slot built with no selection becomes the selection: row 1, column 0, the
			// midnight slot.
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
		
		
		/// <summary>
		/// Procedura ustawia w³asnoœci komórki wiersza nag³ówkowego
		/// </summary>
		private void UstawNaglowek(int col, int row)
		{
			if(col == 0)
			{
				// przypisz przyrz¹d
				if(cells[col,row] == null) cells[col,row] = new Naglowek();
				cells[col,row].Selected = false;
				cells[col,row].KolorLinii = KolorLinii;
				Rectangle r;
				
				// Column 0 of the header spans all slots, e.g. 7*96 = 672 px, and draws the whole
				// hour scale. The other header cells are covered by it.
				r = new Rectangle(0,0,DefaultColWidth*ColCount,FixedRowsHeight);
				cells[col,row].Rect = r;

				cells[col,row].KolorTla = FixedRowsKolorTla;

				cells[col,row].KolorTekstu = FixedRowsKolorTekstu;
				cells[col,row].Font = FixedRowsFont;
				cells[col,row].WyrownaniePionowe = this.FixedRowsWyrownaniePionowe;
				cells[col,row].WyrownaniePoziome = this.FixedRowsWyrownaniePoziome;
			}
			else
			{
				// przypisz przyrz¹d
				if(cells[col,row] == null) cells[col,row] = new Cell();
	
				// przypisz rektangle
				Rectangle r = new Rectangle(0,0,DefaultColWidth,FixedRowsHeight);
				cells[col,row].Rect = r;

				//dodane
				cells[col,row].KolorTla = FixedRowsKolorTla;
				cells[col,row].KolorTekstu = FixedRowsKolorTekstu;
				cells[col,row].Font = FixedRowsFont;
				cells[col,row].WyrownaniePionowe = FixedRowsWyrownaniePionowe;
				cells[col,row].WyrownaniePoziome = FixedRowsWyrownaniePoziome;
			}
			cells[col,row].Grid = this;
		}
		#endregion		

		#region Element nag³ówkowy
		/// <summary>
		/// Komórka reprezentuj¹ca nag³ówek.
		/// </summary>
		class Naglowek :  Cell
		{
			public Naglowek()  :  base()
			{}
			
			
			/// <summary>
			/// Procedura rysuje nagłówek z podziałką godzinową.
			/// </summary>
			protected override void OnOdrysuj(PaintEventArgs e)
			{
				int x = rect.X;
				
				SolidBrush sb = new SolidBrush(kolorTla);
				Pen pen = new Pen(kolorLinii);
				StringFormat sf = new StringFormat();

				// rysuj ma³y prostok¹t
				e.Graphics.FillRectangle(sb, rect);
				e.Graphics.DrawRectangle(pen, rect);
				pen.Color = Color.Black;
				sb.Color = kolorTekstu;
				
				// One hour per 24th of the width; integer division, so 672 px gives 28 px, four
				// 7-px slots per hour.
				int xi = rect.Width/24;
				int yFrom = rect.Bottom-8;
				// Ticks are 8 px high from the bottom; labels sit one font height plus 2 px above
				// it.
				int yGodzin = rect.Bottom - Font.Height -2;
				
				
				for(int hour = 0;hour<24;hour++)
				{
					e.Graphics.DrawLine(pen, x, yFrom, x, rect.Bottom);
					
					e.Graphics.DrawString(hour.ToString(), Font, sb, x, yGodzin);
					
					x += xi;
				}
			}
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

		#region properties

		// Odnoœnik do komórki - zwraca cell w miejscu DateTime
		public new DateTimeCell this[DateTime time]  //29.04.2005
		{
			get
			{
				// Unlike the schedule grid, this compares full DateTime values, so the date part
				// must match the row as well.
				for(int row=1;row<RowCount;row++)
				{
					if(time.Date==((DateTimeCell)this[0,row]).Data.Date)
					{
						for(int col=0;col<ColCount;col++)
						{
							if(time>=((DateTimeCell)this[col,row]).Data)
								if(time<((DateTimeCell)this[col,row]).Data.AddMinutes(15))
							{
								return (DateTimeCell)this[col,row];
							}
						}
					}
				}
				return null;
			}
			set
			{
				for(int row=1;row<RowCount;row++)
				{
					if(time.Date==((DateTimeCell)this[0,row]).Data.Date)
					{
						for(int col=0;col<ColCount;col++)
						{
							if(time>=((DateTimeCell)this[col,row]).Data)
								if(time<((DateTimeCell)this[col,row]).Data.AddMinutes(15))
							{
								this[col,row]=value;
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Gets a value indicating whether KScheduleGrid columns can be resized.
		/// </summary>
		[Browsable(false)]
		public override bool AllowResize
		{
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
		[Browsable(false)]
		public override int FixedColCount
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
		[Browsable(true)]
		public override int RowCount
		{
			get {return base.RowCount;}
			set {base.RowCount = value;}
		}

		private DateTime date = DateTime.Today;

		[		
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("DateTime")	
		]
		public DateTime Data
		{
			get {return date;}
			set
			{
				// Re-dates the existing slots before the new value is stored; setting the same
				// date does nothing to them.
				if(date != value)
					PoprawDaty(value);

				date = value;
			}
		}

		//metoda zwraca pocz¹tkow¹ now¹ datê
		[Browsable(false),
		Description("Zwraca początkowy czas selekcji"),
		]
		public DateTime Od
		{
			get
			{
				//czy indeksy nie s¹ null'em
				if(	poczSel.Col >= 0 
					&& poczSel.Col < ColCount 
					&& poczSel.Row >= 0 
					&& poczSel.Row < RowCount )
				{
					CellPoz od = Odwrotnie ? koncSel : poczSel;
					return((DateTimeCell)cells[od.Col,od.Row] ).Data;
				}
				else
				{
					return DateTime.MinValue;
				}
			}
			set
			{
				// Ignored while an update is in progress.
				if(updateCount > 0)
				{
					return;
				}

				for(int row=1;row<RowCount;row++)
				{
					if(value.Date==((DateTimeCell)this[0,row]).Data.Date)
					{
						for(int col=0;col<ColCount;col++)
						{
							// The start matches a slot as [start, start+15). Only poczSel changes,
							// and koncSel keeps its old cell.
							if(value.TimeOfDay>=((DateTimeCell)this[col,row]).Data.TimeOfDay)
								if(value.TimeOfDay<((DateTimeCell)this[col,row]).Data.TimeOfDay.Add(TimeSpan.FromMinutes(15)) )
							{
								CzyscSelekcje();
								poczSel.Row = row;
								poczSel.Col = col;
								UstawSelekcje();
								Invalidate();
							}
						}
					}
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
				if(	koncSel.Col >= 0 
					&& koncSel.Col < ColCount 
					&& koncSel.Row >= 0 
					&& koncSel.Row < RowCount)
				{
					CellPoz @do = Odwrotnie ? poczSel : koncSel;
					return((DateTimeCell)cells[@do.Col,@do.Row] ).Data.AddMinutes(15);
				}
				else
				{
					return DateTime.MinValue;
				}
			}
			set
			{
				if(updateCount > 0)
				{
					return;
				}

				for(int row=1;row<RowCount;row++)
				{
					if(value.Date==((DateTimeCell)this[0,row]).Data.Date)
					{
						for(int col=0;col<ColCount;col++)
						{
							// The end matches a slot as (start, start+15], so Do = 10:15 picks the
							// 10:00 slot and reads back as 10:15.
							if(value.TimeOfDay>((DateTimeCell)this[col,row]).Data.TimeOfDay)
								if(value.TimeOfDay<=((DateTimeCell)this[col,row]).Data.TimeOfDay.Add(TimeSpan.FromMinutes(15)))
							{
								CzyscSelekcje();
								koncSel.Row = row;
								koncSel.Col = col;
								UstawSelekcje();
								Invalidate();
							}
						}
					}
				}
			}
		}

		#endregion

		#region methods

		// The anchor poczSel lies after the moving end koncSel: dragged or Shift+arrowed leftwards.
		private bool Odwrotnie
		{
			get {return poczSel.Row > koncSel.Row || poczSel.Row == koncSel.Row && poczSel.Col > koncSel.Col;}
		}

		public void CofnijSelekcje()
		{
			CzyscSelekcje();
		}

		#endregion

		protected override void OnResize(EventArgs e)
		{
			if(cells != null)
			{
				Rectangle r;;
				int dx = cells[0,0].Rect.X;
				int dy = cells[0,0].Rect.Y;
				
				for(int row = 0;row<RowCount;row++)
				{
					dx = cells[0,row].Rect.X;
					
					for(int col=0;col<ColCount;col++)
					{
						// Rozmiar komórki
						r = cells[col,row].Rect;
						// Integer division: Width 700 over 96 columns gives 7 px each, and the
						// remainder stays unused.
						r.Width = Width/ColCount;
						// Pozycja komórki
						r.X = dx;
						
						// Rozmiar komórki
						r.Height = Height/RowCount;
						// Pozycja komórki
						r.Y = dy;
						
						// Zastosuj
						cells[col,row].Rect = r;
						
						// U³o¿ nastêpn¹ komórkê na X
						dx += Width/ColCount;
					}
					// U³o¿ nastêpn¹ kolumnê na Y
					dy += Height/RowCount;
				}
				
				// Rozci¹gnij do ko³ca komórkê nag³ówka
				r = cells[0,0].Rect;
				// The header is stretched to exactly the slot total, 7*96 = 672 for the example
				// above, not to Width.
				r.Width = Width/ColCount*ColCount;
				cells[0,0].Rect = r;
			}
			
			base.OnResize(e);
		}

		private void PoprawDaty(DateTime nowaData)
		{
			// Row n gets the new date plus n-1 days, and each slot keeps its hour, minute and
			// second.
			for(int row=1;row<RowCount;row++)
			{
				for(int col=0;col<ColCount;col++)
				{
					// stara = nowa data, stara godzina
					((DateTimeCell)this[col,row]).Data = new DateTime(nowaData.AddDays(row-1).Year, nowaData.AddDays(row-1).Month, nowaData.AddDays(row-1).Day, 
						((DateTimeCell)this[col,row]).Data.Hour,
						((DateTimeCell)this[col,row]).Data.Minute,
						((DateTimeCell)this[col,row]).Data.Second);
				}
			}
		}
		protected override void UstawSelekcje()
		{
			// Locals named as the fields, so the loops run from the earlier end to the later one.
			CellPoz poczSel = Odwrotnie ? this.koncSel : this.poczSel, koncSel = Odwrotnie ? this.poczSel : this.koncSel;
			if(poczSel.Row == koncSel.Row)
			{
				for(int col = poczSel.Col;col<=koncSel.Col;col++)
				{
					cells[col,poczSel.Row].Selected = true;
				}
			}
			else
			{
				// Spanning rows: the tail of the first row, whole middle rows and the head of the
				// last row.
				for(int row = poczSel.Row;row <= koncSel.Row;row++)
				{
					if(row == poczSel.Row)
					{
						for(int col = poczSel.Col;col < ColCount;col++)
						{
							cells[col,row].Selected = true;
						}
					}
					else if(row == koncSel.Row)
					{
						for(int col = 0;col <= koncSel.Col;col++)
						{
							cells[col,row].Selected = true;
						}
					}
					else
					{
						for(int col = 0;col < ColCount;col++)
						{
							cells[col,row].Selected = true;
						}
					}
				}
			}
			// Raised after every selection rebuild, including one made from the Od/Do setters.
			OnSelecting(new EventArgs());
		}
	}
}
