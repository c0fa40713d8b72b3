using System;
using System.Data;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.DataSets
{
	/// <summary>
	/// Zbiór danych jednego użytkownika w firmie (procedury W_UZYTK_SZCZEG i W_UZYTK_EDYCJA):
	/// tabela W_UZYTK_SZCZEG z kluczem ID_UZYTKOWNIKA.
	/// </summary>
	public class DsUzytkownicy : DataSet
	{
		DataTable tabelaUzytkownik;

		public DsUzytkownicy()
		{
			this.DataSetName = "DsUzytkownicy";
			tabelaUzytkownik = new DataTable("W_UZYTK_SZCZEG");
			DataColumn kolumnaId = tabelaUzytkownik.Columns.Add("ID_UZYTKOWNIKA", typeof(Guid));
			tabelaUzytkownik.Columns.Add("ID_FIRMY", typeof(Guid));
			// Nazwisko, imię i login są wymagane (kolorowane przez Forms.KolorujWymagane).
			tabelaUzytkownik.Columns.Add("NAZWISKO", typeof(string)).AllowDBNull = false;
			tabelaUzytkownik.Columns.Add("IMIE", typeof(string)).AllowDBNull = false;
			tabelaUzytkownik.Columns.Add("LOGIN", typeof(string)).AllowDBNull = false;
			tabelaUzytkownik.Columns.Add("HASLO", typeof(string));
			tabelaUzytkownik.Columns.Add("AKTYWNY", typeof(string));
			tabelaUzytkownik.Columns.Add("ADMINISTRATOR", typeof(string));
			tabelaUzytkownik.Columns.Add("DATA_LOGOWANIA", typeof(DateTime));
			// Przy dodawaniu ustawiane na "", po wyborze grupy na Guid.
			tabelaUzytkownik.Columns.Add("ID_DRZEWA", typeof(object));
			tabelaUzytkownik.Columns.Add("NAZWA_GRUPY", typeof(string));
			tabelaUzytkownik.PrimaryKey = new DataColumn[] { kolumnaId };
			this.Tables.Add(tabelaUzytkownik);
		}

		public DataTable W_UZYTK_SZCZEG
		{
			get { return tabelaUzytkownik; }
		}
	}
}
