/*
 * Runs PdfPrint.exe as a child process under mono and checks what it leaves on disk. Each test
 * makes its own temporary folder and a jobs.ctl control file. The tests use its lines in order: a
 * viewer program, an argument template containing %FILE%, then the PDF paths. Run waits up to a
 * minute for the program to end. Afterwards the tests look at files made by the viewer command, at
 * jobs.log.txt and jobs.err.txt beside the control file, and at whether the control file is gone.
 * The last test needs an X display and finds the program's window with xwininfo.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace PdfPrint.Tests
{
    // Runs PdfPrint.exe under Mono the way its caller does: one argument, the control file.
    public class PdfPrintTests
    {
        /// <summary>
        /// PdfPrint.exe is expected beside the test assembly in the output folder.
        /// </summary>
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PdfPrint.exe");

        static Process Start(string arguments)
        {
            // The exe path is quoted so that spaces in it survive, and the arguments follow it
            // unchanged.
            var info = new ProcessStartInfo("mono", "\"" + Exe + "\" " + arguments) { UseShellExecute = false };
            return Process.Start(info);
        }

        static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "pdfprint-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        static string WriteControl(string folder, params string[] lines)
        {
            var control = Path.Combine(folder, "jobs.ctl");
            File.WriteAllLines(control, lines);
            return control;
        }

        static void Run(string control)
        {
            using (var process = Start("\"" + control + "\""))
            {
                // WaitForExit returns false if the program is still running after 60 seconds, and
                // the assertion then fails.
                Assert.True(process.WaitForExit(60000));
            }
        }

        [Fact]
        public void PrintsEachFileWithTheViewerAndDeletesTheControlFile()
        {
            var folder = NewFolder();
            var first = Path.Combine(folder, "a.pdf");
            var second = Path.Combine(folder, "b.pdf");
            // The viewer is touch and the template is "%FILE%.printed", so printing a.pdf creates
            // a.pdf.printed. Those files show that each path reached the viewer, and the PDFs
            // themselves need not exist.
            var control = WriteControl(folder, "/usr/bin/touch", "%FILE%.printed", first, second);

            Run(control);

            Assert.True(File.Exists(first + ".printed"));
            Assert.True(File.Exists(second + ".printed"));
            Assert.False(File.Exists(control));
            var log = File.ReadAllText(Path.Combine(folder, "jobs.log.txt"));
            Assert.Contains("Print of " + first + " OK", log);
            Assert.Contains("Print of " + second + " OK", log);
            // When every print succeeds, no error log is written.
            Assert.False(File.Exists(Path.Combine(folder, "jobs.err.txt")));
        }

        [Fact]
        public void AFailedPrintIsLoggedAndTheRestGoOn()
        {
            var folder = NewFolder();
            var missing = Path.Combine(folder, "missing.pdf");
            var present = Path.Combine(folder, "present.pdf");
            File.WriteAllText(present, "x");
            // cat exits with a failure status on a missing file, so missing.pdf fails while
            // present.pdf, written just above, succeeds. The error log then holds exactly the
            // failure line.
            var control = WriteControl(folder, "/bin/cat", "%FILE%", missing, present);

            Run(control);

            Assert.Equal("Print of " + missing + " Failed", File.ReadAllText(Path.Combine(folder, "jobs.err.txt")).Trim());
            Assert.Contains("Print of " + present + " OK", File.ReadAllText(Path.Combine(folder, "jobs.log.txt")));
            Assert.False(File.Exists(control));
        }

        [Fact]
        public void AViewerThatCannotStartEndsTheRunInTheErrorLog()
        {
            var folder = NewFolder();
            var first = Path.Combine(folder, "a.pdf");
            // The viewer path names a file that was never created, so the viewer cannot start. The
            // error log gets one line naming it, and b.pdf never reaches the normal log.
            var control = WriteControl(folder, Path.Combine(folder, "no-such-viewer"), "%FILE%", first, Path.Combine(folder, "b.pdf"));

            Run(control);

            var errors = File.ReadAllLines(Path.Combine(folder, "jobs.err.txt"));
            Assert.Single(errors);
            Assert.Contains("no-such-viewer", errors[0]);
            Assert.DoesNotContain("b.pdf", File.ReadAllText(Path.Combine(folder, "jobs.log.txt")));
            Assert.False(File.Exists(control));
        }

        [Fact]
        public void WithoutOneArgumentItShowsItsMessageBox()
        {
            // The test fails up front when DISPLAY is unset, instead of waiting for a window that
            // cannot appear.
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")), "needs an X display (Xvfb)");
            using (var process = Start(""))
            {
                try
                {
                    string windows = "";
                    // Polls up to 60 times at half-second intervals, about 30 seconds, listing all
                    // X windows each time. It stops once a window titled PdfPrint appears;
                    // xwininfo prints titles in double quotes.
                    for (int i = 0; i < 60 && !windows.Contains("\"PdfPrint\""); i++)
                    {
                        Thread.Sleep(500);
                        // If PdfPrint exits before its window is seen, the test fails at once.
                        Assert.False(process.HasExited, "PdfPrint ended instead of showing its message box");
                        var list = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
                        windows = list.StandardOutput.ReadToEnd();
                        list.WaitForExit();
                    }
                    Assert.Contains("\"PdfPrint\"", windows);
                }
                finally
                {
                    // A message box waits for a user, so finally kills the process even when an
                    // assertion has failed.
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
        }
    }
}
