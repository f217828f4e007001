using Pegasus.Opera3SE.Reports.CoreReport;

namespace Pegasus.Opera3SE.Reports.StockTransferServerReport.ReportViewers
{
    /// <summary>
    /// The stock transfer report's viewer: its designs are embedded in this assembly under ReportDesigns.
    /// </summary>
    public class ReportViewer : CoreReportViewer
    {
        /// <summary>
        /// Pass "X" to load "...StockTransferServerReport.ReportDesigns.X.rdlc" from this assembly.
        /// </summary>
        public override void SetDesignName(string designName)
        {
            this.ViewerControl.LocalReport.ReportEmbeddedResource = "Pegasus.Opera3SE.Reports.StockTransferServerReport.ReportDesigns." + designName + ".rdlc";
        }
    }
}
