/*
 * Shows a text column in a DataGrid, painting each value with ToString and editing the current
 * cell through one hidden DataGridTextBox laid over it. Edit fills and shows the box and hooks
 * TextChanged for editable cells; the first change marks the cell edited, and Commit writes the
 * box's Text back only then, while Abort and ConcedeFocus just hide it. With AutoSearch on, key
 * presses in the box build a prefix passed to KDataGrid.Find, and the prefix is reset when the
 * current cell moves for any other reason. The ReadOnly setter switches the box between the two
 * active-cell colour pairs.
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
		public class KDataGridTextBoxColumn : KDataGridColumnStyle
		{
			#region Private Variable

			DataGridTextBox textBox;

			/// <summary>
			/// True only between the first text change after Edit and the next Commit or Abort;
			/// Commit skips writing when it is false.
			/// </summary>
			bool isEditing;
			private bool fitHeight;
			Font font;
			#endregion
			#region Public Property
			[Category("Galderel Info S.A.")]
			[Browsable(false)]
			public DataGridTextBox TextBox
			{
				get{ return textBox; }
				set{ textBox = value; }
			}
			#endregion
			#region Implementation of AutoSearch
			/// <summary>
			/// Prefix typed so far for AutoSearch; it grows only with keys that still find a row
			/// and is cleared by DataGrid_CurrentCellChanged.
			/// </summary>
			private string wyszukiwanyTekst="";
			/// <summary>
			/// True only while Find runs inside TextBox_KeyPress, so a current-cell change during
			/// that call does not clear the prefix.
			/// </summary>
			private bool wyszukiwanie=false;
			/// <summary>
			/// The initial true is set on the field, not through the AutoSearch setter, so it does
			/// not make the column read-only.
			/// </summary>
			private bool autoSearch=true;
			#endregion
			private Color foreColor = Colors.KolorTekstuEdycja;
			private Color activeCellEditBackColor=Colors.KolorPolaNieWymaganego;
			private Color activeCellEditForeColor=Colors.KolorTekstuEdycja;
			private Color activeCellReadOnlyBackColor=Colors.KolorPolaNieAktywnego;
			private Color activeCellReadOnlyForeColor=Colors.KolorTekstuEdycja;
			public KDataGridTextBoxColumn ()
			{
				textBox = new DataGridTextBox();
				textBox.Visible = false;
				textBox.Multiline = true;
				textBox.BorderStyle = BorderStyle.None;
				textBox.BackColor = Color.DeepSkyBlue;
				font = new Font( FontFamily.GenericSansSerif, 8.25F );
			}
			protected override void SetDataGridInColumn (DataGrid value)
			{
				// DataGrid still points at the old grid here, so the handler is removed before
				// base switches grids; it is removed only when autoSearch is on, matching how it
				// was added.
				if (DataGrid != value && DataGrid!=null && autoSearch)
					DataGrid.CurrentCellChanged-=new EventHandler(DataGrid_CurrentCellChanged);
				base.SetDataGridInColumn (value);
				if (DataGrid != null)
				{
					// The Contains check stops the box from being added twice when the same grid
					// is set again.
					if (!value.Controls.Contains(textBox)) value.Controls.Add(textBox);
					textBox.SetDataGrid(value);
					if (autoSearch) value.CurrentCellChanged+=new EventHandler(DataGrid_CurrentCellChanged);
				}
			}

			protected override void ConcedeFocus ()
			{
				HideTextBox ();
				DataGrid.Invalidate();
			}

			protected override void Abort (int rowNum)
			{
				isEditing = false;
				HideTextBox ();
				DataGrid.Invalidate();			
			}

			protected override bool Commit (CurrencyManager dataSource, int rowNum)
			{				
				HideTextBox ();
				if (!isEditing)
					return true;
				isEditing = false;
				try
				{
					string newValue = textBox.Text;
					SetColumnValueAtRow(dataSource, rowNum, newValue);
				}
				catch (Exception)
				{
					// Any exception while storing the text cancels through Abort and makes Commit
					// report failure.
					Abort(rowNum);
					return false;
				}
				DataGrid.Invalidate();
				return true;
			}
			// Dzieki takiej konstrukcji przy zejsciu na null pole czysci sie (wczesniej wyswietlalo sie po zejsciu dane na)
			protected override void Edit (CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
			{
				string text="";
				object value=GetColumnValueAtRow(source,rowNum);
				// A null value gives an empty box; DBNull.ToString() is also empty, so database
				// nulls edit as empty text.
				if(value!=null)
					text=value.ToString();
				if (cellIsVisible)
				{
					textBox.TabStop = false;
					textBox.Bounds = bounds;
					textBox.Text = text;
					textBox.SelectionLength = 0;
					textBox.Visible = true;
					textBox.TextAlign = this.Alignment;
					// Removing before adding keeps repeated Edit calls from subscribing twice;
					// read-only cells get no handler and so never set isEditing.
					textBox.TextChanged-=new EventHandler(TextBoxValueChanged);
					if (!ReadOnly && !readOnly)
						textBox.TextChanged+=new EventHandler(TextBoxValueChanged);
					textBox.KeyPress-=new KeyPressEventHandler(TextBox_KeyPress);
					// KeyPress is hooked even for read-only cells because AutoSearch works through
					// it.
					textBox.KeyPress+=new KeyPressEventHandler(TextBox_KeyPress);
				}
				else
				{
					textBox.Text = text;
					textBox.Visible = false;
				}
				textBox.RightToLeft=DataGrid.RightToLeft;
				TextBox.Focus();
				DataGridTableStyle.DataGrid.Invalidate();
			}

			protected override Size GetPreferredSize (Graphics g, object value)
			{
				// Width is a fixed 100 pixels; height follows the box so painted rows match the
				// editor.
				return new Size(100, textBox.PreferredHeight);
			}

			protected override int GetMinimumHeight ()
			{
				return textBox.PreferredHeight;
			}

			protected override int GetPreferredHeight (Graphics g, object value)
			{	
				return textBox.PreferredHeight;				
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
				// Colours and font are saved before OnCheckConditions and restored after drawing,
				// so changes for this row apply to this cell only.
				ArrayList preChanges = new ArrayList () ;
				preChanges.AddRange(new Color[]{BackColor, AlternatingBackColor, ForeColor});
				preChanges.Add(font);
				OnCheckConditions(source.List[rowNum]);				
				object value=GetColumnValueAtRow(source,rowNum);
				// Only a null value shows NullText; DBNull becomes an empty string through
				// ToString, so DBNull cells paint blank.
				string text = NullText;
				if(value!=null)
					text=value.ToString();
				SolidBrush backgroundBrush = new SolidBrush(BackColor);
				SolidBrush foregroundBrush = new SolidBrush(ForeColor);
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
					else if (DataGridTableStyle is KTableStyle)
					{
						backgroundBrush.Color = ((KTableStyle)DataGridTableStyle).InactiveSelectionBackColor;
						foregroundBrush.Color = ((KTableStyle)DataGridTableStyle).InactiveSelectionForeColor;
					}
				// The row is resized for wrapped text: lines = measured width / cell width + 1,
				// height = lines * measured height + 2. Example: text measuring 250 by 13 in a
				// 100-wide cell gives 250 / 100 + 1 = 3 lines and 3 * 13 + 2 = 41 pixels. A
				// zero-width cell throws DivideByZeroException.
				if (FitRowHeight)
				{
					SizeF size=g.MeasureString(text,font);
					int liczbaWierszy=(size.ToSize().Width/bounds.Width)+1 ;
					int height=liczbaWierszy*size.ToSize().Height+2;
					((KDataGrid)DataGrid).SetRowHeight(rowNum,height);
				}
				g.FillRectangle(backgroundBrush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
				g.DrawString(text,font,foregroundBrush, bounds, stringFormat );
				BackColor=(Color)preChanges[0];
				AlternatingBackColor=(Color)preChanges[1];
				ForeColor=(Color)preChanges[2];
				font=(Font)preChanges[3];
				OnAfterCellPaint();
			}

			protected  void TextBoxValueChanged (object sender,EventArgs e)
			{
				// Runs on each change in the box; ColumnStartedEditing tells the grid the cell is
				// being edited.
				isEditing = true;
				base.ColumnStartedEditing(textBox);
			}

			protected  void HideTextBox ()
			{
				// Focus is read before hiding; the grid takes focus only if the box had it and the
				// grid can be focused.
				bool Focused=textBox.Focused;
				textBox.Visible = false;
				if(Focused && DataGridTableStyle!=null && DataGridTableStyle.DataGrid!=null && DataGridTableStyle.DataGrid.CanFocus)
					DataGridTableStyle.DataGrid.Focus();
				// TextChanged is removed only for an editable column; Edit removes it again before
				// re-adding, so a handler left here is not doubled.
				if (!ReadOnly)
					textBox.TextChanged-=new EventHandler(TextBoxValueChanged);
				textBox.KeyPress-=new KeyPressEventHandler(TextBox_KeyPress);
			}

			#region Public Properties

			[Description("Jeżeli true to automatycznie ReadOnly=true. Wciskanie klawiszy powoduje wyszukanie wiersza który pasuje do wpisanego ciągu znaków.")]
			[Category("Galderel Info S.A.")]
			public bool AutoSearch
			{
				get{return autoSearch;}
				set
				{
					autoSearch=value;
					// Turning AutoSearch on forces ReadOnly, but turning it off leaves ReadOnly
					// unchanged.
					if (value)
						ReadOnly=true;
				}
			}

			protected  void TextBox_KeyPress (object sender,KeyPressEventArgs e)
			{
				if (autoSearch)
				{
					string Szukany;
					// Searching happens only while the current cell is in this column.
					if (DataGridTableStyle.GridColumnStyles.IndexOf(this)==DataGrid.CurrentCell.ColumnNumber)
					{
						// KeyChar 8 is Backspace and drops the last character; any other key is
						// appended. Example: prefix "ab" plus 'c' tries "abc"; if Find returns -1
						// the prefix stays "ab".
						if ((e.KeyChar==8) && (wyszukiwanyTekst.Length>0))
							Szukany=wyszukiwanyTekst.Remove(wyszukiwanyTekst.Length-1,1);
						else
							Szukany=wyszukiwanyTekst+e.KeyChar;
						wyszukiwanie=true;
						if (((KDataGrid)DataGridTableStyle.DataGrid).Find(MappingName,Szukany)!=-1)
						{
							// On a match the prefix is kept and selected from the start of the
							// box, showing how much has matched.
							wyszukiwanyTekst=Szukany;
							((DataGridTextBox)sender).SelectionStart=0;
							((DataGridTextBox)sender).SelectionLength=wyszukiwanyTekst.Length;
						}
						wyszukiwanie=false;
					}
				}	
			}

			private void DataGrid_CurrentCellChanged (object sender,EventArgs e)
			{
				// Any cell move not made by the search clears the prefix, so typing in another
				// cell starts a new search.
				if (!wyszukiwanie)
					wyszukiwanyTekst="";
			}

			#endregion

			[Category("Galderel Info S.A.")]
			[Description("Kolor tekstu w komórkach")]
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

			[Category("Galderel Info S.A.")]
			[Description("Kolor tła aktywnej komórki gdy NIE ReadOnly")]
			public Color ActiveCellEditForeColor
			{
				get{return activeCellEditForeColor;}
				set
				{
					// Edit colours reach the box only while the column is editable; otherwise the
					// ReadOnly setter applies them when it becomes false.
					activeCellEditForeColor=value;					  
					if (!ReadOnly)
						textBox.ForeColor=value;
				}
			}

			[Category("Galderel Info S.A.")]
			[Description("Kolor tekstu aktywnej komórki gdy NIE ReadOnly")]
			public Color ActiveCellEditBackColor
			{
				get{return activeCellEditBackColor;}
				set
				{
					activeCellEditBackColor=value;
					if (!ReadOnly)
						textBox.BackColor=value;
				}
			}

			[Category("Galderel Info S.A.")]
			[Description("Kolor tła aktywnej komórki gdy ReadOnly")]
			public Color ActiveCellReadOnlyForeColor
			{
				get{return activeCellReadOnlyForeColor;}
				set
				{
					// Read-only colours reach the box only while the column is read-only;
					// otherwise the ReadOnly setter applies them later.
					activeCellReadOnlyForeColor=value;
					if (ReadOnly)
						textBox.ForeColor=value;
				}
			}

			[Category("Galderel Info S.A.")]
			[Description("Kolor tekstu aktywnej komórki gdy ReadOnly")]
			public Color ActiveCellReadOnlyBackColor
			{
				get{return activeCellReadOnlyBackColor;}
				set
				{
					activeCellReadOnlyBackColor=value;
					if (ReadOnly)
						textBox.BackColor=value;
				}
			}

			public override bool ReadOnly
			{
				get
				{
					return base.ReadOnly;
				}

				set
				{
					base.ReadOnly = value;
					// The null check lets this run before the box exists; the box's ReadOnly and
					// its colour pair always follow the column.
					if (textBox!=null)
					{
						textBox.ReadOnly = value;
						if (value)
						{
							textBox.BackColor=activeCellReadOnlyBackColor;
							textBox.ForeColor=activeCellReadOnlyForeColor;
						}
						else
						{
							textBox.BackColor=activeCellEditBackColor;
							textBox.ForeColor=activeCellEditForeColor;
						}
					}
				}
			}

			public bool FitRowHeight
			{
				// When true, Paint resizes each painted row so its wrapped text fits.
				get{return fitHeight;}
				set{fitHeight=value;}
			}
		}
		}
			
}
