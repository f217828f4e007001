// Test helper: starts the SQL Server stand-in (stubs/SqlServer, a net10.0 program) as a process
// on a given port with a fresh data folder, and stops it again.
using System;
using System.Diagnostics;
using System.IO;

namespace ServerHelpers.Tests
{
    internal sealed class SqlServerStandIn : IDisposable
    {
        private readonly Process _process;
        private readonly string _dataFolder;

        private SqlServerStandIn(Process process, string dataFolder)
        {
            _process = process;
            _dataFolder = dataFolder;
        }

        public static SqlServerStandIn Start(int port)
        {
            var testFolder = AppDomain.CurrentDomain.BaseDirectory;
            var dll = Path.GetFullPath(Path.Combine(testFolder, "../../../../../stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll"));
            // Each start gets a new data folder under the temp directory.
            var dataFolder = Path.Combine(Path.GetTempPath(), "shstandin-" + Guid.NewGuid().ToString("N"));
            // Both output streams are redirected, so startup can be watched on stdout and a
            // failure read from stderr.
            var startInfo = new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{dataFolder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            var process = Process.Start(startInfo);
            string line;
            // Blocks until a stdout line contains "listening". A null line means the output closed
            // before that.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening"))
            {
            }
            if (line == null)
                throw new InvalidOperationException("SQL Server stand-in did not start from " + dll + ": " + process.StandardError.ReadToEnd());
            return new SqlServerStandIn(process, dataFolder);
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            // Waits up to five seconds for the process to exit before deleting the folder. An
            // IOException from the delete is swallowed.
            _process.WaitForExit(5000);
            try { Directory.Delete(_dataFolder, true); } catch (IOException) { }
        }
    }
}
