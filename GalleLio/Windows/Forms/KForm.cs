/*
 * Base form that saves its window bounds, window state and grid column layouts to the current
 * user's registry when it closes and restores them before its window is created. It can also push
 * one SQL connection into the data fields of itself and of user controls held in those fields.
 * Ustaw, called from both constructors, hooks Closed so that ZapiszPolozenie writes the state.
 * CreateHandle reads that state back through OdczytajPolozenie, then runs Podmien when a
 * connection was given. Saving and reading each walk the control tree twice, once for KDataGrid
 * controls and once for GridControl views, with one subkey per grid under the form's key.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Microsoft.Win32;
using System.Resources;

namespace GalleLio.Windows.Forms
{
	//<summary>
	//Klasa podstawowy Form
	//</summary>
	[ToolboxItem(false)]
	public class KForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container that owns imageList; Dispose releases it, and the image list with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Connection passed to the second constructor; when not null, CreateHandle hands it to
		/// Podmien.
		/// </summary>
		SqlConnection conn = null;
		/// <summary>
		/// Name-to-value store behind OdczytajParametr and UstawParametr; it is created in Ustaw,
		/// so it exists from construction on.
		/// </summary>
		private SortedList listaParametrow;
		/// <summary>
		/// Set to true in Ustaw and exposed as ZapisujPolozenie; it gates both reading in
		/// CreateHandle and saving in FormClosed.
		/// </summary>
		private bool zapisywacPolozenie;
		/// <summary>
		/// Protected so derived forms can use its 16x16 images, which are loaded from this class's
		/// resources under "imageList.ImageStream".
		/// </summary>
		protected System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// Leaves conn null, so CreateHandle skips Podmien for forms built this way.
		/// </summary>
		public KForm ()
		{
			components = new System.ComponentModel.Container ();
			ResourceManager resources = new ResourceManager (typeof (KForm));
			this.imageList = new System.Windows.Forms.ImageList (this.components);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size (16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject ("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.FromArgb (((System.Byte) (204)), ((System.Byte) (204)), ((System.Byte) (204)));
			conn = null;
			// Ustaw must run in each constructor because it creates the parameter list and wires
			// the Closed handler; without it OdczytajParametr would fail on a null list and
			// nothing would be saved.
			this.Ustaw ();
			// The icon is taken from the running executable, and the form keeps its own icon when
			// none is returned.
			Icon ico = ExtractIcon.GetIcon (Application.ExecutablePath, true, false);
			if (ico!=null)
				this.Icon = ico;
		}

		/// <summary>
		/// Same setup as the parameterless constructor, except that the connection is kept for
		/// CreateHandle; the second WyswietlMDI overload finds derived forms by this exact
		/// one-SqlConnection signature.
		/// </summary>
		public KForm (SqlConnection connection)
		{
			components = new System.ComponentModel.Container ();
			ResourceManager resources = new ResourceManager (typeof (KForm));
			this.imageList = new System.Windows.Forms.ImageList (this.components);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size (16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject ("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.FromArgb (((System.Byte) (204)), ((System.Byte) (204)), ((System.Byte) (204)));
			conn = connection;
			this.Ustaw ();
			Icon ico = ExtractIcon.GetIcon (Application.ExecutablePath, true, false);
			if (ico!=null)
				this.Icon = ico;
		}
		//<summary>
		//Metoda wywywoływana w konstruktorach klasy
		//</summary>
		private void Ustaw ()
		{
			// Manual placement lets the Left and Top read in OdczytajPolozenie take effect instead
			// of a default position.
			this.StartPosition = FormStartPosition.Manual;
			// Saving on Closed records the size and column layout the user had at the moment of
			// closing.
			this.Closed += new EventHandler(FormClosed);
			listaParametrow = new SortedList ();
			zapisywacPolozenie = true;
			this.ShowInTaskbar = false;
		}
		
		//<summary>
		//Metoda podmienia połączenie w SqlCommand oraz SqlConnection
		//</summary>

		//Wartość pierwszego parametru przymuje Application
		//Wartość drugigo parametru to przekazywana przez
		//klase dziedziczącą
		private void Podmien (SqlConnection connection, Object typObj)
		{
			// GetType gives the runtime type, so fields declared in a derived form are seen, while
			// private fields declared in its base classes are not returned by GetFields for that
			// type.
			Type type = typObj.GetType () ;
			FieldInfo[] pola =
				type.GetFields (BindingFlags.Public |
				BindingFlags.NonPublic |
				BindingFlags.Instance);

			for (int i = 0;	i < pola.Length; i++)
			{
				// Reads each field's current value by name; a null value matches none of the type
				// checks below and is skipped.
				object o = type.InvokeMember (pola [i].Name,
					BindingFlags.Public |
					BindingFlags.NonPublic |
					BindingFlags.Instance |
					BindingFlags.GetField,
					null, typObj, new object[]{});
		
				
				// A command field is pointed at the passed connection object itself.
				if (o is System.Data.SqlClient.SqlCommand)
				{
					try
					{
						((System.Data.SqlClient.SqlCommand)o).Connection = connection;
					}
					catch (InvalidCastException ice)
					{
						MessageBox.Show ("Błąd konwersji\n\n"+ice);
					}
				}
				// A connection field keeps its own object and only receives the connection string
				// of conn.
				if (o is System.Data.SqlClient.SqlConnection)
				{
					try
					{
						((System.Data.SqlClient.SqlConnection)o).ConnectionString = conn.ConnectionString;
					}
					catch (InvalidCastException ice)
					{
						MessageBox.Show ("Błąd konwersji\n\n"+ice);
					}
				}

				//Rekurencyjne zejście do niższego pokolenia
				if (o is System.Windows.Forms.UserControl)
					this.Podmien (connection, o);
			}
		}
		//<summary>
		//Wyświetla fomularz w MDI, jeżeli już istnieje, to tylko jest
		//na wierzchu
		//</summary>
		//
		protected KForm WyswietlMDI (Type type)
		{
			// Children are matched by exact runtime type, so a child of a derived type is not
			// reused for its base type. Example: with a child of type A already open, a call for
			// typeof(A) brings that child to the front and returns it without creating a second
			// one.
			foreach (Form child in this.MdiChildren)
				if (child.GetType () == type)
				{
					child.Show ();
					child.BringToFront ();
					return (KForm)child;
				}
			// The empty type array selects the public parameterless constructor, so the type must
			// have one and must derive from KForm for the cast.
			Type [] typy = new Type [0];
			object [] wartosci = new object [0];
			KForm form = (KForm) type.GetConstructor (typy).Invoke (wartosci);
			// Setting MdiParent requires this form to be an MDI container.
			form.MdiParent = this;
			form.Show ();
			return form;
		}
		protected KForm WyswietlMDI (Type type, SqlConnection connection)
		{
			foreach (Form child in this.MdiChildren)
				if (child.GetType () == type)
				{
					child.Show ();
					child.BringToFront ();
					return (KForm)child;
				}
			// Looks up a public constructor taking exactly one SqlConnection, matching KForm's
			// second constructor.
			Type [] typy = new Type [1];
			typy[0] = typeof (System.Data.SqlClient.SqlConnection);
			object [] wartosci = new object [1];
			wartosci[0] = connection;

			try 
			{
				KForm form = (KForm) type.GetConstructor (typy).Invoke (wartosci);
				form.MdiParent = this;
				form.Show ();
				return form;
			}
			catch (Exception ex)
			{
				// Any failure, including a type without that constructor, is shown with this
				// form's Name and yields null, so callers must check the result.
				MessageBox.Show ("Błąd! "+ex.Message+"\n"+ex.StackTrace,"WyswietlMDI - "+this.Name);
				return null;
			}
		}
		//<summary>
		//Metoda pozwalająca programiście sterować zapisywaniem aktualnego
		//położenia okna
		//</summary>
		[Category("Galderel Info S.A."),
		Description("Zapisywanie położenia formularza oraz jego stanu maksymalizacji"),
		DefaultValue(true)
		]
		public bool ZapisujPolozenie 
		{
			get
			{
				return this.zapisywacPolozenie;
			}
			set
			{
				// Reading happens only in CreateHandle, so a change made after the window exists
				// affects only whether FormClosed saves.
				this.zapisywacPolozenie = value;
			}
		}
		//<summary>
		//Metoda zapisujaca aktualne ustawienia formularza
		//</summary>
		private void ZapiszPolozenie ()
		{
			// There is one subkey per form, built from the application's product name and the
			// form's Name, so forms sharing a Name share settings. CreateSubKey opens the key if
			// it already exists.
			RegistryKey key = 
				Registry.CurrentUser.CreateSubKey (@"Software\Galderel Info S.A.\" + Application.ProductName + @"\Okna\" + this.Name);
			// Bounds are written only in the normal state, so a maximized or minimized form keeps
			// the normal bounds stored at an earlier close.
			if (this.WindowState == FormWindowState.Normal)
			{
				// Size is stored only for resizable or borderless styles; a fixed-size form keeps
				// its designed size.
				if (this.FormBorderStyle == FormBorderStyle.SizableToolWindow || this.FormBorderStyle == FormBorderStyle.Sizable || this.FormBorderStyle == FormBorderStyle.None)
				{
					key.SetValue ("Height", this.Height);
					key.SetValue ("Width" , this.Width );
				}
				key.SetValue ("Left"  , this.Left  );
				key.SetValue ("Top"   , this.Top   );
			}
			// SetValue stores the enum as its name string, such as "Maximized", which is what the
			// switch in OdczytajPolozenie matches.
			key.SetValue ("WindowState"   , this.WindowState   );
			this.ZapiszGridy (key, this);
			this.ZapiszGridViews (key, this);
		}
		//<summary>
		//Metoda odczytuje aktualne ustawienia formularza
		//</summary>
		public void OdczytajPolozenie ()
		{
			// An empty Name would make the path end at the folder shared by all forms, so reading
			// refuses it.
			if (this.Name == "")
				throw new ArgumentOutOfRangeException ("this.Name = pusty ciąg znaków", "KForm, OdczytajZRejestru ");
			RegistryKey key =
				Registry.CurrentUser.OpenSubKey (@"Software\Galderel Info S.A.\" + Application.ProductName + @"\Okna\" + this.Name);
			// A form that was never saved has no key and keeps its designed layout.
			if (key != null)
				if (key.ValueCount != 0)
				{
					this.SuspendLayout ();
					switch (key.GetValue ("WindowState").ToString ())
					{
						case "Maximized": this.WindowState = FormWindowState.Maximized;	break;
						case "Minimized": this.WindowState = FormWindowState.Minimized;	break;
						case "Normal"   : this.WindowState = FormWindowState.Normal   ;	break;
					}
					// Bounds are applied only when the restored state is normal, mirroring the
					// save side; the int casts match the integers SetValue wrote.
					if (this.WindowState == FormWindowState.Normal)
					{
						if (this.FormBorderStyle == FormBorderStyle.SizableToolWindow || this.FormBorderStyle == FormBorderStyle.Sizable || this.FormBorderStyle == FormBorderStyle.None)
						{
							this.Width  = (int) key.GetValue ("Width" );
							this.Height = (int) key.GetValue ("Height");
						}
						this.Left   = (int) key.GetValue ("Left"  );
						this.Top    = (int) key.GetValue ("Top"   );
					}
					this.OdczytajGridy (key, this);
					this.OdczytajGridViews (key, this);
					this.ResumeLayout ();
				}
		}

		//metoda pobiera kontrolke i sprawdza jej zawartosc i rekurencyjnie schodzi
		//w dól poprzez wszystkie kontrolki
		private void ZapiszGridy (RegistryKey key, Control control)
		{
			// Depth-first walk: each child is checked and then its own children, so grids inside
			// panels and user controls are found at any depth.
			foreach (Control ctrl in control.Controls)
			{
				if (ctrl is KDataGrid)  this.ZapiszGrida ((KDataGrid)ctrl, key);
				this.ZapiszGridy (key, ctrl);
			}
		}
		//metoda pobiera kontrolke i sprawdza jej zawartosc i rekurencyjnie schodzi
		//w dól poprzez wszystkie kontrolki
		private void OdczytajGridy (RegistryKey key, Control control)
		{
			foreach (Control ctrl in control.Controls)
			{
				if (ctrl is KDataGrid)  this.OdczytajGrida ((KDataGrid)ctrl, key);
				this.OdczytajGridy (key, ctrl);
			}
		}
		private void ZapiszGrida (KDataGrid grid, RegistryKey key)
		{
			if (grid.TableStyles.Count > 0)
			{
				RegistryKey keyGrid;
				// A grid contained directly by a form gets a subkey of the form key; a grid inside
				// another container is nested under a subkey named after that container, which
				// keeps grids with the same Name in different user controls apart.
				if (grid.GetContainerControl () is Form)
					keyGrid = key.CreateSubKey (grid.Name);
				else
				{
					RegistryKey keyParent = key.CreateSubKey (((Control)grid.GetContainerControl ()).Name);
					keyGrid = keyParent.CreateSubKey (grid.Name);
				}
				// Only the current table style is saved, and its MappingName lets reading pick the
				// same style again.
				KTableStyle tableStyle = (KTableStyle)grid.CurrentTableStyle;
				if (tableStyle != null)
				{
					keyGrid.SetValue ("TableStyleMappingName", tableStyle.MappingName);
					for (int i = 0; i < tableStyle.GridColumnStyles.Count; i++)
					{
						RegistryKey keyColumnStyle = keyGrid.CreateSubKey (tableStyle.GridColumnStyles [i].MappingName);
						// The position is zero-padded so that string order matches numeric order:
						// position 9 becomes "09", which sorts before "10".
						keyColumnStyle.SetValue ("Index", i.ToString("00"));
						keyColumnStyle.SetValue ("Width", tableStyle.GridColumnStyles [i].Width);
					}
				}
			}
		}
		private void OdczytajGrida (KDataGrid grid, RegistryKey key)
		{
			if (grid.TableStyles.Count > 0)
			{
				RegistryKey keyGrid = null;
				if (grid.GetContainerControl () is Form)
					keyGrid = key.OpenSubKey (grid.Name);
				else
				{
					RegistryKey keyGridParent = key.OpenSubKey (((Control)grid.GetContainerControl ()).Name);
					if (keyGridParent != null)
						keyGrid = keyGridParent.OpenSubKey (grid.Name);
				}
				// A grid with no saved subkey keeps its designed columns.
				if (keyGrid != null)
				{
					grid.SuspendLayout ();
					//Dopasowanie tablestyle jeżeli został zapisany, jak nie to jest to brany pierwszy tablestyle
					object temp = keyGrid.GetValue("TableStyleMappingName");
					KTableStyle tableStyle;
					if(temp != null)
						tableStyle = (KTableStyle)grid.TableStyles [(string)temp];
					else
						tableStyle = (KTableStyle)grid.TableStyles [0];

					// Collects the saved columns keyed by their stored position string so they can
					// be put back in that order.
					SortedList sortedList = new SortedList ();
					for (int i = 0; i < tableStyle.GridColumnStyles.Count; i++)
					{
						DataGridColumnStyle columnStyle = tableStyle.GridColumnStyles [i];
						RegistryKey keyColumnStyle = keyGrid.OpenSubKey (columnStyle.MappingName);
						if (keyColumnStyle != null)
						{
							columnStyle.Width = (int) keyColumnStyle.GetValue ("Width" );
							// A repeated position gets a "1" prefix so that Add does not throw on
							// the duplicate key.
							if (sortedList.Contains (keyColumnStyle.GetValue ("Index")))
								sortedList.Add ("1" + keyColumnStyle.GetValue ("Index"), columnStyle);
							else
								sortedList.Add (keyColumnStyle.GetValue ("Index"), columnStyle);
						}
					}
					// Removing and re-adding a column moves it to the end of the collection, so
					// walking the sorted keys rebuilds the saved order. Example: stored positions
					// "02", "00" and "01" for columns A, B and C are re-added as B, C, A, and
					// columns with no saved subkey stay ahead of them.
					foreach (DictionaryEntry entry in sortedList)
					{
						tableStyle.GridColumnStyles.Remove ((DataGridColumnStyle)entry.Value);
						tableStyle.GridColumnStyles.Add ((DataGridColumnStyle)entry.Value);
					}
					grid.ResumeLayout ();
				}
			}
		}

		//zapisuje selekcje, rekurencyjnie do dzieci controlki
		private void ZapiszGridViews (RegistryKey key, Control control)
		{
			// The control itself is checked before its children; a grid control's MainView is cast
			// to GridView.
			if (control is DevExpress.XtraGrid.GridControl)
				ZapiszGridView ((DevExpress.XtraGrid.Views.Grid.GridView)((control as DevExpress.XtraGrid.GridControl)).MainView, key, control);
			foreach (Control ctrl in control.Controls)
			{
				this.ZapiszGridViews (key, ctrl);
			}
		}
		//odczytuje selekcje, rekurencyjnie do dzieci controlki
		private void OdczytajGridViews (RegistryKey key, Control control)
		{
			if (control is DevExpress.XtraGrid.GridControl)
			{
				OdczytajGridView ((DevExpress.XtraGrid.Views.Grid.GridView)( (control as DevExpress.XtraGrid.GridControl) ).MainView, key, control);
			}
			foreach (Control ctrl in control.Controls)
			{
				this.OdczytajGridViews (key, ctrl);
			}
		}
		/// <summary>
		/// The caller passes the grid control as parent, so the view's subkey is nested under the
		/// control's container control, or under the control's own Name when no container is found.
		/// </summary>
		private void ZapiszGridView (DevExpress.XtraGrid.Views.Grid.GridView gridView, RegistryKey key, object parent)
		{
			RegistryKey keyView;
			if (parent is Form)
				keyView = key.CreateSubKey (gridView.Name);
			else if (parent is Control)
				if ((parent as Control).GetContainerControl () != null)
				{
					RegistryKey keyParent = key.CreateSubKey (((Control)(parent as Control).GetContainerControl ()).Name);
					keyView = keyParent.CreateSubKey (gridView.Name);
				}
				else
				{
					RegistryKey keyParent = key.CreateSubKey ((parent as Control).Name);
					keyView = keyParent.CreateSubKey (gridView.Name);
				}
			else return;
			// The "GridView" value records the view kind, and reading uses it to choose a branch.
			if (gridView is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)
			{
				keyView.SetValue ("GridView", "BandedGridView");
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView = gridView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
				for (int i = 0; i < bandedGridView.Bands.Count; i++)
					this.ZapiszBandy (bandedGridView.Bands, keyView);
			}
			else if (gridView is DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)
			{
				keyView.SetValue ("GridView", "AdvBandedGridView");
			}
			else
			{
				keyView.SetValue ("GridView", "GridView");
				// Each column gets a subkey named after it, holding its visible position, width
				// and sort settings; a hidden column is stored with visible index -1.
				for (int i = 0; i < gridView.Columns.Count; i++)
				{
					RegistryKey keyColumn = keyView.CreateSubKey (gridView.Columns[i].Name);
					keyColumn.SetValue ("Index", gridView.Columns[i].VisibleIndex);
					keyColumn.SetValue ("Width", gridView.Columns[i].Width);
					// SortOrder is an enum and is stored as its name; reading compares against the
					// same names.
					keyColumn.SetValue ("SortOrder", gridView.Columns[i].SortOrder);
					keyColumn.SetValue ("SortIndex", gridView.Columns[i].SortIndex);
				}
			}
		}
		/// <summary>
		/// Each band gets a subkey with its Index and one subkey per column, and its child bands
		/// are saved inside its own subkey, so the registry tree follows the band hierarchy.
		/// </summary>
		private void ZapiszBandy (DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection bandy, RegistryKey key)
		{
			for (int b = 0; b < bandy.Count; b++)
			{
				RegistryKey keyBand = key.CreateSubKey (bandy [b].Name);
				keyBand.SetValue ("Index", bandy [b].Index);
				for (int c = 0; c < bandy [b].Columns.Count; c++)
				{
					RegistryKey keyColumn = keyBand.CreateSubKey (bandy [b].Columns[c].Name);
					keyColumn.SetValue ("Index", bandy [b].Columns[c].ColIndex);
					keyColumn.SetValue ("Width", bandy [b].Columns[c].Width);
					keyColumn.SetValue ("SortOrder", bandy [b].Columns[c].SortOrder);
					keyColumn.SetValue ("SortIndex", bandy [b].Columns[c].SortIndex);
				}
				this.ZapiszBandy (bandy [b].Children, keyBand);
			}
		}

		private void OdczytajGridView (DevExpress.XtraGrid.Views.Grid.GridView gridView, RegistryKey key, object parent)
		{
			if (gridView.Columns.Count > 0)
			{
				SortedList sortedList = new SortedList ();
				// An error while reading, such as a stored value of an unexpected type, is shown
				// in a message box and ends the restore of this view only.
				try
				{
					RegistryKey keyView = null;
					if (parent is Form)
						keyView = key.OpenSubKey (gridView.Name);
					else if ((parent as Control).GetContainerControl () != null)
					{
						RegistryKey keyParent = key.OpenSubKey (((Control)(parent as Control).GetContainerControl ()).Name);
						if (keyParent != null)
							keyView = keyParent.OpenSubKey (gridView.Name);
					}
					else
					{
						RegistryKey keyParent = key.OpenSubKey ((parent as Control).Name);
						if (keyParent != null)
							keyView = keyParent.OpenSubKey (gridView.Name);
					}
					if (keyView != null)
					{
						String gridViewType = keyView.GetValue ("GridView").ToString ();
						if (gridView == null) return;
						if (gridViewType.CompareTo("GridView") == 0)
						{
							// All columns are hidden first, so only those placed below or shown
							// again at the end become visible.
							for (int i = 0; i < gridView.Columns.Count; i++)
								gridView.Columns[i].VisibleIndex = -1;

							for (int i = 0; i < gridView.Columns.Count; i++)
							{
								RegistryKey keyColumn = keyView.OpenSubKey (gridView.Columns[i].Name);
								if (keyColumn != null)
								{
									gridView.Columns[i].Width = (int)keyColumn.GetValue ("Width");
									// Sort settings are applied only to columns that allow
									// sorting.
									if (gridView.Columns[i].IsOption (DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted))
									{
										if (keyColumn.GetValue ("SortOrder") != null && keyColumn.GetValue ("SortOrder").ToString () != "")
										{
											string SortOrder = keyColumn.GetValue ("SortOrder").ToString ();
											if (SortOrder == DevExpress.Data.ColumnSortOrder.Ascending.ToString ())
												gridView.Columns[i].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
											else if (SortOrder == DevExpress.Data.ColumnSortOrder.Descending.ToString ())
												gridView.Columns[i].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
											else if (SortOrder == DevExpress.Data.ColumnSortOrder.None.ToString ())
												gridView.Columns[i].SortOrder = DevExpress.Data.ColumnSortOrder.None;
										}
										if (keyColumn.GetValue ("SortIndex") != null && keyColumn.GetValue ("SortIndex").ToString () != "")
											gridView.Columns[i].SortIndex = (int)keyColumn.GetValue ("SortIndex");
									}
									// Positions are keyed as two-digit strings; a column saved as
									// hidden with -1 gets the key "-01", which the placing loop
									// below never reaches.
									if (keyColumn.GetValue ("Index") is int)
										if (!sortedList.Contains (((int)keyColumn.GetValue ("Index")).ToString ("00")))
											sortedList.Add (((int)keyColumn.GetValue ("Index")).ToString ("00"), gridView.Columns [i]);
								}
							}

							if (sortedList.Count > 0)
							{
								// Each key "00", "01" and so on, up to the list size, sets its
								// column's VisibleIndex to the number in the key.
								for (int i = 0; i < sortedList.Count; i++)
									if (sortedList.ContainsKey (i.ToString("00")))
										((DevExpress.XtraGrid.Columns.GridColumn)sortedList [i.ToString("00")]).VisibleIndex = i;
							}

							// A column that is still hidden is shown after the placed ones, at
							// Count+1, unless it was saved with Index -1. A column with no subkey,
							// for example one added after the last save, therefore appears at the
							// end.
							for (int i = 0; i < gridView.Columns.Count; i++)
								if (gridView.Columns[i].VisibleIndex == -1)
								{
									RegistryKey keyHidden = keyView.OpenSubKey (gridView.Columns[i].Name);
									if (keyHidden == null || !(keyHidden.GetValue ("Index") is int) || (int)keyHidden.GetValue ("Index") != -1)
										gridView.Columns[i].VisibleIndex = gridView.Columns.Count + 1;
								}
						}
						else if (gridViewType.CompareTo("BandedGridView") == 0)
						{
							// Bands are restored only when the live view is banded as well.
							if (gridView is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)
							{
								DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView = gridView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
								this.UstawBandy (bandedGridView.Bands, keyView);
							}
						}
						else if (gridViewType.CompareTo("AdvBandedGridView") == 0)
						{
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show ("Błąd podczas odczytu kolumn: " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// For one band level, bands and their columns are matched by Name to saved subkeys and get
		/// their widths and sort settings. Columns and then bands are moved to their saved
		/// positions, and child bands are handled by recursion with the band's own subkey.
		/// </summary>
		private void UstawBandy (DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection bandy, RegistryKey key)
		{
			SortedList sortedList = new SortedList();
			for (int i = 0; i < bandy.Count; i++)
			{
				RegistryKey keyBand = key.OpenSubKey(bandy[i].Name);
				if (keyBand != null)
					if (keyBand.GetValue("Index") != null && keyBand.GetValue("Index") is int)
					{
						if (!sortedList.Contains((int)keyBand.GetValue("Index")))
							sortedList.Add ((int)keyBand.GetValue("Index") , bandy[i]);
						// sortowanie kolumn

						SortedList sortedListColumns = new SortedList();
						for (int j = 0; j < bandy[i].Columns.Count; j++)
						{
							RegistryKey keyColumn = keyBand.OpenSubKey(bandy[i].Columns[j].Name);
							if (keyColumn != null)
							{
								bandy[i].Columns[j].Width = (int)keyColumn.GetValue("Width");
								if (bandy[i].Columns[j].IsOption(DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted))
								{
									if (keyColumn.GetValue ("SortOrder") != null && keyColumn.GetValue ("SortOrder").ToString () != "")
									{
										string SortOrder = keyColumn.GetValue ("SortOrder").ToString ();
										if (SortOrder == DevExpress.Data.ColumnSortOrder.Ascending.ToString ())
											bandy [i].Columns[j].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
										else if (SortOrder == DevExpress.Data.ColumnSortOrder.Descending.ToString ())
											bandy [i].Columns[j].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
										else if (SortOrder == DevExpress.Data.ColumnSortOrder.None.ToString ())
											bandy [i].Columns[j].SortOrder = DevExpress.Data.ColumnSortOrder.None;
									}
									if (keyColumn.GetValue ("SortIndex") != null && keyColumn.GetValue ("SortIndex").ToString () != "")
										bandy [i].Columns[j].SortIndex = (int)keyColumn.GetValue ("SortIndex");
								}
								if (keyColumn.GetValue("Index") != null && keyColumn.GetValue("Index") is int && !sortedListColumns.Contains ((int)keyColumn.GetValue("Index")))
									sortedListColumns.Add ((int)keyColumn.GetValue("Index"), bandy[i].Columns [j]);
							}
						}
						// MoveTo for j = 0, 1 and so on puts the column saved at position j there;
						// positions with no saved column are left as they fall.
						for (int j = 0; j < bandy[i].Columns.Count; j++)
							if (sortedListColumns.Contains (j))
								bandy[i].Columns.MoveTo (j, (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn) sortedListColumns [j]);
						// koniec sortowania kolumn
						UstawBandy (bandy [i].Children, keyBand);

					}
				// siegamy wglab hierarchii bandow
				if (keyBand != null)
					UstawBandy (bandy [i].Children, keyBand);
			}
			// Bands are moved only after the whole level has been read. Example: saved indexes 1
			// and 0 for bands X and Y move Y to position 0 and then X to position 1.
			for (int i = 0; i < bandy.Count; i++)
				if (sortedList.Contains(i))
					bandy.MoveTo(i, (DevExpress.XtraGrid.Views.BandedGrid.GridBand)sortedList[i]);
		}

		//<summary>
		//Przechwytuje  wywołanie OnCreateHandle by sprawdzić czy należy odczytać
		//z rejestru  ostatnie ustawienia okna
		//</summary>
		protected override void CreateHandle ()
		{
			// Reading runs before the base call, so the restored bounds and state apply before the
			// window first appears.
			if (zapisywacPolozenie)
				this.OdczytajPolozenie ();
			// Connections are swapped before the base call, so the fields are set before the
			// window exists.
			if (conn != null)
				this.Podmien (conn, this);
			base.CreateHandle ();
		}
		//<summary>
		//Obsługa zdarzenia Closed - zapisuje aktualne ustawienia
		//do rejestru
		//</summary>
		private void FormClosed(object sender, System.EventArgs e)
		{
			if (zapisywacPolozenie)
				ZapiszPolozenie();
		}

		#region "Korzystanie z listy parametrów"
		//<summary>
		//Metoda zwraca parametr o nazwie nazwaParametru
		//z listy parametrów. Wartość parametru nie jest
		//usuwana z listy.
		//</summary>
		public object OdczytajParametr(object nazwaParametru)
		{
			// Returns null both for a missing name and for a name stored with null, so callers
			// cannot tell the two apart. Names go into a SortedList, so they must be comparable
			// with the names already stored.
			if (listaParametrow.Contains(nazwaParametru))
				return listaParametrow[nazwaParametru];
			else
				return null;
		}
		//<summary>
		//Metoda dodaje parametr o wartości wartoscParametru pod
		//indeks nazwaParametru do listy parametrów, a jeżeli parametr
		//o takiej nazwie istniał już w liscie parametrów to zostanie
		//on zastąpiony nową wartoscią
		//</summary>
		public void UstawParametr (object nazwaParametru, object wartoscParametru)
		{
			// Replaces an existing value or adds a new entry, so a name is never stored twice.
			if (listaParametrow.Contains(nazwaParametru))
				listaParametrow [nazwaParametru] = wartoscParametru;
			else
				listaParametrow.Add (nazwaParametru, wartoscParametru);
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KForm));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			// 
			// KForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "KForm";
		}
		/// <summary>
		/// Disposing components also disposes imageList, which was created inside it.
		/// </summary>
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

	}
}
