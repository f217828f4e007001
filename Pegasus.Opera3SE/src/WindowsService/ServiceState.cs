/*
 * Holds process-wide static state shared by Program and OperaService: stop, init and debug-wait
 * flags, and the single OperaService instance. Start or StartDebug must run before Stop or
 * OnStopDebug, because those dereference _theService.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace Pegasus.Opera3SE.WindowsService
{
    internal static class ServiceState
    {
        internal static string Mode { get; set; }

        internal static bool DevModeStop { get; set; }
        internal static bool KeepGoing { get; set; }

        internal static bool ServiceStopping { get; set; }

        internal static bool InitPassed { get; set; }

        /// <summary>
        /// True only when the process is interactive and has a debugger attached, which a process
        /// started by the service control manager is not.
        /// </summary>
        internal static bool RunningInIDEDebugMode => Environment.UserInteractive && Debugger.IsAttached;

        private static OperaService _theService;

        internal static void OnStopDebug()
        {
            _theService.OnStopDebug();
        }

        internal static void Stop()
        {
            _theService.Stop();
        }

        internal static void Start(string[] args)
        {
            // Start the service
            _theService = new OperaService();

            // Blocks until the service stops.
            ServiceBase.Run(_theService);
        }

        internal static void StartDebug(string[] args)
        {
            Mode = " (IDE Debug)";

            // When debugging just start the service
            _theService = new OperaService();
            _theService.OnStartDebug(args);
        }
    }
}
