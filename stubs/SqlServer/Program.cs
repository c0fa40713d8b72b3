// Stand-in for Microsoft SQL Server (a TDS front end that hands each request on to PostgreSQL), written for this project.
// This file: the listener (one thread per client connection).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static readonly object logLock = new object();
        static int connections;

        public static void Log(string text)
        {
            lock (logLock) Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {text}");
        }

        static int Main()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); // code pages of varchar parameters (1250, 1252)
            var listener = new TcpListener(IPAddress.Loopback, 1433);
            try { listener.Start(); }
            catch (SocketException e) { Console.Error.WriteLine($"cannot listen on 127.0.0.1:1433: {e.Message}"); return 1; }
            Log("SQL Server stand-in listening on 127.0.0.1 port 1433, handing on to PostgreSQL on localhost");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                int id = Interlocked.Increment(ref connections);
                new Thread(() => new Session(client, id).Run()) { IsBackground = true, Name = "tds-" + id }.Start();
            }
        }
    }
}
