// Stand-in for Microsoft SQL Server (a TDS front end that hands each request on to PostgreSQL), written for this project.
// This file: settings and the listener (one thread per client connection).
//
// Settings (command line wins over environment):
//   --port N      / SQLSTANDIN_PORT     TDS port on 127.0.0.1 and ::1 (default 1433)
//   --pg-host H   / SQLSTANDIN_PGHOST   PostgreSQL host (default localhost)
//   --pg-port N   / SQLSTANDIN_PGPORT   PostgreSQL port (default 5432)
//   --verbose     / SQLSTANDIN_VERBOSE=1  log each request to stderr
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    sealed class Settings
    {
        public int Port = 1433;
        public string PgHost = "localhost";
        public int PgPort = 5432;
        public bool Verbose;

        public static Settings Parse(string[] args)
        {
            var s = new Settings();
            string env(string name) => Environment.GetEnvironmentVariable(name);
            if (int.TryParse(env("SQLSTANDIN_PORT"), out int port)) s.Port = port;
            if (!string.IsNullOrEmpty(env("SQLSTANDIN_PGHOST"))) s.PgHost = env("SQLSTANDIN_PGHOST");
            if (int.TryParse(env("SQLSTANDIN_PGPORT"), out int pgPort)) s.PgPort = pgPort;
            s.Verbose = env("SQLSTANDIN_VERBOSE") is string v && v != "" && v != "0";
            for (int i = 0; i < args.Length; i++)
            {
                string next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value after " + args[i]);
                switch (args[i])
                {
                    case "--port": s.Port = int.Parse(next()); break;
                    case "--pg-host": s.PgHost = next(); break;
                    case "--pg-port": s.PgPort = int.Parse(next()); break;
                    case "--verbose": s.Verbose = true; break;
                    default:
                        if (int.TryParse(args[i], out int p)) { s.Port = p; break; }
                        throw new ArgumentException("unknown argument " + args[i] + " (use --port N, --pg-host H, --pg-port N, --verbose)");
                }
            }
            return s;
        }
    }

    static class Program
    {
        static readonly object logLock = new object();
        static int connections;

        public static void Log(string text)
        {
            lock (logLock) Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {text}");
        }

        static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); // code pages of varchar parameters (e.g. 1250)
            Settings settings;
            try { settings = Settings.Parse(args); }
            catch (Exception e) { Console.Error.WriteLine(e.Message); return 2; }

            var v4 = new TcpListener(IPAddress.Loopback, settings.Port);
            try { v4.Start(); }
            catch (SocketException e) { Console.Error.WriteLine($"cannot listen on 127.0.0.1:{settings.Port}: {e.Message}"); return 1; }
            StartAccepting(v4, settings);
            string where = "127.0.0.1";
            if (Socket.OSSupportsIPv6)
            {
                try
                {
                    var v6 = new TcpListener(IPAddress.IPv6Loopback, settings.Port);
                    v6.Start();
                    StartAccepting(v6, settings);
                    where += " and [::1]";
                }
                catch (SocketException) { } // no IPv6 loopback here: IPv4 only
            }
            Log($"SQL Server stand-in listening on {where} port {settings.Port}, handing on to PostgreSQL at {settings.PgHost}:{settings.PgPort}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void StartAccepting(TcpListener listener, Settings settings)
        {
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    client.NoDelay = true;
                    int id = Interlocked.Increment(ref connections);
                    new Thread(() => new Session(client, settings, id).Run()) { IsBackground = true, Name = "tds-" + id }.Start();
                }
            }) { IsBackground = true, Name = "accept-" + listener.LocalEndpoint }.Start();
        }
    }
}
