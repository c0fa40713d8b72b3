/*
 * DataGrid subclass that adds whole-row selection with Ctrl toggling and Shift or drag ranges. It
 * can block row resizing and keeps a minimum row height by reading and writing the base grid's row
 * objects through reflection. It also controls whether Tab leaves the grid, moves arrow keys past
 * read-only cells, raises header click events, and searches a column by prefix. Key events set the
 * ctrlKey and shiftKey flags that mouse handling reads. Mouse down records lastSelectedRow, which
 * serves as the anchor for range selection and as the row whose height is checked after a resize.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Data;


namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KDataGrid.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.DataGrid))]
	public class KDataGrid : System.Windows.Forms.DataGrid
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When false, OnBindingContextChanged turns off AllowNew on a bound DataView; changing it
		/// later has no effect until the binding context changes again.
		/// </summary>
		private bool allowInsert = false;
		/// <summary>
		/// False makes Tab and Shift+Tab leave the grid; true leaves Tab to the grid and uses
		/// Alt+Down and Alt+Up to leave.
		/// </summary>
		private bool tabs = false;
		private bool rowSelect = false;
		/// <summary>
		/// Each KeyDown sets both flags from that key alone, so pressing Shift while Ctrl is held
		/// leaves only shiftKey true; KeyUp clears only the flag of the released key.
		/// </summary>
		private bool ctrlKey = false;
		private bool shiftKey = false;
		/// <summary>
		/// Row reported by HitTest on the last mouse down, unless a shift-click kept it; it is the
		/// range anchor and the row adjusted after a resize.
		/// </summary>
		private int lastSelectedRow = -1;
		private bool rowResize = true;
		/// <summary>
		/// Set when a permitted row resize starts, and read and cleared by OnMouseUp.
		/// </summary>
		private bool rowResizing = false;
		private int rowMinHeight = 16;

		#region Delegaty

		public event MouseEventHandler ColumnHeaderClicked;
		public event EventHandler RowHeaderClick;
	
		#endregion

		#region Konstruktor

		public KDataGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Default to a read-only grid with no caption, a 15-pixel row header and the shared
			// grid background colour.
			CaptionVisible = false;
			ReadOnly = true;
			RowHeaderWidth = 15;
			BackgroundColor = Colors.KolorTlaGrida;
		}

		#endregion

		#region Metody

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

		#region Generowany kod InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Oryginalne metody.

		#endregion

		#region Właściwości

		/// <summary>
		/// Redeclared only to attach the custom collection editor in the designer; it returns the
		/// base collection.
		/// </summary>
		[Editor(typeof(KTableStylesCollectionEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public GridTableStylesCollection TableStyles
		{
			get{ return base.TableStyles;}
		}

		[Browsable(false)]
		public int VertScrollBarWidth
		{
			get{
                // Returns 0 while the scroll bar is hidden, so callers can subtract the value
                // without checking visibility.
                if (VertScrollBar.Visible)
					return VertScrollBar.Width;
				else
					return 0;
			}
		}

		[Browsable(false)]
		public int HorizScrollBarHeight
		{
			get{
                if (HorizScrollBar.Visible)
					return HorizScrollBar.Height;
				else
					return 0;
			}
		}

		[Description("Określa czy można dodawać nowe wiersze bezpośrednio do tabeli a co za tym idzie czy jest wyświetlany dodatkowy wiersz na dole grida")
		,Category("Contoso Components")]
		public bool AllowInsert
		{
			get{return allowInsert;}
			set{allowInsert=value;}
		}

		[Description("Jeżeli true to naciśnięcia Tab powoduje poruszanie się po gridzie, jeżeli false to naciśnięcie powoduje opuszczenie grida")
		,Category("Contoso Components")]
		public bool Tabs
		{
			get{return tabs;}
			set{tabs=value;}
		}

		[Description("Jeżeli true to po kliknięciu na komórkę zaznaczany jest od razu cały wiersz")
		,Category("Contoso Components")]
		public bool RowSelect
		{
			get{return rowSelect;}
			set{rowSelect=value;}
		}

		[Description("Jeżeli true to można zmieniać wysokość wiersza")
		,Category("Contoso Components")]
		public bool RowResize
		{
			get{return rowResize;}
			set{rowResize=value;}
		}

		[Category("Contoso Components"), Description("Określa minimalną wysokość wiersza")]
		public int RowMinHeight
		{
			get{return rowMinHeight;}
			set
			{
				rowMinHeight=value;
                // Raising the minimum also raises PreferredRowHeight to match; lowering it leaves
                // PreferredRowHeight as it is.
                if (PreferredRowHeight < RowMinHeight)
                    PreferredRowHeight = RowMinHeight;
			}
		}
		#endregion

		#region Obsługa zdarzeń

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point p=new Point(e.X,e.Y);
			HitTestInfo h=base.HitTest(p);

			// A shift-click on a row keeps the anchor, so the shift branch below selects the range.
			if(!(shiftKey && h.Type==HitTestType.Cell && lastSelectedRow>=0))
				lastSelectedRow=h.Row;
			// Header hits raise ColumnHeaderClicked and do not reach base.OnMouseDown.
			if(h.Type==HitTestType.ColumnHeader)
			{
				OnColumnHeaderClicked(e);
			}
            else
			{
				if(h.Type==HitTestType.RowHeader)
					OnRowHeaderClick(e);
				// When resizing is off, the press is consumed so the base never begins the drag;
				// when it is on, OnMouseUp is told to enforce the minimum height.
				if(h.Type==HitTestType.RowResize)
				{
					if(RowResize)
						rowResizing=true;
					else
						return;
				}


				// In row-select mode a cell click bypasses the base: Ctrl toggles one row, Shift
				// selects from the anchor, and a plain click selects only this row.
				if(h.Type==HitTestType.Cell && RowSelect==true)
				{
					CurrentRowIndex=h.Row;
					if(ctrlKey==true)
					{
						if(IsSelected(h.Row)==true)
							UnSelect(h.Row);
						else
							Select(h.Row);
					}
					else
					{
						if(shiftKey==true)
						{
							// With the anchor at row 2 and a click on row 5, rows 2 to 5 are
							// selected.
							ZaznaczWiersze(lastSelectedRow,h.Row);
						}
						else
						{
							ResetSelection();
							Select(h.Row);
						}
					}
				}
                else
                {
                    base.OnMouseDown(e);
                }
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point p=new Point(e.X,e.Y);
			HitTestInfo h=base.HitTest(p);

			// Dragging with the left button extends the selection from the anchor to the row under
			// the cursor, unless Ctrl is held or the press was on no row (a header).
			if( RowSelect==true && e.Button== MouseButtons.Left &&
				h.Type==HitTestType.Cell && ctrlKey==false && lastSelectedRow>=0)
			{
				ZaznaczWiersze(lastSelectedRow,h.Row);
			}

			// The base is not called over a resize edge when resizing is off, so it cannot start a
			// resize there.
			if(h.Type==HitTestType.RowResize)
			{
				if(RowResize==false)
					return;
			}
			base.OnMouseMove(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The base completes the resize first, then the row is raised to RowMinHeight if the
			// drag left it lower.
			base.OnMouseUp(e);
			if(rowResizing==true && e.Button==MouseButtons.Left)
			{
				AdjustRowHeight(lastSelectedRow);
				rowResizing=false;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			ctrlKey=(e.KeyCode==Keys.ControlKey)?true:false;
			shiftKey=(e.KeyCode==Keys.ShiftKey)?true:false;
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Releasing Ctrl or Shift clears its flag; releasing any other key leaves both as they are.
			ctrlKey=(e.KeyCode==Keys.ControlKey)?false:ctrlKey;
			shiftKey=(e.KeyCode==Keys.ShiftKey)?false:shiftKey;
			base.OnKeyUp (e);
		}

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            // The DataView check is needed because only a DataView's AllowNew is switched off
            // here; other lists keep their own setting.
            if (ListManager != null && allowInsert == false)
            {
                CurrencyManager cr = this.ListManager;
                if (cr.List != null && cr.List is System.Data.DataView)
                {
                    ((DataView)cr.List).AllowNew = allowInsert;
                }
            }
        }

        #region Zburzenie z Tabsami

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(tabs==false)
			{
				if(keyData==Keys.Tab)
				{
					// The arguments ask for the next tab-stop control in order, searching nested
					// containers and wrapping at the end.
					TopLevelControl.SelectNextControl(this,true,true,true,true);
					return true;
				}
				else
					if(keyData==(Keys)(Keys.Shift | Keys.Tab))
				{
					TopLevelControl.SelectNextControl(this,false,true,true,true);
					return true;
				}
			}
			else
			{
				if(keyData==(Keys)(Keys.Alt | Keys.Down))
				{
					TopLevelControl.SelectNextControl(this,true,true,true,true);
					return true;
				}
				else
					if(keyData==(Keys)(Keys.Alt | Keys.Up))
				{
					TopLevelControl.SelectNextControl(this,false,true,true,true);
					return true;
				}
			}

			// Right on a read-only column moves to the next column without the base; from the last
			// column it goes to column 0 of the next row, and from the last row to cell (0,0).
			if(keyData==Keys.Right && TableStyles.Count>0 && CurrentTableStyle!=null)
            {
                if (CurrentTableStyle.GridColumnStyles[CurrentCell.ColumnNumber].ReadOnly == true)
                {
                    if (CurrentCell.ColumnNumber == CurrentTableStyle.GridColumnStyles.Count - 1)
                    {
                        if (CurrentRowIndex == ((CurrencyManager)this.BindingContext[DataSource, DataMember]).List.Count - 1)
                            CurrentCell = new DataGridCell(0, 0);
                        else
                            CurrentCell = new DataGridCell(CurrentRowIndex = CurrentRowIndex + 1, 0);
                    }
                    else
                        CurrentCell = new DataGridCell(CurrentRowIndex, CurrentCell.ColumnNumber + 1);
                    return true;
                }
			}
			// Mirror of the Right case: from column 0 it goes to the last column of the previous
			// row, and from row 0 to the last cell of the last row.
			if(keyData==Keys.Left && TableStyles.Count>0 && CurrentTableStyle!=null)
			{
                if (CurrentTableStyle.GridColumnStyles[CurrentCell.ColumnNumber].ReadOnly == true)
                {
                    if (CurrentCell.ColumnNumber == 0)
                    {
                        if (CurrentRowIndex == 0)
                            CurrentCell = new DataGridCell(((CurrencyManager)this.BindingContext[DataSource, DataMember]).List.Count - 1, CurrentTableStyle.GridColumnStyles.Count - 1);
                        else
                            CurrentCell = new DataGridCell(CurrentRowIndex = CurrentRowIndex - 1, CurrentTableStyle.GridColumnStyles.Count - 1);
                    }
                    else
                        CurrentCell = new DataGridCell(CurrentRowIndex, CurrentCell.ColumnNumber - 1);
                    return true;
                }
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		#endregion Zburzenie z Tabsami

		public DataGridTableStyle CurrentTableStyle
		{
 
			get{
                // The style is found by the list name the bound list reports through ITypedList (a
                // DataView gives its table name); a list without ITypedList fails the cast, and no
                // DataSource gives null.
                if (this.DataSource != null)
                {
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[DataSource, DataMember];
                    IList dataList = cm.List;
                    ITypedList dataViewList = (ITypedList)dataList;
                    return this.TableStyles[dataViewList.GetListName(null)];
                }
                else
                    return null;
            }
		}
 
		protected virtual void OnRowHeaderClick(EventArgs e)
		{
			if (RowHeaderClick != null)
				RowHeaderClick(this, e);
		}

		protected virtual void OnColumnHeaderClicked(MouseEventArgs  e)
		{
			if (ColumnHeaderClicked != null)
				ColumnHeaderClicked(this, e);
		}

		/// <summary>
		/// Clears the selection, then selects the inclusive range between the two rows in either
		/// order; (5,2) selects rows 2 to 5.
		/// </summary>
		private void ZaznaczWiersze(int wiersz1,int wiersz2)
		{
			ResetSelection();
			int pocz,kon;
			if(wiersz1>wiersz2)
			{
				pocz=wiersz2;
				kon=wiersz1;
			}
			else
			{
				kon=wiersz2;
				pocz=wiersz1;
			}
			for(int i=pocz;i<=kon;i++)
				Select(i);

		}


		/// <summary>
		/// Zwraca wysokość wiersza o podanym numerze
		/// </summary>
		/// <param name="rowNum">Numer wiersza</param>
		/// <returns>Wysokość wiersza lub -1 w przypadku niepowodzenia</returns>
		public int GetRowHeight(int rowNum)
		{
            if (rowNum >= 0)
            {
                // The new DataGrid only supplies the type for the reflection lookup; the row array
                // is read from this grid and the requested row's Height property is read; an index
                // past the array makes GetValue throw.
                DataGrid temp = new DataGrid();
                PropertyInfo fld = temp.GetType().GetProperty("dataGridRows", BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                object rows = fld.GetValue(this, BindingFlags.SuppressChangeType | BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, null, null);
                object row = (rows as Array).GetValue(rowNum);
                PropertyInfo heightFld = row.GetType().GetProperty("Height", BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                int height = (int)heightFld.GetValue(row, BindingFlags.SuppressChangeType | BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, null, null);
                return height;
            }
            else
                return -1;
		}

		/// <summary>
		/// Ustawia wysokość wiersza o podanym numerze
		/// </summary>
		/// <param name="rowNum">Numer wiersza</param>
		/// <param name="rowHeight">Wysokość wiersza</param>
		public void SetRowHeight(int rowNum,int rowHeight)
		{
            if (rowNum >= 0)
            {
                DataGrid temp = new DataGrid();
                PropertyInfo fld = temp.GetType().GetProperty("dataGridRows", BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                object rows = fld.GetValue(this, BindingFlags.SuppressChangeType | BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, null, null);
                object row = (rows as Array).GetValue(rowNum);
                PropertyInfo heightFld = row.GetType().GetProperty("Height", BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                int obecnaWysokosc = (int)heightFld.GetValue(row, BindingFlags.SuppressChangeType | BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, null, null);
                // Writes only when the height changes, and never below RowMinHeight; asking for 10
                // with a minimum of 16 sets 16.
                if (obecnaWysokosc != rowHeight)
                    if (rowHeight < RowMinHeight)
                        heightFld.SetValue(row, RowMinHeight, null);
                    else
                        heightFld.SetValue(row, rowHeight, null);
			}
		}

		protected void AdjustRowHeight(int rowNum)
		{
            // Only grows rows that are below the minimum; taller rows are left untouched.
            if ((rowNum >= 0) && (GetRowHeight(rowNum) < RowMinHeight))
                SetRowHeight(rowNum, RowMinHeight);
				
		}

        /// <summary>
        /// Wyszukuje wiersz w tablicy wyników.
        /// </summary>
        /// <param name="columnName">Kolumna w której ma być wyszukiwny tekst</param>
        /// <param name="serchingString">Szukany tekst</param>
        /// <param name="caseSensitive">Czy wielkość liter ma być brana pod uwage</param>
        /// <returns>Zwraca pozycję wiersza w którym znajduje sie wyszukiwany tekst
        /// lub -1 jeżeli nie znaleziono napisu.</returns>
        public int Find(string columnName, string serchingString, bool caseSensitive)
        {
            CurrencyManager cmDataGrid = ListManager;
            IBindingList lista;
            int pozycja = -1;
            // Sorting and searching go through IBindingList, so any other list is rejected with an
            // exception.
            if (cmDataGrid.List is IBindingList)
                lista = (IBindingList)cmDataGrid.List;
            else
                throw new Exception("Kolekcja nie implementuje IBindingList");

            if (lista.SupportsSorting == true)
            {
                DataGridColumnStyle dgCols = (CurrentTableStyle.GridColumnStyles[columnName]);

                // The previous sort and position are saved so that a failed one-character search
                // can restore them.
                bool czyPosortowana = lista.IsSorted;
                PropertyDescriptor sortPropDesc = lista.SortProperty;
                ListSortDirection sortDir = lista.SortDirection;
                int pozycjaMenedzera = cmDataGrid.Position;

                // A column without a column style (e.g. a hidden ID column) is searched through the
                // list's own properties; a missing column returns -1 before anything is changed.
                PropertyDescriptor propDesc = dgCols != null ? dgCols.PropertyDescriptor : cmDataGrid.GetItemProperties()[columnName];
                if (propDesc == null)
                    return -1;
                // The list is sorted ascending on a styled column so that the first prefix match is
                // also the first row in the sorted order; a hidden column leaves the order as it is.
                if (dgCols != null && (lista.IsSorted == false || lista.SortProperty != propDesc || lista.SortDirection != ListSortDirection.Ascending))
                    lista.ApplySort(propDesc, ListSortDirection.Ascending);
                // Case-insensitive mode lowercases both the search text and each value, so "ko"
                // matches "Kowal".
                if (caseSensitive == false)
                    serchingString = serchingString.ToLower();
                // A linear scan stops at the first value that starts with the search text, giving
                // its index in the current (sorted) order.
                for (int i = 0; i < lista.Count; i++)
                {
                    string napis = propDesc.GetValue(lista[i]).ToString();
                    if (caseSensitive == false)
                        napis = napis.ToLower();
                    if (napis.StartsWith(serchingString))
                    {
                        pozycja = i;
                        break;
                    }
                }
                if (pozycja != -1)
                {
                    // ThumbPosition with the found index makes the vertical scroll handler bring
                    // that row into view.
                    ScrollEventArgs args = new ScrollEventArgs(ScrollEventType.ThumbPosition, pozycja);
					
                    // A match puts the found row into edit mode and scrolls it into view through
                    // the vertical scroll handler. Without a column style there is nothing to edit
                    // (BeginEdit returns false), so the row is made current through the manager.
                    if (dgCols == null)
                        cmDataGrid.Position = pozycja;
                    BeginEdit(CurrentTableStyle.GridColumnStyles[columnName],pozycja);
                    this.GridVScrolled(this, args);                    
                }
                else
                        if (serchingString.Length == 1)
                        {
                            // Only a one-character search with no match restores the earlier sort,
                            // or removes it, and resumes editing at the saved position; longer
                            // searches keep the ascending sort.
                            if (czyPosortowana == true)
                                lista.ApplySort(sortPropDesc, sortDir);
                            else
                                lista.RemoveSort();
                            BeginEdit(CurrentTableStyle.GridColumnStyles[columnName], pozycjaMenedzera);                            
						}

                return pozycja;
            }
            else
                return -1;
        }

        /// <summary>
        /// Wyszukuje wiersz w tablicy wyników.
        /// </summary>
        /// <param name="columnName">Kolumna w której ma być wyszukiwny tekst</param>
        /// <param name="serchingString">Szukany tekst</param>
        /// <returns>Zwraca pozycję wiersza w którym znajduje sie wyszukiwany tekst
        /// lub -1 jeżeli nie znaleziono napisu.</returns>
        public int Find(string columnName, string serchingString)
        {
            // The two-argument form always searches case-insensitively.
            return Find(columnName, serchingString, false);
        }
		#endregion
		#endregion
	}

}
