using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Pegasus.Opera3SE.Configuration;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// Windows service host. Start-up work runs off the service control thread. Stopping waits
    /// briefly, logs, and then stops through ServiceState.
    /// </summary>
    internal class OperaService : System.ServiceProcess.ServiceBase
    {
        public OperaService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnStart method for DEBUG situation
        /// </summary>
        /// <param name="args"></param>
        internal void OnStartDebug(string[] args)
        {
            this.OnStart(args);
        }

        /// <summary>
        /// Normal OnStart method is subservient to looking at exceptions
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Under the debugger, exceptions are left to surface. Otherwise they go to the event
            // log and the service still reports as started.
            if (WindowsService.ServiceState.RunningInIDEDebugMode)
            {
                Startup();
            }
            else
            {
                try
                {
                    Startup();
                }

                catch (Exception ex)
                {
                    Utils.WriteToEventLog(Utils.FormatException(ex, "While in OnStart"));
                }
            }
        }

        /// <summary>
        /// Initial synchronous part of the Service OnStart
        /// </summary>
        private void Startup()
        {
            Utils.WriteToEventLog($"Service Starting\n\nVersion: {Utils.FullDetailedVersionNumber}\nBuilt: {Utils.BuiltDateTimeFormatted()}");

            // Basic checks cleared
            WindowsService.ServiceState.InitPassed = true;

            // If DEBUG in VS then this always works
            if (WindowsService.ServiceState.RunningInIDEDebugMode)
            {
                // Simulated async for debug only
                ActualStartup();
            }
            else
            {
                // Runs in the background so OnStart returns promptly to the Service Control
                // Manager. Under the debugger it stays synchronous, so Program can read InitPassed
                // straight after StartDebug.
                Task.Run(() =>
                {
                    try
                    {
                        ActualStartup();
                    }

                    catch (Exception ex)
                    {
                        Utils.WriteToEventLog(Utils.FormatException(ex, "While in ActualStartup"));
                    }
                });
            }
        }

        /// <summary>
        /// Asynchronous part of the Service OnStart
        /// </summary>
        private void ActualStartup()
        {
            // Start up the service
            ConfigurationManager.FullInitialize(false);

            // Did it return with an error to display?
            if (ConfigurationManager.InitFailed)
            {
                // If the configuration fails then stop the service
                WindowsService.ServiceState.InitPassed = false;

                // And stop the service with a message
                Stop();
                // Stop() leads to OnStop, which logs "Service Stopping" without the wait message
                // because InitFailed is set.
                return;
            }

            string configSummary = ConfigurationManager.IsConfigured ? ConfigurationManager.SummaryForLog() : "Not yet configured.\nWaiting for roles to be assigned.";

            // Put out current status to log file (mainly for review after a service startup)
            Utils.WriteToEventLog($"Service Started\n\n{configSummary}");
        }

        /// <summary>
        /// OnStop method for DEBUG situation
        /// </summary>
        internal void OnStopDebug()
        {
            this.OnStop();
        }

        protected override void OnStop()
        {
            Finish(30, "OnStop");
        }

        protected override void OnShutdown()
        {
            // Shutdown allows only a short delay, so the wait is capped at 5 seconds rather than
            // 30.
            Finish(5, "OnShutdown");
        }

        /// <summary>
        /// Finishing process
        /// </summary>
        /// <param name="maxDelaySeconds"></param>
        /// <param name="processName"></param>
        private void Finish(int maxDelaySeconds, string processName)
        {
            int checkInterval = 1000; // 1 sec
            bool allFinished = false;

            // ServiceStopping is set before ServiceState.Stop() below, and that call re-enters
            // OnStop. The flag makes the second Finish do nothing; it also covers OnShutdown
            // arriving after OnStop.
            if (!WindowsService.ServiceState.ServiceStopping)
            {
                try
                {
                    if (ConfigurationManager.InitFailed)
                    {
                        Utils.WriteToEventLog("Service Stopping");
                    }
                    else
                    {
                        Utils.WriteToEventLog("Service Stopping\n\nWaiting for ongoing tasks to finish");
                    }

                    WindowsService.ServiceState.ServiceStopping = true;

                    // Wait for things to finish - up to our maximum
                    Stopwatch sw = new Stopwatch();
                    // "X" marks that no pass of the wait loop has run. If the loop never runs
                    // (maxDelaySeconds of 1 or less), it is still "X" and the stop counts as
                    // finished.
                    string activities = "X";

                    sw.Start();
                    // The loop keeps one check interval spare: with 30 seconds it stops waiting
                    // once 29000 ms have passed.
                    long elapsedMs = sw.ElapsedMilliseconds;

                    // Is it possible that it took too long to start up
                    // (perhaps by a wait for an exclusive user trying to logon)
                    // that we're in a situation where waiting for a file lock to become free?
                    // i.e. quitting now will trigger the system to re-launch the service which is bad
                    while (activities != string.Empty && elapsedMs < ((maxDelaySeconds * 1000) - checkInterval))
                    {
                        if (WindowsService.ServiceState.RunningInIDEDebugMode)
                        {
                            // DEBUG mode (in VisualStudio) - keep the debug session going while we wait
                            WindowsService.ServiceState.KeepGoing = true;
                        }
                        else
                        {
                            // Asks for the time used so far, plus one check and a 500 ms margin.
                            // At elapsedMs 0 that is 1500 ms.
                            RequestAdditionalTime(((int)elapsedMs) + checkInterval + 500);
                        }

                        Thread.Sleep(checkInterval);
                        activities = string.Empty;
                        elapsedMs = sw.ElapsedMilliseconds;
                    }

                    if (WindowsService.ServiceState.RunningInIDEDebugMode)
                    {
                        // Lets the debug loop in Program end.
                        WindowsService.ServiceState.KeepGoing = false;
                    }

                    if (activities != string.Empty && activities != "X")
                    {
                        Utils.WriteToEventLogWarning("Service Stopped while the folowing activities were ongoing:\n\n" + activities);
                    }
                    else
                    {
                        // Everything finished properly
                        allFinished = true;
                    }

                    WindowsService.ServiceState.Stop();

                    if (allFinished)
                    {
                        Utils.WriteToEventLog("Service Stopped");
                    }
                }

                catch (Exception ex)
                {
                    Utils.WriteToEventLog(Utils.FormatException(ex, $"While in {processName}"));
                }
            }
        }

        public bool CanStop()
        {
            return true;
        }

        /// <summary>
        /// Override the dispose so we can do any tidying up
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set load properties
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoLog = false;
            this.CanShutdown = true;
            this.ServiceName = "Pegasus Opera Service";
        }
    }
}
