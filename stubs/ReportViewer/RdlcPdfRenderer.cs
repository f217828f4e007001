// Part of the Microsoft.Reporting.WinForms stand-in (not served here): renders a report definition (.rdlc) as a plain
// PDF through PDFsharp: the page header and loose body text boxes as heading lines, then each table (Tablix) with its
// static rows once and its field rows once per data row. Expressions: Fields!X.Value, Parameters!X.Value, quoted
// text, joined with '&'; anything else is written as it stands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// One renderer is built per LocalReport.Render call. All writing goes through WriteLine, which
    /// shares the current page's graphics and _y and starts a new page, sized afresh from the
    /// definition, when the next line would pass 36 points above the bottom. Unlike the real
    /// viewer, margins are a fixed 36 points and page footers are not drawn.
    /// </summary>
    internal sealed class RdlcPdfRenderer
    {
        private const double LineHeight = 11;

        private readonly XDocument _definition;
        private readonly IEnumerable<ReportDataSource> _dataSources;
        private readonly IDictionary<string, string> _parameters;
        private PdfDocument _document;
        private XGraphics _graphics;
        private XFont _font;
        private double _y;

        internal RdlcPdfRenderer(XDocument definition, IEnumerable<ReportDataSource> dataSources, IDictionary<string, string> parameters)
        {
            _definition = definition;
            _dataSources = dataSources;
            _parameters = parameters;
        }

        internal static List<string> ParameterNames(XDocument definition)
        {
            return Elements(definition.Root, "ReportParameter").Select(p => (string)p.Attribute("Name")).ToList();
        }

        internal static ReportPageSettings PageSettings(XDocument definition)
        {
            double width = Size(definition, "PageWidth", 8.27), height = Size(definition, "PageHeight", 11.69);
            var paper = new PaperSize("Report", (int)(Math.Min(width, height) * 100), (int)(Math.Max(width, height) * 100));
            var margins = new Margins((int)(Size(definition, "LeftMargin", 0.4) * 100), (int)(Size(definition, "RightMargin", 0.4) * 100),
                                      (int)(Size(definition, "TopMargin", 0.4) * 100), (int)(Size(definition, "BottomMargin", 0.4) * 100));
            return new ReportPageSettings(paper, margins, width > height);
        }

        internal byte[] Render()
        {
            StandInFontResolver.Register();
            _font = new XFont("Report", 8);
            _document = new PdfDocument();
            NewPage();

            XElement header = Elements(_definition.Root, "PageHeader").FirstOrDefault();
            foreach (XElement textbox in header == null ? Enumerable.Empty<XElement>() : Elements(header, "Textbox"))
            {
                WriteLine(new[] { Evaluate(TextOf(textbox), null) });
            }

            foreach (XElement body in Elements(_definition.Root, "Body"))
            {
                // Loose text boxes are written before all tables, one per line, whatever their
                // positions in the definition.
                foreach (XElement textbox in Elements(body, "Textbox").Where(t => !t.Ancestors().Any(a => a.Name.LocalName == "Tablix")))
                {
                    WriteLine(new[] { Evaluate(TextOf(textbox), null) });
                }
                foreach (XElement tablix in Elements(body, "Tablix"))
                {
                    WriteTable(tablix);
                }
            }

            _graphics.Dispose();
            using (var stream = new MemoryStream())
            {
                _document.Save(stream, false);
                return stream.ToArray();
            }
        }

        private void WriteTable(XElement tablix)
        {
            string dataSetName = (string)Elements(tablix, "DataSetName").FirstOrDefault();
            // A data set with no matching source falls back to the first source or to no rows,
            // whereas the real viewer fails when a data source instance is missing.
            ReportDataSource source = _dataSources.FirstOrDefault(d => d.Name == dataSetName) ?? _dataSources.FirstOrDefault();
            List<object> rows = (source?.Value as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();

            _y += LineHeight / 2;
            foreach (XElement tablixRow in Elements(tablix, "TablixRow"))
            {
                List<string> cells = Elements(tablixRow, "TablixCell").Select(c => Elements(c, "Textbox").FirstOrDefault()).Select(t => t == null ? string.Empty : TextOf(t)).ToList();
                // A row that names Fields! anywhere is repeated for every data row. A totals row
                // such as =Sum(Fields!Amount.Value) therefore prints its expression text once per
                // row instead of one total.
                if (cells.Any(c => c.Contains("Fields!")))
                {
                    foreach (object row in rows)
                    {
                        WriteLine(cells.Select(c => Evaluate(c, row)).ToList());
                    }
                }
                else
                {
                    WriteLine(cells.Select(c => Evaluate(c, null)).ToList());
                }
            }
        }

        private void WriteLine(IList<string> cells)
        {
            if (_y + LineHeight > _document.Pages[_document.PageCount - 1].Height.Point - 36)
            {
                _graphics.Dispose();
                NewPage();
            }

            // Every column gets an equal share of the page width less 72 points, ignoring the
            // column widths in the definition. Text that is too wide is cut a character at a time
            // rather than wrapped.
            double width = (_document.Pages[_document.PageCount - 1].Width.Point - 72) / Math.Max(cells.Count, 1);
            for (int i = 0; i < cells.Count; i++)
            {
                string text = cells[i] ?? string.Empty;
                while (text.Length > 0 && _graphics.MeasureString(text, _font).Width > width - 4)
                {
                    text = text.Substring(0, text.Length - 1);
                }
                _graphics.DrawString(text, _font, XBrushes.Black, new XRect(36 + i * width, _y, width, LineHeight), XStringFormats.TopLeft);
            }
            _y += LineHeight;
        }

        private void NewPage()
        {
            ReportPageSettings settings = PageSettings(_definition);
            PdfPage page = _document.AddPage();
            page.Width = XUnit.FromInch((settings.IsLandscape ? settings.PaperSize.Height : settings.PaperSize.Width) / 100.0);
            page.Height = XUnit.FromInch((settings.IsLandscape ? settings.PaperSize.Width : settings.PaperSize.Height) / 100.0);
            _graphics = XGraphics.FromPdfPage(page);
            _y = 36;
        }

        private string Evaluate(string expression, object row)
        {
            if (!expression.StartsWith("="))
            {
                return expression;
            }

            var result = new StringBuilder();
            foreach (string term in SplitTerms(expression.Substring(1)))
            {
                string t = term.Trim();
                if (t.StartsWith("\"") && t.EndsWith("\"") && t.Length >= 2)
                {
                    result.Append(t.Substring(1, t.Length - 2).Replace("\"\"", "\""));
                }
                else if (t.StartsWith("Fields!") && t.EndsWith(".Value"))
                {
                    result.Append(Format(row == null ? null : TypeDescriptor.GetProperties(row)[t.Substring(7, t.Length - 13)]?.GetValue(row)));
                }
                else if (t.StartsWith("Parameters!") && t.EndsWith(".Value"))
                {
                    _parameters.TryGetValue(t.Substring(11, t.Length - 17), out string value);
                    result.Append(value);
                }
                else
                {
                    result.Append(t);
                }
            }
            return result.ToString();
        }

        private static IEnumerable<string> SplitTerms(string expression)
        {
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < expression.Length; i++)
            {
                if (expression[i] == '"')
                {
                    quoted = !quoted;
                }
                else if (expression[i] == '&' && !quoted)
                {
                    yield return expression.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return expression.Substring(start);
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case null: return string.Empty;
                case DateTime date: return date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                case decimal number: return number.ToString("0.00", CultureInfo.InvariantCulture);
                case double number: return number.ToString("0.00", CultureInfo.InvariantCulture);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private static string TextOf(XElement textbox)
        {
            return string.Concat(Elements(textbox, "TextRun").Select(r => (string)Elements(r, "Value").FirstOrDefault()));
        }

        private static IEnumerable<XElement> Elements(XElement parent, string localName)
        {
            return parent.Descendants().Where(e => e.Name.LocalName == localName);
        }

        /// <summary>
        /// A size such as "21cm", "8.27in" or "297mm", in inches.
        /// </summary>
        private static double Size(XDocument definition, string name, double fallback)
        {
            string text = ((string)Elements(definition.Root, name).FirstOrDefault())?.Trim();
            if (string.IsNullOrEmpty(text) || text.Length < 3 || !double.TryParse(text.Substring(0, text.Length - 2), NumberStyles.Float, CultureInfo.InvariantCulture, out double size))
            {
                return fallback;
            }
            switch (text.Substring(text.Length - 2))
            {
                case "cm": return size / 2.54;
                case "mm": return size / 25.4;
                case "pt": return size / 72;
                default: return size;
            }
        }

        /// <summary>
        /// PDFsharp needs a font file outside Windows: every face is served from one TrueType font of this machine.
        /// </summary>
        private sealed class StandInFontResolver : IFontResolver
        {
            private static readonly object Lock = new object();
            private static byte[] _font;

            internal static void Register()
            {
                lock (Lock)
                {
                    if (GlobalFontSettings.FontResolver == null)
                    {
                        GlobalFontSettings.FontResolver = new StandInFontResolver();
                    }
                }
            }

            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                return new FontResolverInfo("StandInFace");
            }

            public byte[] GetFont(string faceName)
            {
                if (_font == null)
                {
                    var folders = new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts" };
                    var files = folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f))
                        .SelectMany(f => Directory.EnumerateFiles(f, "*.ttf", SearchOption.AllDirectories)).ToList();
                    string file = files.FirstOrDefault(f => Path.GetFileName(f).Equals("DejaVuSans.ttf", StringComparison.OrdinalIgnoreCase))
                        ?? files.FirstOrDefault(f => Path.GetFileName(f).Equals("arial.ttf", StringComparison.OrdinalIgnoreCase))
                        ?? files.FirstOrDefault();
                    if (file == null)
                    {
                        throw new FileNotFoundException("No TrueType font found for the report renderer stand-in.");
                    }
                    _font = File.ReadAllBytes(file);
                }
                return _font;
            }
        }
    }
}
