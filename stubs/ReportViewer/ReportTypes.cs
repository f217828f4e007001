// Stand-in for the small Microsoft.Reporting.WinForms types the reports use (not served here): data sources,
// parameters, warnings, page settings and the stream callback of the image renderer.
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public sealed class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }

        public System.Collections.Specialized.StringCollection Values { get; } = new System.Collections.Specialized.StringCollection();
    }

    public sealed class Warning
    {
        public string Code { get; set; }

        public string Message { get; set; }
    }

    public sealed class ReportPageSettings
    {
        internal ReportPageSettings(PaperSize paperSize, Margins margins, bool isLandscape)
        {
            PaperSize = paperSize;
            Margins = margins;
            IsLandscape = isLandscape;
        }

        public PaperSize PaperSize { get; }

        public Margins Margins { get; }

        public bool IsLandscape { get; }
    }

    public class LocalProcessingException : System.InvalidOperationException
    {
        public LocalProcessingException(string message) : base(message) { }
    }
}
