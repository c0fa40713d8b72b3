/*
 * Provides an abstract column style for a KDataGrid that adds header-click sorting, automatic
 * width fitting within a minimum and maximum, width clamping, per-column colours and horizontal
 * text alignment. When a KDataGrid is assigned, the column subscribes to the grid's header-click,
 * mouse-up and, when AutoWidth is already on, paint events. A header click followed by a mouse-up
 * on the same column cycles the bound list's sort. Each grid paint recomputes the width through
 * SetWidth, and the column's own WidthChanged handler either redistributes or clamps widths,
 * detaching itself while it sets Width so it does not re-enter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DataGridColumnStyleInner = System.Windows.Forms.DataGridColumnStyle;
namespace GalleLio.Windows.Forms
{
	/// <summary>Klasa kolumny kontrolki KDataGrid</summary>
    public abstract class KDataGridColumnStyle : DataGridColumnStyle
	{
        internal event EventHandler AfterCellPaint;
        /// <summary>
        /// True when at least one handler is attached, so callers can skip building event arguments
        /// or raising the event when nobody listens.
        /// </summary>
        internal bool AfterCellPaintFlag { get { return AfterCellPaint != null; } }

        internal event CheckConditionsEventHandler InternalCheckConditions;
        internal bool InternalCheckConditionsFlag { get { return InternalCheckConditions != null; } }

        [Category("Galderel Info S.A.")]
        [Description("Zdarzenie wywoływane przed odrysowaniem każdej komórki w kolumnie. W parametrach metody obsługującej zdrzenie przekazywany jest bieżący rekord źródła danych")]
        public event CheckConditionsEventHandler CheckConditions;

        /// <summary>
        /// Shared by the alignment property, which reads and writes its Alignment; the constructor
        /// adds LineLimit so only whole lines of text are laid out.
        /// </summary>
        protected StringFormat stringFormat;
        	
        /// <summary>
        /// Assigned only in SetDataGridInColumn and only for a KDataGrid, so with any other grid it
        /// keeps its previous value.
        /// </summary>
        private DataGrid dataGrid=null;
		protected virtual DataGrid DataGrid{ 
			get{ return dataGrid;} 
			set{ dataGrid=  value;} 
		}
        /// <summary>
        /// Width recorded at the end of SetWidth; the WidthChanged handler subtracts the new width
        /// from it to get the change passed to the next column.
        /// </summary>
        private int oldWidth;

		/// <summary> Konstruktor klasy</summary>
		public KDataGridColumnStyle()
		{
            stringFormat = new StringFormat();
			stringFormat.FormatFlags|=StringFormatFlags.LineLimit;
			this.WidthChanged+=new EventHandler(KDataGridColumnStyle_WidthChanged);
		}
        /// <summary> Przypisuje do kolumny siatkę</summary>
		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn (value);
			// Handlers are moved only when the grid actually changes, so assigning the same grid
			// twice does not subscribe twice.
			if(value is KDataGrid)
			{
				if(dataGrid!=value)
				{
					if(dataGrid!=null)
					{
						// The old grid is unhooked first so it stops triggering sorting or width
						// fitting for this column.
						if(autoWidth) this.dataGrid.Paint-=new PaintEventHandler(DataGrid_Paint);
                        (dataGrid as KDataGrid).ColumnHeaderClicked-=new MouseEventHandler(Grid_ColumnHeaderClicked);
						dataGrid.MouseUp-=new MouseEventHandler(dataGrid_MouseUp);
					}
					dataGrid=value;
					// Paint is hooked only if AutoWidth is already true at this moment; the
					// AutoWidth setter only stores the flag.
					if(autoWidth) value.Paint+=new PaintEventHandler(DataGrid_Paint);
					(dataGrid as KDataGrid).ColumnHeaderClicked+=new MouseEventHandler(Grid_ColumnHeaderClicked);
					dataGrid.MouseUp+=new MouseEventHandler(dataGrid_MouseUp);
				}
			}
			else
			{
				// For any other grid the base class still receives it, but no handlers are
				// attached; the warning is passed to Application.OnThreadException instead of
				// being thrown, so assignment completes.
				Exception ex=new Exception("Ostrzeżenie!\n    Styl kolumny może nieprawidłowo działać z DataGridem innym niż KDataGrid");
				Application.OnThreadException(ex);
			}		
		}
        /// <summary> Wywołuje zdarzenie CheckConditions</summary>
        protected virtual void OnCheckConditions(object currentRow)
        {
            // One argument object goes first to the internal handlers and then to the public ones,
            // so public handlers see whatever the internal ones set on it.
            KCheckConditionEventArgs e = new KCheckConditionEventArgs(currentRow);
            if (InternalCheckConditions != null) InternalCheckConditions(this, e);
            if (CheckConditions != null) CheckConditions(this, e);
        }
		/// <summary> Wywołuje wewnętrzne zdarzenie AfterCellPaint</summary>
		protected virtual void OnAfterCellPaint()
		{
            if (AfterCellPaint != null)
			{
				EventArgs e=new EventArgs();
                AfterCellPaint(this, e);
			}
		}
        #region AUTOWIDTH

        #region WŁAŚCIWOŚCI

        private bool allowSorting = true;
        /// <summary>
        /// -1 at start, set to this column's index by a header click and reset to -2 after every
        /// mouse-up, so a sort needs a header press and release on this column within one gesture.
        /// </summary>
        private int ColumnNumber = -1;
        /// <summary>Jezeli true to kolumnę można sortować po klikięciu na jej nagłówek</summary>
        [Category("Galderel Info S.A.")]
        [Description("Jezeli true to kolumnę można sortować po klikięciu na jej nagłówek")]
        public bool AllowSorting
        {
            get { return allowSorting; }
            set { allowSorting = value; }
        }
        private bool autoWidth = false;
        private int minWidth = 75;
        private int maxWidth = 0;

        private void Grid_ColumnHeaderClicked(object sender, MouseEventArgs e)
        {
            ColumnNumber = DataGridTableStyle.GridColumnStyles.IndexOf(this);
        }
        private void dataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            // The point is hit-tested on the table style's grid, so the column index is compared
            // in grid coordinates.
            DataGrid.HitTestInfo hti = DataGridTableStyle.DataGrid.HitTest(p);
            // Sorts only if sorting is allowed, the release lies over this column and the press
            // was on this column's header.
            if (allowSorting && DataGridTableStyle.GridColumnStyles.IndexOf(this) == hti.Column
                && ColumnNumber == hti.Column) Sort();
            // Reset after every mouse-up, sorted or not, so a later release without a new header
            // click does nothing.
            ColumnNumber=-2;
        }
        private void Sort()
        {
            // With no rows nothing is sorted, and the list is never cast.
            if (dataGrid.BindingContext[dataGrid.DataSource, dataGrid.DataMember].Count > 0)
            {
                IBindingList ibl;
                CurrencyManager cm = 
                    (CurrencyManager)dataGrid.BindingContext[dataGrid.DataSource, dataGrid.DataMember];
                if (cm.List is IBindingList)
                {
                    ibl = (IBindingList)cm.List;
                    if (ibl.SupportsSorting)
                    {
                        // Layout is suspended while the sort is applied and resumed afterwards.
                        DataGrid.SuspendLayout();
                        // Cycles the sort: an unsorted list or one sorted by another property
                        // becomes ascending by this column, ascending by this column becomes
                        // descending, and descending removes the sort, so three clicks return to
                        // the original order.
                        if (!ibl.IsSorted || ibl.SortProperty == null || ibl.SortProperty.Name != PropertyDescriptor.Name)
                            ibl.ApplySort(PropertyDescriptor, ListSortDirection.Ascending);
                        else if (ibl.SortDirection == ListSortDirection.Ascending)
                            ibl.ApplySort(PropertyDescriptor, ListSortDirection.Descending);
                        else ibl.RemoveSort();
                        DataGrid.ResumeLayout();
                    }
                }
            }
        }

        /// <summary>Ustawia dopasowywanie się szerokości kolumny w podanym zakresie</summary>
        [Category("Galderel Info S.A.")]
        [Description("Ustawia dopasowywanie się szerokości kolumny w podanym zakresie")]
        public bool AutoWidth
        {
            get { return autoWidth; }
            set { autoWidth = value; }
        }
        /// <summary>Minimalna szerokość kolumny dla której ustwiona jest właściwość AutoWidth</summary>
        [Category("Galderel Info S.A.")]
        [Description("Minimalna szerokość kolumny dla której ustwiona jest właściwość AutoWidth")]
        public int MinWidth
        {
            get { return minWidth; }
            set
            {
                // A maxWidth of 0 means no cap, so any minimum is accepted; for example with
                // maxWidth 80, a value of 100 is rejected and reported while minWidth stays
                // unchanged.
                if (maxWidth!=0 && value > maxWidth)
                {
                    Exception ex = new Exception("Wartość właściwość minWidth musi spełniać wrunki:\n minWidth < AutoWidthMax" +
                        "\nlub właściwość AutoWidthMax musi mieć wartość 0");
                    Application.OnThreadException(ex);
                }
                else{
                    minWidth = value;
                    if (autoWidth) SetWidth();
                }
            }
        }
        /// <summary>Maksymalna szerokość kolumny dla której ustwiona jest właściwość AutoWidth. Jeśli 0 to nie ma ograniczenia.</summary> 
        [Category("Galderel Info S.A.")]
        [Description("Maksymalna szerokość kolumny dla której ustwiona jest właściwość AutoWidth. Jeśli 0 to nie ma ograniczenia.")]
        public int MaxWidth
        {
            get { return maxWidth; }
            set
            {
                // The reverse check: a nonzero maximum below the current minimum is reported and
                // not stored.
                if (value != 0 && value < minWidth)
                {
                    Exception ex = new Exception("Wartość właściwość AutoWidthMax musi spełniać wrunki:" +
                        "\n AutoWidthMax > minWidth\nlub\n  AutoWidthMax=0");
                    Application.OnThreadException(ex);
                }
                else
                {
                    maxWidth = value;
                    if (AutoWidth) SetWidth();
                }
            }
        }
        #endregion

        #region METODY
        private void SetWidth()
        {
            // Detached so the Width assignments below do not re-enter the WidthChanged handler.
            this.WidthChanged -= new EventHandler(KDataGridColumnStyle_WidthChanged);

            int ileAutoSzerokosc = 0;
            int szer = 0;
            int colSize = 0;
            if (DataGridTableStyle != null && autoWidth)
            {
                // Auto-width columns count at their minimum and all other columns at their current
                // width, giving the space the grid needs before any extra is shared out.
                foreach (DataGridColumnStyle column in DataGridTableStyle.GridColumnStyles)
                    if (column is KDataGridColumnStyle && (column as KDataGridColumnStyle).AutoWidth)
                    {
                        colSize += (column as KDataGridColumnStyle).minWidth;
                        ileAutoSzerokosc++;
                    }
                    else colSize += column.Width;
                if (DataGridTableStyle.RowHeadersVisible) colSize += DataGridTableStyle.RowHeaderWidth;

                // If even the minimums do not fit the client area, the column falls back to its
                // minimum.
                if (colSize > DataGridTableStyle.DataGrid.ClientSize.Width) this.Width = minWidth;
                else
                {
                    int roznica = DataGridTableStyle.DataGrid.ClientSize.Width - colSize - 4;
                    if (dataGrid is KDataGrid) roznica -= (dataGrid as KDataGrid).VertScrollBarWidth;
                    // Spare width is split evenly between auto-width columns with integer
                    // division; for example, client width 500 with a 40 px row header, two auto
                    // columns of minimum 75 and one fixed 100 gives colSize 290, so 500-290-4 =
                    // 206, less a 16 px scroll bar = 190, and each auto column gets 75+95 = 170
                    // unless maxWidth is lower.
                    szer = this.minWidth + roznica / ileAutoSzerokosc;
                    if (maxWidth > 0 && maxWidth < szer) this.Width = maxWidth;
                    else this.Width = szer;
                }
            }
            // Stored even when the table style is missing or AutoWidth is off, so the next width
            // change is measured from the current width.
            oldWidth = this.Width;
            this.WidthChanged += new EventHandler(KDataGridColumnStyle_WidthChanged);
        }
        #endregion

        #region ZDARZENIA
        private void DataGrid_Paint(object sender, PaintEventArgs e)
        {
            // Every repaint refits the width, keeping the columns matched to the grid's size after
            // resizing.
            SetWidth();
        }
        private void KDataGridColumnStyle_WidthChanged(object sender, EventArgs e)
        {
            if (this.dataGrid != null && DataGridTableStyle != null)
                if (AutoWidth)
                {
                    int i = DataGridTableStyle.GridColumnStyles.IndexOf(this);
                    if (i < DataGridTableStyle.GridColumnStyles.Count - 1)
                        DataGridTableStyle.GridColumnStyles[i + 1].Width += oldWidth - this.Width;
                    SetWidth();
                }
                else
                {
                    // Columns without AutoWidth are only clamped into the range, with the handler
                    // detached so the correcting assignment does not fire it again.
                    if (this.Width < this.MinWidth)
                    {
                        this.WidthChanged -= new EventHandler(KDataGridColumnStyle_WidthChanged);
                        this.Width = MinWidth;
                        this.WidthChanged += new EventHandler(KDataGridColumnStyle_WidthChanged);
                    }
                    if (MaxWidth != 0 && this.Width > MaxWidth)
                    {
                        this.WidthChanged -= new EventHandler(KDataGridColumnStyle_WidthChanged);
                        this.Width = MaxWidth;
                        this.WidthChanged += new EventHandler(KDataGridColumnStyle_WidthChanged);
                    }
                }
        }
        #endregion

        #endregion


        #region KOLORY
        /// <summary>
        /// Defaults come from the shared Colors class; BackColor and AlternatingBackColor can be
        /// set through the properties below.
        /// </summary>
        private Color backColor = Colors.KolorTlaGrida;
        private Color alternatingBackColor = Colors.KolorTlaGrida;
        private Color activeCellEditBackColor = Colors.KolorPolaNieWymaganego;
        private Color activeCellEditForeColor = Colors.KolorTekstuEdycja;
        private Color activeCellReadOnlyBackColor = Colors.KolorPolaNieAktywnego;
        private Color activeCellReadOnlyForeColor = Colors.KolorTekstuEdycja;

        /// <summary>Kolor tła nieparzystych wierszy kolumny</summary>
        [Description("Kolor tła nieparzystych wierszy kolumny"), Category("Galderel Info S.A.")]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        /// <summary>Kolor tła parzystych wierszy kolumny</summary>
        [Description("Kolor tła parzystych wierszy kolumny"), Category("Galderel Info S.A.")]
        public Color AlternatingBackColor
        {
            get { return alternatingBackColor; }
            set { alternatingBackColor = value; }
        }
        #endregion

       
        #region WYRÓWNANIE TEKSTU
        [Category("Galderel Info S.A.")]
        public GalleLio.Grids.HorizontalCellTextAlgin WyrownaniePoziome
        {
            get
            {
                // StringAlignment.Far maps to Right and Center to Center; Near and any other value
                // report Left.
                switch (stringFormat.Alignment)
                {
                    case StringAlignment.Far:
                        return GalleLio.Grids.HorizontalCellTextAlgin.Right;
                    case StringAlignment.Center:
                        return GalleLio.Grids.HorizontalCellTextAlgin.Center;
                    default:
                        return GalleLio.Grids.HorizontalCellTextAlgin.Left;
                }
            }
            set
            {
                // The inverse mapping; any value other than Right or Center sets Near, that is
                // left alignment.
                switch (value)
                {
                    case GalleLio.Grids.HorizontalCellTextAlgin.Right:
                        stringFormat.Alignment = StringAlignment.Far;
                        break;
                    case GalleLio.Grids.HorizontalCellTextAlgin.Center:
                        stringFormat.Alignment = StringAlignment.Center;
                        break;
                    default:
                        stringFormat.Alignment = StringAlignment.Near;
                        break;
                }
            }
        }
        #endregion
	}
}
