// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (not served here): a plain control holding its LocalReport.
// It shows nothing on screen; the reports use it to render their output files.
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        public LocalReport LocalReport { get; } = new LocalReport();

        /// <summary>
        /// The real viewer renders the report on screen; this stand-in has no screen output.
        /// </summary>
        public void RefreshReport()
        {
        }
    }
}
