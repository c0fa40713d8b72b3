/*
 * Shows a data grid column's cell values as numbers formatted with Format, both while painting and
 * while editing. Edit and Paint each read the cell value, convert it to double and format it. When
 * that conversion throws, they fall back to the value's own text. Edit places the column's TextBox
 * over the cell and attaches the change and key handlers. Paint chooses row or selection colours
 * and draws the text, then restores the colours and font it saved before OnCheckConditions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace GalleLio.Windows.Forms
{
	public class KDataGridNumericColumn : KDataGridTextBoxColumn
	{
		/// <summary>
		/// Numeric format string passed to double.ToString; null or empty gives the general format.
		/// </summary>
		string format;
		/// <summary>
		/// Set by the first InvalidCastException in Paint and never cleared, so repeated repaints
		/// of a column with non-numeric values show the message box once per column instance.
		/// </summary>
		bool conversionWarningShown;
		#region Properties
		[Category("Example Components"), Description("Format wyświetlanej liczby zgodny z Numeric Format Strings")]
		public string Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}
		#endregion
		#region Constructors
		public KDataGridNumericColumn() : base()
		{
		}
		#endregion
		#region Paint
		protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Rectangle bounds,
			bool readOnly,
			string instantText,
			bool cellIsVisible)
		{
			object value;
			value = GetColumnValueAtRow(source, rowNum);
			// Null and DBNull both edit as an empty string. Otherwise, for example, 3.5 with
			// Format "N2" becomes "3.50" in a culture whose decimal separator is a period.
			if (value != null && value != System.DBNull.Value)
			{
				try
				{
					value = System.Convert.ToDouble(value).ToString(this.Format);
				}
				catch(Exception ex) when (ex is InvalidCastException || ex is FormatException)
				{
					// Unlike in Paint, this warning is not guarded by conversionWarningShown, so
					// it appears on each Edit of a cell that fails conversion.
					MessageBox.Show("Kolumna przystosowana do wyświetlania wartości numerycznych.\nCzy aby na pewno w kolumnie znajdują się wartości tego typu?");
					value = value.ToString();
				}
			}
			else
				value = "";

			// A hidden cell still gets the text, so the TextBox holds the current value even while
			// it is not shown.
			if (cellIsVisible)
			{
				this.TextBox.Bounds = new Rectangle(bounds.X,
					bounds.Y,
					bounds.Width,
					bounds.Height);

				this.TextBox.Text = (string)value;
				this.TextBox.SelectionLength = 0;
				this.TextBox.Visible = true;
				this.TextBox.RightToLeft = this.DataGrid.RightToLeft;
				this.TextBox.Focus();
				// The editor is read-only when either the call or the column itself asks for it.
				this.TextBox.ReadOnly = readOnly || ReadOnly;
				// The handlers are removed before they are added, so an Edit call on a cell that is
				// still shown does not attach them twice.
				this.TextBox.TextChanged -= new EventHandler(
					this.TextBoxValueChanged);
				// TextBoxValueChanged is attached only to an editable box, while the KeyPress
				// handler is attached either way.
				if (!this.TextBox.ReadOnly)
				{
					this.TextBox.TextChanged += new EventHandler(
						this.TextBoxValueChanged);
				}
				this.TextBox.KeyPress -= new KeyPressEventHandler(
					this.TextBox_KeyPress);
				this.TextBox.KeyPress += new KeyPressEventHandler(
					this.TextBox_KeyPress);
			}
			else
			{
				this.TextBox.Text = (string)value;
				this.TextBox.Visible = false;
			}
			this.DataGridTableStyle.DataGrid.Invalidate();
		}

		protected override void Paint(Graphics g,
			Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum,
			Brush backBrush,
			Brush foreBrush,
			bool alignToRight)
		{
			//stack do przechowywania atrybutów kontrolki
			ArrayList stack = new ArrayList();
			// Indexes 0 to 2 hold the colours and 3 holds the font; the restore at the end reads
			// them back in this same order.
			stack.AddRange(
				new System.Drawing.Color[3]{
											   this.BackColor,
											   this.AlternatingBackColor,
											   this.ForeColor });
			stack.Add(this.Font);

			// Whatever this call sets on the column's colours or font lasts only for this cell,
			// because the saved values are put back after drawing.
			OnCheckConditions(source.List[rowNum]);

			object value;
			value = GetColumnValueAtRow(source, rowNum);

			string svalue = "";
			if(value != System.DBNull.Value && value != null)
			{
				try
				{
					svalue = System.Convert.ToDouble(value).ToString(this.Format);
				}
				catch(System.InvalidCastException)
				{
					svalue = value.ToString();
					if (!conversionWarningShown)
					{
						conversionWarningShown = true;
						MessageBox.Show("Kolumna przystosowana do wyświetlania wartości numerycznych.\nCzy aby na pewno w kolumnie znajdują się wartości tego typu?");
					}
				}
				catch(System.FormatException)
				{
					svalue = value.ToString();
				}
			}
			else
				svalue = this.NullText;

			SolidBrush cellBackBrush = new SolidBrush(this.BackColor);
			SolidBrush cellForeBrush = new SolidBrush(this.ForeColor);
			// Even rows take BackColor and odd rows AlternatingBackColor, both read after
			// OnCheckConditions; row 3, for example, is painted with the alternating colour.
			if (rowNum % 2 == 0)
				cellBackBrush.Color = this.BackColor;
			else
				cellBackBrush.Color = this.AlternatingBackColor;

			// The current row overrides the row colours, taking the selection colours while the
			// grid has focus.
			if (rowNum == this.DataGrid.CurrentRowIndex)
			{
				if (this.DataGrid.ContainsFocus)
				{
					cellBackBrush.Color = this.DataGridTableStyle.SelectionBackColor;
					cellForeBrush.Color = this.DataGridTableStyle.SelectionForeColor;
				}
				// Only a KTableStyle has inactive selection colours; with any other style the row
				// colours are kept.
				else if (this.DataGridTableStyle is KTableStyle)
				{
					cellBackBrush.Color = (this.DataGridTableStyle as KTableStyle).InactiveSelectionBackColor;
					cellForeBrush.Color = (this.DataGridTableStyle as KTableStyle).InactiveSelectionForeColor;
				}
			}

			g.FillRectangle(cellBackBrush,
				bounds);

			g.DrawString(svalue,
				this.Font,
				cellForeBrush,
				bounds,
				this.stringFormat);

			this.BackColor = (Color)stack[0];
			this.AlternatingBackColor = (Color)stack[1];
			this.ForeColor = (Color)stack[2];
			this.Font = (Font)stack[3];

			// Called only after the column's colours and font are restored.
			this.OnAfterCellPaint();
		}
		#endregion
	}
}
