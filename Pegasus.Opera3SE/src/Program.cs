using System;
using Pegasus.Opera3SE.WindowsService;
using System.ServiceProcess;
using System.Reflection;
using System.Configuration.Install;
using System.Collections;
using System.Threading;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// One argument installs or removes the service. No arguments runs it under the Service Control
    /// Manager, or in-process when run under the IDE debugger.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point for the service
        /// </summary>
        public static void Main(string[] args)
        {
            // Install listeners that manage the proper loading of our bespoke assemblies
            Utilities.AssemblyResolving.Init();

            if (args.Length == 1)
            {
                ServiceState.Mode = " ";

                // Lower-cased so that -R and -Register work too. With a single argument, at most
                // one of register and unregister is true.
                string arg = args[0].ToLower();

                bool register = (arg == "-r" || arg == "-register");
                bool unregister = (arg == "-u" || arg == "-unregister");

                if (register)
                {
                    Utils.WriteToEventLog("Registering service");
                    Console.Out.WriteLine("Registering service");

                    Install(false, args);
                }

                if (unregister)
                {
                    Utils.WriteToEventLog("Unregistering service");
                    Console.Out.WriteLine("Unregistering service");

                    Install(true, args);
                }

                if (!register && !unregister)
                {
                    Console.Out.WriteLine("You must use -r to register the service, or -u to unregister the service");
                }
            }
            else
            {
                // Are we trying to run interactively (i.e. VS debug?)
                if (ServiceState.RunningInIDEDebugMode)
                {
                    // Running interactively (in debug)
                    ServiceState.StartDebug(args);

                    // Non-Service version requires explicit check of Start success
                    if (ServiceState.InitPassed)
                    {
                        // Keep going until QUIT received
                        while (!ServiceState.ServiceStopping)
                        {
                            Thread.Sleep(1000);

                            // OnStop - avoid errors by doing the final stop and exit from this thread
                            if (ServiceState.DevModeStop)
                            {
                                // The stop runs on this thread once DevModeStop is set. The loop
                                // then ends because Finish sets ServiceStopping.
                                ServiceState.OnStopDebug();
                            }
                        }

                        // Quit whether the service stopped in bursts - use the keepgoing flags in the VS session
                        while (ServiceState.KeepGoing)
                        {
                            // Holds the process open while KeepGoing is set, until Finish clears
                            // it.
                            Thread.Sleep(500);
                        }
                    }
                }
                else
                {
                    // Expecting to run as a service
                    ServiceState.Start(args);
                }
            }
        }

        internal static void ServiceStop()
        {
            ServiceState.Stop();
        }

        /// <summary>
        /// Use the Windows assembly helper to Install/Uninstall the service as required
        /// </summary>
        /// <param name="undo"></param>
        /// <param name="args"></param>
        private static void Install(bool undo, string[] args)
        {
            try
            {
                // AssemblyInstaller runs the installers marked RunInstaller(true) in this
                // assembly, which register the service.
                using (AssemblyInstaller inst = new AssemblyInstaller(typeof(Program).Assembly, args))
                {
                    IDictionary state = new Hashtable();
                    inst.UseNewContext = true;
                    try
                    {
                        if (undo)
                        {
                            inst.Uninstall(state);
                        }
                        else
                        {
                            inst.Install(state);
                            // Commit runs only after Install succeeds. state carries what Install
                            // recorded.
                            inst.Commit(state);
                        }
                    }
                    catch
                    {
                        try
                        {
                            // Rollback uses the same state to undo a partial install. Its own
                            // errors are dropped so that the original exception is rethrown.
                            inst.Rollback(state);
                        }
                        catch { }
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is printed, and the process exits normally.
                Console.Error.WriteLine(e.Message);
            }
        }
    }
}
