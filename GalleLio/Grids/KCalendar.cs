/*
 * Builds a month calendar on top of KGrid, with one column per week, one row per weekday under a
 * header row of month names, and a first column of day names. Ustaw rebuilds the whole cell array
 * and a date-to-cell Hashtable from dataOd to dataDo; the date setters, the colour and font
 * setters and the display options all call it. The selection is a range from poczSel to koncSel,
 * which UstawSelekcje marks by walking the cells week by week. Mouse input is ignored over cells
 * that hold no date, and keys move koncSel. Od and Do read or write the two ends of the selection
 * as dates.
 */
namespace GalleLio.Grids
{

/// <summary>
/// Komponent kalendarz.
/// </summary>
[System.Drawing.ToolboxBitmap(typeof(GalleLio.Icons), @"Icons.KCalendar.bmp")]
public class KCalendar : GalleLio.Grids.KGrid
{
    private System.Drawing.Color kolorDat;
    private System.Drawing.Font fontDat;

    private System.Drawing.Color kolorTlaP;
    private System.Drawing.Color kolorTlaN;
    private System.Drawing.Color kolorNieprzypisanych;

    private bool krotkieNazwyDni;

	/// <summary>
	/// Maps each shown date, with its time part removed, to its DateTimeCell. Ustaw creates it anew
	/// on each rebuild, and it is null until the first rebuild.
	/// </summary>
	private System.Collections.Hashtable dni;
	private System.DateTime dataOd;
	private System.DateTime dataDo;
	private System.DateTime dataAktualna;

    /// <summary>
    /// Ustaw sets these counts itself: RowCount is fixed at 8 and ColCount comes from the date
    /// range. They are hidden from the property grid, but the base setters are still inherited and
    /// are used in InicjujWlasciwosci.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public override bool AllowResize
    { 
        get{ return base.AllowResize; }
    }
    
    [System.ComponentModel.Browsable(false)]
    public override int ColCount
    { 
        get { return base.ColCount; }    
    }

    [System.ComponentModel.Browsable(false)]
    public override int FixedColCount
    { 
        get { return base.FixedColCount; }    
    }

    [System.ComponentModel.Browsable(false)]
    public override int FixedRowCount
    { 
        get { return base.FixedRowCount; }    
    }

    [System.ComponentModel.Browsable(false)]
    public override int RowCount
    { 
        get { return base.RowCount; }    
    }

    /// <summary>
    /// Data od której ma się zacząć wyświetlanie.
    /// Jest ustawiana na 1 dzień miesiąca.
    /// </summary>
	[System.ComponentModel.Category(@"Kalendarz")]
	public System.DateTime DataOd
	{
		get{ return dataOd; }
		set
		{ 
			// Moves to the first of the month and keeps the time of day, e.g. 17 March becomes 1
			// March (17 - 17 + 1 = 1).
			value = value.AddDays(-value.Day + 1);
			dataOd = value;
			// The layout is rebuilt only after a cell array exists.
			if (cells != null)
			{
				Ustaw();
				Invalidate();
			}
		} 
	}

    /// <summary>
    /// Data do której ma się kończyć wyświetlanie.
    /// Jest ustawiana na ostatni dzień miesiąca.
    /// </summary>
    [System.ComponentModel.Category(@"Kalendarz")]
    public System.DateTime DataDo
	{
		get{ return dataDo; }
		set
		{
			// Moves to the last day of the month, e.g. 17 March gets 31 - 17 = 14 days added and
			// becomes 31 March; in a leap year 10 February becomes 29 February.
			value = value.AddDays(System.DateTime.DaysInMonth(value.Year, value.Month) - value.Day);
			dataDo = value;
			if (cells != null)
			{
				Ustaw();
				Invalidate();
			}
		} 
	}

