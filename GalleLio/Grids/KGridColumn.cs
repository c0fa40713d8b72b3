/*
 * Paints grid cells with GDI+. Cell fills a background, draws a border and writes aligned text
 * inside rect. Its subclasses override OnOdrysuj to draw a day number above the text, an hour
 * ruler, or a date with a weekday name. Callers go through Odrysuj, which dispatches to the
 * override, and selected cells use system highlight colours when the owning grid has focus.
 */
using System;
using System.Drawing;
using GalleLio.Grids;


namespace GalleLio.Grids
{
	/// <summary>
	/// Podstawowa komórka wyœwietlaj¹ca tekst
	/// </summary>
	public class Cell
	{	
		#region Zmienne wewnetrzne
			/// <summary>
			/// The cell's bounds on the paint surface; internal, so code in this assembly can set
			/// it without going through Rect.
			/// </summary>
			internal Rectangle rect;				
		#endregion
		#region zmienne prywatne
			protected KGrid grid;
			protected Color kolorLinii;
			protected Color kolorTla;
			protected Color kolorTekstu;
			protected HorizontalCellTextAlgin wyrownaniePoziome;
			protected VerticalCellTextAlgin wyrownaniePionowe;
			protected Font font;
			protected string tekst;
			protected bool selected;
			protected object obiekt;
		#endregion
		#region konstruktory

		public Cell(){}
		#endregion
		#region metody
			/// <summary>
			/// A selected cell is filled with Highlight when the grid is focused, and with Control
			/// when it is not focused and the grid does not hide selection. Otherwise it keeps
			/// kolorTla, so with no grid set a selected cell looks unselected.
			/// </summary>
			protected virtual void OnOdrysuj(System.Windows.Forms.PaintEventArgs e)
			{
                // ustawienie parametrów dla komórki 
				SolidBrush brush = new SolidBrush(kolorTla);
				Pen pen = new Pen(kolorLinii);
				StringFormat stringFormat=new StringFormat();

				if(selected)
				{
					if(grid!=null && grid.Focused)
						brush.Color = SystemColors.Highlight;
					else if(grid!=null && !grid.HideSelection)
						brush.Color = SystemColors.Control;
				}
                // zamalowanie kolorem komórki
				e.Graphics.FillRectangle(brush, rect);
                //narysowanie lini wkolor
				e.Graphics.DrawRectangle(pen, rect);
                //wybara inny kolor, w zasadzie czarny
				brush.Color = kolorTekstu;
				if(selected && grid!=null && grid.Focused)
				   brush.Color = SystemColors.HighlightText;
				//Orientacja poziona
				switch(this.wyrownaniePoziome.ToString())
				{
					// Alignment is chosen by the enum member's name; any other name leaves the
					// StringFormat default, Near. Vertical alignment below works the same way.
					case "Left" :
						stringFormat.Alignment = StringAlignment.Near; break;
					case "Center":
						stringFormat.Alignment = StringAlignment.Center; break;
					case "Right":
						stringFormat.Alignment = StringAlignment.Far; break;
				}
				//Orientacja  pionowa
				switch(this.wyrownaniePionowe.ToString())
				{
					case "Top":
						stringFormat.LineAlignment = StringAlignment.Near; break;
					case "Center":
						stringFormat.LineAlignment = StringAlignment.Center; break;
					case "Bottom":
						stringFormat.LineAlignment = StringAlignment.Far; break;
				}

                //  usalwia za³amananie lini 
				e.Graphics.DrawString(tekst, font, brush, rect, stringFormat);
			}
		
			/// <summary>
			/// The entry point for painting; subclasses change the drawing by overriding OnOdrysuj,
			/// not this method.
			/// </summary>
			internal void Odrysuj(System.Windows.Forms.PaintEventArgs e)
			{
				OnOdrysuj(e);
			}

		#endregion
		#region akcesory
		public Color KolorLinii
		{
			get {return kolorLinii;}
			set {kolorLinii = value;}
		}
		public Color KolorTla
		{
			get {return kolorTla;}
			set {kolorTla=value;}
		}	
		
