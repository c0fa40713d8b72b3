/*
 * Static helpers that move data between SQL Server commands and WinForms data objects. They fill
 * one or two DataTables from a command's result sets, find the DataTable behind a data source and
 * member, save or delete the record a form is editing after asking the user, run a command in its
 * own transaction, copy row values into parameters, and check bound controls for empty required
 * fields. The GetTable and Get2Table readers each build their own connection from the command's
 * connection string, open it, and close it in a finally block, with OknoOczekiwania.Wyswietl and
 * OknoOczekiwania.Zamknij around the work. Handled errors are shown through OknoKomunikatu and
 * mostly end in a false result. Constraint failures found after loading are detailed by
 * SzczegolowyKomunikatBledu from the owning DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using GalleLio.Windows.Forms;

namespace GalleLio
{
    /// <summary>
    /// Zestaw klas oraz metod służących do pobierania danych tabelarycznych z bazy danych oraz przekazywania ich do innnych kontrolek. Wszystkie te metody otwierają i zamykają połączenie do bazy danych
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Wypełnienie zadanej tabeli danymi pobranymi za pomocą zadanego DataAdaptera
        /// </summary>
        public static bool GetTableAdapter(SqlCommand sqlCommand, DataTable table)
        {
            // Any timeout the caller set on the command is replaced by a fixed 300 seconds.
            sqlCommand.CommandTimeout = 300;
            // Wyswietl here pairs with OknoOczekiwania.Zamknij in the finally block, so the pair
            // stays balanced even when Fill throws.
            OknoOczekiwania.Wyswietl();

            try
            {
                // The adapter works on the command's own connection. Fill opens it if it is closed
                // and closes it afterwards, and it leaves an already open connection open.
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = sqlCommand;
                // Clear drops the old rows but keeps the columns. Fill then adds any result
                // columns the table lacks, because the adapter's default missing-schema action
                // adds them.
                table.Clear();
                da.Fill(table);
            }
            finally
            {
                OknoOczekiwania.Zamknij();
            }
            // Every path that returns gives true; a failing Fill throws out of the method instead.
            return true;
        }

        /// <summary>
        /// Wypełnienie zadanej tabeli danymi pobranami za pomocą zadanego SqlCommand
        /// </summary>
        public static bool GetTable(SqlCommand sqlCommand, DataTable table)
        {
            sqlCommand.CommandTimeout = 300;
            OknoOczekiwania.Wyswietl();

            // A fresh connection is built from the command's connection string and put into the
            // command, so this method alone opens and closes it. After the call the command keeps
            // pointing at this new, closed connection rather than the one the caller gave it.
            SqlConnection conn = new SqlConnection(sqlCommand.Connection.ConnectionString);

            try
            {
                sqlCommand.Connection = conn;
                // The new connection is always closed here, so Open always runs. A failing Open is
                // not caught and propagates once the finally block has run.
                if (conn.State != ConnectionState.Open) conn.Open();
                // BeginLoadData suspends notifications, index upkeep and constraint checks while
                // rows are loaded. The checks come back in EndLoadData below, which is where
                // duplicates in a Unique column surface.
                table.BeginLoadData();
                // Only rows are cleared. Columns from earlier loads stay, and the schema step
                // below adds just the missing ones.
                table.Rows.Clear();

                SqlDataReader rdr = null;

                try
                {
                    // SequentialAccess streams each row, so within a row fields must be read in
                    // ascending ordinal order; the copy loop below keeps that order. Only a
                    // failure of ExecuteReader itself is caught and turned into false.
                    rdr = sqlCommand.ExecuteReader(CommandBehavior.SequentialAccess);
                }
                catch (Exception ex)
                {
                    // The outer finally still closes the connection and calls
                    // OknoOczekiwania.Zamknij before false reaches the caller.
                    OknoKomunikatu.Wyswietl("Źle skonfigurowany sqlCommand", ex);

                    if (rdr != null && !rdr.IsClosed) rdr.Close();

                    return false;
                }

                // GetSchemaTable gives one row per result column, carrying the column name and
                // flags such as IsUnique, AllowDBNull and IsReadOnly.
                DataTable schema = rdr.GetSchemaTable();

                for (int c = 0; c < schema.Rows.Count; c++)
                {
                    DataColumn dc = new DataColumn();

                    // A column that already exists keeps its own definition, including its type;
                    // only unknown names get a new column.
                    if (!table.Columns.Contains(schema.Rows[c]["ColumnName"].ToString()))
                    {
                        // New columns copy uniqueness, nullability and read-only flags from the
                        // schema but not the data type, so they keep DataColumn's default type,
                        // string. Example: an int column Id becomes a string column unless the
                        // table already defined Id.
                        dc.ColumnName = schema.Rows[c]["ColumnName"].ToString();
                        dc.Unique = Convert.ToBoolean(schema.Rows[c]["IsUnique"]);
                        dc.AllowDBNull = Convert.ToBoolean(schema.Rows[c]["AllowDBNull"]);
                        dc.ReadOnly = Convert.ToBoolean(schema.Rows[c]["IsReadOnly"]);
                        table.Columns.Add(dc);
                    }
                }

                // Each reader row becomes a new DataRow. Fields are matched by name, so the table
                // may order its columns differently from the query.
                while (rdr.Read())
                {
                    DataRow row = table.NewRow();
                    // Ascending i keeps the SequentialAccess rule; GetName reads only metadata and
                    // consumes no field data.
                    for (int i = 0; i < rdr.FieldCount; i++) row[rdr.GetName(i)] = rdr[i];
                    table.Rows.Add(row);
                }

                if (!rdr.IsClosed) rdr.Close();

                try
                {
                    // EndLoadData turns constraints back on and throws ConstraintException if
                    // loaded rows break them, for instance two rows sharing a value in a Unique
                    // column.
                    table.EndLoadData();
                }
                catch (ConstraintException ex)
                {
                    // The detailed report needs the owning DataSet. For a standalone table the
                    // exception passes with no message, the loaded rows stay in the table, and the
                    // method still returns true.
                    if (table.DataSet != null) SzczegolowyKomunikatBledu(table.DataSet, ex);
                }
            }
            finally
            {
                // This runs on every exit, including the early return of false, so a connection
                // opened above is closed before the method leaves.
                if (conn.State == ConnectionState.Open) conn.Close();
                OknoOczekiwania.Zamknij();
            }

            return true;
        }

        /// <summary>
        /// Wypełnienie zadanej tabeli danymi pobranami za pomocą zadanego SqlCommand
        /// </summary>
        public static bool GetTable(SqlCommand sqlCommand, DataTable table, int commandTimeout)
        {
            // Works the same as the overload above except that the caller's commandTimeout, in
            // seconds, replaces the fixed 300; for SqlCommand 0 means no limit.
            sqlCommand.CommandTimeout = commandTimeout;
            OknoOczekiwania.Wyswietl();

            // As above, the command is moved onto a new connection that this method opens and
            // closes itself.
            SqlConnection conn = new SqlConnection(sqlCommand.Connection.ConnectionString);

            try
            {
                sqlCommand.Connection = conn;
                if (conn.State != ConnectionState.Open) conn.Open();
                // Constraints are suspended until EndLoadData and only rows are cleared, so
                // earlier columns survive.
                table.BeginLoadData();
                table.Rows.Clear();

                SqlDataReader rdr = null;

                try
                {
                    // The same sequential reading applies, so fields are read below in ascending
                    // order only.
                    rdr = sqlCommand.ExecuteReader(CommandBehavior.SequentialAccess);
                }
                catch (Exception ex)
                {
                    OknoKomunikatu.Wyswietl("Źle skonfigurowany sqlCommand", ex);

                    if (rdr != null && !rdr.IsClosed) rdr.Close();

                    return false;
                }

                DataTable schema = rdr.GetSchemaTable();

                for (int c = 0; c < schema.Rows.Count; c++)
                {
                    DataColumn dc = new DataColumn();

                    // Only missing columns are added, without a type, so they hold strings.
                    if (!table.Columns.Contains(schema.Rows[c]["ColumnName"].ToString()))
                    {
                        dc.ColumnName = schema.Rows[c]["ColumnName"].ToString();
                        dc.Unique = Convert.ToBoolean(schema.Rows[c]["IsUnique"]);
                        dc.AllowDBNull = Convert.ToBoolean(schema.Rows[c]["AllowDBNull"]);
                        dc.ReadOnly = Convert.ToBoolean(schema.Rows[c]["IsReadOnly"]);
                        table.Columns.Add(dc);
                    }
                }

                while (rdr.Read())
                {
                    DataRow row = table.NewRow();
                    // Fields are matched by name, as in the first GetTable.
                    for (int i = 0; i < rdr.FieldCount; i++) row[rdr.GetName(i)] = rdr[i];
                    table.Rows.Add(row);
                }

                if (!rdr.IsClosed) rdr.Close();

                try
                {
                    table.EndLoadData();
                }
                catch (ConstraintException ex)
                {
                    // The report is made only when the table belongs to a DataSet; otherwise the
                    // constraint failure passes silently and true is returned.
                    if (table.DataSet != null) SzczegolowyKomunikatBledu(table.DataSet, ex);
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                OknoOczekiwania.Zamknij();
            }

            return true;
        }

        /// <summary>
        /// Wypełnienie zadanej tabeli danymi pobranami za pomocą zadanego SqlCommand
        /// </summary>
        public static bool GetTable(SqlCommand sqlCommand, object dataSource, string dataMember)
        {
            sqlCommand.CommandTimeout = 300;
            OknoOczekiwania.Wyswietl();

            SqlConnection conn = new SqlConnection(sqlCommand.Connection.ConnectionString);

            // The target table is found through a new BindingContext. GetDataTable shows its own
            // message and yields null when the pair does not lead to a DataView.
            DataTable table = GetDataTable(dataSource, dataMember);

            try
            {
                // The null check sits inside try, so the finally block still calls
                // OknoOczekiwania.Zamknij to pair with Wyswietl above; the connection was never
                // opened in this case.
                if (table == null) return false;
                sqlCommand.Connection = conn;
                if (conn.State != ConnectionState.Open) conn.Open();
                // Rows are cleared under suspended constraints; the table's columns are left
                // exactly as the binding source defined them.
                table.BeginLoadData();
                table.Rows.Clear();

                SqlDataReader rdr = null;

                try
                {
                    rdr = sqlCommand.ExecuteReader(CommandBehavior.SequentialAccess);
                }
                catch (Exception ex)
                {
                    OknoKomunikatu.Wyswietl("Źle skonfigurowany sqlCommand", ex);

                    if (rdr != null && !rdr.IsClosed) rdr.Close();

                    return false;
                }

                // There is no schema step here: the table's existing columns decide what is kept.
                while (rdr.Read())
                {
                    DataRow row = table.NewRow();
                    // Result fields with no matching column are skipped, and table columns the
                    // query lacks keep their defaults. Example: a query returning Id, Name and
                    // Note into a table with Id and Name fills two columns and ignores Note;
                    // skipping fields still keeps ascending order.
                    for (int i = 0; i < rdr.FieldCount; i++) if (table.Columns.Contains(rdr.GetName(i))) row[rdr.GetName(i)] = rdr[i];
                    table.Rows.Add(row);
                }

                if (!rdr.IsClosed) rdr.Close();

                try
                {
                    table.EndLoadData();
                }
                catch (ConstraintException ex)
                {
                    // As in the other overloads, only a table inside a DataSet gets the detailed
                    // report.
                    if (table.DataSet != null) SzczegolowyKomunikatBledu(table.DataSet, ex);
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                OknoOczekiwania.Zamknij();
            }

            return true;
        }

        /// <summary>
        /// Fills two tables from a command that returns two result sets, the first into table and
        /// the second into table2. It uses the same fresh connection, 300-second timeout and column
        /// rules as GetTable.
        /// </summary>
        public static bool Get2Table(SqlCommand sqlCommand, DataTable table, DataTable table2)
        {
            sqlCommand.CommandTimeout = 300;
            OknoOczekiwania.Wyswietl();

            SqlConnection conn = new SqlConnection(sqlCommand.Connection.ConnectionString);

            try
            {
                sqlCommand.Connection = conn;
                if (conn.State != ConnectionState.Open) conn.Open();

                SqlDataReader rdr = null;

                try
                {
                    rdr = sqlCommand.ExecuteReader(CommandBehavior.SequentialAccess);
                }
                catch (Exception ex)
                {
                    OknoKomunikatu.Wyswietl("Źle skonfigurowany sqlCommand", ex);

                    if (rdr != null && !rdr.IsClosed) rdr.Close();

                    return false;
                }

                // Here the first table is prepared only after ExecuteReader succeeded, so a reader
                // failure leaves its rows untouched.
                table.BeginLoadData();
                table.Rows.Clear();

                DataColumn dc;

                // Untyped columns for names the first table lacks are built from the first
                // result's schema.
                DataTable schema = rdr.GetSchemaTable();

                for (int c = 0; c < schema.Rows.Count; c++)
                {
                    dc = new DataColumn();
                    if (!table.Columns.Contains(schema.Rows[c]["ColumnName"].ToString()))
                    {
                        dc.ColumnName = schema.Rows[c]["ColumnName"].ToString();
                        dc.Unique = Convert.ToBoolean(schema.Rows[c]["IsUnique"]);
                        dc.AllowDBNull = Convert.ToBoolean(schema.Rows[c]["AllowDBNull"]);
                        dc.ReadOnly = Convert.ToBoolean(schema.Rows[c]["IsReadOnly"]);
                        table.Columns.Add(dc);
                    }
                }

                while (rdr.Read())
                {
                    DataRow dr = table.NewRow();
                    for (int i = 0; i < rdr.FieldCount; i++) dr[rdr.GetName(i)] = rdr[i];
                    table.Rows.Add(dr);
                }

                // NextResult moves to the second result set; its return value is not checked.
                rdr.NextResult();

                table2.BeginLoadData();
                // table2's rows are cleared whether or not the second set has any rows.
                table2.Rows.Clear();

                DataTable schema2 = rdr.GetSchemaTable();

                // Columns are added to table2 only when the second set has at least one row; for
                // an empty set table2 keeps its old columns and ends up with no rows.
                if (rdr.HasRows)
                {
                    for (int c = 0; c < schema2.Rows.Count; c++)
                    {
                        dc = new DataColumn();
                        if (!table2.Columns.Contains(schema2.Rows[c]["ColumnName"].ToString()))
                        {
                            dc.ColumnName = schema2.Rows[c]["ColumnName"].ToString();
                            dc.Unique = Convert.ToBoolean(schema2.Rows[c]["IsUnique"]);
                            dc.AllowDBNull = Convert.ToBoolean(schema2.Rows[c]["AllowDBNull"]);
                            dc.ReadOnly = Convert.ToBoolean(schema2.Rows[c]["IsReadOnly"]);
                            table2.Columns.Add(dc);
                        }
                    }

                    while (rdr.Read())
                    {
                        DataRow dr = table2.NewRow();
                        for (int i = 0; i < rdr.FieldCount; i++) dr[rdr.GetName(i)] = rdr[i];
                        table2.Rows.Add(dr);
                    }
                }

                if (!rdr.IsClosed) rdr.Close();

                try
                {
                    // The report is built from table's DataSet and walks every table in it, so
                    // when both tables share that DataSet errors in table2 appear too.
                    table.EndLoadData();
                    table2.EndLoadData();
                }
                catch (ConstraintException ex)
                {
                    if (table.DataSet != null) SzczegolowyKomunikatBledu(table.DataSet, ex);
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                OknoOczekiwania.Zamknij();
            }

            return true;
        }

        /// <summary>
        /// Works the same as the Get2Table above, but the command timeout comes from
        /// commandTimeout, in seconds.
        /// </summary>
        public static bool Get2Table(SqlCommand sqlCommand, DataTable table, DataTable table2, int commandTimeout)
        {
            sqlCommand.CommandTimeout = commandTimeout;
            OknoOczekiwania.Wyswietl();

            SqlConnection conn = new SqlConnection(sqlCommand.Connection.ConnectionString);

            try
            {
                sqlCommand.Connection = conn;
                if (conn.State != ConnectionState.Open) conn.Open();

                SqlDataReader rdr = null;

                try
                {
                    rdr = sqlCommand.ExecuteReader(CommandBehavior.SequentialAccess);
                }
                catch (Exception ex)
                {
                    OknoKomunikatu.Wyswietl("Źle skonfigurowany sqlCommand", ex);

                    if (rdr != null && !rdr.IsClosed) rdr.Close();

                    return false;
                }

                // The first table is touched only after the reader opened.
                table.BeginLoadData();
                table.Rows.Clear();

                DataColumn dc;

                DataTable schema = rdr.GetSchemaTable();

                for (int c = 0; c < schema.Rows.Count; c++)
                {
                    dc = new DataColumn();
                    if (!table.Columns.Contains(schema.Rows[c]["ColumnName"].ToString()))
                    {
                        dc.ColumnName = schema.Rows[c]["ColumnName"].ToString();
                        dc.Unique = Convert.ToBoolean(schema.Rows[c]["IsUnique"]);
                        dc.AllowDBNull = Convert.ToBoolean(schema.Rows[c]["AllowDBNull"]);
                        dc.ReadOnly = Convert.ToBoolean(schema.Rows[c]["IsReadOnly"]);
                        table.Columns.Add(dc);
                    }
                }

                while (rdr.Read())
                {
                    DataRow dr = table.NewRow();
                    for (int i = 0; i < rdr.FieldCount; i++) dr[rdr.GetName(i)] = rdr[i];
                    table.Rows.Add(dr);
                }

                // NextResult switches the reader to the second result set for table2.
                rdr.NextResult();

                table2.BeginLoadData();
                table2.Rows.Clear();

                DataTable schema2 = rdr.GetSchemaTable();

                // An empty second set leaves table2 with cleared rows and unchanged columns.
                if (rdr.HasRows)
                {
                    for (int c = 0; c < schema2.Rows.Count; c++)
                    {
                        dc = new DataColumn();
                        if (!table2.Columns.Contains(schema2.Rows[c]["ColumnName"].ToString()))
                        {
                            dc.ColumnName = schema2.Rows[c]["ColumnName"].ToString();
                            dc.Unique = Convert.ToBoolean(schema2.Rows[c]["IsUnique"]);
                            dc.AllowDBNull = Convert.ToBoolean(schema2.Rows[c]["AllowDBNull"]);
                            dc.ReadOnly = Convert.ToBoolean(schema2.Rows[c]["IsReadOnly"]);
                            table2.Columns.Add(dc);
                        }
                    }

                    while (rdr.Read())
                    {
                        DataRow dr = table2.NewRow();
                        for (int i = 0; i < rdr.FieldCount; i++) dr[rdr.GetName(i)] = rdr[i];
                        table2.Rows.Add(dr);
                    }
                }

                if (!rdr.IsClosed) rdr.Close();

                try
                {
                    // Both tables leave load mode here, and constraint failures are reported
                    // through table's DataSet.
                    table.EndLoadData();
                    table2.EndLoadData();
                }
                catch (ConstraintException ex)
                {
                    if (table.DataSet != null) SzczegolowyKomunikatBledu(table.DataSet, ex);
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                OknoOczekiwania.Zamknij();
            }

            return true;
        }

        /// <summary>
        /// Wypełnienie zadanych tabel danymi pobranymi za pomocą zadanego SqlCommand
        /// </summary>
        /// <param name="UtworzKolumnyZTypem">TRUE - tworzy kolumny z okreslonym typem danych.\nFALSE - tworzy kolumny bez zdefiniowanego typu danych</param>
        public static bool Get2Table(SqlCommand sqlCommand, DataTable table, DataTable table2, bool UtworzKolumnyZTypem)
        {
            // The timeout is fixed at 300 seconds in this overload.
            sqlCommand.CommandTimeout = 300;
            OknoOczekiwania.Wyswietl();

            SqlConnection conn = new SqlConnection(sqlCommand.Connection.ConnectionString);

            try
            {
                sqlCommand.Connection = conn;
                if (conn.State != ConnectionState.Open) conn.Open();

                SqlDataReader rdr = null;

                try
                {
                    rdr = sqlCommand.ExecuteReader(CommandBehavior.SequentialAccess);
                }
                catch (Exception ex)
                {
                    OknoKomunikatu.Wyswietl("Źle skonfigurowany sqlCommand", ex);

                    if (rdr != null && !rdr.IsClosed) rdr.Close();

                    return false;
                }

                table.BeginLoadData();
                table.Rows.Clear();

                DataColumn dc;

                DataTable schema = rdr.GetSchemaTable();

                for (int c = 0; c < schema.Rows.Count; c++)
                {
                    dc = new DataColumn();
                    if (!table.Columns.Contains(schema.Rows[c]["ColumnName"].ToString()))
                    {
                        dc.ColumnName = schema.Rows[c]["ColumnName"].ToString();
                        dc.Unique = Convert.ToBoolean(schema.Rows[c]["IsUnique"]);
                        dc.AllowDBNull = Convert.ToBoolean(schema.Rows[c]["AllowDBNull"]);
                        dc.ReadOnly = Convert.ToBoolean(schema.Rows[c]["IsReadOnly"]);
                        // With UtworzKolumnyZTypem true, the schema's DataType entry types the new
                        // column, for example System.Int32 for an int field. It must be set before
                        // Add, while the column holds no data. With false the column stays a
                        // string column as in the other overloads.
                        if (UtworzKolumnyZTypem) dc.DataType = (Type)schema.Rows[c]["DataType"];
                        table.Columns.Add(dc);
                    }
                }

                while (rdr.Read())
                {
                    DataRow dr = table.NewRow();
                    for (int i = 0; i < rdr.FieldCount; i++) dr[rdr.GetName(i)] = rdr[i];
                    table.Rows.Add(dr);
                }

                // The reader advances to the second result set, which fills table2.
                rdr.NextResult();

                table2.BeginLoadData();
                table2.Rows.Clear();

                DataTable schema2 = rdr.GetSchemaTable();

                // The second table gets columns and rows only when its set has rows.
                if (rdr.HasRows)
                {
                    for (int c = 0; c < schema2.Rows.Count; c++)
                    {
                        dc = new DataColumn();
                        if (!table2.Columns.Contains(schema2.Rows[c]["ColumnName"].ToString()))
                        {
                            dc.ColumnName = schema2.Rows[c]["ColumnName"].ToString();
                            dc.Unique = Convert.ToBoolean(schema2.Rows[c]["IsUnique"]);
                            dc.AllowDBNull = Convert.ToBoolean(schema2.Rows[c]["AllowDBNull"]);
                            dc.ReadOnly = Convert.ToBoolean(schema2.Rows[c]["IsReadOnly"]);
                            // The same typing rule applies to the second result set.
                            if (UtworzKolumnyZTypem) dc.DataType = (Type)schema2.Rows[c]["DataType"];
                            table2.Columns.Add(dc);
                        }
                    }

                    while (rdr.Read())
                    {
                        DataRow dr = table2.NewRow();
                        for (int i = 0; i < rdr.FieldCount; i++) dr[rdr.GetName(i)] = rdr[i];
                        table2.Rows.Add(dr);
                    }
                }

                if (!rdr.IsClosed) rdr.Close();

                try
                {
                    // Both tables re-enable constraints; a failure is reported only when table
                    // belongs to a DataSet.
                    table.EndLoadData();
                    table2.EndLoadData();
                }
                catch (ConstraintException ex)
                {
                    if (table.DataSet != null) SzczegolowyKomunikatBledu(table.DataSet, ex);
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                OknoOczekiwania.Zamknij();
            }

            return true;
        }

        /// <summary>
        /// Zwraca DataTable na podstawie dataSource i dataMember
        /// </summary>
        public static DataTable GetDataTable(object dataSource, string dataMember)
        {
            // A new BindingContext is used, so the manager it returns is separate from any form's
            // and its position does not matter; only its List is read.
            BindingContext bc = new BindingContext();
            // The cast sits outside the try. A pair that yields a PropertyManager instead of a
            // CurrencyManager throws InvalidCastException to the caller.
            CurrencyManager cm = (CurrencyManager)bc[dataSource, dataMember];
            DataTable dt = null;

            try
            {
                // For a DataSet with a table name, or for a DataTable alone, the list is a
                // DataView over that table, and its Table is returned. Any other list makes the
                // as-cast null and the dereference throw, which the catch turns into a message and
                // a null result.
                dt = ((cm.List as DataView)).Table;
            }
            catch (Exception ex)
            {
                OknoKomunikatu.Wyswietl("Nieprawidłowe wartości DataSource lub DataMember", "DataSource: " + dataSource.ToString() + "\nDataMember: " + dataMember.ToString() + "\n" + ex.ToString(), OknoKomunikatu.Rodzaj.Blad);
            }

            return dt;
        }

        /// <summary>
        /// Metoda określa, czy uaktualnić tabelę w dataSecie. W przypadu zmiany wybranych pól uaktualnia dane
        /// </summary>
        /// <param name="da">SqlDataAdapter, który będzie używany do uaktualnienia (.Update()) DataTable</param>
        /// <param name="ds">DataSet wykorzystywany w aktualnym oknie</param>
        /// <param name="tabela">Name tabeli wykorzystywanej w DataSet ds</param>
        /// <param name="akcja">Operacja jaką jest edycja lub wstawianie rekordu w tabeli</param>
        /// <param name="frm">Formatka (form), z której uzyskuje się dostęp do tej procedury</param>
        public static bool ZapiszRekord(SqlDataAdapter da, DataSet ds, string tabela, Forms.AkcjaOtwierania akcja, Form frm)
        {
            // Wynik starts true and becomes false only on the early exit or a failed Update.
            // Declining to save and having no changes both return true.
            bool Wynik = true;

            // When InsertCommand carries @P_OPERACJA, the action is written into the parameter:
            // INSERT for adding, UPDATE on UpdateCommand for editing. Any other action closes the
            // form and returns false without saving. Without that parameter the action is never
            // consulted. InsertCommand must be set, since every branch reads it.
            if (akcja == Forms.AkcjaOtwierania.actDodaj && da.InsertCommand.Parameters.Contains("@P_OPERACJA")) da.InsertCommand.Parameters["@P_OPERACJA"].Value = "INSERT";
            else if (akcja == Forms.AkcjaOtwierania.actEdytuj && da.InsertCommand.Parameters.Contains("@P_OPERACJA")) da.UpdateCommand.Parameters["@P_OPERACJA"].Value = "UPDATE";
            else if (da.InsertCommand.Parameters.Contains("@P_OPERACJA"))
            {
                frm.Close();
                Wynik = false;
                return Wynik;
            }


            // Only the first row is committed here and, after a refusal, reopened, so the method
            // serves a form that edits a single row at index 0; an empty table makes this line
            // throw.
            ds.Tables[tabela].Rows[0].EndEdit();
            // GetChanges returns a copy holding only added, modified or deleted rows, or null when
            // there are none; null leads straight to closing the form.
            DataTable dtChanges = ds.Tables[tabela].GetChanges();

            if (dtChanges != null)
                if (OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany?", "", OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
                {
                    try
                    {
                        // The adapter sends the copy, so the changes are then accepted on the
                        // original table by hand. Without that the original rows would stay marked
                        // as changed and be sent again on the next save.
                        da.Update(dtChanges);
                        ds.Tables[tabela].AcceptChanges();
                    }
                    catch (SqlException ex)
                    {
                        // Only SqlException is caught; any other exception from Update leaves the
                        // method.
                        OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)", ex);
                        Wynik = false;
                    }

                    // The form closes only when Update succeeded. After a failure it stays open
                    // with the edits, and the false result reports the failure.
                    if (Wynik) frm.Close();
                }
                else ds.Tables[tabela].Rows[0].BeginEdit();
            else frm.Close();

            return Wynik;
        }

        /// <summary>
        /// Metoda określa, czy uaktualnić tabelę w dataSecie. W przypadu zmiany wybranych pól uaktualnia dane
        /// </summary>
        /// <param name="da">SqlDataAdapter, który będzie używany do uaktualnienia (.Update()) DataTable</param>
        /// <param name="dt">DataTable wykorzystywana w aktualnym oknie</param>
        /// <param name="akcja">Operacja jaką jest edycja lub wstawianie rekordu w tabeli</param>
        /// <param name="frm">Formatka (form), z której uzyskuje się dostęp do tej procedury</param>
        public static bool ZapiszRekord(SqlDataAdapter da, DataTable dt, Forms.AkcjaOtwierania akcja, Form frm)
        {
            // Same flow as the DataSet overload, working directly on dt.
            bool Wynik = true;

            if (akcja == Forms.AkcjaOtwierania.actDodaj && da.InsertCommand.Parameters.Contains("@P_OPERACJA")) da.InsertCommand.Parameters["@P_OPERACJA"].Value = "INSERT";
            else if (akcja == Forms.AkcjaOtwierania.actEdytuj && da.InsertCommand.Parameters.Contains("@P_OPERACJA")) da.UpdateCommand.Parameters["@P_OPERACJA"].Value = "UPDATE";
            else if (da.InsertCommand.Parameters.Contains("@P_OPERACJA"))
            {
                frm.Close();
                Wynik = false;
                return Wynik;
            }


            // Row 0 of dt is the edited record; an empty dt makes this throw.
            dt.Rows[0].EndEdit();
            DataTable dtChanges = dt.GetChanges();

            if (dtChanges != null)
                if (OknoKomunikatu.Wyswietl("Chcesz zapisać wprowadzone zmiany?", "", OknoKomunikatu.Rodzaj.Pytanie) == DialogResult.Yes)
                {
                    try
                    {
                        da.Update(dtChanges);
                        // Accepting on dt matters because Update accepted the changes only in the
                        // copy.
                        dt.AcceptChanges();
                    }
                    catch (SqlException ex)
                    {
                        OknoKomunikatu.Wyswietl("Bląd DataAdapter.Update(...)", ex);
                        Wynik = false;
                    }

                    if (Wynik) frm.Close();
                }
                else dt.Rows[0].BeginEdit();
            else frm.Close();

            return Wynik;
        }

        /// <summary>
        /// Usuwanie rekordu przez przekazanie wartości pól do procedury zapisanej w pamięci bazy
        /// </summary>
        /// <param name="cmd">SqlCommand, który posłuży do przekazania parametrów do procedury</param>
        /// <param name="ds">DataSet, w którym znajduje się tabela, z której zostanie usunięty rekord</param>
        /// <param name="tabela">Name rekordu w DataSet-cie, z którego zostanie usunięty rekord</param>
        /// <param name="frm">Formatka, z której została wywołana ta procedura</param>
        public static bool UsunRekord(SqlCommand cmd, DataSet ds, string tabela, Control frm)
        {
            // An empty table returns false before any dialog. A user who declines the confirmation
            // gets true, because Wynik keeps its starting value.
            if (ds.Tables[tabela].Rows.Count <= 0) return false;

            string param;
            bool Wynik = true;

            DialogResult result = OknoKomunikatu.Wyswietl("Wybrany rekord zostanie usunięty\nChcesz kontynuować?", "", OknoKomunikatu.Rodzaj.Pytanie);

            if (result == DialogResult.Yes)
            {
                // Each parameter of cmd is filled from the row the form currently shows through
                // its own BindingContext. The first three characters of the parameter name are
                // stripped and the rest is used as a column name. Example: @P_ID reads column ID.
                System.Collections.IEnumerator myEnumerator = cmd.Parameters.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    param = (myEnumerator.Current as SqlParameter).ParameterName;
                    // A parameter name shorter than three characters makes Substring throw here,
                    // outside the try.
                    param = param.Substring(3, param.Length - 3);

                    // A VarChar @P_OPERACJA gets DELETE; the column lookup below still runs for it
                    // with the name OPERACJA.
                    if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.VarChar && (myEnumerator.Current as SqlParameter).ParameterName == "@P_OPERACJA") (myEnumerator.Current as SqlParameter).Value = "DELETE";

                    if (ds.Tables[tabela].Columns.Contains(param))
                    {
                        try
                        {
                            // Values are converted by parameter type through the cell's text:
                            // UniqueIdentifier parses a Guid, VarChar takes the text, Int parses
                            // an int, and any other type takes the raw cell. A null cell gives an
                            // empty string, which the Guid and Int parsers reject, so the catch
                            // reports it and returns false before any database call.
                            if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.UniqueIdentifier) (myEnumerator.Current as SqlParameter).Value = new Guid(((DataRowView)frm.BindingContext[ds, tabela].Current)[param].ToString());
                            else if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.VarChar) (myEnumerator.Current as SqlParameter).Value = ((DataRowView)frm.BindingContext[ds, tabela].Current)[param].ToString();
                            else if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.Int) (myEnumerator.Current as SqlParameter).Value = Convert.ToInt32(((DataRowView)frm.BindingContext[ds, tabela].Current)[param].ToString());
                            else (myEnumerator.Current as SqlParameter).Value = ((DataRowView)frm.BindingContext[ds, tabela].Current)[param];
                        }
                        catch (Exception ex)
                        {
                            OknoKomunikatu.Wyswietl("Usunięcie rekordu nie powiodło się\n", "Błąd w czasie przypisywania parametrów\n" + ex.Message + "\n" + frm.ToString(), OknoKomunikatu.Rodzaj.Blad);
                            Wynik = false;
                            return Wynik;
                        }
                    }
                }

                // The connection is opened outside the try, so it must be closed on entry; a
                // failing Open ends in an exception, not false.
                cmd.Connection.Open();

                try
                {
                    // The local row is deleted only after the procedure ran without SqlException,
                    // so the table and the database change together. Delete marks the row deleted,
                    // or removes it outright if it was newly added, without accepting changes.
                    cmd.ExecuteNonQuery();
                    ((DataRowView)frm.BindingContext[ds, tabela].Current).Delete();
                }
                catch (SqlException ex)
                {
                    // ex.Procedure names the stored procedure that raised the error, shown with
                    // the message and the control.
                    OknoKomunikatu.Wyswietl("Usunięcie rekordu nie powiodło się\n", ex.Procedure.ToString() + "\n\n" + ex.Message + "\n" + frm.ToString(), OknoKomunikatu.Rodzaj.Blad);
                    Wynik = false;
                }
                finally
                {
                    // The connection is closed on success and on SqlException alike.
                    cmd.Connection.Close();
                }
            }

            return Wynik;
        }

        /// <summary>
        /// Usuwanie rekordu przez przekazanie wartości pól do procedury zapisanej w pamięci bazy
        /// </summary>
        /// <param name="cmd">SqlCommand, który posłuży do przekazania parametrów do procedury</param>
        /// <param name="dt">DataTable, z którego zostanie usunięty rekord</param>
        /// <param name="frm">Formatka, z której została wywołana ta procedura</param>
        public static bool UsunRekord(SqlCommand cmd, DataTable dt, Control frm)
        {
            // Same flow as the DataSet overload, but the current row comes from the form's binding
            // for dt itself.
            if (dt.Rows.Count <= 0) return false;

            string param;
            bool Wynik = true;

            DialogResult result = OknoKomunikatu.Wyswietl("Wybrany rekord zostanie usunięty\nChcesz kontynuować?", "", OknoKomunikatu.Rodzaj.Pytanie);

            if (result == DialogResult.Yes)
            {
                System.Collections.IEnumerator myEnumerator = cmd.Parameters.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    param = (myEnumerator.Current as SqlParameter).ParameterName;
                    param = param.Substring(3, param.Length - 3);

                    // Here the else means a VarChar @P_OPERACJA gets only DELETE and skips the
                    // column lookup.
                    if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.VarChar && (myEnumerator.Current as SqlParameter).ParameterName == "@P_OPERACJA") (myEnumerator.Current as SqlParameter).Value = "DELETE";
                    else if (dt.Columns.Contains(param))
                    {
                        try
                        {
                            // The per-type conversion is the same as above; a null cell fails the
                            // Guid or Int parse and returns false.
                            if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.UniqueIdentifier) (myEnumerator.Current as SqlParameter).Value = new Guid(((DataRowView)frm.BindingContext[dt].Current)[param].ToString());
                            else if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.VarChar) (myEnumerator.Current as SqlParameter).Value = ((DataRowView)frm.BindingContext[dt].Current)[param].ToString();
                            else if ((myEnumerator.Current as SqlParameter).SqlDbType == SqlDbType.Int) (myEnumerator.Current as SqlParameter).Value = Convert.ToInt32(((DataRowView)frm.BindingContext[dt].Current)[param].ToString());
                            else (myEnumerator.Current as SqlParameter).Value = ((DataRowView)frm.BindingContext[dt].Current)[param];
                        }
                        catch (Exception ex)
                        {
                            OknoKomunikatu.Wyswietl("Usunięcie rekordu nie powiodło się\n", "Błąd w czasie przypisywania parametrów\n" + ex.Message + "\n" + frm.ToString(), OknoKomunikatu.Rodzaj.Blad);
                            Wynik = false;
                            return Wynik;
                        }
                    }
                }

                // The connection must be closed on entry, as above.
                cmd.Connection.Open();

                try
                {
                    // The row is marked deleted locally only once the command has succeeded.
                    cmd.ExecuteNonQuery();
                    ((DataRowView)frm.BindingContext[dt].Current).Delete();
                }
                catch (SqlException ex)
                {
                    OknoKomunikatu.Wyswietl("Usunięcie rekordu nie powiodło się\n", ex.Procedure.ToString() + "\n\n" + ex.Message + "\n" + frm.ToString(), OknoKomunikatu.Rodzaj.Blad);
                    Wynik = false;
                }
                finally
                {
                    // The connection closes whatever the outcome of ExecuteNonQuery.
                    cmd.Connection.Close();
                }
            }

            return Wynik;
        }

        /// <summary>
        /// Wykonuje polecenie sql z udostępnieniem informacji return parameters
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        public static bool WykonajCommand(SqlCommand cmd)
        {
            // Wynik records whether this call opened the connection, not the outcome. When it did,
            // the command runs in a new transaction that is committed or rolled back, and the
            // connection is closed. When the connection was already open, no transaction is
            // started, the command keeps any Transaction the caller set, and the connection stays
            // open.
            bool Wynik = false;
            SqlTransaction trans = null;
            cmd.CommandTimeout = 300;

            if (cmd.Connection.State != ConnectionState.Open)
            {
                Wynik = true;
                cmd.Connection.Open();
                trans = cmd.Connection.BeginTransaction();
                cmd.Transaction = trans;
            }

            try
            {
                cmd.ExecuteNonQuery();
                // Commit applies only to a transaction started here.
                if (Wynik) trans.Commit();
            }
            catch (SqlException ex)
            {
                // Rollback and Close run only for a connection this call opened; the finally block
                // then finds it closed and does nothing more.
                if (Wynik)
                {
                    trans.Rollback();
                    cmd.Connection.Close();
                }

                // Only SqlException is caught. Other exceptions pass through, and the finally
                // block still closes a connection opened here.
                OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql", ex);
                return false;
            }
            finally
            {
                if (Wynik && cmd.Connection.State != ConnectionState.Closed) cmd.Connection.Close();
            }

            // true means ExecuteNonQuery completed, so output and return parameters of cmd now
            // hold the values the procedure set.
            return true;
        }

        /// <summary>
        /// Wykonuje polecenie sql z udostępnieniem informacji return parameters
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        /// <param name="commandTimeout">Limit czasu wykonania polecenia w sekundach</param>
        public static bool WykonajCommand(SqlCommand cmd, int commandTimeout)
        {
            bool Wynik = false;
            SqlTransaction trans = null;
            // The caller's timeout in seconds replaces the fixed 300; the transaction handling
            // matches the overload above.
            cmd.CommandTimeout = commandTimeout;

            if (cmd.Connection.State != ConnectionState.Open)
            {
                Wynik = true;
                cmd.Connection.Open();
                trans = cmd.Connection.BeginTransaction();
                cmd.Transaction = trans;
            }

            try
            {
                cmd.ExecuteNonQuery();
                if (Wynik) trans.Commit();
            }
            catch (SqlException ex)
            {
                if (Wynik)
                {
                    trans.Rollback();
                    cmd.Connection.Close();
                }

                OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql", ex);
                return false;
            }
            finally
            {
                if (Wynik && cmd.Connection.State != ConnectionState.Closed) cmd.Connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Wykonuje polecenie sql z udostępnieniem informacji return parameters
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        /// <param name="isolationLevel">Represents the isolation level for a transaction.</param>
        public static bool WykonajCommand(SqlCommand cmd, IsolationLevel isolationLevel)
        {
            bool Wynik = false;
            SqlTransaction trans = null;
            cmd.CommandTimeout = 300;

            if (cmd.Connection.State != ConnectionState.Open)
            {
                Wynik = true;
                cmd.Connection.Open();
                // The isolation level applies only when this call opens the connection and starts
                // the transaction; on an already open connection it is never used.
                trans = cmd.Connection.BeginTransaction(isolationLevel);
                cmd.Transaction = trans;
            }

            try
            {
                cmd.ExecuteNonQuery();
                if (Wynik) trans.Commit();
            }
            catch (SqlException ex)
            {
                if (Wynik)
                {
                    trans.Rollback();
                    cmd.Connection.Close();
                }

                OknoKomunikatu.Wyswietl("Błąd w czasie w czasie wykonywania procedury sql", ex);
                return false;
            }
            finally
            {
                if (Wynik && cmd.Connection.State != ConnectionState.Closed) cmd.Connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Wykonuje polecenie sql z udostępnieniem informacji return parameters
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        /// <param name="errorOutMess">Informacja zwrotna o błędzie</param>
        public static bool WykonajCommand(SqlCommand cmd, out string errorOutMess)
        {
            // errorOutMess stays empty on success and receives the SqlException message on
            // failure, with no dialog shown.
            errorOutMess = "";
            bool Wynik = false;
            SqlTransaction trans = null;
            cmd.CommandTimeout = 300;

            if (cmd.Connection.State != ConnectionState.Open)
            {
                Wynik = true;
                cmd.Connection.Open();
                trans = cmd.Connection.BeginTransaction();
                cmd.Transaction = trans;
            }

            try
            {
                cmd.ExecuteNonQuery();
                if (Wynik) trans.Commit();
            }
            catch (SqlException ex)
            {
                if (Wynik)
                {
                    trans.Rollback();
                    cmd.Connection.Close();
                }

                errorOutMess = ex.Message;
                return false;
            }
            finally
            {
                if (Wynik && cmd.Connection.State != ConnectionState.Closed) cmd.Connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Przypisuje aby zmienne SqlCommand z wartościami z DataRow
        /// </summary>
        public static void PrzypiszParametry(DataRow row, System.Data.SqlClient.SqlCommand batchCmd)
        {
            // Only parameters with a SourceColumn are filled, each from the row's current value in
            // that column; the rest keep their values. A SourceColumn missing from the row's table
            // makes the indexer throw ArgumentException, and a deleted row throws too.
            foreach (SqlParameter param in batchCmd.Parameters) if (param.SourceColumn != null && param.SourceColumn.ToString() != "") param.Value = row[param.SourceColumn];
        }

        /// <summary>
        /// Metoda pozwala na określenie czy wartość właściwości Datasource wszystkich kontrolek w danym kontrolu (oraz w zagnieżdzonych kontrolach) zgadzają się z ograniczeniami narzuconymi na pola tabel w bazie danych
        /// </summary>
        /// <returns>TRUE - dane poprawne\nFALSE - jesli wykryje zły status danych ErrorProvider może być uzupełniony odpowiednim komunikatem błedu</returns>
        /// <remarks>W obecnej postaci metoda nie wykrywa przekierowania kontrolki (ustawientam DataMember="ColumnName.Address" - pole dostawcy Address jest zdefiniowane jako VarChar(200)</remarks>
        public static bool SprawdzDane(Control control, ErrorProvider errorProvider)
        {
            CurrencyManager cm;
            DataView dt;
            DataRowView dr;
            bool Wynik = true;

            // Walks child controls recursively. Every bound control's error text is cleared before
            // it is checked, so errors from an earlier run do not linger. The loop walks a copy: under
            // Mono the error provider adds its icon beside the control.
            foreach (Control item in new System.Collections.ArrayList(control.Controls))
            {
                errorProvider.SetError(item, "");
                foreach (Binding binding in item.DataBindings)
                {
                    // The binding manager is taken as a CurrencyManager over a DataView, which
                    // bindings to a DataTable or a DataSet table give; other sources leave cm or
                    // dt null and the lookups below throw.
                    cm = binding.BindingManagerBase as CurrencyManager;
                    dt = cm.List as DataView;
                    // A list with no rows has no current row, so nothing is checked for it.
                    if (binding.BindingManagerBase.Count > 0)
                    {
                        dr = binding.BindingManagerBase.Current as DataRowView;
                        // Only null is tested, against the column's AllowDBNull; lengths and other
                        // limits are not checked. Example: a TextBox bound to a non-nullable Name
                        // column whose current value is DBNull gets the message.
                        if (!dt.Table.Columns[binding.BindingMemberInfo.BindingField].AllowDBNull)
                            if (dr[binding.BindingMemberInfo.BindingField] == DBNull.Value)
                            {
                                errorProvider.SetError(item, "Pole " + binding.BindingMemberInfo.BindingField + " nie może być puste");
                                // Checking continues after a failure so every empty required field
                                // is marked; focus ends on the last one found in the walk.
                                item.Focus();
                                Wynik = false;
                            }
                    }
                }

                // The recursion reaches controls nested inside containers, and a failure anywhere
                // below makes the whole result false.
                if (!SprawdzDane(item, errorProvider)) Wynik = false;
            }

            return Wynik;
        }

        /// <summary>
        /// Builds an error report for a ConstraintException raised while loading. Tresc lists, for
        /// every table in the DataSet, each row flagged with errors, its row error and each column
        /// error.
        /// </summary>
        private static void SzczegolowyKomunikatBledu(DataSet ds, ConstraintException ex)
        {
            // Komunikat starts as a header with the stack trace. Each column error found replaces
            // it, so the headline shows the last one, or the header when no column errors exist.
            string Komunikat = "Błąd w czasie wypełniania tabeli\n" + ex.StackTrace;
            string Tresc = "";
            Tresc = "DataSet errors: " + ds.DataSetName + "\n";
            DataRow[] rowsInError;
            DataColumn[] colsInError;

            foreach (DataTable t in ds.Tables)
            {
                // GetErrors returns only rows whose HasErrors is set, so tables without problems
                // add nothing.
                rowsInError = t.GetErrors();
                foreach (DataRow r in rowsInError)
                {
                    Tresc = Tresc + "Table: " + t.TableName + "\n";
                    Tresc = Tresc + " Row Error: " + r.RowError + "\n";
                    colsInError = r.GetColumnsInError();
                    foreach (DataColumn c in colsInError)
                    {
                        Tresc = Tresc + "Column: " + c.ColumnName + "\n";
                        Tresc = Tresc + " Error: " + r.GetColumnError(c) + "\n";
                        // Only the latest column error survives in Komunikat, while Tresc keeps
                        // all of them.
                        Komunikat = "Column: " + c.ColumnName + "\n" + r.GetColumnError(c);
                    }
                }
            }

            // Komunikat is shown as the main text and the full Tresc list as the detail, as an
            // error.
            OknoKomunikatu.Wyswietl(Komunikat, Tresc, OknoKomunikatu.Rodzaj.Blad);
        }
    }
}
