using System;
using System.Data;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.DataSets
{
	/// <summary>
	/// Zbiór danych jednej opcji paska (procedury W_OPCJE_LISTA i W_OPCJE_EDYCJA):
	/// tabela W_OPCJE_LISTA z kluczem ID_OPCJI.
	/// </summary>
	public class DsOpcje : DataSet
	{
		DataTable tabelaOpcje;

		public DsOpcje()
		{
			this.DataSetName = "DsOpcje";
			tabelaOpcje = new DataTable("W_OPCJE_LISTA");
			DataColumn kolumnaId = tabelaOpcje.Columns.Add("ID_OPCJI", typeof(Guid));
			// Nazwa, akcja i indeks są wymagane (kolorowane przez Forms.KolorujWymagane).
			tabelaOpcje.Columns.Add("NAZWA", typeof(string)).AllowDBNull = false;
			tabelaOpcje.Columns.Add("AKCJA", typeof(string)).AllowDBNull = false;
			tabelaOpcje.Columns.Add("INDEKS", typeof(string)).AllowDBNull = false;
			tabelaOpcje.PrimaryKey = new DataColumn[] { kolumnaId };
			this.Tables.Add(tabelaOpcje);
		}

		public DataTable W_OPCJE_LISTA
		{
			get { return tabelaOpcje; }
		}
	}
}
