/*
 * Shows a column or row of six buttons, each created by Przycisk and bound to its own KAction.
 * With ObslugaDanych on, the Add, Edit, Browse and Delete actions work on the table that Tabela
 * resolves and on the current row that BiezacyWiersz reads from the BindingContext. A successful
 * save or delete ends in OdswiezDane, which refills the table through ListCommand, re-enables the
 * buttons from KluczPrawa and raises AfterRefresh. Until DataSource is set and the panel has a
 * BindingContext, no row counts as current, so Edit, Browse and Delete stay disabled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using GalleLio.Actions;
using GalleLio.Windows.Forms;
using DevExpress.XtraEditors;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe
{
	/// <summary>
	/// Panel przycisków listy: Ok, Anuluj, Dodaj, Edytuj, Przeglądaj, Usuń. Z ObslugaDanych
	/// panel sam odświeża listę przez ListCommand, dodaje, edytuje i przegląda wiersz przez
	/// FormSzczegoly, a zapisuje i usuwa przez BatchCommand (@P_OPERACJA INSERT/UPDATE/DELETE).
	/// Bez ObslugaDanych akcje obsługuje formatka, która je podłącza.
	/// </summary>
	public class PanelPrzyciski : KPanel
	{
		#region Właściwości publiczne

		public SimpleButton btnOk, btnAnuluj, btnDodaj, btnEdytuj, btnPrzegladaj, btnUsun;
		public KAction actOk, actAnuluj, actDodaj, actEdytuj, actPrzegladaj, actUsun;

		public event EventHandler AfterRefresh;

		/// <summary>
		/// DataSource and DataMember also locate the binding position for the current row, even
		/// when DataTable supplies the table.
		/// </summary>
		public object DataSource { get; set; }
		public string DataMember { get; set; }
		/// <summary>
		/// Takes precedence over DataSource in Tabela, so the table that is loaded and the list
		/// that supplies the current row can differ.
		/// </summary>
		public DataTable DataTable { get; set; }
		public SqlCommand ListCommand { get; set; }
		public SqlCommand BatchCommand { get; set; }
		public KFormSzczegoly FormSzczegoly { get; set; }
		public Prawo KluczPrawa { get; set; }
		/// <summary>
		/// When false, the four data handlers return at once, so the hosting form has to attach its
		/// own handlers.
		/// </summary>
		public bool ObslugaDanych { get; set; }

		public Orientation Orientacja
		{
			get { return orientacja; }
			set
			{
				orientacja = value;
				// This only re-docks the controls present at the time of the call, so any button
				// added later keeps its own Dock.
				foreach (Control c in Controls) c.Dock = value == Orientation.Vertical ? DockStyle.Top : DockStyle.Left;
			}
		}

		#endregion

		#region Zmienne prywatne

		private Orientation orientacja = Orientation.Vertical;
		/// <summary>
		/// Owns the KActionList created in the constructor and is disposed with the panel.
		/// </summary>
		private System.ComponentModel.Container components = new System.ComponentModel.Container();

		#endregion

		public PanelPrzyciski()
		{
			KActionList alPrzyciski = new KActionList(components);
			btnOk = Przycisk(alPrzyciski, "&OK", out actOk);
			btnAnuluj = Przycisk(alPrzyciski, "&Anuluj", out actAnuluj);
			btnDodaj = Przycisk(alPrzyciski, "&Dodaj", out actDodaj);
			btnEdytuj = Przycisk(alPrzyciski, "&Edytuj", out actEdytuj);
			btnPrzegladaj = Przycisk(alPrzyciski, "&Przeglądaj", out actPrzegladaj);
			btnUsun = Przycisk(alPrzyciski, "&Usuń", out actUsun);
			// Hidden by default, so UstawSkroty leaves the form's CancelButton unchanged unless a
			// caller shows this button.
			btnAnuluj.Visible = false;
			// Dock=Top układa od dołu kolekcji, więc przyciski dodaje się w odwrotnej kolejności.
			Controls.AddRange(new Control[] { btnUsun, btnPrzegladaj, btnEdytuj, btnDodaj, btnAnuluj, btnOk });
			// Set after AddRange so that all six buttons receive their Dock.
			Orientacja = Orientation.Vertical;

			actDodaj.OnExecute += new EventHandler(OnDodaj);
			actEdytuj.OnExecute += new EventHandler(OnEdytuj);
			actPrzegladaj.OnExecute += new EventHandler(OnPrzegladaj);
			actUsun.OnExecute += new EventHandler(OnUsun);
			foreach (KAction akcja in alPrzyciski.Akcje) akcja.AddEventToControls();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) components.Dispose();
			base.Dispose(disposing);
		}

		#region Metody publiczne

		/// <summary>Wczytuje listę przez ListCommand i ustawia przyciski.</summary>
		public void OdswiezDane()
		{
			DataTable tabela = Tabela;
			if (ListCommand != null && tabela != null)
			{
				// Clearing first means the list command replaces the rows instead of adding to
				// them, and AcceptChanges then marks the loaded rows as Unchanged.
				tabela.Clear();
				Data.GetTable(ListCommand, tabela);
				tabela.AcceptChanges();
			}
			UstawPrzyciski();
			if (AfterRefresh != null) AfterRefresh(this, EventArgs.Empty);
		}

		/// <summary>Przyciski według prawa KluczPrawa (brak klucza: wszystko wolno) i bieżącego wiersza.</summary>
		public void UstawPrzyciski()
		{
			// Add needs no row, while the other three need one. For example, if KluczPrawa allows
			// Odczyt but not Zmiana and a row is current, Browse is enabled and Edit is not.
			bool jestWiersz = BiezacyWiersz != null;
			btnDodaj.Enabled = KluczPrawa == null || KluczPrawa.Dodawanie;
			btnEdytuj.Enabled = jestWiersz && (KluczPrawa == null || KluczPrawa.Zmiana);
			btnPrzegladaj.Enabled = jestWiersz && (KluczPrawa == null || KluczPrawa.Odczyt);
			btnUsun.Enabled = jestWiersz && (KluczPrawa == null || KluczPrawa.Usuwanie);
		}

		/// <summary>Panel aktywnej zakładki przejmuje Enter (Ok) i Esc (Anuluj) formatki.</summary>
		public void UstawSkroty()
		{
			Form form = FindForm();
			if (form == null) return;
			if (btnOk.Visible) form.AcceptButton = btnOk;
			if (btnAnuluj.Visible) form.CancelButton = btnAnuluj;
		}

		#endregion

		#region Obsługa danych

		private DataTable Tabela
		{
			get
			{
				if (DataTable != null) return DataTable;
				// A DataSet source is resolved through DataMember. Any source that is neither a
				// DataSet nor a DataTable gives null.
				if (DataSource is DataSet) return ((DataSet)DataSource).Tables[DataMember];
				return DataSource as DataTable;
			}
		}

		private BindingManagerBase Pozycja
		{
			// A null DataMember is passed as "" to the BindingContext indexer.
			get { return DataSource == null || BindingContext == null ? null : BindingContext[DataSource, DataMember ?? ""]; }
		}

		private DataRow BiezacyWiersz
		{
			get
			{
				BindingManagerBase bm = Pozycja;
				// An empty list or a position of -1 gives null. Otherwise the current item is
				// taken to be a DataRowView.
				return bm == null || bm.Count == 0 || bm.Position < 0 ? null : ((DataRowView)bm.Current).Row;
			}
		}

		private void OnDodaj(object sender, EventArgs e)
		{
			if (!ObslugaDanych || FormSzczegoly == null) return;
			DataTable tabela = Tabela;
			object rodzic = DBNull.Value;
			// W drzewie nowy wiersz dostaje za rodzica bieżący wiersz.
			foreach (DataRelation relacja in tabela.ParentRelations)
				if (relacja.ChildTable == relacja.ParentTable && BiezacyWiersz != null) rodzic = BiezacyWiersz[relacja.ParentColumns[0]];
			FormSzczegoly.DodajPrzygotuj(tabela.TableName, rodzic);
			Zapisz(FormSzczegoly.DodajWyswietl(), "INSERT");
		}

		private void OnEdytuj(object sender, EventArgs e)
		{
			if (!ObslugaDanych || FormSzczegoly == null || BiezacyWiersz == null) return;
			FormSzczegoly.EdytujPrzygotuj(BiezacyWiersz);
			Zapisz(FormSzczegoly.EdytujWyswietl(), "UPDATE");
		}

		private void OnPrzegladaj(object sender, EventArgs e)
		{
			if (!ObslugaDanych || FormSzczegoly == null || BiezacyWiersz == null) return;
			FormSzczegoly.PrzegladajPrzygotuj(BiezacyWiersz);
			FormSzczegoly.PrzegladajWyswietl();
		}

		private void OnUsun(object sender, EventArgs e)
		{
			if (!ObslugaDanych || BatchCommand == null || BiezacyWiersz == null) return;
			// A DataSet source is deleted through DataMember, and any other source through the
			// resolved table. The list is reloaded only when the delete reports success.
			bool usuniety = DataSource is DataSet
				? Data.UsunRekord(BatchCommand, (DataSet)DataSource, DataMember, this)
				: Data.UsunRekord(BatchCommand, Tabela, this);
			if (usuniety) OdswiezDane();
		}

		private void Zapisz(DataRow wiersz, string operacja)
		{
			if (wiersz == null || BatchCommand == null) return;
			Data.PrzypiszParametry(wiersz, BatchCommand);
			// Set after PrzypiszParametry so that INSERT or UPDATE overrides any value the row
			// copied into @P_OPERACJA.
			if (BatchCommand.Parameters.Contains("@P_OPERACJA")) BatchCommand.Parameters["@P_OPERACJA"].Value = operacja;
			if (Data.WykonajCommand(BatchCommand)) OdswiezDane();
		}

		#endregion

		private SimpleButton Przycisk(KActionList akcje, string tekst, out KAction akcja)
		{
			SimpleButton przycisk = new SimpleButton();
			przycisk.Text = tekst;
			// The same text, including the & mnemonic, goes on both the button and its action.
			przycisk.Size = new Size(90, 25);
			akcja = new KAction();
			akcja.Text = tekst;
			akcje.Akcje.Add(akcja);
			akcje.SetAkcja(przycisk, akcja);
			return przycisk;
		}
	}
}
