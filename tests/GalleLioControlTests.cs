/*
 * Exercises GalleLio grids, calendars, date editors and actions on a real KForm without user
 * input. NaOknie shows the window and pumps its messages, Zdarzenie calls the control's protected
 * OnXxx handlers by reflection, and Klawisz, Klik and Mysz build the key and mouse arguments for
 * those handlers. Painting is checked by rendering the control to a bitmap and reading single
 * pixels, and the test that depends on date formats sets the thread culture and restores it in
 * finally.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GalleLio.Actions;
using GalleLio.Grids;
using GalleLio.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>GalleLio controls on a KForm: painted, scrolled, clicked and typed into through their own handlers.</summary>
	public class GalleLioControlTests
	{
		/// <summary>
		/// Application.DoEvents after Show lets the queued creation, layout and paint messages run,
		/// so cell rectangles and scroll bars are set before the test reads them. The window is
		/// closed and then disposed by the using block.
		/// </summary>
		static void NaOknie(Control kontrolka, Action test)
		{
			using (KForm okno = new KForm { Name = "Test" + kontrolka.GetType().Name, ZapisujPolozenie = false, ClientSize = new Size(400, 300) })
			{
				okno.Controls.Add(kontrolka);
				okno.Show();
				Application.DoEvents();
				test();
				okno.Close();
			}
		}

		/// <summary>Raises a protected OnXxx handler, as the window system would.</summary>
		static void Zdarzenie(Control kontrolka, string metoda, EventArgs e)
		{
			// GetMethod with Instance and NonPublic also finds protected methods inherited from
			// base classes. The handler receives the arguments exactly as given, with no window
			// message involved.
			kontrolka.GetType().GetMethod(metoda, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(kontrolka, new object[] { e });
		}

		static void Klawisz(Control kontrolka, Keys klawisz) { Zdarzenie(kontrolka, "OnKeyDown", new KeyEventArgs(klawisz)); }

		/// <summary>
		/// The point is the centre of the cell's current Rect, so the click follows scrolling. Down
		/// and up are raised at the same point, as one left click.
		/// </summary>
		static void Klik(Control kontrolka, Cell komorka)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, komorka.Rect.X + komorka.Rect.Width / 2, komorka.Rect.Y + komorka.Rect.Height / 2, 0);
			Zdarzenie(kontrolka, "OnMouseDown", e);
			Zdarzenie(kontrolka, "OnMouseUp", e);
		}

		static Color Piksel(Control kontrolka, int x, int y)
		{
			using (Bitmap obraz = new Bitmap(kontrolka.Width, kontrolka.Height))
			{
				kontrolka.DrawToBitmap(obraz, new Rectangle(Point.Empty, kontrolka.Size));
				return obraz.GetPixel(x, y);
			}
		}

		[Fact]
		public void KGrid_DrawsCells_EndScrollsToLastColumn_ClickSelectsCell()
		{
			KGrid siatka = new KGrid { ColCount = 11, RowCount = 4, DefaultColWidth = 60, Size = new Size(400, 250) };
			siatka[3, 1].KolorTla = Color.Red;
			NaOknie(siatka, () =>
			{
				Assert.Equal(Color.Red.ToArgb(), Piksel(siatka, siatka[3, 1].Rect.X + 5, siatka[3, 1].Rect.Y + 5).ToArgb());
				HScrollBar pasek = Okna.Pole<HScrollBar>(siatka, "hScrollBar");
				// One fixed column of 80 pixels plus ten columns of 60 make 680 pixels, more than
				// the 400-pixel control, so the horizontal bar shows.
				Assert.True(pasek.Visible);

				Klawisz(siatka, Keys.End);
				Assert.Equal(pasek.Maximum, pasek.Value);
				// Column 10 starts after the fixed 80 pixels and columns 1 to 9 (9 × 60 = 540),
				// shifted left by the scroll value; at value 0 it would start at 620.
				Assert.Equal(80 + 9 * 60 - pasek.Value, siatka[10, 1].Rect.X);
				Assert.True(siatka[10, 1].Rect.Right <= siatka.Width);

				Klik(siatka, siatka[10, 2]);
				// Cells are indexed as [column, row], and one click makes the same cell both the
				// start and the end of the selection.
				Assert.Equal(10, siatka.PoczSel.Col);
				Assert.Equal(2, siatka.KoncSel.Row);
				Klawisz(siatka, Keys.Home);
				Assert.Equal(80, siatka[1, 2].Rect.X);
			});
		}

		static void Mysz(Control kontrolka, string metoda, int x, int y, MouseButtons przycisk = MouseButtons.None)
		{
			Zdarzenie(kontrolka, metoda, new MouseEventArgs(przycisk, 1, x, y, 0));
		}

		[Fact]
		public void KGrid_UnsetGridPaints_DefaultsAreTheDesigners_ResizedHeaderMovesNextColumn_CountsAndScrollingKeepCellsInStep()
		{
			KGrid siatka = new KGrid { Size = new Size(400, 250) };
			PropertyDescriptorCollection wlasciwosci = TypeDescriptor.GetProperties(siatka);
			// ShouldSerializeValue returns false when a property is at its default, so a designer
			// writes none of these four properties into a form's code.
			foreach (string nazwa in new[] { "ColCount", "RowCount", "DefaultColWidth", "FixedColsWidth" })
				Assert.False(wlasciwosci[nazwa].ShouldSerializeValue(siatka), nazwa);
			NaOknie(siatka, () =>
			{
				Assert.Equal(SystemColors.Info.ToArgb(), Piksel(siatka, siatka[1, 3].Rect.X + 5, siatka[1, 3].Rect.Y + 5).ToArgb());
				siatka.ColCount = 11;
				Klawisz(siatka, Keys.Next);
				Rectangle naglowek = siatka[1, 0].Rect;
				// A move, a press, a drag 20 pixels to the right and a release at the right edge
				// of column 1's header make one resize drag; the test then expects column 2 to
				// start exactly where the resized column ends.
				Mysz(siatka, "OnMouseMove", naglowek.Right - 2, naglowek.Y + 10);
				Mysz(siatka, "OnMouseDown", naglowek.Right - 2, naglowek.Y + 10, MouseButtons.Left);
				Mysz(siatka, "OnMouseMove", naglowek.Right + 18, naglowek.Y + 10, MouseButtons.Left);
				Mysz(siatka, "OnMouseUp", naglowek.Right + 18, naglowek.Y + 10, MouseButtons.Left);
				Assert.Equal(60, siatka[1, 1].Rect.Width);
				Assert.Equal(siatka[1, 1].Rect.Right, siatka[2, 1].Rect.X);
				Klawisz(siatka, Keys.Down);
				Assert.Equal(7, siatka.KoncSel.Row);

				siatka.RowCount = 4;
				Klawisz(siatka, Keys.Down);
				// After RowCount drops to 4, the selection at row 7 no longer exists, and the next
				// Down lands on row 2, inside the remaining rows.
				Assert.Equal(2, siatka.KoncSel.Row);

				HScrollBar pasek = Okna.Pole<HScrollBar>(siatka, "hScrollBar");
				Klawisz(siatka, Keys.End);
				Assert.True(pasek.Value > 0);
				siatka.BeginUpdate();
				siatka.EndUpdate();
				Assert.Equal(0, pasek.Value);
				Assert.Equal(80, siatka[1, 1].Rect.X);
				Klawisz(siatka, Keys.End);
				siatka.DefaultColWidth = 50;
				// Changing DefaultColWidth while the grid is scrolled keeps cell positions matched
				// to whatever value the scroll bar then holds.
				Assert.Equal(80 - pasek.Value, siatka[1, 1].Rect.X);
			});
		}

		[Fact]
		public void KCalendar_WholeMonths_ClickAndArrowsSelectDates()
		{
			KCalendar kalendarz = new KCalendar { DataOd = new DateTime(2024, 2, 14), DataDo = new DateTime(2024, 3, 3) };
			Assert.Equal(new DateTime(2024, 2, 1), kalendarz.DataOd);
			Assert.Equal(new DateTime(2024, 3, 31), kalendarz.DataDo);
			// Both bounds widen to whole months. With weeks starting on Monday, February 2024 (the
			// 1st is a Thursday) and March 2024 (the 1st is a Friday) each span five week columns,
			// and one fixed column brings the total to 11.
			Assert.Equal(1 + 5 + 5, kalendarz.ColCount);
			NaOknie(kalendarz, () =>
			{
				DateTimeCell dzien = kalendarz[new DateTime(2024, 2, 29)];
				Assert.Same(dzien, kalendarz.MouseToCell(dzien.Rect.X + 1, dzien.Rect.Y + 1));
				Klik(kalendarz, dzien);
				Assert.Equal(new DateTime(2024, 2, 29), kalendarz.Od);
				Klawisz(kalendarz, Keys.Down);
				// Rows are weekdays, so Down moves one day, here from Thursday 29 February to
				// Friday 1 March.
				Assert.Equal(new DateTime(2024, 3, 1), kalendarz.Od);
				Klawisz(kalendarz, Keys.Right);
				Klawisz(kalendarz, Keys.Shift | Keys.Down);
				Assert.Equal(new DateTime(2024, 3, 8), kalendarz.Od);
				// Right moves a week, to 8 March, and Shift+Down extends the selection by one day.
				// For the calendar, Do is the last selected day (9 March), not the day after it.
				Assert.Equal(new DateTime(2024, 3, 9), kalendarz.Do);
			});
		}

		[Fact]
		public void KScheduleGrid_QuarterCells_ScrollsToEvening_ClickSelectsQuarter_SelectionIntoNextDayKeepsOdBeforeDo()
		{
			DateTime dzien = new DateTime(2024, 5, 6);
			KScheduleGrid harmonogram = new KScheduleGrid { DataOd = dzien, DataDo = dzien.AddDays(2), Size = new Size(400, 250) };
			Assert.Equal(dzien.AddHours(10), harmonogram[dzien.AddHours(10).AddMinutes(7)].Data);
			NaOknie(harmonogram, () =>
			{
				HScrollBar pasek = Okna.Pole<HScrollBar>(harmonogram, "hScrollBar");
				Assert.True(pasek.Visible);
				Klawisz(harmonogram, Keys.End);
				DateTimeCell ostatni = harmonogram[dzien.AddHours(23).AddMinutes(50)];
				Assert.True(ostatni.Rect.Right <= harmonogram.Width);
				Klik(harmonogram, ostatni);
				Assert.Equal(dzien.AddHours(23).AddMinutes(45), harmonogram.Od);
				// The 23:50 cell is the 23:45 quarter. One click selects that quarter alone, so Do
				// is the quarter's end, midnight of the next day.
				Assert.Equal(dzien.AddDays(1), harmonogram.Do);
				Klawisz(harmonogram, Keys.Shift | Keys.Down);
				Klawisz(harmonogram, Keys.Shift | Keys.Left);
				Assert.Equal(dzien.AddHours(23).AddMinutes(45), harmonogram.Od);
				// Shift+Down moves the selection's end a day, to 23:45 on the next day, and
				// Shift+Left moves it back one quarter. Od stays at the anchor, and Do is the end
				// of the last quarter, 23:45 on the next day.
				Assert.Equal(dzien.AddDays(1).AddHours(23).AddMinutes(45), harmonogram.Do);
			});
		}

		[Fact]
		public void KTimeBar_OdDoSelectQuarters_DoReachesMidnight_ClickSelectsOne_ShiftLeftPastStartKeepsOdBeforeDo()
		{
			DateTime dzien = new DateTime(2024, 5, 6);
			KTimeBar pasek = new KTimeBar { Data = dzien };
			NaOknie(pasek, () =>
			{
				pasek.Od = dzien.AddHours(8);
				pasek.Do = dzien.AddHours(9);
				// The bar has 96 quarter cells in row 1, and 8:00 to 9:00 selects four of them.
				Assert.Equal(4, Enumerable.Range(0, 96).Count(k => pasek[k, 1].Selected));
				Assert.Equal(dzien.AddHours(9), pasek.Do);
				pasek.Do = dzien.AddHours(23).AddMinutes(50);
				// A Do that falls inside a quarter moves to that quarter's end, so 23:50 becomes
				// midnight of the next day.
				Assert.Equal(dzien.AddDays(1), pasek.Do);
				Klik(pasek, pasek[dzien.AddHours(12)]);
				Assert.Equal(dzien.AddHours(12), pasek.Od);
				Assert.Equal(dzien.AddHours(12).AddMinutes(15), pasek.Do);
				Klawisz(pasek, Keys.Shift | Keys.Left);
				Klawisz(pasek, Keys.Shift | Keys.Left);
				Assert.Equal(dzien.AddHours(11.5), pasek.Od);
				Assert.Equal(dzien.AddHours(12.25), pasek.Do);
				// Clicking 12:00 anchors the 12:00 to 12:15 quarter. Two Shift+Left steps move the
				// other end to 11:45 and then 11:30, before the anchor, so Od becomes 11:30 and Do
				// stays at the anchor's end, 12:15, covering three quarters.
				Assert.Equal(3, Enumerable.Range(0, 96).Count(k => pasek[k, 1].Selected));
			});
		}

		[Fact]
		public void KDateEdit_TypedDigitsGiveDate_DigitAtCaretReplacesSlot_DropDownPicksDate_DateFillsMaskInAnyCulture()
		{
			CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
			// The mask and the order of the digits follow the thread culture, which is restored in
			// finally so later tests are not affected.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
			try
			{
				KDateEdit pole = new KDateEdit();
				NaOknie(pole, () =>
				{
					Assert.Equal("__.__.____", pole.Text);
					pole.Select(0, 1);
					foreach (char znak in "24122024")
						Zdarzenie(pole, "OnKeyPress", new KeyPressEventArgs(znak));
					// With the caret on the first slot, the typed digits fill the slots in order
					// and pass over the separators.
					Assert.Equal("24.12.2024", pole.Text);
					pole.Select(3, 0);
					Zdarzenie(pole, "OnKeyPress", new KeyPressEventArgs('0'));
					// Index 3 is the first month digit, and a digit typed there replaces that
					// slot, turning 12 into 02.
					Assert.Equal("24.02.2024", pole.Text);
					Zdarzenie(pole, "OnValidating", new CancelEventArgs());
					Assert.Equal(new DateTime(2024, 2, 24), pole.Value);

					// Acts in the calendar window that opens: it sets the date in the window's
					// only MonthCalendar and closes the window with OK.
					Func<Form, DialogResult> wybierz = okno =>
					{
						okno.Controls.OfType<MonthCalendar>().Single().SetDate(new DateTime(2025, 1, 15));
						return DialogResult.OK;
					};
					object[] strzalka = { new Message(), Keys.Down };
					// Down sent through ProcessCmdKey opens exactly one window, and the date
					// chosen there becomes Value.
					Assert.Single(Okna.ZOknami(() => pole.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pole, strzalka), wybierz));
					Assert.Equal(new DateTime(2025, 1, 15), pole.Value);
					pole.Value = DBNull.Value;
					MouseEventArgs przycisk = new MouseEventArgs(MouseButtons.Left, 1, pole.ClientSize.Width - 3, 3, 0);
					// With Value emptied, a left press three pixels from the right edge opens the
					// same window and sets the date again.
					Assert.Single(Okna.ZOknami(() => Zdarzenie(pole, "OnMouseDown", przycisk), wybierz));
					Assert.Equal(new DateTime(2025, 1, 15), pole.Value);
				});
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
				// Under en-US the same control shows the month first, so 6 May 2024 reads
				// 05/06/2024.
				Assert.Equal("05/06/2024", new KDateEdit { Value = new DateTime(2024, 5, 6) }.Text);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = kultura;
			}
		}

		[Fact]
		public void KDateTimePicker_HoldsEmptyDate()
		{
			KDateTimePicker wybor = new KDateTimePicker();
			NaOknie(wybor, () =>
			{
				wybor.KValue = new DateTime(2024, 5, 6);
				Assert.Equal("2024-05-06", wybor.Text);
				wybor.KValue = DBNull.Value;
				Assert.Equal(DBNull.Value, wybor.KValue);
				Assert.Equal(" ", wybor.Text);
				wybor.KValue = new DateTime(2024, 5, 7);
				Assert.Equal("2024-05-07", wybor.Text);
				Klawisz(wybor, Keys.Delete);
				Assert.Equal(DBNull.Value, wybor.KValue);
				Klawisz(wybor, Keys.D5);
				// Delete empties the value, and a digit typed into an empty picker starts from
				// today's date.
				Assert.Equal(DateTime.Today, ((DateTime)wybor.KValue).Date);
			});
		}

		static DataTable Osoby()
		{
			// Kowalski is the only inactive row ('N'), has no date and uses icon 1; the other two
			// rows use icon 0.
			DataTable t = new DataTable("OSOBY");
			t.Columns.Add("NAZWISKO");
			t.Columns.Add("KWOTA", typeof(decimal));
			t.Columns.Add("AKTYWNY");
			t.Columns.Add("DATA", typeof(DateTime));
			t.Columns.Add("IKONA", typeof(int));
			t.Rows.Add("Nowak", 12.5m, "T", new DateTime(2024, 5, 6), 0);
			t.Rows.Add("Kowalski", 1000m, "N", DBNull.Value, 1);
			t.Rows.Add("Kowalczyk", 7m, "T", new DateTime(2023, 1, 2), 0);
			return t;
		}

		[Fact]
		public void KDataGrid_ColumnStylesPaintAndEdit_FindAndRowColours()
		{
			ImageList ikony = new ImageList();
			foreach (Color kolor in new[] { Color.Blue, Color.Green })
			{
				Bitmap obraz = new Bitmap(16, 16);
				// Each icon is a single solid colour, so a sampled pixel tells which image index
				// was drawn: 0 is blue and 1 is green.
				using (Graphics g = Graphics.FromImage(obraz)) g.Clear(kolor);
				ikony.Images.Add(obraz);
			}
			KDataGrid siatka = new KDataGrid { Dock = DockStyle.Fill };
			KTableStyle styl = new KTableStyle { MappingName = "OSOBY", DataGrid = siatka };
			styl.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
				new KDataGridTextBoxColumn { MappingName = "NAZWISKO", HeaderText = "Nazwisko", Width = 80 },
				new KDataGridNumericColumn { MappingName = "KWOTA", Format = "N2", Width = 80 },
				new KDataGridBoolColumn { MappingName = "AKTYWNY", Width = 40 },
				new KDataGridDateTimeColumn { MappingName = "DATA", Format = "yyyy-MM-dd", Width = 80 },
				new KDataGridIconColumnStyle { MappingName = "IKONA", ImageSource = ImageSource.ImageList, ImageList = ikony, Width = 40 } });
			styl.CheckConditions += (s, e) =>
			{
				// Both condition colours are set, so an inactive row paints red whether it falls
				// on a plain line or an alternating one.
				if (((DataRowView)e.CurrentRow)["AKTYWNY"].ToString() == "N")
					((KTableStyle)s).ConditionBackColor = ((KTableStyle)s).ConditionAlternatingBackColor = Color.Red;
			};
			siatka.TableStyles.Add(styl);
			DataTable osoby = Osoby();
			siatka.DataSource = osoby;
			NaOknie(siatka, () =>
			{
				Rectangle nowak = siatka.GetCellBounds(0, 0), kowalski = siatka.GetCellBounds(1, 0);
				Assert.Equal(Color.Red.ToArgb(), Piksel(siatka, kowalski.Right - 3, kowalski.Bottom - 3).ToArgb());
				// Kowalski's row is red and Kowalczyk's is not, so the condition colour applies to
				// each row separately.
				Assert.NotEqual(Color.Red.ToArgb(), Piksel(siatka, siatka.GetCellBounds(2, 0).Right - 3, siatka.GetCellBounds(2, 0).Bottom - 3).ToArgb());
				Rectangle ikona = siatka.GetCellBounds(1, 4);
				Assert.Equal(Color.Green.ToArgb(), Piksel(siatka, ikona.X + ikona.Width / 2, ikona.Y + ikona.Height / 2).ToArgb());

				siatka.CurrentCell = new DataGridCell(1, 0);
				// Moving CurrentCell puts that column's editor on the cell, loaded with the row's
				// value: the text, the amount formatted as N2, 'N' unchecked and 'T' checked, and
				// a null date as DBNull.
				Assert.Equal("Kowalski", ((KDataGridTextBoxColumn)styl.GridColumnStyles[0]).TextBox.Text);
				siatka.CurrentCell = new DataGridCell(1, 1);
				Assert.Equal(1000m.ToString("N2"), ((KDataGridNumericColumn)styl.GridColumnStyles[1]).TextBox.Text);
				siatka.CurrentCell = new DataGridCell(1, 2);
				Assert.False(((KDataGridBoolColumn)styl.GridColumnStyles[2]).CheckBox.Checked);
				siatka.CurrentCell = new DataGridCell(0, 2);
				Assert.True(((KDataGridBoolColumn)styl.GridColumnStyles[2]).CheckBox.Checked);
				siatka.CurrentCell = new DataGridCell(1, 3);
				Assert.Equal(DBNull.Value, ((KDataGridDateTimeColumn)styl.GridColumnStyles[3]).DateTimePicker.KValue);

				// Matching ignores case. The expected results equal each name's place in ascending
				// order (Kowalczyk 0, Kowalski 1, Nowak 2) rather than its row, and no match gives
				// -1.
				Assert.Equal(0, siatka.Find("NAZWISKO", "kowalc"));
				Assert.Equal(2, siatka.Find("NAZWISKO", "NOW"));
				Assert.Equal(-1, siatka.Find("NAZWISKO", "x"));
			});
		}

		[Fact]
		public void KDataGrid_RowSelect_ShiftClickSelectsRange_ReleasedKeyHoldsNoShift_DragFromHeader_ArrowsWithoutData_DetachedStyle()
		{
			KDataGrid siatka = new KDataGrid { Dock = DockStyle.Fill };
			KTableStyle styl = new KTableStyle { MappingName = "OSOBY", DataGrid = siatka };
			styl.GridColumnStyles.Add(new KDataGridTextBoxColumn { MappingName = "NAZWISKO", HeaderText = "Nazwisko", Width = 80, ReadOnly = true });
			siatka.TableStyles.Add(styl);
			MethodInfo klawiszPolecenia = typeof(KDataGrid).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
			NaOknie(siatka, () =>
			{
				// Before any DataSource is set, an arrow key is not handled and returns false.
				Assert.False((bool)klawiszPolecenia.Invoke(siatka, new object[] { new Message(), Keys.Right }));
				siatka.DataSource = Osoby();
				Application.DoEvents();
				Func<int, Point> wiersz = w => new Point(siatka.GetCellBounds(w, 0).X + 5, siatka.GetCellBounds(w, 0).Y + 5);
				Mysz(siatka, "OnMouseDown", wiersz(0).X, wiersz(0).Y, MouseButtons.Left);
				// A KeyDown of ShiftKey with the Shift modifier acts as holding Shift, so the next
				// click extends the selection from row 0 to row 2.
				Zdarzenie(siatka, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
				Mysz(siatka, "OnMouseDown", wiersz(2).X, wiersz(2).Y, MouseButtons.Left);
				Assert.True(siatka.IsSelected(0) && siatka.IsSelected(1) && siatka.IsSelected(2));
				Zdarzenie(siatka, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
				Zdarzenie(siatka, "OnKeyUp", new KeyEventArgs(Keys.A));
				Mysz(siatka, "OnMouseDown", wiersz(1).X, wiersz(1).Y, MouseButtons.Left);
				// After Shift's KeyUp and a KeyUp of another key without Shift, a plain click
				// selects row 1 alone.
				Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(siatka.IsSelected));

				Rectangle naglowek = siatka.GetCellBounds(0, 0);
				Mysz(siatka, "OnMouseDown", naglowek.X + 5, naglowek.Y - 5, MouseButtons.Left);
				// A press five pixels above row 0's first cell, in the column header, followed by
				// a drag into row 1. Here and below, the test checks only that these calls return
				// without an exception.
				Mysz(siatka, "OnMouseMove", wiersz(1).X, wiersz(1).Y, MouseButtons.Left);

				KTableStyle odlaczony = new KTableStyle { DataGrid = siatka };
				odlaczony.DataGrid = null;
				Mysz(siatka, "OnMouseMove", wiersz(1).X, wiersz(1).Y);
				Mysz(siatka, "OnMouseUp", wiersz(1).X, wiersz(1).Y, MouseButtons.Left);
			});
		}

		[Fact]
		public void KTreeView_BuildsTree_SelectionFollowsPosition()
		{
			DataTable prawa = new DataTable("PRAWA");
			prawa.Columns.Add("ID");
			prawa.Columns.Add("ID_NADRZ");
			prawa.Columns.Add("NAZWA");
			prawa.Rows.Add("1", "", "Administracja");
			prawa.Rows.Add("2", "1", "Użytkownicy");
			prawa.Rows.Add("3", "1", "Grupy");
			prawa.Rows.Add("4", "", "Raporty");
			// Rows with an empty parent become roots. Row 5 names parent 9, which has no row, and
			// it still appears among the roots.
			prawa.Rows.Add("5", "9", "Archiwum");
			KTreeView drzewo = new KTreeView { FieldId = "ID", FieldParentId = "ID_NADRZ", FieldName = "NAZWA" };
			NaOknie(drzewo, () =>
			{
				drzewo.DataSource = prawa;
				drzewo.BuildTree();
				drzewo.SortByName();
				Assert.Equal(new[] { "Administracja", "Archiwum", "Raporty" }, drzewo.Nodes.Cast<TreeNode>().Select(w => w.Text));
				Assert.Equal(new[] { "Grupy", "Użytkownicy" }, drzewo.FindItem("1").Nodes.Cast<TreeNode>().Select(w => w.Text));

				drzewo.SelectedNode = drzewo.FindItem("3");
				// Selection and binding position follow each other both ways: node 3 is row index
				// 2, and setting position 3 selects node 4.
				Assert.Equal(2, drzewo.ListManager.Position);
				drzewo.ListManager.Position = 3;
				Assert.Same(drzewo.FindItem("4"), drzewo.SelectedNode);
			});
		}

		[Fact]
		public void KActionList_ActionDrivesBoundButton()
		{
			using (Container komponenty = new Container())
			{
				KActionList akcje = new KActionList(komponenty);
				KAction zapisz = new KAction();
				akcje.Akcje.Add(zapisz);
				SimpleButton przycisk = new SimpleButton();
				akcje.SetAkcja(przycisk, zapisz);
				akcje.SetPrzypisujAtrybuty(przycisk, true);
				int wykonania = 0;
				zapisz.OnExecute += (s, e) => wykonania++;
				zapisz.AddEventToControls();
				// Hooking the controls twice still leaves one run of OnExecute for each click.
				zapisz.AddEventToControls();
				zapisz.Text = "Zapisz";
				NaOknie(przycisk, () =>
				{
					Assert.Same(zapisz, akcje.GetAkcja(przycisk));
					Assert.Equal("Zapisz", przycisk.Text);
					przycisk.PerformClick();
					Assert.Equal(1, wykonania);
					zapisz.Enabled = false;
					Assert.False(przycisk.Enabled);
					zapisz.ExecuteAction();
					// Disabling the action disables the bound button, and ExecuteAction on a
					// disabled action does not run OnExecute.
					Assert.Equal(1, wykonania);
				});
			}
		}
	}
}
