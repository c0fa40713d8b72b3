// Stand-in for Microsoft SQL Server (a TDS front end that hands each request on to PostgreSQL), written for this project.
// This file: the SQL Server administration statements that KOLKaP_Admin (FormGlowna) sends, recognised by their shape and
// carried out on PostgreSQL: SYSDATABASES, SYSLOGINS/sp_addlogin, SYSUSERS/sp_grantdbaccess/sp_revokedbaccess,
// sp_addrolemember 'DB_OWNER', RESTORE FILELISTONLY and RESTORE DATABASE (a "backup" here is a plain SQL script).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    static class Admin
    {
        // a value: a @parameter or a string literal ('x' or N'x')
        const string V = @"(?:@\w+|N?'(?:[^']|'')*')";
        // a database name: [name] or name
        const string Db = @"(?:\[(?<bdb>(?:[^\]]|\]\])+)\]|(?<pdb>\w+))";
        const string Sys = @"\s*\.\s*(?:dbo\s*)?\.\s*";

        static Regex R(string pattern) => new Regex("^\\s*" + pattern + "\\s*;?\\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        static readonly Regex SysDatabases = R($@"SELECT\s+1\s+FROM\s+MASTER{Sys}SYSDATABASES\s+WHERE\s+NAME\s*(?<op>LIKE|=)\s*(?<a>{V})");
        static readonly Regex AddLogin = R($@"(?:IF\s+NOT\s+EXISTS\s*\(\s*SELECT\s+1\s+FROM\s+MASTER{Sys}SYSLOGINS\s+WHERE\s+NAME\s*=\s*(?<c>{V})\s*\)\s*)?"
            + $@"EXEC(?:UTE)?\s+(?:(?:dbo|sys)\.)?sp_addlogin\s+(?<l>{V})(?:\s*,\s*(?<p>{V})(?:\s*,\s*(?<d>{V}))?)?");
        static readonly Regex RevokeDbAccess = R($@"(?:IF\s+EXISTS\s*\(\s*SELECT\s+1\s+FROM\s+{Db}{Sys}SYSUSERS\s+WHERE\s+NAME\s*=\s*(?<c>{V})\s*\)\s*)?"
            + $@"EXEC(?:UTE)?\s+(?:(?:dbo|sys)\.)?sp_revokedbaccess\s+(?<u>{V})");
        static readonly Regex GrantDbAccess = R($@"(?:IF\s+NOT\s+EXISTS\s*\(\s*SELECT\s+1\s+FROM\s+{Db}{Sys}SYSUSERS\s+WHERE\s+NAME\s*=\s*(?<c>{V})\s*\)\s*)?"
            + $@"EXEC(?:UTE)?\s+(?:(?:dbo|sys)\.)?sp_grantdbaccess\s+(?<l>{V})(?:\s*,\s*(?<u>{V}))?");
        static readonly Regex AddRoleMember = R($@"EXEC(?:UTE)?\s+(?:(?:dbo|sys)\.)?sp_addrolemember\s+(?<r>{V})\s*,\s*(?<u>{V})");
        static readonly Regex FileListOnly = R($@"RESTORE\s+FILELISTONLY\s+FROM\s+DISK\s*=\s*(?<f>{V})");
        static readonly Regex RestoreDatabase = R($@"RESTORE\s+DATABASE\s+(?:(?<a>{V})|{Db})\s+FROM\s+DISK\s*=\s*(?<f>{V})(?:\s+WITH\s+(?<opts>.*?))?");
        static readonly Regex MoveOption = new Regex($@"\bMOVE\s+(?<from>{V})\s+TO\s+(?<to>{V})", RegexOptions.IgnoreCase);

        /// <summary>SQL Server database name → PostgreSQL database name (lower case; MASTER = the maintenance database).</summary>
        public static string PgDatabase(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || name.Equals("master", StringComparison.OrdinalIgnoreCase)) return "postgres";
            return name.ToLowerInvariant();
        }

        /// <summary>SQL Server login name → PostgreSQL role name (lower case, as SQL Server names are case-insensitive).</summary>
        static string PgRole(string name) => name?.ToLowerInvariant();

        public static string QuoteIdent(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";

        public static bool TryRun(Session s, string text, IList<Param> ps, TdsWriter w, byte doneToken)
        {
            Match m;
            if ((m = SysDatabases.Match(text)).Success) { SelectDatabases(s, m, ps, w, doneToken); return true; }
            if ((m = AddLogin.Match(text)).Success) { CreateLogin(s, m, ps); return true; }
            if ((m = RevokeDbAccess.Match(text)).Success) { RevokeAccess(s, m, ps); return true; }
            if ((m = GrantDbAccess.Match(text)).Success) { GrantAccess(s, m, ps); return true; }
            if ((m = AddRoleMember.Match(text)).Success) { MakeOwner(s, m, ps); return true; }
            if ((m = FileListOnly.Match(text)).Success) { FileList(m, ps, w, doneToken); return true; }
            if ((m = RestoreDatabase.Match(text)).Success) { Restore(s, m, ps, w); return true; }
            return false;
        }

        static string Val(Match m, string group, IList<Param> ps)
        {
            var g = m.Groups[group];
            if (!g.Success) return null;
            string t = g.Value;
            if (t.StartsWith("@"))
            {
                var p = ps.FirstOrDefault(x => x.Name.Equals(t, StringComparison.OrdinalIgnoreCase))
                    ?? throw new TdsError(137, $"Must declare the scalar variable \"{t}\".");
                return TdsType.ToText(p.Value);
            }
            if (t[0] == 'N' || t[0] == 'n') t = t.Substring(1);
            return t.Substring(1, t.Length - 2).Replace("''", "'");
        }

        static string DbGroup(Match m) =>
            m.Groups["bdb"].Success ? m.Groups["bdb"].Value.Replace("]]", "]") : m.Groups["pdb"].Success ? m.Groups["pdb"].Value : null;

        static object Scalar(NpgsqlConnection c, string sql, params object[] args)
        {
            using var cmd = new NpgsqlCommand(sql, c);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.Add(new NpgsqlParameter("p" + i, NpgsqlDbType.Text) { Value = args[i] ?? (object)DBNull.Value });
            return cmd.ExecuteScalar();
        }

        /// <summary>Utility statements take no bind parameters: PostgreSQL's format() (%I identifiers, %L literals) builds the text.</summary>
        static void ExecFormat(NpgsqlConnection c, string format, params string[] args)
        {
            string sql = (string)Scalar(c, "SELECT format(@p0" + string.Concat(args.Select((_, i) => ", @p" + (i + 1))) + ")",
                new object[] { format }.Concat(args).ToArray());
            using var cmd = new NpgsqlCommand(sql, c);
            cmd.ExecuteNonQuery();
        }

        static bool RoleExists(NpgsqlConnection c, string role) => Scalar(c, "SELECT 1 FROM pg_roles WHERE rolname = @p0", role) != null;

        /// <summary>A "database user" here is a role with an explicit CONNECT grant on the database.</summary>
        static bool HasDatabaseAccess(NpgsqlConnection c, string db, string role) => Scalar(c,
            @"SELECT 1 FROM pg_database d CROSS JOIN LATERAL aclexplode(d.datacl) a JOIN pg_roles r ON r.oid = a.grantee
              WHERE d.datname = @p0 AND r.rolname = @p1 AND a.privilege_type = 'CONNECT'", db, role) != null;

        static List<string> Schemas(NpgsqlConnection c)
        {
            var list = new List<string>();
            using var cmd = new NpgsqlCommand("SELECT nspname FROM pg_namespace WHERE nspname !~ '^pg_' AND nspname <> 'information_schema' ORDER BY 1", c);
            using var r = cmd.ExecuteReader();
            while (r.Read()) list.Add(r.GetString(0));
            return list;
        }

        static string CurrentDatabase(NpgsqlConnection c) => (string)Scalar(c, "SELECT current_database()");

        // SELECT 1 FROM MASTER..SYSDATABASES WHERE NAME LIKE @baza
        static void SelectDatabases(Session s, Match m, IList<Param> ps, TdsWriter w, byte doneToken)
        {
            string pattern = Val(m, "a", ps);
            if (pattern != null && pattern.Equals("master", StringComparison.OrdinalIgnoreCase)) pattern = "postgres";
            // A LIKE pattern goes through ILIKE with no escape character, and = compares with the
            // lower-cased name, so matching ignores case here, whereas in SQL Server case
            // sensitivity follows the collation.
            string sql = m.Groups["op"].Value.Equals("LIKE", StringComparison.OrdinalIgnoreCase)
                ? "SELECT 1 FROM pg_database WHERE datname ILIKE @p0 ESCAPE ''"
                : "SELECT 1 FROM pg_database WHERE datname = lower(@p0)";
            using var cmd = new NpgsqlCommand(sql, s.Pg);
            cmd.Parameters.Add(new NpgsqlParameter("p0", NpgsqlDbType.Text) { Value = pattern ?? (object)DBNull.Value });
            using var reader = cmd.ExecuteReader();
            s.WriteResults(reader, w, doneToken);
        }

        // IF NOT EXISTS (SELECT 1 FROM MASTER..SYSLOGINS WHERE NAME=@newLogin) EXEC sp_addlogin @newLogin, @newHaslo, @newBaza
        static void CreateLogin(Session s, Match m, IList<Param> ps)
        {
            // The third sp_addlogin argument, the default database, is matched as group d but
            // never read here, while SQL Server stores it as the login's default database.
            string login = Val(m, "l", ps), password = Val(m, "p", ps);
            if (string.IsNullOrEmpty(login)) throw new TdsError(15007, "'' is not a valid login or you do not have permission.");
            if (m.Groups["c"].Success && RoleExists(s.Pg, PgRole(Val(m, "c", ps)))) return;
            if (RoleExists(s.Pg, PgRole(login))) throw new TdsError(15025, $"The server principal '{login}' already exists.");
            ExecFormat(s.Pg, "CREATE ROLE %I LOGIN PASSWORD %L", PgRole(login), password);
        }

        // IF EXISTS (SELECT 1 FROM [baza]..SYSUSERS WHERE NAME=@uzytkownik) EXEC sp_revokedbaccess @uzytkownik
        static void RevokeAccess(Session s, Match m, IList<Param> ps)
        {
            string current = CurrentDatabase(s.Pg);
            string db = DbGroup(m) is string named ? PgDatabase(named) : current;
            string role = PgRole(Val(m, "u", ps));
            if (m.Groups["c"].Success && !HasDatabaseAccess(s.Pg, db, PgRole(Val(m, "c", ps)))) return;
            if (role == null || !RoleExists(s.Pg, role)) throw new TdsError(15008, $"User '{Val(m, "u", ps)}' does not exist in the current database.");
            // Unlike SQL Server, which drops the database user, this takes away the role's rights
            // on the database and, only when that database is the current one, its rights on every
            // schema and on the objects now in them.
            ExecFormat(s.Pg, "REVOKE ALL ON DATABASE %I FROM %I", db, role);
            if (db != current) return;
            foreach (string schema in Schemas(s.Pg))
            {
                foreach (string kind in new[] { "TABLES", "SEQUENCES", "ROUTINES" })
                    ExecFormat(s.Pg, $"REVOKE ALL ON ALL {kind} IN SCHEMA %I FROM %I", schema, role);
                ExecFormat(s.Pg, "REVOKE ALL ON SCHEMA %I FROM %I", schema, role);
            }
        }

        // IF NOT EXISTS (SELECT 1 FROM [baza]..SYSUSERS WHERE NAME=@newUzytkownik) EXEC sp_grantdbaccess @newLogin, @newUzytkownik
        static void GrantAccess(Session s, Match m, IList<Param> ps)
        {
            string db = DbGroup(m) is string named ? PgDatabase(named) : CurrentDatabase(s.Pg);
            // Only the login is used: the second sp_grantdbaccess argument, the user's name in the
            // database, is dropped and the rights go to the login's own role, while SQL Server
            // creates a database user under that name.
            string login = PgRole(Val(m, "l", ps));
            if (m.Groups["c"].Success && HasDatabaseAccess(s.Pg, db, PgRole(Val(m, "c", ps)))) return;
            if (login == null || !RoleExists(s.Pg, login)) throw new TdsError(15007, $"'{Val(m, "l", ps)}' is not a valid login or you do not have permission.");
            ExecFormat(s.Pg, "GRANT CONNECT, TEMPORARY ON DATABASE %I TO %I", db, login);
        }

        // EXEC SP_ADDROLEMEMBER 'DB_OWNER', @uzytkownik: full rights on the current database and everything in its schemas
        static void MakeOwner(Session s, Match m, IList<Param> ps)
        {
            string dbRole = Val(m, "r", ps), user = Val(m, "u", ps), role = PgRole(user);
            if (!"db_owner".Equals(dbRole, StringComparison.OrdinalIgnoreCase))
                throw new TdsError(15014, $"The role '{dbRole}' does not exist in the current database (the stand-in knows only db_owner).");
            if (role == null || !RoleExists(s.Pg, role)) throw new TdsError(15410, $"User or role '{user}' does not exist in this database.");
            // The grants reach only the schemas and objects that exist at this moment, since
            // PostgreSQL's GRANT ON ALL does not cover objects made later, whereas a db_owner
            // member in SQL Server also has rights on objects created later.
            ExecFormat(s.Pg, "GRANT ALL ON DATABASE %I TO %I", CurrentDatabase(s.Pg), role);
            foreach (string schema in Schemas(s.Pg))
            {
                ExecFormat(s.Pg, "GRANT ALL ON SCHEMA %I TO %I", schema, role);
                foreach (string kind in new[] { "TABLES", "SEQUENCES", "ROUTINES" })
                    ExecFormat(s.Pg, $"GRANT ALL ON ALL {kind} IN SCHEMA %I TO %I", schema, role);
            }
        }

        /// <summary>The logical names of a "backup" (a script): its file name, and the same with _log.</summary>
        static (string Data, string Log) LogicalNames(string file)
        {
            string name = file.Substring(Math.Max(file.LastIndexOf('/'), file.LastIndexOf('\\')) + 1);
            int dot = name.LastIndexOf('.');
            if (dot > 0) name = name.Substring(0, dot);
            return (name, name + "_log");
        }

        static void CheckBackupFile(string file, string statement)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                throw new TdsError(3201, $"Cannot open backup device '{file}'. Operating system error 2(The system cannot find the file specified.).")
                    .Then(3013, $"{statement} is terminating abnormally.");
        }

        // RESTORE FILELISTONLY FROM DISK=@backup
        static void FileList(Match m, IList<Param> ps, TdsWriter w, byte doneToken)
        {
            string file = Val(m, "f", ps);
            CheckBackupFile(file, "RESTORE FILELIST");
            var (data, log) = LogicalNames(file);
            var rs = new ResultSet();
            // This stub returns seven columns, with a fixed MaxSize and the script's length as
            // Size, while SQL Server's RESTORE FILELISTONLY returns many more columns read from
            // the backup set.
            rs.Columns.Add(new Column("LogicalName", new TdsType(TdsType.NVarChar, 256)));
            rs.Columns.Add(new Column("PhysicalName", new TdsType(TdsType.NVarChar, 520)));
            rs.Columns.Add(new Column("Type", new TdsType(TdsType.NChar, 2)));
            rs.Columns.Add(new Column("FileGroupName", new TdsType(TdsType.NVarChar, 256)));
            rs.Columns.Add(new Column("Size", new TdsType(TdsType.NumericN, 13, 20, 0)));
            rs.Columns.Add(new Column("MaxSize", new TdsType(TdsType.NumericN, 13, 20, 0)));
            rs.Columns.Add(new Column("FileId", new TdsType(TdsType.IntN, 8)));
            rs.Rows.Add(new object[] { data, data + ".mdf", "D", "PRIMARY", (decimal)new FileInfo(file).Length, 35184372080640m, 1L });
            rs.Rows.Add(new object[] { log, log + ".ldf", "L", DBNull.Value, 0m, 2199023255552m, 2L });
            rs.Write(w, doneToken);
        }

        // RESTORE DATABASE @baza FROM DISK=@backup WITH REPLACE, MOVE @logicznyDane TO @data, MOVE @logicznyLog TO @log
        static void Restore(Session s, Match m, IList<Param> ps, TdsWriter w)
        {
            const string stmt = "RESTORE DATABASE";
            string name = m.Groups["a"].Success ? Val(m, "a", ps) : DbGroup(m);
            string file = Val(m, "f", ps);
            string options = m.Groups["opts"].Value;
            string db = PgDatabase(name);
            if (db == "postgres" || db.StartsWith("template") || new[] { "tempdb", "model", "msdb" }.Contains(db))
                throw new TdsError(3108, $"The stand-in does not restore the system database '{name}'.").Then(3013, stmt + " is terminating abnormally.");
            CheckBackupFile(file, stmt);
            var (data, log) = LogicalNames(file);
            foreach (Match move in MoveOption.Matches(options))
            {
                string logical = Val(move, "from", ps); // the target (TO) is accepted and not used: PostgreSQL places its own files
                if (!data.Equals(logical, StringComparison.OrdinalIgnoreCase) && !log.Equals(logical, StringComparison.OrdinalIgnoreCase))
                    throw new TdsError(3234, $"Logical file '{logical}' is not part of database '{name}'. Use RESTORE FILELISTONLY to list the logical file names.")
                        .Then(3013, stmt + " is terminating abnormally.");
            }
            if (s.InTransaction)
                throw new TdsError(3021, "Cannot perform a backup or restore operation within a transaction.").Then(3013, stmt + " is terminating abnormally.");
            bool replace = Regex.IsMatch(options, @"\bREPLACE\b", RegexOptions.IgnoreCase);
            if (!replace && Scalar(s.Pg, "SELECT 1 FROM pg_database WHERE datname = @p0", db) != null)
                throw new TdsError(3159, $"The database '{name}' already exists; use WITH REPLACE to overwrite it.").Then(3013, stmt + " is terminating abnormally.");

            // WITH (FORCE) ends other sessions on the database before it is dropped, where SQL
            // Server refuses the restore while the database is in use.
            ExecFormat(s.Pg, "DROP DATABASE IF EXISTS %I WITH (FORCE)", db);
            ExecFormat(s.Pg, "CREATE DATABASE %I", db);
            string script = File.ReadAllText(file);
            try
            {
                using var c = new NpgsqlConnection(s.ConnectionStringFor(db));
                c.Open();
                RunScript(c, script);
            }
            catch (PostgresException e)
            {
                throw new TdsError(50000, $"Restoring '{file}' into database '{name}': {e.MessageText}" + (e.Where != null ? " (" + e.Where + ")" : ""))
                    .Then(3013, stmt + " is terminating abnormally.");
            }
            w.Message(false, 3014, 1, 0, $"RESTORE DATABASE successfully processed the script '{file}' ({script.Length} characters) into database '{name}'.", s.ServerName);
        }

        /// <summary>Runs a plain SQL script such as sql/baza.sql.</summary>
        static void RunScript(NpgsqlConnection c, string script)
        {
            using var cmd = new NpgsqlCommand(script, c);
            cmd.ExecuteNonQuery();
        }
    }
}
