/*
 * Keeps one shared, process-wide table of named parameters in memory, and can fetch a missing
 * value from the database through a stored procedure. Callers get the shared instance, store
 * entries such as the connection, the connection string and the company identifier with Ustaw, and
 * read them back with Odczytaj. The typed Odczytaj overload and ZapiszOpcje both need those
 * entries to be set first. ZapiszOpcje reads an option's details, checks the new value against a
 * dictionary table when the details name one, then saves the option and refreshes the cached copy.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;

namespace GalleLio.WzorAplikacji_NET.WParametry_NET
{
    public class Parametry
    {
        /// <summary>
        /// SortedList orders its keys by comparing them, so every key must be comparable with the
        /// others: mixing, for example, strings and numbers throws at insert or lookup time, and a
        /// null name throws as well.
        /// </summary>
        SortedList listaParametrow;
        /// <summary>
        /// Created on the first call to PodlaczInstancje and then returned by every later call.
        /// </summary>
        static Parametry param;

        /// <summary>
        /// Private, so PodlaczInstancje is the only way to get an instance.
        /// </summary>
        private Parametry()
        {
            listaParametrow = new SortedList();
        }

        /// <summary>
        /// The first call creates the instance with an empty list, and every later call returns
        /// that same object.
        /// </summary>
        public static Parametry PodlaczInstancje()
        {
            if (param == null)
            {
                param = new Parametry();
            }
            return param;
        }

        /// <summary>
        /// Returns null both for a name that is absent and for a name stored with a null value, so
        /// callers cannot tell these two cases apart.
        /// </summary>
        public object Odczytaj(object nazwaParametru)
        {
            if (listaParametrow.Contains(nazwaParametru))
            {
                return listaParametrow[nazwaParametru];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The Contains check is needed because SortedList.Add throws on a duplicate key, so an
        /// existing name is overwritten instead.
        /// </summary>
        public void Ustaw(object nazwaParametru, object wartoscParametru)
        {
            if (listaParametrow.Contains(nazwaParametru))
            {
                listaParametrow[nazwaParametru] = wartoscParametru;
            }
            else
            {
                listaParametrow.Add(nazwaParametru, wartoscParametru);
            }
        }

        /// <summary>
        /// A cached value always wins. Otherwise the database is asked only when both CONNECTION
        /// and ID_FIRMY are cached, and null is returned in every other case. A fetched value is
        /// not stored in the list, so each miss queries the database again.
        /// </summary>
        public object Odczytaj(object nazwaParametru, object typ)
        {
            if (listaParametrow.Contains(nazwaParametru))
            {
                return listaParametrow[nazwaParametru];
            }
            else if (listaParametrow.Contains("CONNECTION") && listaParametrow.Contains("ID_FIRMY"))
            {
                SqlCommand cmd = new SqlCommand();
                // The CONNECTION entry must hold a SqlConnection; this cast runs outside the try
                // block, so a wrong type reaches the caller as an exception.
                cmd.Connection = ((SqlConnection)Odczytaj("CONNECTION"));
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "W_OPCJA_ODCZYT";
                cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_NAZWA", System.Data.SqlDbType.NVarChar, 50);
                cmd.Parameters.Add("@P_TYP_WARTOSCI", System.Data.SqlDbType.NVarChar, 4);
                cmd.Parameters.Add("@P_ONLINE_WYMAGANE", System.Data.SqlDbType.Bit, 1);
                cmd.Parameters.Add("@P_WARTOSC", System.Data.SqlDbType.NVarChar, 2000);

                // ID_FIRMY's text must parse as a Guid; a FormatException here is also outside the
                // try and reaches the caller.
                cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(Odczytaj("ID_FIRMY").ToString());
                cmd.Parameters["@P_NAZWA"].Value = nazwaParametru.ToString();
                cmd.Parameters["@P_TYP_WARTOSCI"].Value = typ.ToString();

                cmd.Parameters["@P_WARTOSC"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters["@P_ONLINE_WYMAGANE"].Direction = System.Data.ParameterDirection.Output;
                // Records whether this call opened the connection, so that only a connection it
                // opened is closed and one the caller left open stays open.
                bool otw = false;

                object wartosc;
                try
                {
                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                        otw = true;
                    }
                    cmd.ExecuteNonQuery();
                    // When the procedure sets no value, this holds DBNull.Value rather than null,
                    // and it is returned as it is.
                    wartosc = cmd.Parameters["@P_WARTOSC"].Value;
                }
                catch (Exception)
                {
                    // Any database failure gives null, the same result as an unknown name.
                    wartosc = null;
                }
                finally
                {
                    if (otw) 
                        cmd.Connection.Close();
                }

                return wartosc;
            }
            return null;
        }

        /// <summary>
        /// Needs CONNECTION_STRING and ID_FIRMY in the list, and idOpcji and idUzytkownika must be
        /// Guid strings. Each of the three commands gets its own new connection built from the
        /// connection string.
        /// </summary>
        public void ZapiszOpcje(string idOpcji, string idUzytkownika, string wartosc, string wartoscWyswietl, string SYMBOL_POZ_UPR, string nazwa)
        {
            SqlCommand cmd_szczegolyOpcji = new SqlCommand();

            cmd_szczegolyOpcji.CommandText = "W_KONFIG_OPCJA_SZCZEG";
            cmd_szczegolyOpcji.CommandType = System.Data.CommandType.StoredProcedure;

            cmd_szczegolyOpcji.Connection = new SqlConnection(Odczytaj("CONNECTION_STRING").ToString());

            cmd_szczegolyOpcji.Parameters.Add(new SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd_szczegolyOpcji.Parameters.Add(new SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));

            cmd_szczegolyOpcji.Parameters.Add(new SqlParameter("@P_WARUNEK1", System.Data.SqlDbType.NVarChar, 2000));
            cmd_szczegolyOpcji.Parameters.Add(new SqlParameter("@P_TABELA", System.Data.SqlDbType.NVarChar, 100));
            cmd_szczegolyOpcji.Parameters.Add(new SqlParameter("@P_POLE", System.Data.SqlDbType.NVarChar, 100));

            // After the call, these outputs carry the option's condition, dictionary table and
            // column.
            cmd_szczegolyOpcji.Parameters["@P_WARUNEK1"].Direction = System.Data.ParameterDirection.Output;
            cmd_szczegolyOpcji.Parameters["@P_TABELA"].Direction = System.Data.ParameterDirection.Output;
            cmd_szczegolyOpcji.Parameters["@P_POLE"].Direction = System.Data.ParameterDirection.Output;


            SqlCommand cmd_zapisz = new SqlCommand();
            cmd_zapisz.CommandText = "dbo.[W_KONFIG_OPCJA_ZAPISZ]";
            cmd_zapisz.CommandType = System.Data.CommandType.StoredProcedure;

            cmd_zapisz.Connection = new System.Data.SqlClient.SqlConnection(Odczytaj("CONNECTION_STRING").ToString());

            cmd_zapisz.Parameters.Add(new SqlParameter("@P_ID_OPCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd_zapisz.Parameters.Add(new SqlParameter("@P_WARTOSC", System.Data.SqlDbType.NVarChar, 2000));
            cmd_zapisz.Parameters.Add(new SqlParameter("@P_WARTOSC_WYSWIETL", System.Data.SqlDbType.NVarChar, 2000));
            cmd_zapisz.Parameters.Add(new SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd_zapisz.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd_zapisz.Parameters.Add(new SqlParameter("@P_SYMBOL_POZ_UPR", System.Data.SqlDbType.NVarChar, 5));


            //Cotam id_opcji ktora ma byc zmieniana
            cmd_szczegolyOpcji.Parameters["@P_ID_OPCJI"].Value = new Guid(idOpcji);
            //Cotam id uzytkonika ktora opcje zamieniamy
            cmd_szczegolyOpcji.Parameters["@P_ID_UZYTKOWNIKA"].Value = new Guid(idUzytkownika);
            try
            {
                // If this lookup fails, an error box is shown and the method returns before
                // anything is written.
                cmd_szczegolyOpcji.Connection.Open();
                cmd_szczegolyOpcji.ExecuteNonQuery();
                cmd_szczegolyOpcji.Connection.Close();
            }
            catch (Exception exo)
            {
                System.Windows.Forms.MessageBox.Show(null, this.ToString() + "   \n" + exo.ToString(), "Uwaga! ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A null output arrives as DBNull, whose ToString is empty, so an option with no
            // dictionary gives empty strings and skips the check below.
            string pole = cmd_szczegolyOpcji.Parameters["@P_POLE"].Value.ToString();
            string tabela = cmd_szczegolyOpcji.Parameters["@P_TABELA"].Value.ToString();

            //Sprawdzaniei czy parametr zawiera sie w slowniku opcji
            if (tabela != "" && pole != "")
            {
                SqlCommand cmd_sprawdz = new SqlCommand();
                // The table and column come from the lookup results, while the new value is passed
                // as a parameter. Any returned row means the value exists in the dictionary.
                cmd_sprawdz.CommandText = "SELECT " + pole + " FROM " + tabela + " WHERE " + pole + "=@P_WARTOSC";
                // A null value is compared as an empty string.
                cmd_sprawdz.Parameters.AddWithValue("@P_WARTOSC", wartosc ?? "");
                cmd_sprawdz.Connection = new SqlConnection(Odczytaj("CONNECTION_STRING").ToString());

                cmd_sprawdz.Connection.Open();
     
             
                //Odczyt ilosci wierszy ktore zostaly zmienione
                int wSlowniku = cmd_sprawdz.ExecuteScalar() == null ? 0 : 1;
                cmd_sprawdz.Connection.Close();
                // ExecuteScalar gives null only when no row matches. The message only warns, and
                // the save below still runs.
                if (wSlowniku == 0)
                {
                     System.Windows.Forms.MessageBox.Show(null, "Wartość parametru z poza zakresu " + this.ToString(), "Uwaga! ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }


            //Cotam id_opcji ktora ma byc zmieniana
            cmd_zapisz.Parameters["@P_ID_OPCJI"].Value = new Guid(idOpcji);

            cmd_zapisz.Parameters["@P_WARTOSC"].Value = wartosc;

            cmd_zapisz.Parameters["@P_WARTOSC_WYSWIETL"].Value = wartoscWyswietl;

            //Cotam id uzytkonika ktora opcje zamieniamy
            cmd_zapisz.Parameters["@P_ID_UZYTKOWNIKA"].Value = new Guid(idUzytkownika);

            // An empty symbol is sent to the procedure as a database NULL instead of an empty
            // string.
            if (SYMBOL_POZ_UPR == "")
            {
                cmd_zapisz.Parameters["@P_SYMBOL_POZ_UPR"].Value = System.DBNull.Value;
            }
            else
            {
                cmd_zapisz.Parameters["@P_SYMBOL_POZ_UPR"].Value = SYMBOL_POZ_UPR;
            }

            //Cotam id FIrmy
            cmd_zapisz.Parameters["@P_ID_FIRMY"].Value = new Guid(Odczytaj("ID_FIRMY").ToString());
            try
            {
                cmd_zapisz.Connection.Open();
                cmd_zapisz.ExecuteNonQuery();
                cmd_zapisz.Connection.Close();
                // The cache is updated only after a successful save, and only when nazwa is
                // already cached; new names are not added.
                if (listaParametrow.Contains(nazwa))
                {
                    listaParametrow[nazwa] = wartosc;
                }
            }
            catch (Exception ex)
            {
                // A failed save is shown to the user and leaves the cached value unchanged.
                System.Windows.Forms.MessageBox.Show(null, this.ToString() + "   \n" + ex.ToString(), "Uwaga! ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }


}
