// Stand-in for Microsoft.Reporting.WinForms.LocalReport (not served here): loads the embedded report definition
// (.rdlc), takes the data sources and parameters, and renders PDF as a plain listing (RdlcPdfRenderer).
// Only the members the reports call.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// The definition is read on first use from the assembly that last set ReportEmbeddedResource,
    /// and it is cached until that name is set again. SetParameters checks names against it, and
    /// Render hands it, the data sources and the parameters to RdlcPdfRenderer. Unlike the real
    /// viewer, only a parameter's first value is kept and deviceInfo is ignored, so the page size
    /// comes only from the definition.
    /// </summary>
    public sealed class LocalReport
    {
        private string _reportEmbeddedResource;
        private Assembly _resourceAssembly;
        private XDocument _definition;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// As with the real viewer, the resource is looked up in the assembly that sets this name.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return _reportEmbeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _resourceAssembly = Assembly.GetCallingAssembly();
                _reportEmbeddedResource = value;
                _definition = null;
            }
        }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            var declared = RdlcPdfRenderer.ParameterNames(GetDefinition());
            foreach (ReportParameter parameter in parameters)
            {
                if (!declared.Contains(parameter.Name, StringComparer.OrdinalIgnoreCase))
                {
                    throw new LocalProcessingException($"An attempt was made to set a report parameter '{parameter.Name}' that is not defined in this report.");
                }
                _parameters[parameter.Name] = parameter.Values.Count > 0 ? parameter.Values[0] : null;
            }
        }

        public ReportPageSettings GetDefaultPageSettings()
        {
            return RdlcPdfRenderer.PageSettings(GetDefinition());
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException($"The report renderer stand-in writes PDF only, not '{format}'.");
            }

            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return new RdlcPdfRenderer(GetDefinition(), DataSources, _parameters).Render();
        }

        /// <summary>
        /// The real viewer renders page images (EMF) for printing; this stand-in has no image renderer.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            throw new NotSupportedException($"The report renderer stand-in writes PDF only, not '{format}'.");
        }

        private XDocument GetDefinition()
        {
            if (_definition == null)
            {
                Stream stream = string.IsNullOrEmpty(_reportEmbeddedResource) ? null : _resourceAssembly.GetManifestResourceStream(_reportEmbeddedResource);
                if (stream == null)
                {
                    throw new LocalProcessingException($"The report definition for report '{_reportEmbeddedResource}' has not been specified.");
                }
                using (stream)
                {
                    _definition = XDocument.Load(stream);
                }
            }
            return _definition;
        }
    }
}
