using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET
{
	/// <summary>
	/// Prawo do jednego klucza (ADM__...): odczyt, zmiana, dodawanie, usuwanie, wykonanie.
	/// </summary>
	public class Prawo
	{
		public bool Odczyt { get; set; }
		public bool Zmiana { get; set; }
		public bool Dodawanie { get; set; }
		public bool Usuwanie { get; set; }
		public bool Wykonanie { get; set; }
	}

	/// <summary>
	/// Prawa zalogowanego użytkownika w firmie (jedna instancja na proces). Każda właściwość ADM__...
	/// to prawo do operacji o tym KLUCZU w drzewie praw; klucz bez wiersza nie daje żadnego prawa.
	/// </summary>
	public class Prawa
	{
		Dictionary<string, Prawo> listaPraw;
		static Prawa prawa;

		private Prawa()
		{
			listaPraw = new Dictionary<string, Prawo>();
		}

		/// <summary>
		/// Zwraca jedyną instancję; do czasu Wczytaj wszystkie prawa są odebrane.
		/// </summary>
		public static Prawa PodlaczInstancje()
		{
			if (prawa == null)
			{
				prawa = new Prawa();
			}
			return prawa;
		}

		/// <summary>
		/// Wczytuje prawa użytkownika w firmie przez W_UZYTK_PRAWA_DRZEWO (wywołuje host po zalogowaniu).
		/// Flagi 'T'/'N' wiersza o danym KLUCZU stają się prawem tego klucza.
		/// </summary>
		public void Wczytaj(SqlConnection polaczenie, Guid idUzytkownika, Guid idFirmy)
		{
			SqlCommand cmd = new SqlCommand("[W_UZYTK_PRAWA_DRZEWO]", polaczenie);
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier, 16).Value = idUzytkownika;
			cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16).Value = idFirmy;

			Dictionary<string, Prawo> wczytane = new Dictionary<string, Prawo>();
			bool otw = false;
			try
			{
				if (polaczenie.State != ConnectionState.Open)
				{
					polaczenie.Open();
					otw = true;
				}
				using (SqlDataReader dr = cmd.ExecuteReader())
				{
					while (dr.Read())
					{
						if (dr["KLUCZ"] == DBNull.Value)
							continue;
						Prawo prawo = new Prawo();
						prawo.Odczyt = dr["ODCZYT"].ToString() == "T";
						prawo.Zmiana = dr["ZMIANA"].ToString() == "T";
						prawo.Dodawanie = dr["DODAWANIE"].ToString() == "T";
						prawo.Usuwanie = dr["USUWANIE"].ToString() == "T";
						prawo.Wykonanie = dr["WYKONANIE"].ToString() == "T";
						wczytane[dr["KLUCZ"].ToString()] = prawo;
					}
				}
			}
			finally
			{
				if (otw)
					polaczenie.Close();
			}
			listaPraw = wczytane;
		}

		Prawo Odczytaj(string klucz)
		{
			Prawo prawo;
			if (listaPraw.TryGetValue(klucz, out prawo))
				return prawo;
			return new Prawo();
		}

		public Prawo ADM__UZYTKOWNICY { get { return Odczytaj("ADM__UZYTKOWNICY"); } }
		public Prawo ADM__UZYTKOWNICY_Z_FIRM { get { return Odczytaj("ADM__UZYTKOWNICY_Z_FIRM"); } }
		public Prawo ADM__OPCJE_UZYTK { get { return Odczytaj("ADM__OPCJE_UZYTK"); } }
		public Prawo ADM__LOGI_TABEL { get { return Odczytaj("ADM__LOGI_TABEL"); } }
		public Prawo ADM__KONFIG__OGOLNE { get { return Odczytaj("ADM__KONFIG__OGOLNE"); } }
		public Prawo ADM__KONFIG__UZYTK { get { return Odczytaj("ADM__KONFIG__UZYTK"); } }
		public Prawo ADM__KONFIG__UZYTK__INNYCH { get { return Odczytaj("ADM__KONFIG__UZYTK__INNYCH"); } }
		public Prawo ADM__SL_OPCJI { get { return Odczytaj("ADM__SL_OPCJI"); } }
		public Prawo ADM__SL_TABEL { get { return Odczytaj("ADM__SL_TABEL"); } }
		public Prawo ADM__SL_PRAW { get { return Odczytaj("ADM__SL_PRAW"); } }
	}
}
