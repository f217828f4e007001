/*
 * Runs a batch print job described by a control file given as the only argument. The first line of
 * that file names an executable, the second an argument template, and each further line is a file
 * to print. For each such file the executable is run with %FILE% replaced by that line, and the
 * outcome is written to a log file beside the control file, with failures also written to an error
 * file. Both log writers open on first use and are closed at the end, after the control file has
 * been deleted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


namespace Pegasus.PdfPrint
{
    class Program
    {
        #region Variables

        /// <summary>
        /// Main must set these paths before any call to Log or LogError, because those methods open
        /// their writers on these paths the first time they write.
        /// </summary>
        static string LogFile;
        static StreamWriter LogStream;
        static string LogErrorFile;
        static StreamWriter LogErrorStream;

        #endregion Variables

        #region Main

        static void Main(string[] args)
        {
            if (args.Length == 1)
            {
                string ControlFile = args[0];
                if (File.Exists(ControlFile))
                {
                    // For example, "C:\jobs\run.ctl" gives "C:\jobs\run.log.txt" here and
                    // "C:\jobs\run.err.txt" on the next line.
                    LogFile = Path.ChangeExtension(ControlFile, "log") + ".txt";
                    LogErrorFile = Path.ChangeExtension(ControlFile, "err") + ".txt";
                    if (File.Exists(LogFile))
                    {
                        File.Delete(LogFile);
                    }
                    // The error file is only created when an error is logged, so deleting it here
                    // keeps one from an earlier run from remaining after a clean run.
                    if (File.Exists(LogErrorFile))
                    {
                        File.Delete(LogErrorFile);
                    }
                    Log("Printing using input from " + ControlFile);
                    using (var control = new StreamReader(ControlFile))
                    {
                        string Executable = control.ReadLine();
                        string Arguments = control.ReadLine();
                        Log("Executable: " + Executable);
                        Log("Arguments: " + Arguments);
                        // The loop stops at the first file whose launch throws; a nonzero exit
                        // code is logged and printing carries on.
                        while (!control.EndOfStream)
                        {
                            if (!Print(Executable, Arguments, control.ReadLine()))
                            {
                                break;
                            }
                        }
                        control.Close();
                    }
                    // The control file is deleted even when the loop stopped early.
                    File.Delete(ControlFile);
                }
                // A stream is only non-null if something was written to it, and closing it flushes
                // buffered lines to disk.
                if (LogStream != null)
                {
                    LogStream.Close();
                }
                if (LogErrorStream != null)
                {
                    LogErrorStream.Close();
                }
            }
            else
            {
                MessageBox.Show("This program can only be launched from Opera 3",
                                "PdfPrint",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
        }

        #endregion Main

        #region Functions

        internal static bool Print(string executable, string arguments, string file)
        {
            var Process = new Process();
            try
            {
                Process.StartInfo.UseShellExecute = false;
                Process.StartInfo.FileName = executable;
                // Every occurrence of %FILE% is replaced with the line exactly as read.
                Process.StartInfo.Arguments = arguments.Replace("%FILE%", file);
                Process.StartInfo.CreateNoWindow = true;
                Process.Start();
                Process.WaitForExit();
                bool OK = Process.ExitCode == 0;
                Log("Print of " + file + (OK ? " OK" : " Failed"));
                if (!OK)
                {
                    LogError("Print of " + file + " Failed");
                }
                // This returns true whenever the process ran, whatever its exit code; it returns
                // false only when starting or waiting throws.
                return true;
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                LogError(ex.Message);
                return false;
            }
        }

        internal static void Log(string text)
        {
            if (LogStream == null)
            {
                LogStream = new StreamWriter(LogFile);
            }
            LogStream.WriteLine(text);
        }

        internal static void LogError(string text)
        {
            if (LogErrorStream == null)
            {
                LogErrorStream = new StreamWriter(LogErrorFile);
            }
            LogErrorStream.WriteLine(text);
        }

        #endregion Functions

    }
}
