/*
 * Table style for a KDataGrid that adds drag reordering of columns, per-row condition colors and
 * row settings pushed to the grid. Assigning DataGrid hooks the grid's header-click, mouse-up,
 * mouse-move and paint events. A header press records the start column, mouse moves track the
 * target and repaint a marker line, and release rebuilds the column collection in the new order.
 * For colors, the first column's InternalCheckConditions and the last column's AfterCellPaint are
 * handled here: the first saves the condition colors, lets the user's CheckConditions handler
 * change them and applies them to every column, and the second restores the saved values.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;


namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KTableStyle.
	/// </summary>
	public class KTableStyle : DataGridTableStyle
	{
		/// <summary>
		/// Column index where the header drag began; newIndex below is the column currently under
		/// the pointer and places the marker line.
		/// </summary>
		private int oldIndex;
		private int newIndex;
		private StatusBar stopka;				//stopka
		/// <summary>
		/// Snapshot taken before the user's handler runs: indices 0 to 2 are back, alternating back
		/// and fore colors, and index 3 is the font.
		/// </summary>
		private ArrayList conditionProperties;
		private Font conditionFont;
		private Color inactiveSelectionBackColor=Color.AliceBlue;	//na styl kontrolki z sql'a
		private Color inactiveSelectionForeColor=Color.Black;			//na styl kontrolki z sql'a
		private bool rowSelect=true;								//zaznacza wiersz podwójnym klikiem lub pojedynczym
		private bool rowResize=true;								//zmienia wysokoœæ wiersza (normal/autosize)
		/// <summary>
		/// Pushed to the attached grid, and it also raises PreferredRowHeight through the
		/// RowMinHeight setter.
		/// </summary>
		private int rowMinHeight=16;

		#region Przes³oniêcia
		/// <summary>
		/// Subscribing before any column exists lets every later add and remove keep the first and
		/// last column hooks in place.
		/// </summary>
		public KTableStyle()
		{
			GridColumnStyles.CollectionChanged+=new CollectionChangeEventHandler(GridColumnStyles_CollectionChanged);
			RowHeaderWidth=15;
			conditionFont=new Font(FontFamily.GenericSansSerif, 8.25F);
			this.ReadOnly=true;
			this.SelectionBackColor=Color.SkyBlue;
			this.SelectionForeColor=Color.Black;
		}
		/// <summary>
		/// Hides the base property only to attach the column-styles collection editor; it returns
		/// the same base collection.
		/// </summary>
		[Editor(typeof(KColumnStylesCollectionEditor),typeof(UITypeEditor)) ]
		public new GridColumnStylesCollection GridColumnStyles
		{
			get { return base.GridColumnStyles; } 
		}
		protected override DataGridColumnStyle CreateGridColumn(PropertyDescriptor prop, bool isDefault)
		{ 
			return base.CreateGridColumn (prop, isDefault);
		}
		/// <summary>
		/// Detaches the same four handlers that the DataGrid setter attached.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(DataGrid !=null)
			{
				(DataGrid as KDataGrid).ColumnHeaderClicked-=new MouseEventHandler(DataGridColumnHeader_MouseDown);
				DataGrid.MouseUp -= new MouseEventHandler(DataGrid_MouseUp);
				DataGrid.MouseMove -= new MouseEventHandler(DataGrid_MouseMove);
				DataGrid.Paint -= new PaintEventHandler(DataGrid_Paint);
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Handlers and row settings are pushed only to a different KDataGrid. The previous grid's
		/// handlers are removed first, whatever the new grid (null too), so events never fire
		/// twice or on a detached style. The base grid is always set.
		/// </summary>
		public override DataGrid DataGrid
		{
			set
			{
				if(value!=DataGrid && DataGrid is KDataGrid)
				{
					(DataGrid as KDataGrid).ColumnHeaderClicked-=new MouseEventHandler(DataGridColumnHeader_MouseDown);
					DataGrid.MouseUp -= new MouseEventHandler(DataGrid_MouseUp);
					DataGrid.MouseMove -= new MouseEventHandler(DataGrid_MouseMove);
					DataGrid.Paint -= new PaintEventHandler(DataGrid_Paint);
				}
				if(value!=DataGrid && value is KDataGrid )
				{
					(value as KDataGrid).ColumnHeaderClicked+=new MouseEventHandler(DataGridColumnHeader_MouseDown);
					value.MouseUp += new MouseEventHandler(DataGrid_MouseUp);
					value.MouseMove += new MouseEventHandler(DataGrid_MouseMove);
					value.Paint +=new PaintEventHandler(DataGrid_Paint);
					(value as KDataGrid).RowSelect = SelectRow;
					value.RowHeaderWidth=RowHeaderWidth;
					(value as KDataGrid).RowResize = RowResize;
					(value as KDataGrid).RowMinHeight = RowMinHeight;
				}
				// Assigned last, so the DataGrid getter still returns the previous grid in the
				// checks above.
				base.DataGrid = value;
			}
			get{ return base.DataGrid; }
		}
		protected override void OnRowHeaderWidthChanged(EventArgs e)
		{
			base.OnRowHeaderWidthChanged(e);
			if (DataGrid!=null)
			{
				// Keeps the grid's row header width equal to this style's, which the constructor
				// sets to 15.
				DataGrid.RowHeaderWidth=RowHeaderWidth;
			}
		}
		#endregion
		/// <summary>
		/// Keeps one rule: only the first column carries the InternalCheckConditions handler and
		/// only the last carries AfterCellPaint. An add at index 0 strips the check handler from
		/// the former first column, now at index 1, and an add at the end strips the paint handler
		/// from the former last column, now at Count-2. A removed column drops whichever handlers
		/// its flags report. Example: with columns A,B, adding C at the end removes B's paint
		/// handler, and the block below gives it to C.
		/// </summary>
		private void GridColumnStyles_CollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			
			if (e.Element is KDataGridColumnStyle)
			{
				if (e.Action == CollectionChangeAction.Add)
				{
					if (GridColumnStyles.IndexOf(e.Element as KDataGridColumnStyle) == 0)
					{
						if (GridColumnStyles.Count > 1)  (GridColumnStyles[1] as KDataGridColumnStyle).InternalCheckConditions-=new CheckConditionsEventHandler(KTableStyle_CheckConditions);
					}
					else if (GridColumnStyles.IndexOf(e.Element as KDataGridColumnStyle) == GridColumnStyles.Count - 1)
					{
						if (GridColumnStyles.Count > 1) (GridColumnStyles[GridColumnStyles.Count - 2] as KDataGridColumnStyle).AfterCellPaint-=new EventHandler(KTableStyle_AfterCellPaint);
					}
				}
				else if (e.Action == CollectionChangeAction.Remove)
				{
					// Guarded by the column's flags, so a handler is removed only where it is
					// attached.
					if ((e.Element as KDataGridColumnStyle).InternalCheckConditionsFlag) (e.Element as KDataGridColumnStyle).InternalCheckConditions-=new CheckConditionsEventHandler(KTableStyle_CheckConditions);
					if ((e.Element as KDataGridColumnStyle).AfterCellPaintFlag)	(e.Element as KDataGridColumnStyle).AfterCellPaint-=new EventHandler(KTableStyle_AfterCellPaint);
				}
				if (GridColumnStyles.Count > 0)
				{
					if (!(GridColumnStyles[0] as KDataGridColumnStyle).InternalCheckConditionsFlag) (GridColumnStyles[0] as KDataGridColumnStyle).InternalCheckConditions+=new CheckConditionsEventHandler(KTableStyle_CheckConditions);
					// With a single column, that column gets both handlers.
					if (!(GridColumnStyles[GridColumnStyles.Count - 1] as KDataGridColumnStyle).AfterCellPaintFlag) (GridColumnStyles[GridColumnStyles.Count - 1] as KDataGridColumnStyle).AfterCellPaint+=new EventHandler(KTableStyle_AfterCellPaint);
				}
			}
		}

		#region W³asnoœci
		[Category("Contoso S.A.")]
		[Description("Jeżeli true to po kliknięciu na komórkę zaznaczany jest od razu cały wiersz")]
		public bool SelectRow
		{
			get { return rowSelect; }
			set { rowSelect = value;
				  // Forwarded only when a grid is attached; the stored value is also pushed when a
				  // grid is attached later.
				  if (DataGrid != null) (DataGrid as KDataGrid).RowSelect = value;
				}
		}
		[Category("Contoso S.A.")]
		[Description("Jeżeli true to można zmieniać wysokość wiersza")]
		public bool RowResize
		{
			get { return rowResize; }
			set { rowResize = value;
				if (DataGrid != null) (DataGrid as KDataGrid).RowResize = value;	
				}
			
		}
		[Category("Contoso S.A.")]
		[Description("Określa minimalną wysokość wiersza")]
		public int RowMinHeight
		{
			get { return rowMinHeight; }
			set { rowMinHeight = value;
				  if (DataGrid != null) (DataGrid as KDataGrid).RowMinHeight = value;
				  // Example: a minimum of 20 with a preferred height of 16 sets the preferred
				  // height to 20; lowering the minimum never lowers it.
				  if(PreferredRowHeight < RowMinHeight ) PreferredRowHeight = RowMinHeight;
				}
		}
		#endregion
		#region DataGridColumHeader_MouseDown
		#region Dowolnoœæ zmiany kolejnoœci kolumn
		/// <summary>
		/// True from the header press until release while a drag is under way; the paint and mouse
		/// handlers check it.
		/// </summary>
		bool columnsExChanging = false;
		bool allowColumnMoving=true;
		[Description("Jeślie true to użytkownik posiada możliwość zmiany kolejności kolumn")]
		[Category("Contoso S.A.")]
		public bool AllowColumnMoving
		{
			get { return allowColumnMoving; }
			set { allowColumnMoving=value; }
		}

		//wykonuje zmianê kolejnoœci kolumn

		private void ExchangeCols(int index_1, int index_2)
		{
			// Moves the column at index_1 to index_2 and shifts the columns between them. With A B
			// C D, (1,3) gives A C D B, and (3,1) gives A D B C. The offset makes each read slide
			// by one past the moved column.
			DataGrid.SuspendLayout();
			ArrayList tmpCollection = new ArrayList();
			int offset = 0;
			for(int i = 0; i < GridColumnStyles.Count; i++)
			{
				if(i == index_1)
				{
					if(index_1 > index_2) 
					{
						tmpCollection.Add(GridColumnStyles[i + offset]);
						offset = 0;
					}
					else
					{
						offset = 1;
						tmpCollection.Add(GridColumnStyles[i + offset]);
					}
				}  
				else if(i == index_2)
				{
					if(index_1 > index_2) offset = -1; else offset = 0;
					tmpCollection.Add(GridColumnStyles[index_1]);
				}
				else tmpCollection.Add(GridColumnStyles[i + offset]);
			}
			(GridColumnStyles[0] as KDataGridColumnStyle).InternalCheckConditions-=new CheckConditionsEventHandler(KTableStyle_CheckConditions);
			(GridColumnStyles[GridColumnStyles.Count - 1] as KDataGridColumnStyle).AfterCellPaint-=new EventHandler(KTableStyle_AfterCellPaint);
			// Clear reports no single column, so the collection handler cannot detach the first
			// and last hooks itself, which is why they are removed just above. The re-adds then go
			// through its Add branch and hook the new first and last columns.
			GridColumnStyles.Clear();
			for(int i = 0; i < tmpCollection.Count; i++)
			{
				GridColumnStyles.Add((DataGridColumnStyle)tmpCollection[i]);
			}
			DataGrid.ResumeLayout();
		}
		//Rysuje linie oznaczaj¹ca mo¿liwoœæ zamiany kolejnoœci kolumn

		private void ColumnsExchangingPaint(PaintEventArgs pe)
		{
			Pen pioro=new Pen(SystemColors.ControlDarkDark,4);
			Rectangle tmpRect;
			try
			{
				// Fails when there is no cell at row 0, for example when the grid is empty; then
				// no marker is drawn.
				tmpRect = DataGrid.GetCellBounds(0, newIndex);
			}
			catch
			{
				return;
			}
			Point p1 = new Point();
			Point p2 = new Point();
			p1.Y = tmpRect.Top;
			p2.Y = DataGrid.Bottom;
			// The marker goes on the left edge when moving left or staying put and on the right
			// edge when moving right, and it runs from the top of the cell down to
			// DataGrid.Bottom.
			if(oldIndex >= newIndex)
			{
				p1.X = tmpRect.Left;
				p2.X = tmpRect.Left;
			}
			else
			{
				p1.X = tmpRect.Right;
				p2.X = tmpRect.Right;
			}
			pe.Graphics.DrawLine(pioro, p1, p2);
		}
		private void BeginExchangeColumn(int column)
		{
			// When moving is disabled the flag stays false, so the mouse-move and mouse-up
			// handlers do nothing.
			if(allowColumnMoving)
			{
				columnsExChanging = true;
				oldIndex = column;
				newIndex = column;
			}
		}
		private void EndExchangeColumn(int column)
		{
			// -1 is the hit-test result for no column, so releasing outside the columns or on the
			// start column keeps the order.
			if(oldIndex != column && column != -1) 
				ExchangeCols(oldIndex, column);
			columnsExChanging = false;
			DataGrid.Invalidate();
		}

		//Rysuje linie wskazuj¹ca mo¿liwoœæ zamiany kolejnoœci kolumn
		
 
		private void DataGrid_Paint(object sender, PaintEventArgs e)
		{
			if(columnsExChanging)
				ColumnsExchangingPaint(e);
		}

		#endregion
		#region Sortowanie i ustawianie wysokoœci wiersza

		private void DataGridColumnHeader_MouseDown(object sender, MouseEventArgs e)
		{
			DataGrid.SuspendLayout();
			Point tmpPoint = new Point(e.X, e.Y);
			DataGrid.HitTestInfo hittest = DataGrid.HitTest(tmpPoint);

			BeginExchangeColumn(hittest.Column);
			DataGrid.ResumeLayout();
		}

		private void DataGrid_MouseUp(object sender, MouseEventArgs e)
		{
			DataGrid.SuspendLayout();
			Point tmpPoint = new Point(e.X, e.Y);
			DataGrid.HitTestInfo hittest = DataGrid.HitTest(tmpPoint);
			if(columnsExChanging)
					EndExchangeColumn(hittest.Column);
			DataGrid.ResumeLayout();
		}
		private void DataGrid_MouseMove(object sender, MouseEventArgs e)
		{
			DataGrid.SuspendLayout();
			Point tmpPoint = new Point(e.X, e.Y);
			DataGrid.HitTestInfo hittest = DataGrid.HitTest(tmpPoint);
			if(hittest.Column != -1 && columnsExChanging && newIndex !=
				hittest.Column)
			{
				// Sorting is switched off for this style once the drag reaches another column; no
				// code here switches it back on.
				AllowSorting = false;
				newIndex = hittest.Column;
				DataGrid.Invalidate();
			}
			DataGrid.ResumeLayout();
		}
		#endregion
		#endregion

		#region Kolory wierszy 

		#region W³asnoœci
		[Category("Contoso S.A.")]
		public Font ConditionFont
		{
			get { return conditionFont; }
			set { conditionFont = value; }
		}
		[Category("Contoso S.A.")]
		public Color ConditionBackColor
		{
			get { return conditionBackColor; }
			set { conditionBackColor = value; }
		}
		[Category("Contoso S.A.")]
		public Color ConditionAlternatingBackColor
		{
			get { return conditionAlternatingBackColor; }
			set { conditionAlternatingBackColor =  value; }
		}
		[Category("Contoso S.A.")]
		public Color ConditionForeColor
		{
			get { return conditionForeColor; }
			set { conditionForeColor =  value; }
		}
		#endregion
		
		/// <summary>
		/// Starting values come from the shared Colors class and are the values that each row's
		/// snapshot restores to.
		/// </summary>
		private Color conditionBackColor  = Colors.KolorTlaGrida;
		private Color conditionAlternatingBackColor = Colors.KolorTlaGrida;
		private Color conditionForeColor=Colors.KolorTekstuEdycja;

		#region Zdarzenie CheckConditions
		private CheckConditionsEventHandler CheckConditionsEvent;

		[Description("Zdarzenie w którym obsługuje się sprawdzanie warunku dla wiersza.W parametrach metody obsługi przekazywany jest bieżący rekord źródła danych")]
		[Category("Contoso S.A.")]
		public event CheckConditionsEventHandler CheckConditions
		{
			add { CheckConditionsEvent += value; }     
			remove { CheckConditionsEvent -= value; } 
		}
		protected virtual void OnCheckConditions(object currentRow)  
		{ 
			if(CheckConditionsEvent!=null)
			{ 
				// The user's handler receives the current data-source row and changes the
				// Condition properties for that row.
				KCheckConditionEventArgs ea = new KCheckConditionEventArgs(currentRow);
				CheckConditionsEvent(this,ea); 
			}
		}

		/// <summary>
		/// Runs only when a user handler exists; otherwise the columns keep their colors. Every
		/// column gets the back colors, and text box columns also get the fore color and font.
		/// </summary>
		private void KTableStyle_CheckConditions(object sender, KCheckConditionEventArgs row)
		{
			if (CheckConditionsEvent != null)
			{
				conditionProperties=new ArrayList();
				conditionProperties.AddRange(new Color[]{ConditionBackColor,ConditionAlternatingBackColor, ConditionForeColor});
				conditionProperties.Add(conditionFont);
				OnCheckConditions(row.CurrentRow);
				foreach (KDataGridColumnStyle column in GridColumnStyles)
				{
					column.BackColor = ConditionBackColor;
					column.AlternatingBackColor = ConditionAlternatingBackColor;
					if (column is KDataGridTextBoxColumn)
					{
						(column as KDataGridTextBoxColumn).ForeColor = ConditionForeColor;
						(column as KDataGridTextBoxColumn).Font = conditionFont;
					}
				}
			}		
		}
		private void KTableStyle_AfterCellPaint(object sender, EventArgs e)
		{
			if (CheckConditionsEvent != null)
			{
				// Expects the list filled by KTableStyle_CheckConditions; restoring resets the
				// values so the next row starts from the same colors.
				ConditionBackColor =(Color) conditionProperties[0]; 
				ConditionAlternatingBackColor = (Color)conditionProperties[1];
				ConditionForeColor =(Color) conditionProperties[2];
				ConditionFont = (Font)conditionProperties[3];
				conditionProperties.Clear();
			}
		}
		#endregion
		#region Ukryte propertisy dla zwyk³ych kolumn
		
		/// <summary>
		/// Hides the base colors with read-only views of the condition colors, so they cannot be
		/// set through this type.
		/// </summary>
		[Browsable(false)]
		public new Color BackColor
		{
			get { return conditionBackColor; }
		}
		[Browsable(false)]
		public new Color AlternatingBackColor
		{
			get { return conditionAlternatingBackColor; }
		}
		[Browsable(false)]
		public new Color ForeColor
		{
			get { return conditionForeColor; }
		}
		#endregion

		#region Kolor wierszy gdy nie ma focusa
		[Category("Contoso S.A.")]
		[Description("Kolor wybranego wiersza gdy grid nie posiada fokusa")]
		public Color InactiveSelectionBackColor
		{
			get { return inactiveSelectionBackColor; }
			set { inactiveSelectionBackColor = value; }
		}
		[Category("Contoso S.A.")]
		[Description("Kolor tekstu wybranego wiersza gdy grid nie posiada fokusa")]
		public Color InactiveSelectionForeColor
		{
			get { return inactiveSelectionForeColor; }
			set { inactiveSelectionForeColor = value; }
		}
		#endregion
		#endregion
		#region Stopka

		[Category("Contoso S.A.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool ShowFooter {get ; set;}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue(null)]
		public StatusBar Footer
		{
			set { stopka=value; }
			get { return stopka; }
		}
		#endregion
	}
	#region Edytor stylów tabel

	/// <summary>
	/// Lets the designer's collection editor create only KTableStyle items.
	/// </summary>
	public class KTableStylesCollectionEditor : CollectionEditor
	{
		public KTableStylesCollectionEditor(Type type) : base(type)
		{}
		protected override Type[] CreateNewItemTypes()
		{
			Type[] newItemTypes = new Type[1];
			newItemTypes[0] = typeof(KTableStyle);
			return newItemTypes;
		} 
	}
	
	#endregion
}
