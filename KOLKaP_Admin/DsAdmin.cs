/*
 * Builds an untyped DataSet with one table, keyed by a non-null Guid, that has length-capped
 * string columns and a decimal value column.
 */
using System;
using System.Data;

namespace KOLKaP_Admin
{
	/// <summary>
	/// DataSet z tabelą KONFIGURACJA_PERSONEL_LIST (wiersze konfiguracji, m.in. wersje bazy).
	/// </summary>
	public class DsAdmin : DataSet
	{
		public DsAdmin()
		{
			DataSetName = "DsAdmin";
			DataTable tabela = Tables.Add("KONFIGURACJA_PERSONEL_LIST");
			DataColumn id = tabela.Columns.Add("ID_KONFIGURACJI", typeof(Guid));
			id.AllowDBNull = false;
			tabela.Columns.Add("NAZWA", typeof(string)).MaxLength = 100;
			tabela.Columns.Add("WARTOSC_VARCHAR", typeof(string)).MaxLength = 256;
			tabela.Columns.Add("WARTOSC_NUMERIC", typeof(decimal));
			tabela.Columns.Add("OPIS", typeof(string)).MaxLength = 256;
			tabela.PrimaryKey = new DataColumn[] { id };
		}

		/// <summary>
		/// Looks the table up by name on every access.
		/// </summary>
		public DataTable KONFIGURACJA_PERSONEL_LIST { get { return Tables["KONFIGURACJA_PERSONEL_LIST"]; } }
	}
}
