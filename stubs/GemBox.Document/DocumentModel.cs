// Stand-in for the GemBox.Document members the server's HTML-to-PDF transform calls (only those).
// An HTML document is read into plain paragraphs of text (HtmlAgilityPack) and written out as a PDF
// (PDFsharp): page size, orientation, margins, default font and tab stops are honoured; other
// styling is not. The licence call only keeps the key it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using HtmlAgilityPack;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace GemBox.Document
{
    /// <summary>
    /// Load turns the HTML into one list of paragraph strings, and Content, Find and LoadText edit
    /// that same list in place. Save then lays the list out on pages sized by the first section,
    /// wrapping on spaces and jumping to tab stops. Unlike GemBox, the document keeps no runs or
    /// formatting of its own, so a replacement is a plain string splice.
    /// </summary>
    public static class ComponentInfo
    {
        internal static string LicenseKey;

        public static void SetLicense(string serialKey) { LicenseKey = serialKey; }
    }

    public enum PaperType { A4, A3, Letter }

    public enum Orientation { Portrait, Landscape }

    public enum TabStopAlignment { Left, Center, Right }

    public enum BuiltInDocumentProperty { Author, Title }

    public class LoadOptions
    {
        public static LoadOptions HtmlDefault => new LoadOptions();
    }

    public class SaveOptions
    {
        public static PdfSaveOptions PdfDefault => new PdfSaveOptions();
    }

    public class PdfSaveOptions : SaveOptions { }

    public class PageMargins
    {
        public double Left { get; set; } = 72;
        public double Right { get; set; } = 72;
        public double Top { get; set; } = 72;
        public double Bottom { get; set; } = 72;
    }

    public class PageSetup
    {
        public PaperType PaperType { get; set; } = PaperType.A4;
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public PageMargins PageMargins { get; } = new PageMargins();

        private double ShortSide => PaperType == PaperType.A3 ? 841.89 : PaperType == PaperType.Letter ? 612 : 595.28;
        private double LongSide => PaperType == PaperType.A3 ? 1190.55 : PaperType == PaperType.Letter ? 792 : 841.89;

        /// <summary>Width of the page in points.</summary>
        public double PageWidth => Orientation == Orientation.Portrait ? ShortSide : LongSide;
        public double PageHeight => Orientation == Orientation.Portrait ? LongSide : ShortSide;
    }

    public class Section
    {
        public PageSetup PageSetup { get; } = new PageSetup();
    }

    public class CharacterFormat
    {
        public double Size { get; set; } = 11;
        public string FontName { get; set; } = "Arial";
    }

    public class TabStop
    {
        public TabStop(double position, TabStopAlignment alignment) { Position = position; Alignment = alignment; }

        public double Position { get; }
        public TabStopAlignment Alignment { get; }
    }

    public class ParagraphFormat
    {
        public bool NoSpaceBetweenParagraphsOfSameStyle { get; set; }
        public List<TabStop> Tabs { get; } = new List<TabStop>();
    }

    public class DocumentProperties
    {
        public Dictionary<BuiltInDocumentProperty, string> BuiltIn { get; } = new Dictionary<BuiltInDocumentProperty, string>();
    }

    /// <summary>A found stretch of text; LoadText replaces it.</summary>
    public class ContentRange
    {
        private readonly List<string> _paragraphs;
        private readonly int _index;
        private readonly int _start;
        private readonly int _length;

        internal ContentRange(List<string> paragraphs, int index, int start, int length)
        {
            _paragraphs = paragraphs; _index = index; _start = start; _length = length;
        }

        public ContentRange LoadText(string text)
        {
            string p = _paragraphs[_index];
            _paragraphs[_index] = p.Substring(0, _start) + text + p.Substring(_start + _length);
            return new ContentRange(_paragraphs, _index, _start, text.Length);
        }
    }

    public class Content
    {
        private readonly List<string> _paragraphs;

        internal Content(List<string> paragraphs) { _paragraphs = paragraphs; }

        public IEnumerable<ContentRange> Find(string text)
        {
            for (int i = 0; i < _paragraphs.Count; i++)
            {
                // Only the first match in each paragraph is found, whereas GemBox's Find yields
                // every occurrence.
                int at = _paragraphs[i].IndexOf(text, StringComparison.Ordinal);
                if (at >= 0)
                {
                    yield return new ContentRange(_paragraphs, i, at, text.Length);
                }
            }
        }
    }

    public class DocumentModel
    {
        private static readonly HashSet<string> BlockTags = new HashSet<string> { "p", "div", "br", "tr", "li", "h1", "h2", "h3", "h4", "h5", "h6", "table", "pre", "hr" };
        private readonly List<string> _paragraphs = new List<string>();

        public List<Section> Sections { get; } = new List<Section> { new Section() };
        public CharacterFormat DefaultCharacterFormat { get; } = new CharacterFormat();
        public ParagraphFormat DefaultParagraphFormat { get; } = new ParagraphFormat();
        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public Content Content => new Content(_paragraphs);

        /// <summary>
        /// The options are ignored and the file is always read as HTML; GemBox reads the format the
        /// options name.
        /// </summary>
        public static DocumentModel Load(string path, LoadOptions options) => LoadHtml(File.ReadAllText(path));

        public static DocumentModel Load(Stream stream, LoadOptions options)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return LoadHtml(reader.ReadToEnd());
            }
        }

        private static DocumentModel LoadHtml(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            var model = new DocumentModel();
            var current = new StringBuilder();
            model.Walk(doc.DocumentNode, current);
            model.EndParagraph(current);
            return model;
        }

        private void Walk(HtmlNode node, StringBuilder current)
        {
            foreach (var child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Text)
                {
                    current.Append(WebUtility.HtmlDecode(child.InnerText).Replace("\r", "").Replace("\n", " "));
                }
                else if (child.NodeType == HtmlNodeType.Element && child.Name != "script" && child.Name != "style" && child.Name != "head")
                {
                    bool block = BlockTags.Contains(child.Name);
                    if (block) EndParagraph(current);
                    Walk(child, current);
                    if (block || child.Name == "td") current.Append(child.Name == "td" ? " " : "");
                    if (block) EndParagraph(current);
                }
            }
        }

        private void EndParagraph(StringBuilder current)
        {
            if (current.Length > 0)
            {
                _paragraphs.Add(current.ToString());
                current.Clear();
            }
        }

        /// <summary>
        /// The options are ignored and PDF is always written, whereas GemBox saves in the format
        /// the options name.
        /// </summary>
        public void Save(string path, SaveOptions options)
        {
            using (var file = File.Create(path))
            {
                Save(file, options);
            }
        }

        public void Save(Stream stream, SaveOptions options)
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            }

            // Every page uses the first section's page setup, whereas GemBox lays out each section
            // with its own.
            var setup = Sections[0].PageSetup;
            var pdf = new PdfDocument();
            if (DocumentProperties.BuiltIn.TryGetValue(BuiltInDocumentProperty.Author, out var author)) pdf.Info.Author = author;
            var font = new XFont(DefaultCharacterFormat.FontName, DefaultCharacterFormat.Size);
            double lineHeight = DefaultCharacterFormat.Size * 1.2;
            double gap = DefaultParagraphFormat.NoSpaceBetweenParagraphsOfSameStyle ? 0 : lineHeight / 2;
            double left = setup.PageMargins.Left, right = setup.PageWidth - setup.PageMargins.Right;

            XGraphics gfx = null;
            double y = 0;
            void NewPage()
            {
                gfx?.Dispose();
                var page = pdf.AddPage();
                page.Width = XUnit.FromPoint(setup.PageWidth);
                page.Height = XUnit.FromPoint(setup.PageHeight);
                gfx = XGraphics.FromPdfPage(page);
                y = setup.PageMargins.Top;
            }
            NewPage();

            foreach (var paragraph in _paragraphs)
            {
                double x = left;
                foreach (var piece in paragraph.Split('\t').Select((text, i) => new { text, i }))
                {
                    if (piece.i > 0)
                    {
                        // Move to the next tab stop after the current position.
                        var stop = DefaultParagraphFormat.Tabs.FirstOrDefault(t => left + t.Position > x + 0.01);
                        x = stop != null ? left + stop.Position : x + gfx.MeasureString(" ", font).Width * 4;
                    }
                    foreach (var word in piece.text.Split(' '))
                    {
                        string w = word + " ";
                        double width = gfx.MeasureString(w, font).Width;
                        if (x + width > right && x > left)
                        {
                            x = left;
                            y += lineHeight;
                        }
                        if (y + lineHeight > setup.PageHeight - setup.PageMargins.Bottom) NewPage();
                        gfx.DrawString(w, font, XBrushes.Black, new XRect(x, y, width, lineHeight), XStringFormats.TopLeft);
                        x += width;
                    }
                }
                y += lineHeight + gap;
            }

            gfx.Dispose();
            pdf.Save(stream, false);
        }
    }
}
