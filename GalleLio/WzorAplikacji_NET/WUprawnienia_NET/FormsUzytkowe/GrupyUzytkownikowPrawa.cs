/*
 * Loads a tree of operations with per-group permission flags ("T"/"N") from a stored procedure
 * into the GRUPY_PRAWA table, shows it in a bound tree, and lets the user tick read, change, add,
 * delete and execute flags. Changed rows go back through one save procedure, which the adapter
 * uses for both insert and update. Wyswietl must run first: it stores the tree id, fills the table
 * and sets up the panels. UstalPrawa runs on each selection change; it picks the visible panels
 * from the row's TYP and enables a group checkbox only where the matching own-right bit is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using static GalleLio.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.Windows.Forms;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe
{
	public partial class GrupyUzytkownikowPrawa : System.Windows.Forms.UserControl
	{
		public GrupyUzytkownikowPrawa()
		{
		InitializeComponent();
		}

		public void Wyswietl(string id, string idPrzodka, AkcjaOtwierania akcja)
		{
		// Kept for WlaczCheckBoxGrupa, which leaves the group checkboxes untouched in browse mode
		// (actPrzegladaj).
		akcjaZakladki=akcja;
			if(!dsGrupyPrawa.Tables.Contains("GRUPY_PRAWA"))
			 dsGrupyPrawa.Tables.Add("GRUPY_PRAWA");

		idDrzewa=id;
		// The company id and the tree id are parsed as Guid text; a value in any other form throws
		// FormatException.
		cmdGrupyPrawaDrzewo.Parameters["@P_ID_FIRMY"].Value=
		new Guid(parametry.Odczytaj("ID_FIRMY").ToString());	
		cmdGrupyPrawaDrzewo.Parameters["@P_ID_DRZEWA"].Value= new Guid(id);	

			// Fill runs only while the table is empty, so later calls reuse the rows already
			// loaded.
			if(dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows.Count<=0)
				{
				daGrupyPrawa.Fill(dsGrupyPrawa.Tables["GRUPY_PRAWA"]);
				// Nodes are built from ID_OPERACJI and ID_OPERACJI_NADRZ, so this must follow
				// Fill.
				tvGrupyPrawa.BuildTree();
				}

		UstalPrawa();
		WylaczCheckBoxWlasne();

			// Save and cancel buttons are greyed only on the first call.
			if(pierwszeWejscie)
			{
			WyszarzPrzyciski();
			pierwszeWejscie=false;
			}

		tvGrupyPrawa.Select();
		}
		
		void UstalPrawa()
		{
		string typ;
			// An empty table counts as type "G", which hides every permission panel.
			if(dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows.Count>0)
			typ=((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current))["TYP"].ToString();
			else
			typ="G";

			// "O" and "M" show only the execute row and "T" only the four-flag panel; any other
			// value leaves the panels as they were.
			if(typ=="G")
			{
			pnPWykonanie.Visible=false;		
			pnPWszystkie.Visible=false;	
			pnPNaglowek.Visible=false;
			}

			if(typ=="O")
			{			
			pnPWykonanie.Visible=true;	
			pnPWszystkie.Visible=false;	
			pnPNaglowek.Visible=true;
			}

			if(typ=="T")
			{			
			pnPWykonanie.Visible=false;	
			pnPWszystkie.Visible=true;	
			pnPNaglowek.Visible=true;
			}	

			if(typ=="M")
			{	
			pnPWykonanie.Visible=true;
			pnPWszystkie.Visible=false;	
			pnPNaglowek.Visible=true;
			}

		// PRAWA_WLASNE is a bit mask; for example, 5 = 1|4 ticks own read and add and clears
		// change, delete and execute.
		int prawaWlasne;
			if(dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows.Count>0)
			prawaWlasne=System.Convert.ToInt32(((DataRowView)
				(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current))
				["PRAWA_WLASNE"]);
			else
			prawaWlasne=0;

		cbWlasneOdczyt.Checked=(prawaWlasne & P_ODCZYT)>0;
		cbWlasneZmiana.Checked=(prawaWlasne & P_ZMIANA)>0;
		cbWlasneDodawanie.Checked=(prawaWlasne & P_DODAWANIE)>0;
		cbWlasneUsuwanie.Checked=(prawaWlasne & P_USUWANIE)>0;
		cbWlasneWykonanie.Checked=(prawaWlasne & P_WYKONANIE)>0;

		WlaczCheckBoxGrupa();
		}	

		void WlaczCheckBoxGrupa()
		{
			if(akcjaZakladki!=AkcjaOtwierania.actPrzegladaj)
			{
			cbOdczyt.Enabled=cbWlasneOdczyt.Checked;
			cbZmiana.Enabled=cbWlasneZmiana.Checked;
			cbDodawanie.Enabled=cbWlasneDodawanie.Checked;
			cbUsuwanie.Enabled=cbWlasneUsuwanie.Checked;
			cbWykonanie.Enabled=cbWlasneWykonanie.Checked;
			}
		}

		/// <summary>
		/// Own-rights checkboxes only display the mask and are never edited.
		/// </summary>
		void WylaczCheckBoxWlasne()
		{
		cbWlasneOdczyt.Enabled=false;
		cbWlasneZmiana.Enabled=false;
		cbWlasneDodawanie.Enabled=false;
		cbWlasneUsuwanie.Enabled=false;
		cbWlasneWykonanie.Enabled=false;
		}


		public bool WprowadzZmiany(DialogResult dialogResult)
		{
		return Zapisz(dialogResult);
		}

		/// <summary>
		/// EndEdit commits the pending bound edit so GetChanges sees it; BeginEdit then reopens the
		/// row for further binding.
		/// </summary>
		public bool DoZapisu()
		{
		DataTable chg;
			if(dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows.Count>0)
			{
			((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current)).EndEdit();
			chg=dsGrupyPrawa.Tables["GRUPY_PRAWA"].GetChanges();
			((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current)).BeginEdit();
			return (chg!=null);
			}
			else
			return false;
		}

		bool Zapisz(DialogResult dialogResult)
		{
		bool ret=true;
			// If the control was never entered, nothing is saved and true is returned.
			if(odwiedzony)
			{
			cmdGrupyPrawaZapisz.Parameters["@P_ID_FIRMY"].Value=
			new Guid(parametry.Odczytaj("ID_FIRMY").ToString());	
			cmdGrupyPrawaZapisz.Parameters["@P_ID_DRZEWA"].Value=new Guid(idDrzewa);

				if(dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows.Count>0)
				((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current)).EndEdit();

			DataTable chg=dsGrupyPrawa.Tables["GRUPY_PRAWA"].GetChanges();
				if(chg!=null)
				{
					// None means the user is asked; a Yes or No passed by the caller skips the
					// question.
					if(dialogResult==DialogResult.None)
					dialogResult=OknoKomunikatu.Wyswietl(
								"Chcesz zapisać wprowadzone zmiany\nna zakładce "+Parent.Text+"?","",
								OknoKomunikatu.Rodzaj.Pytanie
								);
					if(dialogResult==DialogResult.Yes)
					{
						try
						{
						// Only changed rows are sent; AcceptChanges marks them unchanged so they
						// are not sent again. On SqlException the changes stay pending and false
						// is returned.
						daGrupyPrawa.Update(chg);
						dsGrupyPrawa.Tables["GRUPY_PRAWA"].AcceptChanges();
						WyszarzPrzyciski();
						}
						catch(System.Data.SqlClient.SqlException e)
						{
				 OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)",e.Procedure.ToString()+"\n\n"+e.Message+"\n"+this.ToString(),OknoKomunikatu.Rodzaj.Informacja);			
				return false;
						}
						ret=true;
					}
					else
					{
			((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current)).BeginEdit();
						// Declining keeps the changes and reopens the row for editing.
						ret=false;
						}
				}
				UstalPrawa();
			}
		return ret;
		}

		private void tvGrupyPrawa_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		UstalPrawa();
		}

		private void actEdytuj_OnExecute(object sender, System.EventArgs e)
		{
		pnPEdycja.Visible=false;
		pnPZapiszAnuluj.Visible=true;
		tvGrupyPrawa.Enabled=false;
		WlaczCheckBoxGrupa();
		}

		private void actZapisz_OnExecute(object sender, System.EventArgs e)
		{
		Zapisz(DialogResult.None);
		}

		private void actAnuluj_OnExecute(object sender, System.EventArgs e)
		{
		((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current)).EndEdit();
		// Restores every row to its last accepted values, dropping all unsaved ticks, not just
		// those on the current row.
		dsGrupyPrawa.Tables["GRUPY_PRAWA"].RejectChanges();
		WyszarzPrzyciski();
		}

		private void dgGrupyPrawa_CurrentCellChanged(object sender, System.EventArgs e)
		{
		UstalPrawa();
		}

		private void GrupyUzytkownikowPrawa_Enter(object sender, System.EventArgs e)
		{
		odwiedzony=true;
		}

		private void cbCheckedChanged(object sender, System.EventArgs e)
		{
		// Moving focus to the tree makes the checkbox push its Value into the row before EndEdit
		// checks for changes.
		tvGrupyPrawa.Select();
		((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current)).EndEdit();
		DataTable chg=dsGrupyPrawa.Tables["GRUPY_PRAWA"].GetChanges();
			if(chg!=null)
			{
			btnZapisz.Enabled=true;
			btnAnuluj.Enabled=true;
			}
		((DataRowView)(BindingContext[dsGrupyPrawa, "GRUPY_PRAWA"].Current)).BeginEdit();
		}

		void WyszarzPrzyciski()
		{
		btnZapisz.Enabled=false;
		btnAnuluj.Enabled=false;
		}

		private void actWszystkie_OnExecute(object sender, System.EventArgs e)
		{
			// Sets every flag to "T" on every row, groups included; nothing is saved until Zapisz
			// runs.
			for (int i=0; i<dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows.Count; i++)
			{
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["ODCZYT"]="T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["ZMIANA"]="T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["DODAWANIE"]="T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["USUWANIE"]="T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["WYKONANIE"]="T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i].EndEdit();
			}
		tvGrupyPrawa.ExpandAll();
		}

		private void actOdwroc_OnExecute(object sender, System.EventArgs e)
		{
			for (int i=0; i<dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows.Count; i++)
			{
			// Each flag flips: "T" becomes "N", and any other string becomes "T".
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["ODCZYT"]=(string)dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["ODCZYT"]=="T"?"N":"T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["ZMIANA"]=(string)dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["ZMIANA"]=="T"?"N":"T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["DODAWANIE"]=(string)dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["DODAWANIE"]=="T"?"N":"T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["USUWANIE"]=(string)dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["USUWANIE"]=="T"?"N":"T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["WYKONANIE"]=(string)dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i]["WYKONANIE"]=="T"?"N":"T";
			dsGrupyPrawa.Tables["GRUPY_PRAWA"].Rows[i].EndEdit();
			}
		tvGrupyPrawa.ExpandAll();
		}
	}
}
