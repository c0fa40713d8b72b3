/*
 * Shows a date column in a DataGrid: each cell is painted as text formatted with Format, and one
 * hidden KDateTimePicker is moved over the current cell to edit it. Edit places and shows the
 * picker and, for editable cells, hooks its TextChanged, so the first change sets isEditing and
 * tells the grid editing began. Commit and Abort unhook that handler and clear isEditing. Commit
 * writes the picker's KValue to the row only when a change was seen. Format keeps the painted text
 * and the picker's CustomFormat in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace GalleLio
{
	namespace Windows.Forms
	{

		public class KDataGridDateTimeColumn : KDataGridColumnStyle
		{
			#region Private Variable
			/// <summary>
			/// One picker is reused for every row; Edit only moves, loads and shows it.
			/// </summary>
			KDateTimePicker dateTimePicker;
			/// <summary>
			/// True only between the first picker change after Edit and the next Commit or Abort;
			/// Commit uses it to skip writing cells the user did not change.
			/// </summary>
			bool isEditing;
			Font font;
			#endregion
			#region Public Property
			[Category("Galderel Info S.A.")]
			[Browsable(false)]
			public KDateTimePicker DateTimePicker
			{
				get{ return dateTimePicker; }
				set{ dateTimePicker = value; }
			}
			#endregion
			//
			private string format = "dd MMMM yyyy";
			private Color foreColor = GalleLio.Colors.KolorTekstuEdycja;
			//
			public KDataGridDateTimeColumn ()
			{
				dateTimePicker=new KDateTimePicker();
				dateTimePicker.TabStop = false;
				dateTimePicker.Visible = false;
				dateTimePicker.CustomFormat = Format;
				// CustomFormat only takes effect once Format is Custom, so the picker shows the
				// same pattern Paint uses.
				dateTimePicker.Format = DateTimePickerFormat.Custom;
				font = new Font( FontFamily.GenericSansSerif, 8.25F );
			}
			//Radi tego co ponizej nie zamieniaj na overrira ponownego propertisa t.i. sprawdz co zrobiles i w drugim columnstyle
			protected override void SetDataGridInColumn (DataGrid value)
			{
				base.SetDataGridInColumn (value);
				// A control has one parent, so the picker is taken off the previous grid first;
				// when DataGrid is null afterwards it stays detached.
				if (dateTimePicker.Parent != null) dateTimePicker.Parent.Controls.Remove (dateTimePicker);
				if (DataGrid != null)
				{
					// Rows are kept at least as tall as the picker so it fits over a cell when
					// shown.
					value.Controls.Add (dateTimePicker);
					((KDataGrid)value).RowMinHeight = DateTimePicker.PreferredHeight;
				}
			}

			protected override void ConcedeFocus ()
			{
				HideDateTimePicker ();
				DataGrid.Invalidate();
			}

			protected override void Abort (int rowNum)
			{
				isEditing = false;
				dateTimePicker.TextChanged -= new EventHandler(DateTimePickerValueChanged);
				DataGrid.Invalidate();
			}

			protected override bool Commit (CurrencyManager dataSource, int rowNum)
			{
				// The picker is hidden and unhooked before the isEditing check, so even an
				// unchanged cell leaves it hidden.
				HideDateTimePicker ();
				dateTimePicker.TextChanged -= new EventHandler(DateTimePickerValueChanged);
				if (!isEditing)
					return true;
				isEditing = false;
				try
				{
					object newValue = dateTimePicker.KValue;
					SetColumnValueAtRow(dataSource, rowNum, newValue);
				}
				catch (ArgumentException)
				{
					// An ArgumentException while storing the value cancels the edit through Abort
					// and makes Commit report failure.
					Abort(rowNum);
					return false;
				}
				DataGrid.Invalidate();
				return true;
			}

			protected override void Edit (CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
			{
				object value=GetColumnValueAtRow(source,rowNum);
				if (cellIsVisible)
				{
					dateTimePicker.Bounds = new Rectangle(bounds.X,bounds.Y,bounds.Width,bounds.Height);
					dateTimePicker.KValue = value;
					dateTimePicker.Enabled = !(ReadOnly || readOnly);
					dateTimePicker.Visible = true;
					dateTimePicker.RightToLeft = DataGrid.RightToLeft;
					dateTimePicker.Focus();
					// A read-only column or cell never hooks the handler, so Commit always finds
					// isEditing false for it.
					if (!ReadOnly && !readOnly)
						dateTimePicker.TextChanged+=new EventHandler(DateTimePickerValueChanged);
				}
				else
				{
					// An off-screen cell still loads its value into the picker but keeps it
					// hidden.
					dateTimePicker.KValue = value;
					dateTimePicker.Visible = false;
				}
				DataGridTableStyle.DataGrid.Invalidate();
			}

			protected override Size GetPreferredSize (Graphics g, object value)
			{
				// Width is a fixed 100 pixels; height follows the picker so painted rows match the
				// editor.
				return new Size(100, DateTimePicker.PreferredHeight);
			}

			protected override int GetMinimumHeight ()
			{
				return DateTimePicker.PreferredHeight;
			}

			protected override int GetPreferredHeight (Graphics g, object value)
			{
				return DateTimePicker.PreferredHeight;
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
				// Colours and font are saved before OnCheckConditions and written back after
				// drawing, so anything changed for this row applies to this cell only.
				ArrayList preChanges=new ArrayList () ;
				preChanges.AddRange(new Color[]{BackColor, AlternatingBackColor, ForeColor});
				preChanges.Add(font);
				OnCheckConditions(source.List[rowNum]);
				string text;
				// DBNull paints NullText; any other value is cast to DateTime, so the column must
				// hold dates or DBNull.
				if (GetColumnValueAtRow(source,rowNum)!=DBNull.Value)
				{
					DateTime value=(DateTime)GetColumnValueAtRow(source,rowNum);
					text = value.ToString(format);
				}
				else
					text=NullText;
				SolidBrush backgroundBrush = new SolidBrush(BackColor);
				SolidBrush foregroundBrush = new SolidBrush(ForeColor);
				// Even rows use BackColor and odd rows AlternatingBackColor, e.g. rowNum 3 gives 3
				// % 2 = 1 and the alternating colour; the current row then overrides both.
				if (rowNum % 2 == 0)
					backgroundBrush.Color = BackColor;
				else
					backgroundBrush.Color = AlternatingBackColor;
				if (rowNum == DataGrid.CurrentRowIndex)
					if (DataGrid.ContainsFocus)
					{
						backgroundBrush.Color = DataGridTableStyle.SelectionBackColor;
						foregroundBrush.Color = DataGridTableStyle.SelectionForeColor; //SelectionForeColor
					}
					// Only a KTableStyle has inactive selection colours; with any other style the
					// row colours are kept.
					else if (DataGridTableStyle is KTableStyle)
					{
						backgroundBrush.Color = ((KTableStyle)DataGridTableStyle).InactiveSelectionBackColor;
						foregroundBrush.Color = ((KTableStyle)DataGridTableStyle).InactiveSelectionForeColor;
					}
				g.FillRectangle(backgroundBrush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
				g.DrawString(text,font,foregroundBrush, bounds, stringFormat );
				BackColor=(Color)preChanges[0];
				AlternatingBackColor=(Color)preChanges[1];
				ForeColor=(Color)preChanges[2];
				font=(Font)preChanges[3];
				OnAfterCellPaint();
			}

			private void DateTimePickerValueChanged (object sender,EventArgs e)
			{
				// Runs on each text change; ColumnStartedEditing tells the grid this cell is now
				// being edited.
				isEditing = true;
				ColumnStartedEditing(dateTimePicker);
			}

			private void HideDateTimePicker ()
			{
				// Focus goes to the grid before hiding, so keyboard focus stays in the grid once
				// the picker is gone.
				if (dateTimePicker.Focused) DataGrid.Focus();
				dateTimePicker.Visible = false;
			}
			#region Public Properties

			[Category("Galderel Info S.A.")]
			[Description("Format daty zgodny ze \"DateTime Format Strings\"")]
			public string Format
			{
				get{return format;}
				set
				{
					// Updates both the text painted in cells and the pattern the picker shows
					// while editing.
					format=value;
					dateTimePicker.CustomFormat=value;
				}
			}

			[Description("Format daty zgodny ze \"DateTime Format Strings\"")]
			[Category("Galderel Info S.A.")]
			public bool ShowUpDown
			{
				get{return dateTimePicker.ShowUpDown;}
				set{dateTimePicker.ShowUpDown=value;}
			}

			[Description("Kolor tekstu w komórkach")]
			[Category("Galderel Info S.A.")]
			public Color ForeColor
			{
				get{return foreColor;}
				set{foreColor=value;}
			}

			[Category("Galderel Info S.A.")]
			[Description("Czcionka komórek kolumny")]
			public Font Font
			{
				get{return font;}
				set{font=value;}
			}

			[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
			public override bool ReadOnly
			{
				get
				{
					return base.ReadOnly;
				}

				set
				{
					base.ReadOnly = value;
					// The null check lets this run before the picker exists; otherwise the picker
					// is disabled whenever the column is read-only.
					if (dateTimePicker!=null)
						dateTimePicker.Enabled = !value;
				}
			}
			#endregion
		}

		}
}
