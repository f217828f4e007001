/*
 * Reads the scaling factor Windows applies to a given screen. It finds the monitor that holds a
 * point just inside the screen's top-left corner, then asks Shcore for that monitor's percentage
 * scale and turns it into a ratio. Any failure gives 1.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Pegasus.OperaClientDLL
{
    /// <summary>
    /// Gets the system display scaling (% zoom) value that application is running under
    /// </summary>
    public static class AFHExtensions
    {
        [DllImport("User32.dll")]
        private static extern IntPtr MonitorFromPoint([In] System.Drawing.Point pt, [In] uint dwFlags);

        [DllImport("Shcore.dll")]
        private static extern IntPtr GetScaleFactorForMonitor([In] IntPtr hmonitor, out uint factor);

        public static double GetFactor(this Screen screen)
        {
            try
            {
                // The HRESULT from GetScaleFactorForMonitor is discarded, so scaleFactor is read
                // even when the call reports failure.
                _ = GetScaleFactorForMonitor(MonitorFromPoint(new Point(screen.Bounds.Left + 1, screen.Bounds.Top + 1), 2), out uint scaleFactor);
                // The API reports a percentage, so 150 becomes 1.5.
                return scaleFactor * 0.01;
            }
            catch
            {
                // Also covers a missing DLL or entry point, which raises an exception at call
                // time.
                return 1;
            }
        }
    }
}
