// Test helper: starts the SQL Server stand-in (stubs/SqlServer, a net10.0 program) as a process
// on a free port with a fresh data folder, and stops it again.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ComponentsGenerator.Tests
{
    internal sealed class SqlServerStandIn : IDisposable
    {
        private readonly Process process;
        private readonly string dataFolder;

        public int Port { get; }

        private SqlServerStandIn(Process process, string dataFolder, int port)
        {
            this.process = process;
            this.dataFolder = dataFolder;
            Port = port;
        }

        public string ConnectionString(string database)
        {
            return $"Data Source=127.0.0.1,{Port};Initial Catalog={database};User ID=sa;Password=sa;Connect Timeout=10";
        }

        public static SqlServerStandIn Start()
        {
            // Binding to port 0 lets the OS pick a free port. The listener is stopped at once so
            // the child process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var dll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll"));
            var folder = Path.Combine(Path.GetTempPath(), "cgenstandin-" + Guid.NewGuid().ToString("N"));
            var startInfo = new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{folder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            var process = Process.Start(startInfo);
            string line;
            // Blocks reading the child's output until a line contains "listening". A null line
            // means its output closed before that, and the error output then goes into the
            // exception.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening"))
            {
            }
            if (line == null)
                throw new InvalidOperationException("SQL Server stand-in did not start from " + dll + ": " + process.StandardError.ReadToEnd());
            return new SqlServerStandIn(process, folder, port);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            // Waits at most five seconds for the exit, then removes the data folder. An
            // IOException, such as one from a file still in use, is swallowed.
            process.WaitForExit(5000);
            try { Directory.Delete(dataFolder, true); } catch (IOException) { }
        }
    }
}
