// Stand-in for Microsoft SQL Server (a TDS front end that hands each request on to PostgreSQL), written for this project.
// This file: one client connection: PRELOGIN, LOGIN7, SQL batches, RPCs (sp_executesql and stored procedures),
// transaction manager requests and attentions, each carried out on the connection's own PostgreSQL connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class Param
    {
        public string Name;
        public bool IsOutput;
        /// <summary>Sent with the "default value" flag (SqlClient does this for Value == null): the procedure's default applies.</summary>
        public bool IsDefault;
        public TdsType Type;
        public object Value;
        /// <summary>The name as PostgreSQL sees it: without '@', in lower case.</summary>
        public string PgName => Name.TrimStart('@').ToLowerInvariant();
    }

    sealed class Session
    {
        readonly TcpClient client;
        readonly int id;
        TdsPackets io;
        NpgsqlConnectionStringBuilder pgConnString;
        public NpgsqlConnection Pg;
        NpgsqlTransaction tx;
        byte[] txDescriptor;
        long txCounter;
        string user;
        public string ServerName => Environment.MachineName;
        public bool InTransaction => tx != null;

        public Session(TcpClient client, int id) { this.client = client; this.id = id; }


        public void Run()
        {
            try
            {
                using var stream = client.GetStream();
                io = new TdsPackets(stream);
                var m = io.ReadMessage();
                if (m == null) return;
                if (m.Value.Type == PacketType.PreLogin)
                {
                    // The client's PRELOGIN options are not read: the reply always says encryption
                    // is not supported, so a client that insists on encryption cannot connect,
                    // while SQL Server negotiates encryption.
                    io.Send(PacketType.Reply, PreLoginResponse(m.Value.Data));
                    m = io.ReadMessage();
                    if (m == null) return;
                }
                if (m.Value.Type != PacketType.Login7) return;
                if (!Login(m.Value.Data)) return;

                while ((m = io.ReadMessage()) != null)
                {
                    var w = new TdsWriter();
                    bool fatal = false;
                    switch (m.Value.Type)
                    {
                        case PacketType.SqlBatch: fatal = SqlBatch(m.Value.Data, w); break;
                        case PacketType.Rpc: fatal = Rpc(m.Value.Data, w); break;
                        case PacketType.TransactionManager: fatal = Guard(w, Token.Done, false, () => TransactionRequest(m.Value.Data, w)); break;
                        // An attention is answered only after the previous request has finished,
                        // because requests are handled one at a time, so it cancels nothing,
                        // whereas SQL Server stops the running batch.
                        case PacketType.Attention: w.Done(Token.Done, DoneStatus.Attention); break;
                        default:
                            fatal = Guard(w, Token.Done, false, () => throw new TdsError(4002, $"The incoming tabular data stream (TDS) protocol stream is incorrect (packet type {m.Value.Type})."));
                            break;
                    }
                    io.Send(PacketType.Reply, w.ToArray());
                    if (fatal) break;
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Program.Log($"[{id}] connection ended by an error: {e}"); }
            finally
            {
                try { Pg?.Dispose(); } catch { }
                client.Close();
            }
        }

        // ---------------------------------------------------------------- PRELOGIN and LOGIN7

        static byte[] PreLoginResponse(byte[] request)
        {
            // options: VERSION (6 bytes), ENCRYPTION = NOT_SUP (2), INSTOPT = 0 (instance name accepted), MARS = 0
            var options = new List<(byte Token, byte[] Data)>
            {
                (0, new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }),
                (1, new byte[] { 2 }),
                (2, new byte[] { 0 }),
                (4, new byte[] { 0 }),
            };
            var w = new TdsWriter();
            int offset = options.Count * 5 + 1;
            foreach (var o in options)
            {
                w.U8(o.Token);
                w.U8((byte)(offset >> 8)); w.U8((byte)offset);
                w.U8((byte)(o.Data.Length >> 8)); w.U8((byte)o.Data.Length);
                offset += o.Data.Length;
            }
            w.U8(0xFF);
            foreach (var o in options) w.Bytes(o.Data);
            return w.ToArray();
        }

        bool Login(byte[] d)
        {
            uint tdsVersion = BitConverter.ToUInt32(d, 4);
            int packetSize = (int)BitConverter.ToUInt32(d, 8);
            string Field(int at, bool password = false)
            {
                int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2) * 2;
                var b = new byte[len];
                Buffer.BlockCopy(d, off, b, 0, len);
                if (password)
                    for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)(((x & 0x0F) << 4) | (x >> 4)); }
                return Encoding.Unicode.GetString(b);
            }
            user = Field(40);
            string password = Field(44, true);
            string database = Field(68);
            string displayDb = database.Length == 0 ? "master" : database;

            // The login name and password are not checked here but handed on to PostgreSQL, the
            // name lower-cased, so PostgreSQL alone decides whether the login succeeds, unlike SQL
            // Server, which checks its own logins.
            pgConnString = new NpgsqlConnectionStringBuilder
            {
                Host = "localhost",
                Username = user.ToLowerInvariant(), Password = password,
                Database = Admin.PgDatabase(displayDb),
                Pooling = false, CommandTimeout = 0, Timeout = 15,
                ApplicationName = "SQL Server stand-in",
            };
            var w = new TdsWriter();
            try
            {
                Pg = new NpgsqlConnection(pgConnString.ConnectionString);
                Pg.Open();
            }
            catch (Exception e)
            {
                if (e is PostgresException pe && pe.SqlState == "3D000")
                    w.Message(true, 4060, 1, 11, $"Cannot open database \"{displayDb}\" requested by the login. The login failed.", ServerName);
                else if (!(e is PostgresException pe2 && pe2.SqlState.StartsWith("28")))
                    w.Message(true, 18456, 1, 14, "PostgreSQL behind the stand-in: " + e.Message, ServerName);
                w.Message(true, 18456, 1, 14, $"Login failed for user '{user}'.", ServerName);
                w.Done(Token.Done, DoneStatus.Error);
                io.Send(PacketType.Reply, w.ToArray());
                return false;
            }

            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            w.EnvChangeText(1, displayDb, "master");
            w.Message(false, 5701, 2, 0, $"Changed database context to '{displayDb}'.", ServerName);
            w.EnvChangeBytes(7, TdsType.ServerCollation, null);
            w.EnvChangeText(2, "us_english", "");
            w.LoginAck(tdsVersion >= 0x74000004 ? 0x74000004 : tdsVersion, "Microsoft SQL Server");
            w.EnvChangeText(4, packetSize.ToString(), "4096");
            w.Done(Token.Done, DoneStatus.Final);
            io.Send(PacketType.Reply, w.ToArray());
            io.PacketSize = packetSize;
            return true;
        }

        /// <summary>A connection string for another database, same login (used by RESTORE DATABASE).</summary>
        public string ConnectionStringFor(string pgDatabase)
        {
            var b = new NpgsqlConnectionStringBuilder(pgConnString.ConnectionString) { Database = pgDatabase };
            return b.ConnectionString;
        }

        // ---------------------------------------------------------------- requests

        /// <summary>Runs one request step; errors become ERROR tokens and a DONE with the error bit. Returns true if the connection must end.</summary>
        bool Guard(TdsWriter w, byte doneToken, bool more, Action action)
        {
            ushort moreBit = more ? DoneStatus.More : (ushort)0;
            int mark = w.Length;
            try
            {
                action();
                w.Done(doneToken, moreBit);
                return false;
            }
            catch (Exception e)
            {
                w.Truncate(mark);
                bool fatal = Pg == null || Pg.FullState.HasFlag(ConnectionState.Broken) || Pg.State != ConnectionState.Open;
                switch (e)
                {
                    case TdsError te:
                        foreach (var (number, text) in te.Messages) w.Message(true, number, 1, te.Severity, text, ServerName);
                        break;
                    case PostgresException pe:
                        w.Message(true, 50000, 1, (byte)(fatal ? 20 : 16), pe.MessageText, ServerName);
                        break;
                    default:
                        w.Message(true, 50000, 1, (byte)(fatal ? 20 : 16), e.Message, ServerName);
                        break;
                }
                if (fatal) Program.Log($"[{id}] PostgreSQL connection lost; closing the client connection");
                w.Done(doneToken, (ushort)(DoneStatus.Error | moreBit));
                return fatal;
            }
        }

        bool SqlBatch(byte[] d, TdsWriter w)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            string text = r.Unicode((d.Length - r.Pos) / 2);
            return Guard(w, Token.Done, false, () => Execute(text, new List<Param>(), w, Token.Done));
        }

        bool Rpc(byte[] d, TdsWriter w)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            while (!r.End)
            {
                string name = null;
                ushort procId = 0;
                var ps = new List<Param>();
                try
                {
                    ushort nameLength = r.U16();
                    if (nameLength == 0xFFFF) procId = r.U16(); else name = r.Unicode(nameLength);
                    r.U16(); // option flags
                    while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                    {
                        var p = new Param { Name = r.BVarChar() };
                        byte status = r.U8();
                        p.IsOutput = (status & 0x01) != 0;
                        p.IsDefault = (status & 0x02) != 0;
                        p.Type = TdsType.ReadInfo(r);
                        p.Value = p.Type.ReadValue(r);
                        ps.Add(p);
                    }
                }
                catch (Exception e)
                {
                    return Guard(w, Token.DoneProc, false, () => throw (e as TdsError ?? new TdsError(8009, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. " + e.Message)));
                }
                bool more = !r.End;
                if (more) r.U8(); // batch separator
                if (Guard(w, Token.DoneProc, more, () => RunRpc(name, procId, ps, w))) return true;
            }
            return false;
        }

        void RunRpc(string name, ushort procId, List<Param> ps, TdsWriter w)
        {
            if (procId == 10 || (name != null && ProcedureName(name) == "sp_executesql"))
            {
                if (ps.Count == 0 || ps[0].Value is DBNull)
                    throw new TdsError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                // The second parameter, the @params declaration, is skipped unread, so the
                // declared types play no part and the remaining values are bound by name, unlike
                // SQL Server, where that declaration types the parameters.
                Execute(TdsType.ToText(ps[0].Value), ps.Skip(2).ToList(), w, Token.DoneInProc);
                w.ReturnStatus(0);
                // Output parameters of sp_executesql come back with the values the client sent,
                // since nothing here reads what the statement assigns, while SQL Server returns
                // the values set by the statement.
                WriteOutputParams(ps, 0, null, w);
                return;
            }
            if (name == null) throw new TdsError(2812, $"Could not find stored procedure with id {procId}: this stand-in only knows sp_executesql.");
            CallFunction(ProcedureName(name), name, ps, w);
        }

        void WriteOutputParams(List<Param> ps, int firstOrdinal, Dictionary<string, object> values, TdsWriter w)
        {
            for (int i = firstOrdinal; i < ps.Count; i++)
            {
                var p = ps[i];
                if (!p.IsOutput) continue;
                object v = values != null && values.TryGetValue(p.PgName, out var x) ? x : p.Value;
                w.ReturnValue(i, p.Name, p.Type.ForOutput(), v);
            }
        }

        static readonly Regex TsqlSetOption = new Regex(
            @"^\s*SET\s+(ANSI_\w+|ARITHABORT|CONCAT_NULL_YIELDS_NULL|QUOTED_IDENTIFIER|NUMERIC_ROUNDABORT|TEXTSIZE|DATEFORMAT|DATEFIRST|LANGUAGE|NOCOUNT|XACT_ABORT|IMPLICIT_TRANSACTIONS|CURSOR_CLOSE_ON_COMMIT|LOCK_TIMEOUT|DEADLOCK_PRIORITY|FMTONLY|NO_BROWSETABLE|ROWCOUNT|STATISTICS\s+\w+)\b[^;\r\n]*;?",
            RegexOptions.IgnoreCase);

        /// <summary>Text SQL (batch or sp_executesql): an administration statement, or PostgreSQL SQL with @name parameters.</summary>
        void Execute(string text, List<Param> ps, TdsWriter w, byte doneToken)
        {
            // T-SQL session options (SET NOCOUNT ON, SET ANSI_NULLS ...) have no PostgreSQL meaning: they are dropped.
            Match m;
            while ((m = TsqlSetOption.Match(text)).Success) text = text.Substring(m.Length);
            if (text.Trim().Length == 0) return;
            // Any text that matches none of the Admin shapes goes to PostgreSQL unchanged, so
            // syntax that only T-SQL knows fails there instead of running as it would on SQL
            // Server.
            if (Admin.TryRun(this, text, ps, w, doneToken)) return;

            using var cmd = new NpgsqlCommand(text, Pg);
            foreach (var p in ps) cmd.Parameters.Add(ToNpgsql(p.PgName, p.Value));
            using var reader = cmd.ExecuteReader();
            WriteResults(reader, w, doneToken);
        }

        public static NpgsqlParameter ToNpgsql(string name, object value)
        {
            switch (value)
            {
                // Text goes untyped, so that PostgreSQL gives it the type of what it is compared with or passed to
                // (SQL Server converts nvarchar implicitly, e.g. to uniqueidentifier).
                case string s: return new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = s };
                case DateTimeOffset o: return new NpgsqlParameter(name, o.UtcDateTime);
                case null: return new NpgsqlParameter(name, DBNull.Value);
                default: return new NpgsqlParameter(name, value);
            }
        }

        public void WriteResults(NpgsqlDataReader reader, TdsWriter w, byte doneToken)
        {
            do
            {
                if (reader.FieldCount > 0) ReadResultSet(reader).Write(w, doneToken);
            } while (reader.NextResult());
        }

        public static ResultSet ReadResultSet(NpgsqlDataReader reader)
        {
            var rs = new ResultSet();
            var schema = reader.GetColumnSchema();
            // The whole result set is read into memory before any row is written, and column types
            // are derived from the values, where SQL Server streams rows as they are produced.
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                rs.Rows.Add(row);
            }
            for (int i = 0; i < schema.Count; i++)
            {
                string name = schema[i].ColumnName == "?column?" ? "" : schema[i].ColumnName;
                rs.Columns.Add(new Column(name, TdsType.ForPostgres(schema[i].TypeOID, rs.Rows.Select(r => r[i]))));
            }
            return rs;
        }

        // ---------------------------------------------------------------- stored procedures = PostgreSQL functions

        /// <summary>"dbo.[W_X]", "[W_X]", "W_X" → "w_x".</summary>
        static string ProcedureName(string name)
        {
            var parts = Regex.Matches(name, @"\[((?:[^\]]|\]\])*)\]|""((?:[^""]|"""")*)""|([^.\[\]""]+)");
            var last = parts.Count > 0 ? parts[parts.Count - 1] : null;
            string s = last == null ? name : last.Groups[1].Success ? last.Groups[1].Value.Replace("]]", "]")
                : last.Groups[2].Success ? last.Groups[2].Value.Replace("\"\"", "\"") : last.Groups[3].Value;
            s = s.Trim();
            return s.ToLowerInvariant();
        }

        sealed class FunctionInfo
        {
            public bool ReturnsSet, ReturnsVoid;
            public string[] Names, Modes, Types;
            public string ModeOf(string name)
            {
                int i = Array.IndexOf(Names, name);
                return i < 0 ? null : Modes.Length == 0 ? "i" : Modes[i];
            }
            public bool HasOutArgs => Modes.Any(m => m == "o" || m == "b" || m == "t");
        }

        FunctionInfo LookupFunction(string name, IEnumerable<string> argNames)
        {
            const string sql = @"SELECT p.proretset, p.prorettype = 'void'::regtype,
                       coalesce(p.proargnames, '{}'::text[]), coalesce(p.proargmodes::text[], '{}'::text[]),
                       array(SELECT CASE WHEN t = 'bpchar'::regtype THEN 'bpchar' WHEN t = 'bit'::regtype THEN 'varbit'
                                         ELSE format_type(t, NULL) END
                             FROM unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY u(t, i) ORDER BY i)
                FROM pg_proc p WHERE p.proname = @n AND p.prokind = 'f' AND pg_function_is_visible(p.oid) ORDER BY p.oid";
            var found = new List<FunctionInfo>();
            using (var cmd = new NpgsqlCommand(sql, Pg))
            {
                cmd.Parameters.AddWithValue("n", name);
                using var r = cmd.ExecuteReader();
                while (r.Read())
                    found.Add(new FunctionInfo
                    {
                        ReturnsSet = r.GetBoolean(0), ReturnsVoid = r.GetBoolean(1),
                        Names = r.GetFieldValue<string[]>(2), Modes = r.GetFieldValue<string[]>(3), Types = r.GetFieldValue<string[]>(4),
                    });
            }
            var wanted = argNames.ToList();
            // SQL Server procedures have no overloads; here, among the visible PostgreSQL
            // functions of that name, the first whose argument names cover all sent names is used,
            // else the first one found.
            return found.FirstOrDefault(f => wanted.All(n => f.Names.Contains(n))) ?? found.FirstOrDefault();
        }

        /// <summary>An RPC by name: SELECT * FROM name(p_a => @a0, ...); output parameters come from the function's OUT values.</summary>
        void CallFunction(string name, string sentName, List<Param> ps, TdsWriter w)
        {
            var fn = LookupFunction(name, ps.Select(p => p.PgName))
                ?? throw new TdsError(2812, $"Could not find stored procedure '{sentName}' (no PostgreSQL function {name}).");
            var unknown = ps.FirstOrDefault(p => !fn.Names.Contains(p.PgName));
            if (unknown != null) throw new TdsError(8145, $"{unknown.Name} is not a parameter for procedure {sentName}.");
            var sql = new StringBuilder("SELECT * FROM ").Append(Admin.QuoteIdent(name)).Append('(');
            using var cmd = new NpgsqlCommand { Connection = Pg };
            int k = 0;
            foreach (var p in ps)
            {
                string mode = fn.ModeOf(p.PgName);
                if (mode == "o" || mode == "t") continue; // OUT-only: not an argument, comes back in the result
                if (p.IsDefault && !p.IsOutput) continue;  // the function's DEFAULT applies
                string arg = "a" + k++;
                sql.Append(k > 1 ? ", " : "").Append(Admin.QuoteIdent(p.PgName)).Append(" => @").Append(arg);
                int index = Array.IndexOf(fn.Names, p.PgName);
                string type = index < fn.Types.Length ? fn.Types[index] : null;
                if (type != null && !type.StartsWith("any") && type != "record" && type != "internal") sql.Append("::").Append(type);
                cmd.Parameters.Add(ToNpgsql(arg, p.Value));
            }
            cmd.CommandText = sql.Append(')').ToString();

            Dictionary<string, object> outValues = null;
            if (fn.ReturnsVoid && !fn.HasOutArgs)
                cmd.ExecuteNonQuery();
            else if (!fn.ReturnsSet && fn.HasOutArgs && ps.Any(p => p.IsOutput))
            {
                using var reader = cmd.ExecuteReader();
                var rs = ReadResultSet(reader);
                outValues = new Dictionary<string, object>();
                if (rs.Rows.Count > 0)
                    for (int i = 0; i < rs.Columns.Count; i++) outValues[rs.Columns[i].Name.ToLowerInvariant()] = rs.Rows[0][i];
            }
            else
            {
                using var reader = cmd.ExecuteReader();
                WriteResults(reader, w, Token.DoneInProc);
            }
            // The return status is always 0 rather than the value a SQL Server procedure would
            // RETURN; output parameters get the function's OUT values only in the branch above and
            // otherwise echo what was sent.
            w.ReturnStatus(0);
            WriteOutputParams(ps, 0, outValues, w);
        }

        // ---------------------------------------------------------------- transactions (TDS transaction manager requests)

        void TransactionRequest(byte[] d, TdsWriter w)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            ushort request = r.U16();
            // Only begin, commit and rollback are handled; SQL Server's other transaction manager
            // requests, such as savepoints and distributed transactions, end in error 4002 here.
            switch (request)
            {
                case 5: // TM_BEGIN_XACT
                    byte isolation = r.U8();
                    Begin(isolation, w);
                    break;
                case 7: // TM_COMMIT_XACT
                case 8: // TM_ROLLBACK_XACT
                    r.BVarChar();
                    byte flags = r.End ? (byte)0 : r.U8();
                    if (tx == null)
                        throw request == 7
                            ? new TdsError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.")
                            : new TdsError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (request == 7) tx.Commit(); else tx.Rollback();
                    tx.Dispose();
                    tx = null;
                    w.EnvChangeBytes((byte)(request == 7 ? 9 : 10), null, txDescriptor);
                    if ((flags & 1) != 0) Begin(r.U8(), w);
                    break;
                default:
                    throw new TdsError(4002, $"Transaction manager request {request} is not supported by this stand-in.");
            }
        }

        void Begin(byte isolation, TdsWriter w)
        {
            if (tx != null) throw new TdsError(50000, "A transaction is already active on this connection (nested transactions are not supported by the stand-in).");
            var level = isolation switch
            {
                1 => IsolationLevel.ReadUncommitted,
                2 => IsolationLevel.ReadCommitted,
                3 => IsolationLevel.RepeatableRead,
                4 => IsolationLevel.Serializable,
                5 => IsolationLevel.Snapshot,
                _ => IsolationLevel.Unspecified,
            };
            tx = Pg.BeginTransaction(level);
            txDescriptor = BitConverter.GetBytes(++txCounter);
            w.EnvChangeBytes(8, txDescriptor, null);
        }
    }
}