		public Color KolorTekstu
		{
			get {return kolorTekstu;}
			set {kolorTekstu=value;}
		}
		public string Tekst
		{
			get {return tekst;}
			set {tekst=value;}
		}
		public bool Selected
		{
			get {return selected;}
			set {selected=value;}
		}
		public Rectangle Rect
		{
			get {return rect;}
			set {rect = value;}
		}
		public HorizontalCellTextAlgin WyrownaniePoziome
		{
			get{return wyrownaniePoziome;}
			set{wyrownaniePoziome=value;}
		}
		public VerticalCellTextAlgin 	WyrownaniePionowe
		{
			get{return wyrownaniePionowe;}
			set{wyrownaniePionowe=value;}
		}
		public Font Font
		{
			get {return font;}
			set {font=value;}
		}
		public KGrid Grid
		{
			get {return grid;}
			set {grid=value;}
		}
		public object Obiekt
		{
			get {return obiekt;}
			set {obiekt=value;}
		}
		#endregion
	}
	/// <summary>
	/// Komórka typu DateTime
	/// </summary>
	public class DateTimeCell: Cell
	{
		#region Zmienne prywatne
			private Color kolorDat;
			private Font fontDat;
			private DateTime dateTime;
			/// <summary>
			/// When true, the day number gets a strip at the top and Tekst is drawn below it. When
			/// false, the day number uses the whole cell and Tekst is not drawn.
			/// </summary>
			private bool multiLine = true; // jakies zaw³¹nanie lini
			private bool showDate = true;
		public DateTimeCell(){ }

		#endregion

		#region Metody
		/// <summary>
		/// The strip height comes from the cell's Font, not FontDat. With a Rect height of 40 and a
		/// Font.Height of 13, the day sits in the top 15 pixels and the text area starts at Y+15
		/// with a height of 25.
		/// </summary>
		protected override void OnOdrysuj(System.Windows.Forms.PaintEventArgs e)
		{
			//Dane daty
			SolidBrush brush = new SolidBrush(kolorTla);
			Rectangle rectDat;
            //zako³¹czenie prostok¹ta
			if(MultiLine)
				rectDat = new Rectangle(Rect.X, Rect.Y, Rect.Width, Font.Height +2 );
			else
				rectDat = new Rectangle(Rect.X, Rect.Y, Rect.Width, Rect.Height );
			Rectangle r;
			Pen pen = new Pen(kolorLinii);
			StringFormat stringFormat=new StringFormat();
            //zanzaczenie komórki na przyk³ad po klikniêciu
			if(selected)
			{
				if(grid!=null && grid.Focused)
					brush.Color = SystemColors.Highlight;
				else if(grid!=null && !grid.HideSelection)
					brush.Color = SystemColors.Control;
			}
            //geometria komórki
			e.Graphics.FillRectangle(brush, Rect);
            // kolor lini
			e.Graphics.DrawRectangle(pen, Rect);
			//Orientacja poziona
			switch(this.wyrownaniePoziome.ToString())
			{
				case "Left" :
					stringFormat.Alignment = StringAlignment.Near; break;
				case "Center":
					stringFormat.Alignment = StringAlignment.Center; break;
				case "Right":
					stringFormat.Alignment = StringAlignment.Far; break;
			}
			//Orientacja  pionowa
			switch(this.wyrownaniePionowe.ToString())
			{
				case "Top":
					stringFormat.LineAlignment = StringAlignment.Near; break;
				case "Center":
					stringFormat.LineAlignment = StringAlignment.Center; break;
				case "Bottom":
					stringFormat.LineAlignment = StringAlignment.Far; break;
			}
            //kolory
			brush.Color = kolorDat;
            //mozliwosc zanzaczenia
			if(selected && grid!=null && grid.Focused)
				brush.Color = SystemColors.HighlightText;
			//Rysowanie daty
			if(showDate)
				e.Graphics.DrawString(dateTime.Day.ToString(), fontDat, brush, rectDat, stringFormat);
			//Rysowanie textu
			if(MultiLine)
			{
				// The text area starts below the date strip even when ShowDate is false; the date
				// and the text share one StringFormat.
				r = new Rectangle(Rect.X, Rect.Y + rectDat.Height, Rect.Width, Rect.Height - rectDat.Height );
				brush.Color = kolorTekstu;
				if(selected && grid!=null && grid.Focused)
				   brush.Color = SystemColors.HighlightText;
				e.Graphics.DrawString(Tekst, font, brush, r, stringFormat);
			}
		}
		#endregion
		#region Akcesory
		/// <summary>
		/// Only the day of the month is drawn from this value.
		/// </summary>
		public DateTime Data
		{
			get {return dateTime;}
			set {dateTime=value;}
		}
		public Font FontDat
		{
			get {return fontDat;}
			set {fontDat=value;}
		}
		public Color KolorDat
		{
			get {return kolorDat;}
			set {kolorDat=value;}
		}
		public bool ShowDate
		{
			get {return showDate;}
			set {showDate=value;}
		}
		public bool MultiLine
		{
			get {return multiLine;}
			set {multiLine=value;}
		}
		#endregion
	}

