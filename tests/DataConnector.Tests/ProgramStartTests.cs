/*
 * Starts the built DataConnector.dll as a child dotnet process on a free loopback port, polls its
 * root page until it answers, then checks that the page reports the SE server unreachable. The
 * environment points ASP.NET Core at the chosen port and the registry at an empty temporary
 * folder. The finally block kills the process tree if it is still running.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace DataConnector.Tests
{
    /// <summary>
    /// Starts the built DataConnector (dotnet DataConnector.dll) the way the README does, on a
    /// loopback port, with no SE server to reach: an empty registry folder gives the client library
    /// no "Client Target".
    /// </summary>
    public class ProgramStartTests
    {
        [Fact]
        public async Task WithoutServer_ServesFallbackOverview()
        {
            string dll = FindDataConnectorDll();
            int port = FreePort();
            string registry = Directory.CreateTempSubdirectory("dc-registry").FullName;

            var start = new ProcessStartInfo("dotnet", $"\"{dll}\"")
            {
                WorkingDirectory = Path.GetDirectoryName(dll),
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.Environment["ASPNETCORE_URLS"] = $"http://127.0.0.1:{port}";
            start.Environment["MONO_REGISTRY_PATH"] = registry;

            using var process = Process.Start(start);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            try
            {
                using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
                string overview = null;
                // Up to 60 attempts, half a second apart after each refused request, ending early
                // once a page arrives or the process exits; 60 failures leave overview null and
                // fail the assert below.
                for (int i = 0; i < 60 && overview == null && !process.HasExited; i++)
                {
                    try
                    {
                        overview = await http.GetStringAsync($"http://127.0.0.1:{port}/");
                    }
                    catch (HttpRequestException)
                    {
                        await Task.Delay(500);
                    }
                }

                Assert.NotNull(overview);
                Assert.Contains("ERROR: Unable to connect to SE Server", overview);
                // TrimEnd drops trailing whitespace, so the failure marker must be the page's last
                // text.
                Assert.EndsWith("--- FAILED ---", overview.TrimEnd());
            }
            finally
            {
                if (!process.HasExited)
                {
                    // Kill(true) ends the whole process tree, not only the dotnet host.
                    process.Kill(true);
                }
            }
        }

        /// <summary>
        /// Port 0 lets the OS choose a free port; the listener is stopped at once so the child
        /// process can bind the number read from it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// 006's output for this test's configuration (bin/&lt;configuration&gt;/net10.0).
        /// </summary>
        private static string FindDataConnectorDll()
        {
            // The trailing separator is trimmed so DirectoryInfo sees the framework folder itself:
            // for .../bin/Debug/net10.0/ the output is net10.0 and its parent's name, Debug, is
            // the configuration. The loop then walks up to the first folder that contains a
            // DataConnector folder.
            var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = output.Parent.Name;
            var dir = output;
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "DataConnector")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "DataConnector", "bin", configuration, "net10.0", "DataConnector.dll");
        }
    }
}
