// Stand-in for SQL Server (not the product's code): a console program that listens on localhost for
// the SQL Server protocol (TDS) and runs what it is sent on SQLite, one file per database.
//
//   dotnet SqlServerStandIn.dll [--port 1433] [--data <folder>] [--users user:password;...] [--verbose]
//
// Settings may also come from the environment: SQLSTANDIN_PORT, SQLSTANDIN_DATA, SQLSTANDIN_USERS,
// SQLSTANDIN_VERBOSE=1. With no users set, any SQL login is accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        internal static bool Verbose;

        public static int Main(string[] args)
        {
            string port = Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") ?? "1433";
            string data = Environment.GetEnvironmentVariable("SQLSTANDIN_DATA") ?? Path.Combine(AppContext.BaseDirectory, "data");
            string users = Environment.GetEnvironmentVariable("SQLSTANDIN_USERS");
            Verbose = Environment.GetEnvironmentVariable("SQLSTANDIN_VERBOSE") == "1";
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = args[++i]; break;
                    case "--data": data = args[++i]; break;
                    case "--users": users = args[++i]; break;
                    case "--verbose": Verbose = true; break;
                    default:
                        Console.Error.WriteLine("usage: SqlServerStandIn [--port 1433] [--data folder] [--users user:password;...] [--verbose]");
                        return 2;
                }
            }
            var server = Start(int.Parse(port), data, ParseUsers(users), Console.Out);
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", data in " + server.DataFolder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public static IDictionary<string, string> ParseUsers(string users)
        {
            if (string.IsNullOrWhiteSpace(users)) return null;
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var entry in users.Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = entry.IndexOf(':');
                if (colon > 0) result[entry.Substring(0, colon)] = entry.Substring(colon + 1);
            }
            return result;
        }

        /// <summary>Starts listening; used by Main and by tests.</summary>
        public static StandInServer Start(int port, string dataFolder, IDictionary<string, string> users, TextWriter log)
        {
            var server = new StandInServer(port, dataFolder, users, log);
            server.Start();
            return server;
        }
    }

    public sealed class StandInServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Databases _databases;
        private readonly IDictionary<string, string> _users;
        private readonly TextWriter _log;

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;
        public string DataFolder => _databases.Folder;

        public StandInServer(int port, string dataFolder, IDictionary<string, string> users, TextWriter log)
        {
            _databases = new Databases(dataFolder);
            _users = users;
            _log = TextWriter.Synchronized(log ?? TextWriter.Null);
            // Listens on loopback only, so no client on another machine can connect, whereas SQL
            // Server can take remote TCP connections.
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        private TcpListener _listener6;

        public void Start()
        {
            _listener.Start();
            new Thread(() => Accept(_listener)) { IsBackground = true, Name = "accept" }.Start();
            try
            {
                // "localhost" may resolve to ::1 first: listen there too, on the same port.
                _listener6 = new TcpListener(IPAddress.IPv6Loopback, Port);
                _listener6.Start();
                new Thread(() => Accept(_listener6)) { IsBackground = true, Name = "accept6" }.Start();
            }
            catch (SocketException)
            {
                _listener6 = null;
            }
        }

        private void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                client.NoDelay = true;
                var thread = new Thread(() =>
                {
                    using (client)
                    {
                        new Session(client.GetStream(), _databases, _users, _log).Run();
                    }
                }) { IsBackground = true };
                thread.Start();
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener6?.Stop();
        }
    }
}