    /// <summary>
    /// Data aktualna, zaznaczana na kalendarzu.
    /// </summary>
    [System.ComponentModel.Category(@"Kalendarz")]
    public System.DateTime DataAktualna
	{
		get{ return dataAktualna; }
		set
		{
			dataAktualna = value; 
			if (cells != null)
			{
				Ustaw();
				Invalidate();
			}
		} 
	}

    /// <summary>
    /// Zwraca datę początkową zaznaczeonego obszaru.
    /// </summary>
	[System.ComponentModel.Description(@"Zwraca datę początkową zaznaczeonego obszaru")]
	[System.ComponentModel.Browsable(false)]
	public System.DateTime Od
	{
		get
		{
			// Both selection ends must lie inside the grid; otherwise the start of the whole range
			// is returned. The earlier end is found by comparing columns (weeks) first and then
			// rows (weekdays). The cast assumes both ends sit on date cells.
			if (poczSel.Col >= 0 && poczSel.Col < ColCount &&
				koncSel.Col >= 0 && koncSel.Col < ColCount &&
				poczSel.Row >= 0 && poczSel.Row < RowCount &&
				koncSel.Row >= 0 && koncSel.Row < RowCount)
				if (poczSel.Col < koncSel.Col) return (((DateTimeCell) cells[poczSel.Col, poczSel.Row]).Data);
				else if (poczSel.Col > koncSel.Col) return (((DateTimeCell) cells[koncSel.Col, koncSel.Row]).Data);
				else if (poczSel.Row < koncSel.Row) return (((DateTimeCell) cells[poczSel.Col, poczSel.Row]).Data);
				else return (((DateTimeCell) cells[koncSel.Col, koncSel.Row]).Data);
			else return DataOd;      
		} 
		set 
		{
			// Looks for the cell whose Data equals value exactly, time of day included. If no cell
			// matches, poczSel keeps its old position.
			for (int i=0;i<ColCount;i++) 
				for (int j=0;j<RowCount;j++)
					if (cells[i,j] is DateTimeCell && ((DateTimeCell)cells[i, j]).Data == value)
					{
						poczSel = new CellPoz(i,j);
						break;
					}
			// The selection is redrawn only when the start is not after koncSel, i.e. it is in an
			// earlier column, or in the same column at or above it.
			if (poczSel.Col == koncSel.Col && poczSel.Row <= koncSel.Row || poczSel.Col < koncSel.Col)
			{
				CzyscSelekcje();
				UstawSelekcje();
				Invalidate();
			}
		}
	}
    
    /// <summary>
    /// Zwraca komórkę kalendarza odpowiadającą podanej dacie.
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
	public DateTimeCell this[System.DateTime data]
	{
		get
		{
			// Keys are stored as dates with no time part, so a value with a time part finds
			// nothing and returns null.
			if (dni != null) return (DateTimeCell)dni[data];
			else return null;
		}
		set
		{ 
			// The setter needs Ustaw to have built dni first.
			dni[data] = value;
		}
	}

    /// <summary>
    /// Zwraca datę końcową zaznaczenego obszaru.
    /// </summary>
	[System.ComponentModel.Description(@"Zwraca datę końcową zaznaczonego obszaru")]
	[System.ComponentModel.Browsable(false)]
	public System.DateTime Do
	{
		get
		{
			// Mirrors Od: this returns the later of the two selection ends, or DataDo when either
			// end is outside the grid.
			if (poczSel.Col >= 0 && poczSel.Col < ColCount &&
				koncSel.Col >= 0 && koncSel.Col < ColCount &&
				poczSel.Row >= 0 && poczSel.Row < RowCount &&
				koncSel.Row >= 0 && koncSel.Row < RowCount)
				if (poczSel.Col < koncSel.Col) return (((DateTimeCell) cells[koncSel.Col, koncSel.Row]).Data);
				else if (poczSel.Col > koncSel.Col) return (((DateTimeCell) cells[poczSel.Col, poczSel.Row]).Data);
				else if (poczSel.Row < koncSel.Row) return (((DateTimeCell) cells[koncSel.Col, koncSel.Row]).Data);
				else return (((DateTimeCell) cells[poczSel.Col, poczSel.Row]).Data);
			else return DataDo;
		}
		set
		{
			// Finds the cell for this exact DateTime and moves koncSel there. The ordering check
			// below then decides whether the selection is redrawn.
			for (int i=0;i<ColCount;i++) 
				for (int j=0;j<RowCount;j++)
					if (cells[i,j] is DateTimeCell && ((DateTimeCell)cells[i, j]).Data == value)
					{
						koncSel = new CellPoz(i,j);
						break;
					}
			if (poczSel.Col == koncSel.Col && poczSel.Row <= koncSel.Row || poczSel.Col < koncSel.Col)
			{
				CzyscSelekcje();
				UstawSelekcje();
				Invalidate();
			}
		}
	}


