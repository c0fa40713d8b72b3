/*
 * Provides a masked date text box whose mask is built from the current culture's short date
 * pattern. The mask has placeholder slots for a two-digit day and month and a four-digit year,
 * joined by the date separator. Key presses, command keys and mouse clicks keep the selection on
 * one slot at a time; digits overwrite slots, while Backspace and Delete put placeholders back.
 * Value is either a DateTime or DBNull: validation parses the text into it, and a modal
 * MonthCalendarForm opened from the painted drop-down button or the Down key sets it from the
 * chosen day. The constructor must build the mask before the maximum length, slot map and initial
 * text, because all three read it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
namespace GalleLio.Windows.Forms
{
	public partial class KDateEdit : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Window message ids. WndProc repaints the drop-down button after the first four, and the
		/// nested calendar reacts to WM_LBUTTONUP.
		/// </summary>
		private const int WM_SETFOCUS = 0x0007;
		private const int WM_PAINT = 0x000F;
		private const int WM_ERASEBKGND = 0x0014;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_PRINTCLIENT = 0x0318;

		/// <summary>
		/// dropedDown is true while the calendar is open and makes the button paint flat; autoLeave
		/// lets filling the last position move focus on.
		/// </summary>
		private bool showDropDown = true, dropedDown = false, autoLeave = true;
		/// <summary>
		/// Drop-down button area in client coordinates, used both for mouse hit tests and for
		/// painting.
		/// </summary>
		private Rectangle dropDownRect;
		/// <summary>
		/// Placeholder for an empty slot; only mask positions holding this character are editable.
		/// </summary>
		char inpChar = '_';
		/// <summary>
		/// Pattern each typed character must match; with [0-9] only ASCII digits are accepted.
		/// </summary>
		string regex = "[0-9]";
		/// <summary>
		/// Mask text. For a "dd.MM.yyyy" short date pattern it is "__.__.____", ten characters
		/// long, and that length also becomes MaxLength.
		/// </summary>
		string format;
		/// <summary>
		/// DateTime format string matching the mask, for example "dd.MM.yyyy", used to write a date
		/// back into the text.
		/// </summary>
		string convert;
		int cursor;
		/// <summary>
		/// Filled by BuildPosNdx; keys and values are both the string index of each slot.
		/// </summary>
		Hashtable posIndex;
		private MonthCalendarForm monthCalendar;
		/// <summary>
		/// When false, Value reports DBNull and date is not read.
		/// </summary>
		private bool realDate;
		private System.DateTime date;
		[DllImport("user32", EntryPoint = "GetWindowDC")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);
		[DllImport("user32", EntryPoint = "ReleaseDC")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		#region Properties
		[Description(
			 "Zdarzenie wywoływane po zmianie daty"),
		 Category("Example Components")]
		public event EventHandler ValueChanged;
		/// <summary>
		/// These members declare only get accessors and are hidden from designer serialization.
		/// Several of them return fixed values (no multiline returns or tabs, normal casing, no
		/// word wrap or scroll bars) whatever the base state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override bool Multiline
		{
			get
			{
				return base.Multiline;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int SelectionLength
		{
			get
			{
				return base.SelectionLength;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override int MaxLength
		{
			get
			{
				return base.MaxLength;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new int SelectionStart
		{
			get
			{
				return base.SelectionStart;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public new char PasswordChar
		{
			get
			{
				return base.PasswordChar;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public new bool AcceptsReturn
		{
			get
			{
				return false;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public new bool AcceptsTab
		{
			get
			{
				return false;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CharacterCasing CharacterCasing
		{
			get
			{
				return CharacterCasing.Normal;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public new bool WordWrap
		{
			get
			{
				return false;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ScrollBars ScrollBars
		{
			get
			{
				return ScrollBars.None;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new string[] Lines
		{
			get
			{
				return base.Lines;
			}
		}

		[Description("Właściwość zwraca bądź datę jako DateTime, bądź DBNull."),
		 Bindable(true), Browsable(true)]
		public object Value
		{
			get
			{
				if (this.realDate)
				{
					return date;
				}
				else
				{
					return System.DBNull.Value;
				}

			}
			set
			{
				// Both sides are object, so != compares references. Assigning DBNull.Value while
				// already empty does nothing, but each DateTime arrives in a new box and passes,
				// so even an unchanged date raises ValueChanged.
				if (this.Value != value)
				{

					// DBNull puts the bare mask back. A value that is neither DBNull nor DateTime
					// changes nothing but still raises ValueChanged.
					if (Convert.IsDBNull(value))
					{
						this.Text = this.format;
						if (this.realDate)
						{
							this.realDate = false;
						}
					}
					else if (value is DateTime)
					{
						this.date = (System.DateTime)value;
						// Two-digit day and month, as in the mask, whatever the culture's short pattern.
						this.Text = this.date.ToString(this.convert);
						if (!this.realDate)
						{
							this.realDate = true;
						}
					}


					this.OnValueChanged(new EventArgs());
				}

			}
		}

		[Description("Jeżeli true to po wpisaniu pawidłowej daty focus jest przenoszony "+
			"na następną kontrolkę"), Category("Example Components")]
		public bool AutoLeave
		{
			get
			{
				return this.autoLeave;
			}
			set
			{
				this.autoLeave = value;
			}
		}
		[Description("Jeżeli true to po pokazywany jest przycisk drop down"),
		 Category("Example Components")]
		public bool ShowDropDown
		{
			get
			{
				return this.showDropDown;
			}
			set
			{
				this.showDropDown = value;
				this.AdjustDropDownRect();
				base.Invalidate();
			}
		}
		/// <summary>
		/// Changes are ignored on a read-only box, and an actual change repaints the button at
		/// once.
		/// </summary>
		internal bool DropedDown
		{
			get
			{
				return this.dropedDown;
			}
			set
			{
				if (!base.ReadOnly)
				{
					if (this.dropedDown != value)
					{
						this.dropedDown = value;
						this.PaintDropDown();
					}
				}
			}
		}
		/// <summary>
		/// Borderless popup that hosts the calendar one pixel in from a black background, which
		/// shows as a border. It reports through DialogResult: OK when a day is chosen by click or
		/// Enter, and Cancel on Escape, on a press outside the calendar, or when it loses
		/// activation without OK.
		/// </summary>
		private class MonthCalendarForm : Form
		{
			#region MyMonthCalendar class
			/// <summary>
			/// Holds the mouse capture after gaining focus and after each left button release, so a
			/// press anywhere reaches OnMouseDown and can close the popup.
			/// </summary>
			private class MyMonthCalendar : MonthCalendar
			{
				private KDateEdit dateEdit;
				public KDateEdit DateEdit
				{
					get{return this.dateEdit;}
					set{this.dateEdit = value;}
				}
				/// <summary>
				/// Releasing the mouse over the calendar clears the owner's DropedDown, so its
				/// button is repainted raised.
				/// </summary>
				protected override void OnMouseUp(MouseEventArgs e)
				{
					base.OnMouseUp (e);
					if (this.dateEdit != null)
						if (this.dateEdit.DropedDown)
							this.dateEdit.DropedDown = false;
				}

				protected override void OnMouseDown(MouseEventArgs e)
				{
					base.OnMouseDown(e);
					// While capture is held, a press outside the client rectangle is a click
					// outside the calendar.
					if (base.Capture)
						if (!this.ClientRectangle.Contains(e.X, e.Y))
							this.OnCloseCalendar();

				}

				protected override void OnKeyDown(KeyEventArgs e)
				{
					base.OnKeyDown (e);
					switch (e.KeyCode)
					{
						case Keys.Escape:
							this.OnCloseCalendar();
							break;
						case Keys.Enter:
							// Raising DateSelected runs the form's handler, which sets
							// DialogResult to OK just as a mouse selection does.
							this.OnDateSelected(new DateRangeEventArgs(this.SelectionStart, this.SelectionEnd));
							break;
						default:
							break;
					}

				}
				protected override void WndProc(ref System.Windows.Forms.Message m)
				{
					// Capture is taken again after the base handling of the release, so the next
					// press is still seen here.
					base.WndProc (ref m);
					if (m.Msg == WM_LBUTTONUP)
						base.Capture=true;
				}

				internal event EventHandler CalendarClosing;
				protected virtual void OnCloseCalendar()
				{
					if (this.CalendarClosing != null)
						this.CalendarClosing(this, new EventArgs());
				}

				protected override void OnGotFocus(EventArgs e)
				{
					base.OnGotFocus (e);
					base.Capture = true;
				}
			}
			#endregion
			private MyMonthCalendar monthCalendar1;
			private System.ComponentModel.Container components = null;
			public MonthCalendarForm()
			{
				InitializeComponent();
			}
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			#region Windows Form Designer generated code
			/// <summary>
			/// The form's client area is the calendar size plus two pixels, leaving a one-pixel
			/// border on each side.
			/// </summary>
			private void InitializeComponent()
			{
				this.monthCalendar1 = new MyMonthCalendar();
				this.SuspendLayout();
				this.monthCalendar1.CalendarClosing += new System.EventHandler(this.monthCalendar1_CalendarClosing);
				this.monthCalendar1.DateSelected+=new DateRangeEventHandler(monthCalendar1_DateChanged);
				this.monthCalendar1.Location = new System.Drawing.Point(1, 1);
				this.monthCalendar1.MaxSelectionCount = 1;
				this.monthCalendar1.Name = "monthCalendar1";
				this.monthCalendar1.TabIndex = 0;
				this.monthCalendar1.Resize += new System.EventHandler(this.monthCalendar1_Resize);
				this.BackColor = Color.Black;
				this.ClientSize = new System.Drawing.Size(this.monthCalendar1.Width+2, this.monthCalendar1.Height+2);
				this.ControlBox = false;
				this.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.monthCalendar1});
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.Name = "MonthCalendarForm";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Text = "MonthCalendarForm";
				this.ResumeLayout(false);

			}
			#endregion
			/// <summary>
			/// MaxSelectionCount is 1, so SelectionStart is the chosen day.
			/// </summary>
			public DateTime Date
			{
				get
				{
					return this.monthCalendar1.SelectionStart;
				}
			}
			public KDateEdit DateEdit
			{
				get
				{
					return this.monthCalendar1.DateEdit;
				}
				set
				{
					this.monthCalendar1.DateEdit = value;
				}
			}
			private void monthCalendar1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
			{
				// Setting DialogResult on a form shown with ShowDialog closes it, and ShowDialog
				// then returns this result.
				this.DialogResult = DialogResult.OK;
			}
			private void monthCalendar1_CalendarClosing(object sender, EventArgs e)
			{
				this.DialogResult = DialogResult.Cancel;
			}

			/// <summary>
			/// Clicking another window closes the popup as cancelled, unless a day was already
			/// chosen.
			/// </summary>
			protected override void OnDeactivate(EventArgs e)
			{
				base.OnDeactivate (e);
				if (this.DialogResult != DialogResult.OK)
					this.DialogResult = DialogResult.Cancel;
			}

			/// <summary>
			/// Keeps the border width when the calendar changes size.
			/// </summary>
			private void monthCalendar1_Resize(object sender, System.EventArgs e)
			{
				this.ClientSize = new System.Drawing.Size(this.monthCalendar1.Width+2, this.monthCalendar1.Height+2);
			}

		}

		/// <summary>
		/// BuildFormat must run first, because MaxLength, the slot map and the initial text are all
		/// taken from format.
		/// </summary>
		public KDateEdit()
		{
			this.BuildFormat();
			base.MaxLength = this.format.Length;
			BuildPosNdx();
			this.Text = this.format;
			this.AdjustDropDownRect();
		}

		protected virtual void OnValueChanged(EventArgs eventargs)
		{
			if (this.ValueChanged != null)
			{
				this.ValueChanged(this, eventargs);
			}
		}

		/// <summary>
		/// Text equal to the untouched mask clears Value; otherwise DateTime.Parse under the
		/// current culture decides. When Parse throws, the event is cancelled and the method
		/// returns before base.OnValidating, so focus stays and Validating handlers are not raised.
		/// </summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			if (this.Text==this.format)
				this.Value = System.DBNull.Value;
			else
			{
				try
				{
					// A successful parse goes through the Value setter, so ValueChanged is raised.
					this.Value=System.DateTime.Parse(this.Text);
				}
				catch(System.ArgumentNullException)
				{
					e.Cancel=true;
					return;
				}
				catch(System.FormatException)
				{
					e.Cancel=true;
					return;
				}
				
			}
			base.OnValidating (e);
		}
		/// <summary>
		/// Handles navigation and deletion while the caret is inside the mask. Returning true
		/// consumes the key, so the base text box never edits the mask directly.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			int sel = this.SelectionStart;
			int len = this.SelectionLength;
			string text = this.Text;

			if (sel < this.format.Length)
			{
				// A caret on a separator is moved to the first slot, which is index 0 because the
				// mask begins with a field.
				if (this.format[sel] != this.inpChar)
				{
					sel = this.Next(-1);
					len = 1;
				}
				switch(keyData)
				{
					case Keys.Left:
					case Keys.Up:
						// Prev returns its argument when no earlier slot exists, so on the first
						// slot the selection stays put.
						int rez = this.Prev(sel);
						if (rez != sel)
						{
							base.SelectionStart = rez;
							this.SelectionLength = 1;

						}
						this.cursor = rez;
						return true;
					case Keys.Down:
						if (this.ShowDropDown)
						{
							// jak przy kliknięciu przycisku: ShowCalendar otwiera tylko rozwinięte pole
							this.DropedDown = true;
							this.ShowCalendar();
						}
						else
						{
							rez = this.Next(sel);
							if (rez != sel)
							{
								base.SelectionStart = rez;
								this.SelectionLength = 1;
							}
							this.cursor = rez;
						}
						return true;
					case Keys.Right:
						rez = this.Next(sel);
						if (rez != sel)
						{
							base.SelectionStart = rez;
							this.SelectionLength = 1;
						}
						this.cursor = rez;
						return true;
					// The selected characters are replaced by the mask characters at the same
					// places, so selected separators survive. For text "12.34.5678" with one
					// character selected at 3, the result is "12._4.5678" and the selection moves
					// to 4. An empty selection replaces nothing.
					case Keys.Delete:
						this.Text = text.Substring(0, sel) + this.format.
							Substring(sel, len) + text.Substring(sel+len);
						this.OpuscKontrolke(sel);
						rez = this.Next(sel);
						base.SelectionStart = rez;
						this.SelectionLength = 1;
						this.cursor = rez;

						return true;

					// Moves to the first slot; the End group below moves to the last one, index 9
					// for a ten-character mask.
					case Keys.Home:
					case Keys.Control|Keys.Home:
					case Keys.Control|Keys.Left:
					case Keys.Control|Keys.Up:
						base.SelectionStart = this.Next(-1);
						this.SelectionLength = 1;
						this.cursor = this.SelectionStart;
						return true;
					case Keys.End:
					case Keys.Control|Keys.End:
					case Keys.Control|Keys.Right:
					case Keys.Control|Keys.Down:
						base.SelectionStart = this.Prev(this.MaxLength);
						this.SelectionLength = 1;
						this.cursor = this.SelectionStart;
						return true;
					// These keys are consumed without effect, so paste, cut, copy and insert-mode
					// shortcuts cannot change the text.
					case Keys.Insert:
					case Keys.Shift|Keys.Insert:
					case Keys.Shift|Keys.Delete:
					case Keys.Control:
					case Keys.Control|Keys.Insert:
					case Keys.Control|Keys.Delete:
						return true;
					default:
						return base.ProcessCmdKey(ref msg, keyData);
				}	
			}
			else 
				return base.ProcessCmdKey (ref msg, keyData);
		}
		/// <summary>
		/// Reports whether the text is the untouched mask or parses as a date, without changing
		/// Value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool IsValid
		{
			get
			{
				try
				{
					if (this.Text==this.format)
						return true;
					System.DateTime dt = System.DateTime.Parse(this.Text);
				}
				catch 
				{
					return false;
				}
				return true;
			}
		}
		#endregion
		/// <summary>
		/// With autoLeave on and pos at the last mask character, moves focus to the next control in
		/// tab order. Returns whether focus moved, and returns false in every other case or when
		/// there is no parent.
		/// </summary>
		private bool OpuscKontrolke(int pos)
		{
			if (this.autoLeave)
			{
				if (pos == this.format.Length-1)
				{
					if (this.Parent != null)
						return this.Parent.SelectNextControl(
							this, true, true, true, true);
				}
			}
			return false;
		}
		/// <summary>
		/// Every key press is marked handled, so the base text box never inserts a character
		/// itself.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			int pos = this.SelectionStart;
			// An empty selection counts as the one slot at the caret.
			int len = Math.Max(this.SelectionLength, 1);

			//obsługa backspace;
			if (e.KeyChar == 8)
			{
				//wyznaczenie poprzedniej pozycji
				int act;

				string txt = this.Text;
				act = this.Prev(pos);

				//zastąpienie danego znaku _
				this.Text = string.Concat(txt.Substring(0, pos), 
					this.inpChar.ToString(), txt.Substring(pos+1));

				base.SelectionStart = act;
				this.SelectionLength = 1;
				this.cursor = act;

				e.Handled = true;
				return ;

			}

			// Characters that fail the pattern are dropped without changing the text.
			if (this.IsValidChar(e.KeyChar, (int)this.posIndex[pos]))
			{
				string x = "";

				x = this.Text.Substring(0, pos);
				x += e.KeyChar.ToString();

				// The new text is the text before the caret, the typed character, mask
				// placeholders for the rest of the selection, then the untouched text after it.
				// Selecting "12" in "12.34.5678" and typing 9 gives "9_.34.5678". When the
				// selection reaches the end, the tail of the mask is appended instead.
				if (pos + len != this.MaxLength)
				{
					x += this.format.Substring(pos + 1, len -1);
					x += this.Text.Substring(pos + len);

				}else
					x += this.format.Substring(pos + 1);


				this.Text = x;


				// Typing into the last position may move focus away before the selection is
				// advanced.
				this.OpuscKontrolke(pos);
				pos = this.Next(pos);
				base.SelectionStart = pos;
				this.cursor = pos;
				this.SelectionLength = 1;
			}
					
			e.Handled = true;
		}
		private bool IsValidChar(char input, int pos)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(input.ToString(), regex);
		}
		/// <summary>
		/// Returns the nearest slot before startPos, or startPos itself when none exists; in
		/// "__.__.____", Prev(3) is 1 and Prev(0) is 0.
		/// </summary>
		private int Prev(int startPos)
		{
			int pos = startPos;
			int rez = pos;
			while (pos > 0)
			{
				pos = pos - 1;
				if (this.format[pos] == this.inpChar)
					return pos;
			}
			return rez;
		}
		/// <summary>
		/// Returns the nearest slot after startPos, or startPos itself when none exists; Next(1) is
		/// 3 and Next(9) stays 9.
		/// </summary>
		private int Next(int startPos)
		{
			int pos = startPos;
			int rez = pos;
			while (pos < this.MaxLength-1)
			{
				pos = pos + 1;
				if (this.format[pos] == this.inpChar)
					return pos;
			}
			return rez;
		}

		/// <summary>
		/// Reads the first letter of each of the three fields in the short date pattern. It appends
		/// two slots for day or month, or four for the year, plus the separator, and convert gets
		/// "dd", "MM" or "yyyy" in the same order. So "d/M/yy" gives the same mask as "dd/MM/yyyy".
		/// </summary>
		private void BuildFormat()
		{
			this.format = "";
			this.convert = "";
			string frm = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			string sep = DateTimeFormatInfo.CurrentInfo.DateSeparator;
			int i = 0;
			string mp = frm[i].ToString();

			for (int l = 0; l<3; l++)
			{
				// string.IsInterned returns the pooled instance or null. The case labels are
				// literals and therefore interned, so a matching letter is found, while any other
				// letter or null falls to default.
				switch (string.IsInterned(mp))
				{
					case "M":
						this.format += this.inpChar.ToString()+this.inpChar.ToString()+sep;
						this.convert += "MM" + sep;
						break;
					case "d":
						this.format += this.inpChar.ToString()+this.inpChar.ToString()+sep;
						this.convert += "dd" + sep;
						break;
					case "y":
						this.format += this.inpChar.ToString()+this.inpChar.ToString()+this.inpChar.ToString()+this.inpChar.ToString()+sep;
						this.convert += "yyyy" + sep;
						break;
					default:
						break;
				}
				// After the third field no separator follows, so IndexOf gives -1 and i becomes 0;
				// the last character read is the first one again and is not used.
				i = frm.IndexOf(sep, i) +1;
				mp = frm[i].ToString();

			}

			// Drops the final character, which was appended after the last field.
			this.format = this.format.Substring(0, this.format.Length - 1);
			this.convert = this.convert.Substring(0, this.convert.Length - 1);
		}

		/// <summary>
		/// Rebuilds posIndex from format. The counter advances with i, so for "__.__.____" the keys
		/// 0, 1, 3, 4 and 6 to 9 each map to themselves.
		/// </summary>
		private void BuildPosNdx()
		{
			string s = this.format;
			if (this.posIndex == null)
				this.posIndex = new Hashtable();
			else
				this.posIndex.Clear();
			int pozycja = 0;

			for (int i = 0; i < s.Length; i++)
			{

				if (s[i] == this.inpChar)
					this.posIndex.Add(pozycja, i);
				pozycja ++;
			}
		}

		/// <summary>
		/// Snaps a click to a slot. On a separator it moves to the next slot, and at the end of the
		/// text, where no slot follows, to the previous one: a click at 2 selects 3, and one at 10
		/// selects 9. The length check comes first so format is not indexed past its end.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			int pos = this.SelectionStart;

			//sprawdzenie czy obecna ppsycja kompatybilna z formatem
			if (pos == this.MaxLength || this.format[pos] != this.inpChar)
			{
				//czy brak następnej prawidłowej pozycji
				if (this.Next(pos) == pos)
					//jak tak to wybiera poprzednią
					pos = this.Prev(pos);
				else
					//jak nie, to wybiera następną
					pos = this.Next(pos);

				base.SelectionStart = pos;

			}
			this.SelectionLength = 1;
			this.cursor = pos;
			base.OnMouseUp (e);
		}
	
		/// <summary>
		/// A press on the button area marks the box as dropped down and opens the calendar.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (this.ShowDropDown)
				if (this.dropDownRect.Contains(e.X, e.Y))
				{
					this.DropedDown = true;
					this.ShowCalendar();
				}
		}


		/// <summary>
		/// Shows the arrow cursor over the button and the text cursor elsewhere.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			if (this.ShowDropDown)
				if (this.dropDownRect.Contains(e.X, e.Y))
					this.Cursor = Cursors.Default;
				else
					this.Cursor = Cursors.IBeam;
		}

		protected override void OnBorderStyleChanged(EventArgs e)
		{
			base.OnBorderStyleChanged (e);
			this.AdjustDropDownRect();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			this.AdjustDropDownRect();
		}

		/// <summary>
		/// The button is drawn after the base handling of each of these messages, so it lies over
		/// what the text box itself painted.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch (m.Msg)
			{
				case WM_PAINT:
					base.WndProc(ref m);
					this.PaintDropDown();
					break;
				case WM_PRINTCLIENT:
					base.WndProc(ref m);
					this.PaintDropDown();
					break;
				case WM_ERASEBKGND:
					base.WndProc(ref m);
					this.PaintDropDown();
					break;
				case WM_SETFOCUS:
					base.WndProc(ref m);
					this.PaintDropDown();
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		private void PaintDropDown()
		{
			// Rysowane przez Graphics samej kontrolki (GetWindowDC z user32 nie istnieje pod Mono),
			// we współrzędnych klienta, w których AdjustDropDownRect liczy dropDownRect.
			Graphics g = this.CreateGraphics();
			// Nothing is drawn for an empty button area, and the button looks pressed while the
			// calendar is open.
			if (this.ShowDropDown)
				if (this.dropDownRect.Width > 0 && this.dropDownRect.Height > 0)
					if (this.dropedDown)
						ControlPaint.DrawComboButton(g,
							this.dropDownRect,
							System.Windows.Forms.ButtonState.Flat);
					else
						ControlPaint.DrawComboButton(g,
							this.dropDownRect,
							System.Windows.Forms.ButtonState.Normal);

			g.Dispose();

		}

		/// <summary>
		/// Opens the popup only when DropedDown is already true, so callers set it first. The form
		/// is created once and reused, placed under the box and shown modally; OK sets Value to the
		/// chosen day. The selection returns to the first character either way.
		/// </summary>
		private void ShowCalendar()
		{
			if (this.DropedDown)
			{
				if (this.monthCalendar == null)
				{
					this.monthCalendar = new MonthCalendarForm();
					this.monthCalendar.DateEdit = this;
				}
				System.Drawing.Point p =
					new System.Drawing.Point(this.Left, this.Bottom);
				// Left and Bottom are in the parent's client coordinates, hence the parent's
				// PointToScreen.
				this.monthCalendar.Location = this.Parent.PointToScreen(p);

				if (DialogResult.OK == this.monthCalendar.ShowDialog())
					this.Value = this.monthCalendar.Date;

			}
			base.SelectionStart = 0;
			this.SelectionLength = 1;
		}
	}
}
