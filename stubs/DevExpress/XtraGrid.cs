// Stand-in for the DevExpress XtraGrid (DevExpress is not served by any registry here).
// Only the types and members that this project's code calls: the grid is a Windows Forms DataGridView
// that shows its DataSource/DataMember through the visible columns of its MainView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Utils
{
	[Flags]
	public enum StyleOptions { StyleEnabled = 1, UseBackColor = 2, UseDrawFocusRect = 4, UseFont = 8, UseForeColor = 16, UseImage = 32 }

	public class ViewStyleEx
	{
		public ViewStyleEx(string name, string parent, Color backColor, Color foreColor, Color backColor2, LinearGradientMode mode)
			: this(name, parent, null, StyleOptions.StyleEnabled | StyleOptions.UseBackColor | StyleOptions.UseForeColor, backColor, foreColor, backColor2, mode) { }
		public ViewStyleEx(string name, string parent, Font font, StyleOptions options, Color backColor, Color foreColor, Color backColor2, LinearGradientMode mode)
		{
			Font = font; Options = options; BackColor = backColor; ForeColor = foreColor;
		}
		public Font Font { get; private set; }
		public StyleOptions Options { get; private set; }
		public Color BackColor { get; private set; }
		public Color ForeColor { get; private set; }
	}
}

namespace DevExpress.XtraGrid
{
	public class GridControl : DataGridView, ISupportInitialize
	{
		private BaseView mainView;
		private readonly GridStyles styles;

		public GridControl()
		{
			AutoGenerateColumns = false;
			ReadOnly = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = false;
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			styles = new GridStyles(this);
		}

		public Control EmbeddedNavigator { get; } = new Control();
		public GridStyles Styles { get { return styles; } }
		public BaseView MainView { get { return mainView; } set { mainView = value; if (value != null) value.GridControl = this; UstawKolumny(); } }

		/// <summary>One DataGridView column for each visible column of the view, in VisibleIndex order.</summary>
		internal void UstawKolumny()
		{
			GridView view = mainView as GridView;
			Columns.Clear();
			if (view == null) return;
			foreach (GridColumn col in view.Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
				Columns.Add(new DataGridViewTextBoxColumn { Name = col.Name, HeaderText = col.Caption, DataPropertyName = col.FieldName });
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { UstawKolumny(); }

		public class GridStyles
		{
			private readonly GridControl grid;
			internal GridStyles(GridControl grid) { this.grid = grid; }
			public void AddReplace(string name, ViewStyleEx style)
			{
				DataGridViewCellStyle cell = grid.DefaultCellStyle;
				if (name == "Row") { cell.BackColor = style.BackColor; cell.ForeColor = style.ForeColor; }
				else if (name == "FocusedRow") { cell.SelectionBackColor = style.BackColor; cell.SelectionForeColor = style.ForeColor; }
				else if (name == "Empty") grid.BackgroundColor = style.BackColor;
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component, ISupportInitialize
	{
		public GridControl GridControl { get; set; }
		public string Name { get; set; }
		public void BeginInit() { }
		public void EndInit() { if (GridControl != null) GridControl.UstawKolumny(); }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridView : BaseView
	{
		public GridView() { Columns = new GridColumnCollection(this); }
		public GridColumnCollection Columns { get; private set; }
		/// <summary>
		/// OptionsBehavior and OptionsView only hold values in this stub: the grid stays read-only
		/// with no group panel whatever they are set to, while in XtraGrid Editable and
		/// ShowGroupPanel default to true and change the view.
		/// </summary>
		public OptionsBehaviorClass OptionsBehavior { get; } = new OptionsBehaviorClass();
		public OptionsViewClass OptionsView { get; } = new OptionsViewClass();

		public class OptionsBehaviorClass { public bool AllowIncrementalSearch { get; set; } public bool Editable { get; set; } }
		public class OptionsViewClass { public bool ShowGroupPanel { get; set; } }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	[Flags]
	public enum ColumnOptions { CanFiltered = 1, CanMoved = 2, CanGrouped = 4, CanResized = 8, CanSorted = 16, ReadOnly = 32, CanFocused = 64, ShowInCustomizationForm = 128 }

	public class GridColumn
	{
		private int visibleIndex = -1;
		internal GridView View;
		public string Caption { get; set; }
		public string FieldName { get; set; }
		public string Name { get; set; }
		public ColumnOptions Options { get; set; }
		/// <summary>
		/// Width, SortOrder and SortIndex are only stored: the built columns fill the grid and rows
		/// keep their data order, unlike XtraGrid, which sizes columns by Width and sorts rows by
		/// SortOrder.
		/// </summary>
		public int Width { get; set; } = 75;
		public ColumnSortOrder SortOrder { get; set; }
		public int SortIndex { get; set; } = -1;
		public int VisibleIndex
		{
			get { return visibleIndex; }
			set { visibleIndex = value; if (View != null && View.GridControl != null) View.GridControl.UstawKolumny(); }
		}
		public bool IsOption(ColumnOptions option) { return (Options & option) == option; }
	}

	public class GridColumnCollection : List<GridColumn>
	{
		private readonly GridView view;
		internal GridColumnCollection(GridView view) { this.view = view; }
		public new void AddRange(IEnumerable<GridColumn> columns)
		{
			foreach (GridColumn c in columns) c.View = view;
			base.AddRange(columns);
			if (view.GridControl != null) view.GridControl.UstawKolumny();
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public class BandedGridView : GridView
	{
		/// <summary>
		/// Bands here are plain lists that draw nothing; XtraGrid's banded views show band headers
		/// above their columns, while this grid shows the view's columns by VisibleIndex alone.
		/// </summary>
		public GridBandCollection Bands { get; } = new GridBandCollection();
	}

	public class AdvBandedGridView : BandedGridView { }

	public class BandedGridColumn : GridColumn
	{
		public int ColIndex { get; internal set; }
	}

	public class GridBand
	{
		public string Name { get; set; }
		public int Index { get; internal set; }
		public BandedColumnCollection Columns { get; } = new BandedColumnCollection();
		public GridBandCollection Children { get; } = new GridBandCollection();
	}

	public class GridBandCollection : List<GridBand>
	{
		public void MoveTo(int index, GridBand band)
		{
			Remove(band); Insert(index, band);
			for (int i = 0; i < Count; i++) this[i].Index = i;
		}
	}

	public class BandedColumnCollection : List<BandedGridColumn>
	{
		public void MoveTo(int index, BandedGridColumn column)
		{
			Remove(column); Insert(index, column);
			for (int i = 0; i < Count; i++) this[i].ColIndex = i;
		}
	}
}