    private bool multiLine = true;
    
    private int selectionRange = 7;
    
    private System.ComponentModel.Container components = null;

    public KCalendar()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Ustawia podstawowe wlasciwosci komponentu.
    /// </summary>
    protected override void InicjujWlasciwosci()
    {
        // The base class initialisation runs after the control font is set and before the
        // calendar-specific settings below.
        Font = new System.Drawing.Font("Tahoma", 10F);
        base.InicjujWlasciwosci();

        fontDat = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        kolorDat = Colors.KolorTekstuEdycja;
        KolorTekstu = Colors.KolorTekstuEdycja;
        KolorTla = System.Drawing.SystemColors.Info;
        // There is one header row plus seven weekday rows; UstawNazwyDni and UstawSelekcje both
        // depend on rows 1 to 7.
        RowCount = 8;
        FixedColCount = 1;
        FixedRowCount = 1;
        AllowResize = false;
        // The colour setters further down call Ustaw, which reads dataAktualna, dataOd, dataDo and
        // RowCount, so those values are assigned first. The default range spans three months: for
        // 15 May it runs from 1 April to 30 June.
        dataAktualna = System.DateTime.Today;
        DataOd = dataAktualna.AddMonths(-1);
        DataDo = dataAktualna.AddMonths(1);
        KolorNieprzypisanych = System.Drawing.Color.LightGoldenrodYellow;
        KolorTlaN = System.Drawing.Color.PaleGoldenrod;
        KolorTlaP = System.Drawing.Color.DarkKhaki;
        
        FixedRowsFont = new System.Drawing.Font("Tahoma", 14.25f, 
		System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)) );
        FixedColsWyrownaniePionowe = VerticalCellTextAlgin.Top;
        FixedColsWyrownaniePoziome = HorizontalCellTextAlgin.Right;
        FixedRowsWyrownaniePionowe = VerticalCellTextAlgin.Center;
        FixedRowsWyrownaniePoziome = HorizontalCellTextAlgin.Center;
        // This setter also calls Ustaw, so the last line rebuilds the grid with every setting
        // above already applied.
        KrotktieNazwyDni = false;
    }

    protected override void Ustaw()
	{
		ustawianie = true;
		// The selection is cleared so that it exists only if UstawDzien selects a cell during this
		// rebuild; the check near the end depends on this.
		poczSel.Row = -1;
		poczSel.Col = -1;
		koncSel.Row = -1;
		koncSel.Col = -1;

		System.DateTime data;
		data = dataOd; 
		// The count starts at one for the day-name column. Each month from dataOd up to dataDo
		// then adds Miesiac.IleTygodni columns; the default three-month range gives 1 + April +
		// May + June.
		ColCount = 1;
		while(data < dataDo)
		{
			ColCount = ColCount + Miesiac.IleTygodni(data);
			data = data.AddMonths(1);
		}

		int x = 0;
		int y = 0;
		// z is the x position where the current month's header starts. It begins at the first
		// column after the day names.
		int z = FixedColsWidth;

		data = dataOd; 

		dni = new System.Collections.Hashtable();

		cells = new Cell[ColCount, RowCount];
		for (int i=0;i<ColCount;i++) 
		{
			for (int j=0;j<RowCount;j++) 
			{  
				if (i >= FixedColCount && j >= FixedRowCount) 
				{
					// A date goes only into the row that Tydzien.DzienTygodnia gives for it. The
					// rows above it in a month's first column become empty cells.
					if (Tydzien.DzienTygodnia(data) == j) 
					{   
						UstawDzien(data, i, j, x, y);
						data = data.AddDays(1);
						// If the date just placed was the last of its month, the rest of this
						// column is filled with empty cells. j is left at RowCount-1, so the
						// column ends there, and z moves to the next column so the next month
						// starts in a fresh week column. For example, after 31 January the next
						// date is 1 February, which opens a new column.
						if(data.Day == 1)
						{
							for(;j < RowCount-1; j++, UstawPusta(i, j, x, y))
								y = y + cells[i, j].Rect.Height;  
							z = x+ cells[i, j].Rect.Width;
						}
					}
					else UstawPusta(i, j, x, y);
				}
				else if (i < FixedColCount && j >= FixedRowCount) UstawNazwyDni(i, j, x, y);
				else if (i >= FixedColCount && j < FixedRowCount) UstawNazwyMiesiecy(data, i, j, z, y);
				else  UstawRog(i, j, x, y);  
				y = y + cells[i, j].Rect.Height;
			}
			y = 0;
			// The column width is taken from row 1, because the header cell in row 0 may span
			// several columns.
			x = x + cells[i, 1].Rect.Width;  
		}
		
		// A selection exists only if UstawDzien set poczSel, either at cell (1,1) or at today's
		// date.
		if (PoczSel.Row != - 1) UstawSelekcje();
		Invalidate();
		ustawianie = false;
	}

    private void UstawNazwyDni(int col, int row, int x, int y)
    {
        if (cells[col, row] == null) cells[col, row] = new Cell();
        cells[col, row].Grid = this;
        cells[col, row].Selected = false;
        cells[col, row].KolorLinii = KolorLinii;
        System.Drawing.Rectangle r = new System.Drawing.Rectangle(x, y, FixedColsWidth, DefaultRowHeight);
        cells[col, row].Rect = r;
        cells[col, row].KolorTla = FixedColsKolorTla;
        cells[col, row].KolorTekstu = FixedColsKolorTekstu;
        cells[col, row].Font = FixedColsFont;
        cells[col, row].WyrownaniePionowe = FixedColsWyrownaniePionowe;
        cells[col, row].WyrownaniePoziome = FixedColsWyrownaniePoziome;
        // Rows 1 to 6 take DayNames[1] to DayNames[6], and row 7 takes index 0. Since .NET starts
        // that array with Sunday, the rows run Monday to Sunday.
        if (row > 0 && row < 7)
            if (krotkieNazwyDni)
                cells[col, row].Tekst = System.Globalization.DateTimeFormatInfo.CurrentInfo.AbbreviatedDayNames[row];
            else
                cells[col, row].Tekst = System.Globalization.DateTimeFormatInfo.CurrentInfo.DayNames[row];
        else
            if (krotkieNazwyDni)
                cells[col, row].Tekst = System.Globalization.DateTimeFormatInfo.CurrentInfo.AbbreviatedDayNames[0];
            else
                cells[col, row].Tekst = System.Globalization.DateTimeFormatInfo.CurrentInfo.DayNames[0];
    }
    
    private void UstawNazwyMiesiecy(System.DateTime data, int col, int row, int x, int y)
    {
        if (cells[col, row] == null) cells[col, row] = new Cell();
        cells[col, row].Grid = this;

        System.Drawing.Rectangle r = new System.Drawing.Rectangle(x, y, DefaultColWidth, FixedRowsHeight);
        cells[col, row].Rect = r;
        cells[col, row].KolorTla = FixedRowsKolorTla;
        cells[col, row].KolorTekstu = FixedRowsKolorTekstu;
        cells[col, row].KolorLinii = KolorLinii;
        cells[col, row].Font = FixedRowsFont;

        cells[col, row].WyrownaniePionowe= FixedRowsWyrownaniePionowe;
        cells[col, row].WyrownaniePoziome= FixedRowsWyrownaniePoziome;

        cells[col, row].rect.X = x;
        // The header is widened to the number of weeks in the month, e.g. 5 weeks gives 5 times
        // DefaultColWidth.
        cells[col, row].rect.Width = Miesiac.IleTygodni(data) * DefaultColWidth;

        cells[col, row].Tekst = string.Format("{0:MMMM} ({0:yyyy})", data);
    }

    /// <summary>
    /// Metoda ustawia właściwości komórki kalendarza opisanej przez parametry <i>col</i> i <i>row</i>,
    /// odpowiadającej dacie <i>data</i>.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="col"></param>
    /// <param name="row"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private void UstawDzien(System.DateTime data, int col, int row, int x, int y)
    {
        DateTimeCell c;
        if (cells[col, row] == null)
        {
            // A DateTimeCellCreate handler can supply its own cell object. A default DateTimeCell
            // is created only when the handler leaves e.Cell null. After that, the existing cell
            // is reused on every rebuild.
            DateTimeCellCreateEventArgs e = new DateTimeCellCreateEventArgs();
            OnDateTimeCellCreate(e);
            if (e.Cell == null)
                c = new DateTimeCell();
            else 
                c = e.Cell;
            cells[col, row] = c;
        }
        c = (DateTimeCell)cells[col, row];
        c.Grid = this;
        c.rect.X = x;
        c.rect.Y = y;
        c.rect.Height = DefaultRowHeight;
        c.rect.Width = DefaultColWidth;
        c.KolorLinii = KolorLinii;
        c.Font = Font;
        c.FontDat = FontDat;
        c.WyrownaniePionowe = WyrownaniePionowe;
        c.WyrownaniePoziome = WyrownaniePoziome;
        c.MultiLine = MultiLine;
        c.KolorTekstu = KolorTekstu;
        c.KolorDat = KolorDat;
        // Months with an even number get KolorTlaN and odd months get KolorTlaP, so neighbouring
        // months alternate colour.
        if (data.Month % 2 == 0) c.KolorTla = KolorTlaN;
        else c.KolorTla = KolorTlaP;
        c.Data = data;
        // Both selection ends are set to cell (1,1) and then to today's date. The later assignment
        // wins, so today takes precedence whenever it is in the range.
        if ( (row == 1 && col == 1) || (data.Date == DataAktualna.Date))
        {
            c.Selected = true;
            poczSel.Row = row;
            poczSel.Col = col;
            koncSel.Row = row;
            koncSel.Col = col;
        }
        else c.Selected = false;

        // Dates are added in increasing order, so Hashtable.Add never meets a duplicate key here.
        if (dni != null) dni.Add(data.Date, c);
    }
      
    private void UstawPusta(int col, int row, int x, int y)
    {
        if (cells[col, row] == null) cells[col, row] = new Cell();
        cells[col, row].Grid = this;
        System.Drawing.Rectangle r = new System.Drawing.Rectangle(x, y, DefaultColWidth, DefaultRowHeight);
        cells[col, row].Rect = r;
        cells[col, row].KolorLinii = KolorLinii;
        // Empty cells in a month's first or last week use KolorNieprzypisanych and hold no date,
        // so selection and input skip them.
        cells[col, row].KolorTla = KolorNieprzypisanych;
        cells[col, row].KolorTekstu = KolorTekstu;
        cells[col, row].Font = Font;
        cells[col, row].WyrownaniePionowe = WyrownaniePionowe;
        cells[col, row].WyrownaniePoziome = WyrownaniePoziome;
    }

    private void UstawRog(int col, int row, int x, int y)
    {
        if (cells[col, row] == null) cells[col, row] = new Cell();
        cells[col, row].Grid = this;
        System.Drawing.Rectangle r = new System.Drawing.Rectangle(x, y, FixedColsWidth, FixedRowsHeight);
        cells[col, row].Rect = r;
        cells[col, row].KolorLinii = KolorLinii;
        cells[col, row].KolorTla = FixedRowsKolorTla;
        cells[col, row].KolorTekstu = KolorTekstu;
        cells[col, row].Font = Font;
        cells[col, row].WyrownaniePionowe = WyrownaniePionowe;
        cells[col, row].WyrownaniePoziome = WyrownaniePoziome;
    }
    
    /// <summary>
    /// Maksymalna długość zaznaczenia.
    /// </summary>
    [System.ComponentModel.Category("Kalendarz")]
    [System.ComponentModel.Description(@"Maksymalna długość zaznaczenia")]
    public int SelectionRange
    {
	    get
	    {
		    return selectionRange;
	    }
	    set
	    {
		    selectionRange = value;
	    }
    }

    /// <summary>
    /// Definiuje czy wszytkie nazwy dni mają być wyświetlane w skróconej postaci.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("")]
    [System.ComponentModel.Category("Kalendarz")]
    public bool KrotktieNazwyDni
    {
	    get
	    {
		    return krotkieNazwyDni;
	    }
	    set
	    {
		    krotkieNazwyDni = value;
            Ustaw();
            Invalidate();
	    }
    }
    
    /// <summary>
    /// Jeżeli true to oprócz daty można wyświetlić dodatkową linijkę tekstu.
    /// </summary>
    [System.ComponentModel.Category("Kalendarz")]
    [System.ComponentModel.Description(@"Jeżeli true to oprócz daty można wyświetlić dodatkową linijkę tekstu")]
    [System.ComponentModel.Browsable(true)]
    public bool MultiLine
    {
	    get
	    {
		    return multiLine;
	    }
	    set
	    {
		    multiLine = value;
            Ustaw();
            Invalidate();
	    }
    }

    /// <summary>
    /// Kolor dat.
    /// </summary>
    [System.ComponentModel.Description("Kolor dat")]
    [System.ComponentModel.Category("Kalendarz")]
    [System.ComponentModel.Browsable(true)]
    public System.Drawing.Color KolorDat
    {
        get { return kolorDat; }
        set
        { 
            kolorDat = value;
            Ustaw();
            Invalidate();
        }
    }

    /// <summary>
    /// Czcionka dat.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Category("Kalendarz")]
    [System.ComponentModel.Description("Czcionka dat")]
    public System.Drawing.Font FontDat
    {
        get { return this.fontDat; }
        set {this.fontDat = value; Ustaw(); Invalidate(); }
    }
    
    /// <summary>
    /// Kolor tła miesięcy parzystych.
    /// </summary>
    [System.ComponentModel.Category("Kalendarz")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Description("Kolor tla miesiecy parzystych")]
    public System.Drawing.Color KolorTlaP
    {
        get
        {
            return kolorTlaP;
        }
        set
        {             
            kolorTlaP = value;
            Ustaw();
            Invalidate();
        }
    }
    
    /// <summary>
    /// Kolor tła miesięcy nieparzytych.
    /// </summary>
    [System.ComponentModel.Category("Kalendarz")]
    [System.ComponentModel.Description("Kolor tla miesiecy parzytych")]
    [System.ComponentModel.Browsable(true)]
    public System.Drawing.Color KolorTlaN
    { 
        get
        {
            return kolorTlaN;
        }
        set
        {
            kolorTlaN = value;
            Ustaw();
            Invalidate();
        }
    }
    
    /// <summary>
    /// Kolor komórek nieprzypisanych.
    /// </summary>
    [System.ComponentModel.Description("Kolor komórek nieprzypisanych")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Category("Kalendarz")]
    public System.Drawing.Color KolorNieprzypisanych
    {
        get
        {
            return this.kolorNieprzypisanych;
        }
        set
        {
            kolorNieprzypisanych = value;
            Ustaw();
            Invalidate();
        }
    }

    public event DateTimeCellCreateEventHandler DateTimeCellCreate;
    
    protected void OnDateTimeCellCreate(DateTimeCellCreateEventArgs e)
    {
        // The event is raised only when a date cell is first created, not each time Ustaw reuses
        // it.
        if (DateTimeCellCreate != null) DateTimeCellCreate(this, e);
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing && components != null )
            components.Dispose();
        base.Dispose( disposing );
    }

    #region Component Designer generated code
    private void InitializeComponent()
    { 
	    this.Name = "Kalendarz";
        this.Size = new System.Drawing.Size(496, 288);


    }
    #endregion
    
    protected override void UstawSelekcje()
	{
		// Walks cell by cell from poczSel to koncSel and marks only date cells, so headers and
		// empty cells stay unmarked.
		int r = poczSel.Row;
		int c = poczSel.Col;
		if (poczSel.Col > koncSel.Col)
		{
			while (c >= koncSel.Col) 
			{
				if (cells[c, r] is DateTimeCell) cells[c, r].Selected = true;
				if (c == koncSel.Col && r == koncSel.Row) break;
				// Walking backwards: after row 0 of a column, the walk continues at row 7 of the
				// previous column, which is the last day of the previous week.
				if (r == 0)
				{
					r = 7; // Nazwy dni się skończyły więc przechodzimy do poprzedniego tygodnia
					c--;
				}
				else r--;
			}
		}
		else if (poczSel.Col < koncSel.Col)
		{
			while (c <= koncSel.Col) 
			{
				if (cells[c, r] is DateTimeCell) cells[c, r].Selected = true;
				if (c == koncSel.Col && r == koncSel.Row) break;
				// Walking forwards: after row 7 the walk continues at row 0 of the next column.
				// Row 0 is a header, so it is passed over without being marked.
				if (r % 7 == 0 && r > 0)
				{
					r = 0; // Skończył się tydzień więc przechodzimy do następnego tygodnia
					c++;
				}
				else r++;
			}
		}
		else if (poczSel.Row < koncSel.Row)
		{
			while (r <= koncSel.Row) 
			{
				if (cells[c, r] is DateTimeCell) cells[c, r].Selected = true;
				r++;
			}
			if (r > koncSel.Row) r--;
		}
		else if (poczSel.Row > koncSel.Row)
		{
			while (r >= koncSel.Row) 
			{
				if (cells[c, r] is DateTimeCell) cells[c, r].Selected = true;
				r--;
			}
			if (r < koncSel.Row) r++;
		}
		else if (cells[c, r] is DateTimeCell) cells[c, r].Selected = true; 
			
		// Listeners are told after the selection flags have been set.
		OnSelecting(new System.EventArgs());
	}
    
    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
	{   
		int c = -1;
		int r = -1;
		// Clicks on headers, day names or empty cells are swallowed. Clicks that fall outside
		// every cell still reach the base handler.
		if (MouseToCell(e.X, e.Y, ref c, ref r) && !(cells[c, r] is DateTimeCell)) return;
		base.OnMouseDown(e);
	}

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
	{
		int c = -1;
		int r = -1;
		if (MouseToCell(e.X, e.Y, ref c, ref r) && !(cells[c, r] is DateTimeCell)) return;
		base.OnMouseMove(e);
	}

	protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
	{

		// Every move starts from lastSelectedCell and is applied to koncSel.
		int c = lastSelectedCell.Col;
		int r = lastSelectedCell.Row;

        switch (e.KeyCode.ToString())
        {
			case "Tab":
				System.Windows.Forms.Control nc;
				// Tab moves focus to the next or previous control on the parent form and leaves
				// the selection as it is.
				if (e.Shift) nc = ParentForm.GetNextControl(this, false);
				else nc = ParentForm.GetNextControl(this, true);
				if (nc != null)
				{
					nc.Focus();
					e.Handled = true;
				}
                break;
            case "Down":
                if (r < RowCount - 1) // Nie jesteśmy przy dołku
                {           
                    // If the next row holds no date (the month ends in this column), the move goes
                    // to the next column as well, provided there is one. At the last row it wraps
                    // to the first weekday row of the next week, e.g. from Sunday to Monday.
                    if (!(cells[c, r + 1] is DateTimeCell)) // Nie ma daty
                    {
                        if (c < ColCount-1) koncSel.Col++; 
                        else break;
                    }
                    koncSel.Row++;
                }
                else if (c < ColCount-1) // Jesteśmy w ostatnim wierszu ale nie w ostatniej kolumnie
                {                
                    koncSel.Col++;
                    koncSel.Row = FixedRowCount;
                }
                break;
            case "Up":
                if (r > FixedRowCount) // Nie jesteśmy przy górku
                {           
                    // This mirrors Down: when the cell above holds no date, the move steps back a
                    // column, and from the first weekday row it wraps to row 7 of the previous
                    // column.
                    if (!(cells[c, r - 1] is DateTimeCell)) // Nie ma daty
                    {
                        if (c > FixedColCount) koncSel.Col--; 
                        else break;
                    }
                    koncSel.Row--;
                }
                else if (c > FixedColCount) // Jesteśmy przy górku ale nie w pierwszej kolumnie
                {                
                    koncSel.Col--;
                    koncSel.Row = RowCount-1;
                }
                break;
            case "Right":
                if (lastSelectedCell.Col < ColCount-1) // Nie jesteśmy w ostatnim dniu
                {
                    // The move goes to the same weekday in the next week. When a month boundary
                    // splits that week over two columns, the neighbouring cell is empty, so the
                    // move skips it and lands two columns over.
                    if ((cells[c + 1, r] is DateTimeCell)) koncSel.Col++;
                    else if (c+2 < ColCount && !(cells[c + 1, r] is DateTimeCell) && (cells[c + 2, r] is DateTimeCell))  koncSel.Col += 2;
                }                
                break;
            case "Left":
                if (lastSelectedCell.Col > FixedColCount) // Nie jesteśmy w pierwszym dniu
                {
                    if ((cells[c-1, r] is DateTimeCell)) koncSel.Col--;
                    else if (!(cells[c - 1, r] is DateTimeCell) && (cells[c - 2, r] is DateTimeCell)) koncSel.Col -= 2;
                }
                break;
            case "End":
                // The last column may have no date in this row. In that case the previous column
                // is used.
                if (cells[ColCount-1, r] is DateTimeCell) koncSel.Col = ColCount - 1;
                else koncSel.Col = ColCount-2;                
                break;
            case "Home":
                if (cells[FixedColCount, r] is DateTimeCell) koncSel.Col = FixedColCount;
                else koncSel.Col = FixedColCount+1;                
                break;
            case "Prior":
                // Moves to the first date cell in the current column, searching down from the
                // header.
                koncSel.Row = FixedRowCount;
                while (!(cells[c, koncSel.Row] is DateTimeCell)) koncSel.Row++;
                break;
            case "Next":
                // Moves to the last date cell in the current column, searching up from row 7.
                koncSel.Row = RowCount-1;
                while (!(cells[c, koncSel.Row] is DateTimeCell)) koncSel.Row--;
                break;

        }

        // Without Shift the selection collapses onto koncSel, while Shift extends the range from
        // the unchanged poczSel. For Tab the start is left as it was.
        if (!e.Shift && e.KeyCode != System.Windows.Forms.Keys.Tab) poczSel.Clone(koncSel);
        lastSelectedCell.Clone(koncSel);
		ScrollToCell(lastSelectedCell.Col, lastSelectedCell.Row);

		// The old marks are cleared before UstawSelekcje marks the new range, so no cell outside
		// the range stays selected.
		CzyscSelekcje();
		UstawSelekcje();
		Invalidate();
	}
}
}
