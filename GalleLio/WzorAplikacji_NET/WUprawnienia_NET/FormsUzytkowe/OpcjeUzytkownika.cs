/*
 * Shows two lists of options for one user, those assigned and those still available, and lets the
 * user move options between them, reorder the assigned ones and save the result. Wyswietl loads
 * both tables once: all options come from W_OPCJE_LISTA, the user's options come from
 * W_OPCJE_UZYTKOWNICY_LISTA for the current company, and any name already assigned is dropped from
 * the available table. The buttons and right-button drags between the grids call Dodaj, Odejmij,
 * Up or Down, which change only the in-memory tables, and each is followed by UstawPrzyciski.
 * WprowadzZmiany writes the assigned table to the database by deleting the user's options and
 * inserting each row with its LP.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{
	/// <summary>
	/// Kontrolka wyświetla i przydziela opcje użytkownika
	/// </summary>
	public class OpcjeUzytkownika : System.Windows.Forms.UserControl
	{
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KPanel pnPodSrodkowyPrawy;
		private GalleLio.Windows.Forms.KPanel pnSrodkowy;
		private GalleLio.Windows.Forms.KPanel pnLewy;
		private GalleLio.Windows.Forms.KPanel pnUpDown;
		private GalleLio.Windows.Forms.KDataGrid dgPrzydzielone;
		private GalleLio.Windows.Forms.KDataGrid dgDostepne;
		/// <summary> 
		/// Required designer variable.
		/// </summary>

		private System.ComponentModel.IContainer components;
		#region Kontrolki		
		/// <summary>
		/// Available options, minus those already assigned; the table name "OPCJE" matches the
		/// MappingName of dgtsDostepne, so that grid style applies to it.
		/// </summary>
		private System.Data.DataTable dtOpcje= new DataTable("OPCJE");
		/// <summary>
		/// Assigned options in LP order; the name matches the MappingName "OPCJE_UZYTKOW" of
		/// dgtsPrzydzielone.
		/// </summary>
		private System.Data.DataTable dtOpcjeUzytkow= new DataTable("OPCJE_UZYTKOW");
		private GalleLio.Windows.Forms.KButton btnDodaj;
		private GalleLio.Windows.Forms.KButton btnUsun;
		private GalleLio.Windows.Forms.KButton btnUp;
		private GalleLio.Windows.Forms.KButton btnDown;
		#endregion Kontrolki
		/// <summary>
		/// Set on the first Wyswietl call; after that the tables are neither reloaded nor rebound.
		/// </summary>
		private bool wyswietlone= false;
		#region Właściwości

		/// <summary>Określa czy okno przydziału wyświetlone</summary>
		public bool Wyswietlone
		{
			get { return wyswietlone; }
		}
		#endregion Właściwości
		private GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry param=
			GalleLio.WzorAplikacji_NET.WParametry_NET.Parametry.PodlaczInstancje ();
	
		private GalleLio.Windows.Forms.KTableStyle dgtsDostepne;
		private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcDostepneNazwa;
		private GalleLio.Windows.Forms.KTableStyle dgtsPrzydzielone;
		private GalleLio.Windows.Forms.KDataGridTextBoxColumn dgcPrzydzieloneNazwa;
		private System.Data.SqlClient.SqlCommand cmdDostepneList;
		private System.Data.SqlClient.SqlCommand cmdPrzydzieloneList;
		private System.Data.SqlClient.SqlCommand cmdUsunWszystkie;
		private System.Data.SqlClient.SqlCommand cmdDodaj;
		/// <summary>
		/// Its ADM__OPCJE_UZYTK flags decide in UstawPrzyciski which buttons may be enabled.
		/// </summary>
		private Prawa prawa= Prawa.PodlaczInstancje ();
		private System.Windows.Forms.ImageList ilPrzyciski;
		/// <summary>
		/// Kept as a string and parsed with new Guid at every use, so it must hold a Guid text
		/// before Odswiez or WprowadzZmiany run, or a FormatException is thrown.
		/// </summary>
		private string idUzytkownika;
		/// <summary>
		/// Browse mode: when true, every button is disabled and right-button drags do not start.
		/// </summary>
		private bool przegladanie;
        /// <summary>
        /// Grid where the current drag began; each DragEnter handler accepts a drop only from the
        /// other grid.
        /// </summary>
        private Control sourceControl;

		/// <summary>
		/// Reassigned before each use, and in dgDostepne_MouseDown it holds the manager of dtOpcje
		/// rather than dtOpcjeUzytkow.
		/// </summary>
		CurrencyManager cmUzytkOpcje;
		private GalleLio.Windows.Forms.KSpliter spUzytkownicyOpcje;


		/// <summary>
		/// Konstruktor kontrolki
		/// </summary>
		public OpcjeUzytkownika()
		{
            InitializeComponent();
		}


		/// <summary>
		/// Recomputes the enabled state of all four buttons from the selected row and the row
		/// counts, then masks the result with the rights.
		/// </summary>
		private void UstawPrzyciski ()
		{
			if(przegladanie==false)
			{
				// Up is off on the first row, and also when no row is current (index -1).
				if (dgPrzydzielone.CurrentRowIndex <=0)
					btnUp.Enabled= false;
				else
					btnUp.Enabled= true;
				// With 3 assigned rows, index 2 is the last one, so Down is switched off there.
				if (dgPrzydzielone.CurrentRowIndex == dtOpcjeUzytkow.Rows.Count-1)
					btnDown.Enabled= false;
				else
					btnDown.Enabled= true;
				if (dtOpcjeUzytkow.Rows.Count == 0)
					btnUsun.Enabled= false;
				else
					btnUsun.Enabled= true;
				if (dtOpcje.Rows.Count == 0)
					btnDodaj.Enabled= false;
				else
					btnDodaj.Enabled= true;
			}

			// The rights on ADM__OPCJE_UZYTK only switch off what the checks above allow; in
			// browse mode every button is off.
			btnDodaj.Enabled= !przegladanie && btnDodaj.Enabled && prawa.ADM__OPCJE_UZYTK.Dodawanie;
			btnDown.Enabled= !przegladanie && btnDown.Enabled && prawa.ADM__OPCJE_UZYTK.Zmiana;
			btnUp.Enabled= !przegladanie && btnUp.Enabled && prawa.ADM__OPCJE_UZYTK.Zmiana;
			btnUsun.Enabled= !przegladanie && btnUsun.Enabled && prawa.ADM__OPCJE_UZYTK.Usuwanie;
			}

		//czytanie listy dostepnych i przydzielonych
		private void Odswiez ()
		{
			// The available list takes no parameters; the assigned list is filtered by the user
			// and the company.
			Data.GetTable (cmdDostepneList, dtOpcje);		
			cmdPrzydzieloneList.Parameters["@P_ID_UZYTKOWNIKA"].Value= new Guid (idUzytkownika);
			cmdPrzydzieloneList.Parameters["@P_ID_FIRMY"].Value= new Guid (param.Odczytaj("ID_FIRMY").ToString());
			Data.GetTable (cmdPrzydzieloneList, dtOpcjeUzytkow);	
			// Must run after both loads, since it compares the available rows against the assigned
			// ones by NAZWA.
			UsunPowtarzajaceSie (dtOpcje, dtOpcjeUzytkow);
		}


		/// <summary>Wyświetla opcje użytkownika</summary>
		/// <param name="idUzytk">id użytkownika</param>
		public void Wyswietl (string idUzytk, bool czyPrzegladanie)
		{			
			przegladanie= czyPrzegladanie;
			idUzytkownika= idUzytk;
			// Only the first call loads and binds data, so a later call with another idUzytk
			// changes the stored id and the mode but shows the rows already loaded.
			if(!wyswietlone)
			{
				Odswiez ();
				wyswietlone= true;

				dgPrzydzielone.SetDataBinding(dtOpcjeUzytkow, null);
				dgDostepne.SetDataBinding(dtOpcje, null);
				
					// Up and Down swap LP values and depend on this sort to reorder the rows;
					// CurrencyManager positions refer to this sorted view.
					dtOpcjeUzytkow.DefaultView.Sort= "Lp ASC";	
			}
			UstawPrzyciski();
		}


		// usuwa z dostępnych to co juz wybrane
		private void UsunPowtarzajaceSie(System.Data.DataTable dt, System.Data.DataTable dtUsun)
		{
			// For each available row, looks for an assigned row with the same NAZWA text and
			// deletes the first match; i-- re-checks index i for the row that moves into that
			// place.
			for(int i=0 ;i<dt.Rows.Count ;i++)
			{
				for(int j=0; j< dtUsun.Rows.Count; j++)
					if(dt.Rows[i]["NAZWA"].ToString()== dtUsun.Rows[j]["NAZWA"].ToString())
					{
						dt.Rows[i].Delete();
						i--;
						break;
					}
			}
		}


#region Metody interfejsu

		//dodaje do przydzielonych
		private void Dodaj()
		{
			// Moves the available row that is current in the binding context to the end of the
			// assigned list, then deletes it from the available table.
			if(dtOpcje.Rows.Count>0)
			{
				System.Data.DataRow row=dtOpcjeUzytkow.NewRow();
				row["ID_OPCJI"]= ((DataRowView)(this.BindingContext [dtOpcje].Current)).Row["ID_OPCJI"];
				row["NAZWA"]= ((DataRowView)(this.BindingContext [dtOpcje].Current)).Row["NAZWA"];
				// Appends the row at the end: with 3 assigned rows the new row gets LP 4.
				row["LP"]= dtOpcjeUzytkow.Rows.Count+1;
				row["INDEKS"]= ((DataRowView)(this.BindingContext [dtOpcje].Current)).Row["INDEKS"];
				row["AKCJA"]= ((DataRowView)(this.BindingContext [dtOpcje].Current)).Row["AKCJA"];
				// Mono: siatka związana przy dodawaniu pierwszego wiersza przestaje zmieniać bieżący wiersz, więc dodaje się bez wiązania.
				dgPrzydzielone.SetDataBinding(null, null);
				dtOpcjeUzytkow.Rows.Add(row);
				dgPrzydzielone.SetDataBinding(dtOpcjeUzytkow, null);
				((DataRowView)(this.BindingContext [dtOpcje].Current)).Row.Delete();
				
			}
		}

		//odejmuje z przydzielonych
		private void Odejmij()
		{
			// Moves the current assigned row back to the available table, then closes the gap in
			// LP numbering for the rows after it.
			if( dtOpcjeUzytkow.Rows.Count>0)
            {	
				object wartoscPoprzednia, wartoscBiezaca;
				wartoscPoprzednia=((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"];
				System.Data.DataRow row=dtOpcje.NewRow();
				row["ID_OPCJI"]= ((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["ID_OPCJI"];
				row["NAZWA"]= ((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["NAZWA"];
				row["INDEKS"]= ((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["INDEKS"];
				row["AKCJA"]= ((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["AKCJA"];
				// Mono: jak w Dodaj.
				dgDostepne.SetDataBinding(null, null);
				dtOpcje.Rows.Add(row);
				dgDostepne.SetDataBinding(dtOpcje, null);
				//jeśli nie jest to ostatnia pozycja
				bool saNastepne= this.BindingContext[dtOpcjeUzytkow].Position+1 < dtOpcjeUzytkow.Rows.Count ;
				((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row.Delete();
			
					// Renumbering: with LP 1,2,3,4 and LP 2 removed at position 1, the row now at
					// position 1 receives 2 and the next one receives 3, giving 1,2,3. When a
					// single row remains it is set to LP 1.
					if((dtOpcjeUzytkow.Rows.Count>1) && saNastepne!=false)
                    {
                        cmUzytkOpcje= (CurrencyManager)this.BindingContext[dtOpcjeUzytkow];
                        // After the delete, the row that followed the removed one sits at the same
                        // position in the sorted view.
                        int pozycjaUsunietego= this.BindingContext[dtOpcjeUzytkow].Position;
						for (int i=pozycjaUsunietego; i<dtOpcjeUzytkow.Rows.Count; i++)
                        {
                            cmUzytkOpcje.Position= i;
                            wartoscBiezaca= ((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"];
                            ((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= wartoscPoprzednia;
                            wartoscPoprzednia= wartoscBiezaca;
                        }
                        // Returns the selection to where the removed row was.
                        cmUzytkOpcje.Position= pozycjaUsunietego;
                    }
                    else if(dtOpcjeUzytkow.Rows.Count== 1)
                            ((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= 1;
                

			}
		}

		//do góry
		private void Up()
		{
			//dla pierwszej pozycji nie robi nic
			int obecnyInd= this.BindingContext[dtOpcjeUzytkow].Position;
			// Swaps the LP of the selected row with that of the row above it. Example with LP
			// 1,2,3 and row 2 selected: the row above gets 4 and sorts last, the selected row
			// moves up to index 0 and gets 1, and the last row gets 2, giving the order 1,2,3 with
			// the two rows swapped.
			if(this.BindingContext[dtOpcjeUzytkow].Position != 0)
			{
				cmUzytkOpcje= (CurrencyManager)this.BindingContext[dtOpcjeUzytkow];
			
				object lpWybranego=((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"];
				// From here on, every LP change re-sorts the view, so each position is set
				// explicitly to the index the row has moved to.
				-- cmUzytkOpcje.Position;

				//załatwienie "kolizji" wartości dwóch wierszy za pomocą wyjątkowej wartości kolumny 
				object lpSasiedniego=((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"];
				((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= dtOpcjeUzytkow.Rows.Count+1;
				cmUzytkOpcje.Position=obecnyInd-1;
				((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= lpSasiedniego;

				//początkowa wartość kolumny została w zmiennej lpWybranego
				cmUzytkOpcje.Position=dtOpcjeUzytkow.Rows.Count-1;
				((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= lpWybranego;

				-- cmUzytkOpcje.Position;
				// Mono: siatka nie odrysowuje wierszy przestawionych przez sortowanie.
				dgPrzydzielone.Invalidate();
			


			}


		}

		/// <summary>
		/// Adds to dtDo a copy of row i of dtZ with the four option columns, and always sets LP to
		/// 1.
		/// </summary>
		private void PrzepiszColumny(System.Data.DataTable dtDo, System.Data.DataTable dtZ, int i)
		{
			System.Data.DataRow row= dtDo.NewRow();
			row["ID_OPCJI"]= dtZ.Rows[i]["ID_OPCJI"];
			row["NAZWA"]= dtZ.Rows[i]["NAZWA"];
			row["INDEKS"]= dtZ.Rows[i]["INDEKS"];
			row["AKCJA"]= dtZ.Rows[i]["AKCJA"];
			row["LP"]= 1;
			dtDo.Rows.Add(row);
		}

		
		//przypisuje DataColumn z jednego datatable do drugiego
		private void PrzepiszSchematTabeli (System.Data.DataTable table, System.Data.DataTable schemaTable)
		{
			// Adds each column of schemaTable whose name table lacks, copying the name, Unique,
			// AllowDBNull and ReadOnly; DataType is not copied, so these columns keep the
			// DataColumn default of string.
			System.Data.DataColumn col;

			for (int i=0; i<schemaTable.Columns.Count; i++)
			{
				col= new DataColumn();
				if(!table.Columns.Contains(schemaTable.Columns[i].ColumnName))
				{
				col.ColumnName= schemaTable.Columns[i].ColumnName;
				col.Unique= schemaTable.Columns[i].Unique;
				col.AllowDBNull= schemaTable.Columns[i].AllowDBNull;
				col.ReadOnly= schemaTable.Columns[i].ReadOnly;
				table.Columns.Add(col);
				}
			}
		}

		/// <summary>
		/// Mirror of Up: the row below gets Rows.Count+1 and sorts last, the selected row takes
		/// that row's LP, and the last row then takes the selected row's old LP, so the two rows
		/// swap places.
		/// </summary>
		private void Down()
		{
			if(this.BindingContext[dtOpcjeUzytkow].Position!=dtOpcjeUzytkow.Rows.Count-1)
			{
				int obecnyInd= this.BindingContext[dtOpcjeUzytkow].Position;
				cmUzytkOpcje= (CurrencyManager)this.BindingContext[dtOpcjeUzytkow];
				
				object lpWybranego=((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"];
				++ cmUzytkOpcje.Position;
				
				//załatwienie "kolizji" wartości dwóch wierszy za pomocą wyjątkowej wartości kolumny 
				object lpSasiedniego=((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"];
				((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= dtOpcjeUzytkow.Rows.Count+1;
				cmUzytkOpcje.Position=obecnyInd;
				((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= lpSasiedniego;

				//początkowa wartość kolumny została w zmiennej lpWybranego
				cmUzytkOpcje.Position=dtOpcjeUzytkow.Rows.Count-1;
				((DataRowView)(this.BindingContext [dtOpcjeUzytkow].Current)).Row["LP"]= lpWybranego;

				++ cmUzytkOpcje.Position;
				// Mono: siatka nie odrysowuje wierszy przestawionych przez sortowanie.
				dgPrzydzielone.Invalidate();
			}
		}


		/// <summary> wprowadza zmiany do bazy </summary>
		public void WprowadzZmiany()
		{
			// Saving replaces the whole list: all of this user's options for the company are
			// deleted first, then each assigned row is inserted.
			cmdUsunWszystkie.Parameters["@P_ID_UZYTKOWNIKA"].Value= new Guid (idUzytkownika);
			cmdUsunWszystkie.Parameters["@P_ID_FIRMY"].Value= new Guid (param.Odczytaj("ID_FIRMY").ToString());
			try
			{
				if (cmdUsunWszystkie.Connection.State!= ConnectionState.Open)
					cmdUsunWszystkie.Connection.Open();
				// An error here is shown, and the insert step below does not run.
				cmdUsunWszystkie.ExecuteNonQuery();
			}
			catch(SqlException se) 
			{
				OknoKomunikatu.Wyswietl ("Błąd w czasie w czasie wykonywania procedury sql", 
					se.Procedure.ToString() +"\n\n" + se.Message+"\n"+ this.ToString(), 
					OknoKomunikatu.Rodzaj.Blad);
				cmdUsunWszystkie.Connection.Close();
				return;
			}
			finally
			{}

			try
			{
				if (cmdDodaj.Connection.State!= ConnectionState.Open)
					cmdDodaj.Connection.Open();


				// Inserts rows in table order; the display order is carried only by the @P_LP
				// value sent with each row.
				for(int i=0; i<dtOpcjeUzytkow.Rows.Count; i++)
				{
					cmdDodaj.Parameters["@P_ID_UZYTKOWNIKA"].Value= new Guid (idUzytkownika);
					cmdDodaj.Parameters["@P_ID_FIRMY"].Value= new Guid (param.Odczytaj("ID_FIRMY").ToString());
					cmdDodaj.Parameters["@P_ID_OPCJI"].Value= new Guid (dtOpcjeUzytkow.Rows[i]["ID_OPCJI"].ToString());
					cmdDodaj.Parameters["@P_LP"].Value= dtOpcjeUzytkow.Rows[i]["LP"];
					cmdDodaj.ExecuteNonQuery();
				}
			}
			catch(SqlException se) 
			{
				OknoKomunikatu.Wyswietl ("Błąd w czasie w czasie wykonywania procedury sql", 
					se.Procedure.ToString() +"\n\n" + se.Message+"\n"+ this.ToString(), 
					OknoKomunikatu.Rodzaj.Blad);
			}
			finally
			{
				// Runs whether the inserts succeed or throw a SqlException.
				cmdDodaj.Connection.Close();
			}
		}

		/// <summary>
		/// Gives both grids the same width. Example at 625 px: (625 - 56 - 8 - 37) / 2 = 262, so
		/// the right panel gets 318, the left panel fills the remaining 299, and its grid, next to
		/// the 37 px Up/Down panel, gets 262.
		/// </summary>
		private void WyrownajRozmiaryGridow()
		{
			// This starting value is always overwritten by the next statement.
			int szerokosc= 150;
			szerokosc= (this.Width
				- pnSrodkowy.Width
				- spUzytkownicyOpcje.Width
				- pnUpDown.Width) /  2;
			pnPodSrodkowyPrawy.Width= szerokosc + pnSrodkowy.Width;

		}
#endregion Metody interfejsu

		#region Kod wygenerowany przez projektanta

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
		

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpcjeUzytkownika));
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.pnLewy = new GalleLio.Windows.Forms.KPanel();
			this.dgPrzydzielone = new GalleLio.Windows.Forms.KDataGrid();
			this.dgtsPrzydzielone = new GalleLio.Windows.Forms.KTableStyle();
			this.dgcPrzydzieloneNazwa = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.pnUpDown = new GalleLio.Windows.Forms.KPanel();
			this.btnDown = new GalleLio.Windows.Forms.KButton();
			this.ilPrzyciski = new System.Windows.Forms.ImageList(this.components);
			this.btnUp = new GalleLio.Windows.Forms.KButton();
			this.spUzytkownicyOpcje = new GalleLio.Windows.Forms.KSpliter();
			this.pnPodSrodkowyPrawy = new GalleLio.Windows.Forms.KPanel();
			this.dgDostepne = new GalleLio.Windows.Forms.KDataGrid();
			this.dgtsDostepne = new GalleLio.Windows.Forms.KTableStyle();
			this.dgcDostepneNazwa = new GalleLio.Windows.Forms.KDataGridTextBoxColumn();
			this.pnSrodkowy = new GalleLio.Windows.Forms.KPanel();
			this.btnUsun = new GalleLio.Windows.Forms.KButton();
			this.btnDodaj = new GalleLio.Windows.Forms.KButton();
			this.cmdDostepneList = new System.Data.SqlClient.SqlCommand();
			this.cmdPrzydzieloneList = new System.Data.SqlClient.SqlCommand();
			this.cmdUsunWszystkie = new System.Data.SqlClient.SqlCommand();
			this.cmdDodaj = new System.Data.SqlClient.SqlCommand();
			this.pnGlowny.SuspendLayout();
			this.pnLewy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgPrzydzielone)).BeginInit();
			this.pnUpDown.SuspendLayout();
			this.pnPodSrodkowyPrawy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDostepne)).BeginInit();
			this.pnSrodkowy.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnGlowny
			// 
			this.pnGlowny.Controls.Add(this.pnLewy);
			this.pnGlowny.Controls.Add(this.spUzytkownicyOpcje);
			this.pnGlowny.Controls.Add(this.pnPodSrodkowyPrawy);
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(625, 452);
			this.pnGlowny.TabIndex = 0;
			// 
			// pnLewy
			// 
			this.pnLewy.Controls.Add(this.dgPrzydzielone);
			this.pnLewy.Controls.Add(this.pnUpDown);
			this.pnLewy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnLewy.Location = new System.Drawing.Point(0, 0);
			this.pnLewy.Name = "pnLewy";
			this.pnLewy.Size = new System.Drawing.Size(297, 452);
			this.pnLewy.TabIndex = 3;
			// 
			// dgPrzydzielone
			// 
			this.dgPrzydzielone.AllowDrop = true;
			this.dgPrzydzielone.AllowInsert = false;
			this.dgPrzydzielone.AllowSorting = false;
			this.dgPrzydzielone.BackgroundColor = System.Drawing.SystemColors.Info;
			this.dgPrzydzielone.CaptionVisible = false;
			this.dgPrzydzielone.DataMember = "";
			this.dgPrzydzielone.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgPrzydzielone.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgPrzydzielone.Location = new System.Drawing.Point(37, 0);
			this.dgPrzydzielone.Name = "dgPrzydzielone";
			this.dgPrzydzielone.ReadOnly = true;
			this.dgPrzydzielone.RowHeaderWidth = 15;
			this.dgPrzydzielone.Size = new System.Drawing.Size(260, 452);
			this.dgPrzydzielone.TabIndex = 0;
			this.dgPrzydzielone.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									   this.dgtsPrzydzielone});
			this.dgPrzydzielone.Tabs = false;
			this.dgPrzydzielone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgPrzydzielone_MouseDown);
			this.dgPrzydzielone.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgPrzydzielone_DragDrop);
			this.dgPrzydzielone.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgPrzydzielone_DragEnter);
			this.dgPrzydzielone.CurrentCellChanged += new System.EventHandler(this.dgPrzydzielone_CurrentCellChanged);
			// 
			// dgtsPrzydzielone
			// 
			this.dgtsPrzydzielone.AllowColumnMoving = true;
			this.dgtsPrzydzielone.AllowSorting = false;
			this.dgtsPrzydzielone.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgtsPrzydzielone.ConditionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgtsPrzydzielone.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgtsPrzydzielone.ConditionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgtsPrzydzielone.DataGrid = this.dgPrzydzielone;
			this.dgtsPrzydzielone.Footer = null;
			this.dgtsPrzydzielone.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												this.dgcPrzydzieloneNazwa});
			this.dgtsPrzydzielone.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgtsPrzydzielone.MappingName = "OPCJE_UZYTKOW";
			this.dgtsPrzydzielone.ReadOnly = true;
			this.dgtsPrzydzielone.RowHeaderWidth = 15;
			this.dgtsPrzydzielone.SelectionBackColor = System.Drawing.SystemColors.Control;
			this.dgtsPrzydzielone.SelectionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgtsPrzydzielone.SelectRow = true;
			// 
			// dgcPrzydzieloneNazwa
			// 
			this.dgcPrzydzieloneNazwa.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.dgcPrzydzieloneNazwa.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcPrzydzieloneNazwa.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.dgcPrzydzieloneNazwa.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcPrzydzieloneNazwa.AllowSorting = false;
			this.dgcPrzydzieloneNazwa.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dgcPrzydzieloneNazwa.AutoSearch = true;
			this.dgcPrzydzieloneNazwa.AutoWidth = true;
			this.dgcPrzydzieloneNazwa.MaxWidth = 0;
			this.dgcPrzydzieloneNazwa.MinWidth = 50;
			this.dgcPrzydzieloneNazwa.BackColor = System.Drawing.SystemColors.Info;
			this.dgcPrzydzieloneNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgcPrzydzieloneNazwa.ForeColor = System.Drawing.SystemColors.WindowText;
			this.dgcPrzydzieloneNazwa.HeaderText = "Wybrane";
			this.dgcPrzydzieloneNazwa.MappingName = "NAZWA";
			this.dgcPrzydzieloneNazwa.ReadOnly = true;
			this.dgcPrzydzieloneNazwa.Width = 241;
			// 
			// pnUpDown
			// 
			this.pnUpDown.Controls.Add(this.btnDown);
			this.pnUpDown.Controls.Add(this.btnUp);
			this.pnUpDown.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnUpDown.Location = new System.Drawing.Point(0, 0);
			this.pnUpDown.Name = "pnUpDown";
			this.pnUpDown.Size = new System.Drawing.Size(37, 452);
			this.pnUpDown.TabIndex = 1;
			// 
			// btnDown
			// 
			this.btnDown.ImageIndex = 0;
			this.btnDown.ImageList = this.ilPrzyciski;
			this.btnDown.Location = new System.Drawing.Point(6, 72);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(25, 35);
			this.btnDown.TabIndex = 1;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// ilPrzyciski
			// 
			this.ilPrzyciski.ImageSize = new System.Drawing.Size(16, 16);
			this.ilPrzyciski.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilPrzyciski.ImageStream")));
			this.ilPrzyciski.TransparentColor = System.Drawing.Color.White;
			// 
			// btnUp
			// 
			this.btnUp.ImageIndex = 1;
			this.btnUp.ImageList = this.ilPrzyciski;
			this.btnUp.Location = new System.Drawing.Point(6, 32);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(25, 35);
			this.btnUp.TabIndex = 0;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// spUzytkownicyOpcje
			// 
			this.spUzytkownicyOpcje.Dock = System.Windows.Forms.DockStyle.Right;
			this.spUzytkownicyOpcje.Location = new System.Drawing.Point(297, 0);
			this.spUzytkownicyOpcje.Name = "spUzytkownicyOpcje";
			this.spUzytkownicyOpcje.Size = new System.Drawing.Size(8, 452);
			this.spUzytkownicyOpcje.TabIndex = 2;
			this.spUzytkownicyOpcje.TabStop = false;
			// 
			// pnPodSrodkowyPrawy
			// 
			this.pnPodSrodkowyPrawy.Controls.Add(this.dgDostepne);
			this.pnPodSrodkowyPrawy.Controls.Add(this.pnSrodkowy);
			this.pnPodSrodkowyPrawy.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnPodSrodkowyPrawy.Location = new System.Drawing.Point(305, 0);
			this.pnPodSrodkowyPrawy.Name = "pnPodSrodkowyPrawy";
			this.pnPodSrodkowyPrawy.Size = new System.Drawing.Size(320, 452);
			this.pnPodSrodkowyPrawy.TabIndex = 1;
			// 
			// dgDostepne
			// 
			this.dgDostepne.AllowDrop = true;
			this.dgDostepne.AllowInsert = false;
			this.dgDostepne.AllowSorting = false;
			this.dgDostepne.BackgroundColor = System.Drawing.SystemColors.Info;
			this.dgDostepne.CaptionText = "Wybrane";
			this.dgDostepne.CaptionVisible = false;
			this.dgDostepne.DataMember = "";
			this.dgDostepne.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgDostepne.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgDostepne.Location = new System.Drawing.Point(56, 0);
			this.dgDostepne.Name = "dgDostepne";
			this.dgDostepne.ReadOnly = true;
			this.dgDostepne.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dgDostepne.RowHeaderWidth = 15;
			this.dgDostepne.Size = new System.Drawing.Size(264, 452);
			this.dgDostepne.TabIndex = 0;
			this.dgDostepne.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								   this.dgtsDostepne});
			this.dgDostepne.Tabs = false;
			this.dgDostepne.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgDostepne_MouseDown);
			this.dgDostepne.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgDostepne_DragDrop);
			this.dgDostepne.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgDostepne_DragEnter);
			// 
			// dgtsDostepne
			// 
			this.dgtsDostepne.AllowColumnMoving = true;
			this.dgtsDostepne.AllowSorting = false;
			this.dgtsDostepne.ConditionAlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgtsDostepne.ConditionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(230)));
			this.dgtsDostepne.ConditionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgtsDostepne.ConditionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgtsDostepne.DataGrid = this.dgDostepne;
			this.dgtsDostepne.Footer = null;
			this.dgtsDostepne.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											this.dgcDostepneNazwa});
			this.dgtsDostepne.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgtsDostepne.MappingName = "OPCJE";
			this.dgtsDostepne.ReadOnly = true;
			this.dgtsDostepne.RowHeaderWidth = 15;
			this.dgtsDostepne.SelectionBackColor = System.Drawing.SystemColors.Control;
			this.dgtsDostepne.SelectionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgtsDostepne.SelectRow = true;
			// 
			// dgcDostepneNazwa
			// 
			this.dgcDostepneNazwa.ActiveCellEditBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.dgcDostepneNazwa.ActiveCellEditForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcDostepneNazwa.ActiveCellReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.dgcDostepneNazwa.ActiveCellReadOnlyForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgcDostepneNazwa.AllowSorting = false;
			this.dgcDostepneNazwa.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dgcDostepneNazwa.AutoSearch = true;
			this.dgcDostepneNazwa.AutoWidth = true;
			this.dgcDostepneNazwa.MaxWidth = 0;
			this.dgcDostepneNazwa.MinWidth = 50;
			this.dgcDostepneNazwa.BackColor = System.Drawing.SystemColors.Info;
			this.dgcDostepneNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgcDostepneNazwa.ForeColor = System.Drawing.SystemColors.WindowText;
			this.dgcDostepneNazwa.HeaderText = "Dostępne";
			this.dgcDostepneNazwa.MappingName = "NAZWA";
			this.dgcDostepneNazwa.ReadOnly = true;
			this.dgcDostepneNazwa.Width = 277;
			// 
			// pnSrodkowy
			// 
			this.pnSrodkowy.Controls.Add(this.btnUsun);
			this.pnSrodkowy.Controls.Add(this.btnDodaj);
			this.pnSrodkowy.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnSrodkowy.Location = new System.Drawing.Point(0, 0);
			this.pnSrodkowy.Name = "pnSrodkowy";
			this.pnSrodkowy.Size = new System.Drawing.Size(56, 452);
			this.pnSrodkowy.TabIndex = 1;
			// 
			// btnUsun
			// 
			this.btnUsun.ImageIndex = 3;
			this.btnUsun.ImageList = this.ilPrzyciski;
			this.btnUsun.Location = new System.Drawing.Point(8, 160);
			this.btnUsun.Name = "btnUsun";
			this.btnUsun.Size = new System.Drawing.Size(33, 25);
			this.btnUsun.TabIndex = 1;
			this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
			// 
			// btnDodaj
			// 
			this.btnDodaj.ImageIndex = 2;
			this.btnDodaj.ImageList = this.ilPrzyciski;
			this.btnDodaj.Location = new System.Drawing.Point(8, 128);
			this.btnDodaj.Name = "btnDodaj";
			this.btnDodaj.Size = new System.Drawing.Size(33, 25);
			this.btnDodaj.TabIndex = 0;
			this.btnDodaj.Click += new System.EventHandler(this.btnDodaj_Click);
			// 
			// cmdDostepneList
			// 
			this.cmdDostepneList.CommandText = "W_OPCJE_LISTA";
			this.cmdDostepneList.CommandType = System.Data.CommandType.StoredProcedure;
			// 
			// cmdPrzydzieloneList
			// 
			this.cmdPrzydzieloneList.CommandText = "W_OPCJE_UZYTKOWNICY_LISTA";
			this.cmdPrzydzieloneList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdPrzydzieloneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier));
			this.cmdPrzydzieloneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier));
			// 
			// cmdUsunWszystkie
			// 
			this.cmdUsunWszystkie.CommandText = "W_OPCJE_UZYTK_USUN_WSZYSTKIE";
			this.cmdUsunWszystkie.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUsunWszystkie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier));
			this.cmdUsunWszystkie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier));
			// 
			// cmdDodaj
			// 
			this.cmdDodaj.CommandText = "W_OPCJE_UZYTK_DODAJ";
			this.cmdDodaj.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier));
			this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier));
			this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LP", System.Data.SqlDbType.Int));
			this.cmdDodaj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier));
			// 
			// OpcjeUzytkownika
			// 
			this.Controls.Add(this.pnGlowny);
			this.Name = "OpcjeUzytkownika";
			this.Size = new System.Drawing.Size(625, 452);
			this.Load += new System.EventHandler(this.OpcjeUzytkownika_Load);
			this.SizeChanged += new System.EventHandler(this.OpcjeUzytkownika_SizeChanged);
			this.pnGlowny.ResumeLayout(false);
			this.pnLewy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgPrzydzielone)).EndInit();
			this.pnUpDown.ResumeLayout(false);
			this.pnPodSrodkowyPrawy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgDostepne)).EndInit();
			this.pnSrodkowy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void OpcjeUzytkownika_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Each action is followed by UstawPrzyciski, because it changes the row counts or the
		/// current row that the buttons depend on.
		/// </summary>
		private void btnDodaj_Click(object sender, System.EventArgs e)
		{
			Dodaj();
			UstawPrzyciski();
		}
		private void btnUsun_Click(object sender, System.EventArgs e)
		{
			Odejmij();
			UstawPrzyciski();
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			Up();
			UstawPrzyciski();
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			Down();
			UstawPrzyciski();
		}

		private void dgPrzydzielone_CurrentCellChanged(object sender, System.EventArgs e)
		{
			UstawPrzyciski();
		}

		private void dgDostepne_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-button press on a row makes it current in the binding context and starts a
			// drag; Dodaj, called on the drop, reads that current row rather than the dragged
			// data.
			if((przegladanie==false)&&(e.Button.CompareTo(MouseButtons.Right)==0))
            {	
				DataGrid.HitTestInfo hti= dgDostepne.HitTest(e.X, e.Y);
				// Clicks on the header or on the empty area below the rows give a negative row and
				// start no drag.
				if(hti.Row<0)
					return;
				dgDostepne.Select(hti.Row);

				
                cmUzytkOpcje= (CurrencyManager)this.BindingContext[dtOpcje];
                cmUzytkOpcje.Position=hti.Row;

				sourceControl= dgDostepne;
				if(dtOpcje.Rows.Count>0)
					dgDostepne.DoDragDrop((DataRowView)this.BindingContext
						[dtOpcje].Current, DragDropEffects.Move);
				
			}
		}

		/// <summary>
		/// A drag that began in this same grid leaves the effect unchanged, so no Move is offered.
		/// </summary>
		private void dgPrzydzielone_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(sourceControl== dgDostepne)
				e.Effect= DragDropEffects.Move;
		}

		private void dgPrzydzielone_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Dodaj();
			UstawPrzyciski();
		}

		private void dgPrzydzielone_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{	
			if((przegladanie==false)&&(e.Button.CompareTo(MouseButtons.Right)==0))
            {	
				DataGrid.HitTestInfo hti= dgPrzydzielone.HitTest(e.X, e.Y);
				if(hti.Row<0)
					return;
				dgPrzydzielone.Select(hti.Row);

				
                cmUzytkOpcje= (CurrencyManager)this.BindingContext[dtOpcjeUzytkow];
                cmUzytkOpcje.Position=hti.Row;

				sourceControl= dgPrzydzielone;
				if(dtOpcjeUzytkow.Rows.Count>0)
					dgPrzydzielone.DoDragDrop((DataRowView)this.BindingContext
						[dtOpcjeUzytkow].Current, DragDropEffects.Move);
				
			}
		}

		private void dgDostepne_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(sourceControl== dgPrzydzielone)
				e.Effect= DragDropEffects.Move;
		}

		/// <summary>
		/// Drops onto the available grid remove the current assigned row, which
		/// dgPrzydzielone_MouseDown made the clicked row.
		/// </summary>
		private void dgDostepne_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Odejmij();
			UstawPrzyciski();
		}

		/// <summary>
		/// Keeps the two grids of equal width after each resize.
		/// </summary>
		private void OpcjeUzytkownika_SizeChanged(object sender, System.EventArgs e)
		{
			WyrownajRozmiaryGridow();
		}

		#endregion Kod wygenerowany przez projektanta
	}
}