	/// <summary>
	/// Komórka wyœwietlaj¹ca pasek z godzinami
	/// </summary>
	public class TimeBarHeaderCell:Cell
	{
		public TimeBarHeaderCell(){}
		/// <summary>
		/// Draws 24 hour ticks, each rising from 8 pixels above the bottom edge and labelled with
		/// its hour at its left edge. The spacing is Width / 24 in integer division: a width of 480
		/// gives ticks 20 pixels apart from X to X+460, and a width of 100 gives 4 pixels, leaving
		/// 4 unused at the right.
		/// </summary>
		protected override void OnOdrysuj(System.Windows.Forms.PaintEventArgs e)
		{
			int i = rect.X;
			SolidBrush brush = new SolidBrush(kolorTla);
			Pen pen = new Pen(kolorLinii);
			StringFormat stringFormat=new StringFormat();
			e.Graphics.FillRectangle(brush, rect);
			e.Graphics.DrawRectangle(pen, rect);

			// The border has already been drawn in kolorLinii; the ticks are always black.
			pen.Color = Color.Black;
			brush.Color=kolorTekstu;

			int j = rect.Width / 24;
			int y = rect.Bottom -8;
			// Each label's box ends 2 pixels above the bottom edge, so the labels overlap the
			// ticks.
			int y1 = rect.Bottom - font.Height - 2;

			//Rysowanie kresek
			for(int a=0; a < 24; a++)
			{
				e.Graphics.DrawLine(pen, i, y, i, rect.Bottom);
				e.Graphics.DrawString(a.ToString(),Font, brush,i,y1 );
				i = i + j;
			}
		}
	}
	public class DayHeaderCell:Cell
	{
		#region Zmienne prywatne
			private DateTime data;
		#endregion
		#region Akcesory
			public DateTime Data
			{
				get{return data;}
				set{data=value;}
			}
		#endregion
		public DayHeaderCell(){}
		/// <summary>
		/// Draws the short date in parentheses, two points smaller, at the bottom left, measures
		/// it, then draws the abbreviated weekday in bold 3 pixels to its right. Both formats
		/// follow the current culture. A Font.Size of 2 or less gives the smaller font a
		/// non-positive size, which the Font constructor rejects.
		/// </summary>
		protected override void OnOdrysuj(System.Windows.Forms.PaintEventArgs e)
		{
			int i = rect.X;
			SolidBrush brush = new SolidBrush(kolorTla);
			Pen pen = new Pen(kolorLinii);
			StringFormat stringFormat=new StringFormat();
			e.Graphics.FillRectangle(brush, rect);
			e.Graphics.DrawRectangle(pen, rect);

			pen.Color = Color.Black;
			brush.Color=kolorTekstu;

			int j = rect.Width / 24;
			int y = rect.Bottom -8;
			int y1 = rect.Bottom - font.Height - 2;

			Font f = new Font(Font.FontFamily, Font.Size-2);
			e.Graphics.DrawString("("+ data.ToShortDateString()+")", f, brush, Rect.X, Rect.Bottom - f.Height -1);
			SizeF s =e.Graphics.MeasureString("("+ data.ToShortDateString()+")", f);
			
			Font f1 = new Font(Font.FontFamily, Font.Size,FontStyle.Bold);
			e.Graphics.DrawString(data.ToString("ddd"), f1, brush, Rect.X + s.Width +3 , Rect.Bottom - f1.Height -1);
		}
	}
	/// <summary>
	/// Klasa implementuj¹ca argumenty dla zdarzeñ tworz¹cych komórki.
	/// </summary>
	public class DateTimeCellCreateEventArgs: EventArgs
	{
		/// <summary>
		/// Carries a DateTimeCell with an event; whoever handles it can read or replace the cell.
		/// </summary>
		public DateTimeCell Cell
		{
			get { return _cell; }
			set { _cell = value; }
		}
		private DateTimeCell _cell = null;
		
		public DateTimeCellCreateEventArgs()
		{
		}

		public DateTimeCellCreateEventArgs(DateTimeCell cell)
		{
			_cell = cell;
		}
	}
}
