/*
 * Converts HTML to PDF with GemBox.Document, either from a byte array or from a source file to a
 * target file. Both paths set the component licence, load the HTML, and let FixFormatting apply
 * page settings read from an HTML comment header. They then set the document author and save as
 * PDF. FixFormatting finds the header through ExtractHeader, parses its comma-separated key=value
 * tokens and calls FixTabs to lay out tab stops and turn a placeholder text into real tabs.
 * Success reports status "P", and any exception is caught and reported as status "F" with its
 * message.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GemBox.Document;

namespace Pegasus.Opera3SE.Transformation
{
    public class Transform_HTML_PDF : ITransform
    {
        public bool Transform(byte[] source, out byte[] target, out string status, out string statusText)
        {
            bool result = false;
            target = null;
            statusText = null;
            try
            {
                ComponentInfo.SetLicense(Cryptography.Decrypt("<encrypted GemBox licence key>", "GemBox"));
                // The UTF-8 text is used only to find the header; the document itself is loaded
                // from the raw bytes.
                var htmlSource = Encoding.UTF8.GetString(source);
                var document = DocumentModel.Load(new MemoryStream(source), LoadOptions.HtmlDefault);
                FixFormatting(document, htmlSource);
                document.DocumentProperties.BuiltIn.Add(BuiltInDocumentProperty.Author, "Pegasus Opera SE");
                PdfSaveOptions op1 = SaveOptions.PdfDefault;
                using (MemoryStream ms = new MemoryStream())
                {
                    document.Save(ms, op1);
                    // Copies the saved PDF out of the memory stream from its start.
                    target = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(target, 0, (int)ms.Length);
                }
                status = "P";
                result = true;
            }
            catch (Exception exception)
            {
                status = "F";
                statusText = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// File variant: the header is read from the file text, while GemBox loads the file itself.
        /// </summary>
        public bool Transform(string sourceFile, string targetFile, out string status, out string statusText)
        {
            bool result = false;
            statusText = null;
            try
            {
                ComponentInfo.SetLicense(Cryptography.Decrypt("<encrypted GemBox licence key>", "GemBox"));
                var htmlSource = File.ReadAllText(sourceFile);
                var document = DocumentModel.Load(sourceFile, LoadOptions.HtmlDefault);
                FixFormatting(document, htmlSource);
                document.DocumentProperties.BuiltIn.Add(BuiltInDocumentProperty.Author, "Pegasus Opera SE");
                PdfSaveOptions op1 = SaveOptions.PdfDefault;
                document.Save(targetFile, op1);
                status = "P";
                result = true;
            }
            catch (Exception exception)
            {
                status = "F";
                statusText = exception.Message;
            }
            return result;
        }

        private void FixFormatting(DocumentModel gemDoc, string html)
        {
            // The header is empty when no element starts with the papersize comment, in which case
            // only the paragraph spacing rule at the end applies.
            var header = ExtractHeader(html);
            if (header != String.Empty)
            {
                double tabSpacing = 0;
                // "[TAB]" is the default placeholder only when the header has no TabChar entry.
                // Otherwise tab replacement waits for a TabChar= token.
                string tabChar = header.Contains("TabChar") ? String.Empty : "[TAB]";
                header = header.Replace("<!--", String.Empty).Replace("-->", String.Empty).Trim();
                // Tokens are compared exactly as split. For example,
                // "papersize=A4,orientation=landscape" sets both values, but a token only matches
                // if it has no surrounding spaces.
                var tokens = header.Split(new char[] { ',' });
                foreach (var token in tokens)
                {
                    if (token == "papersize=A4")
                    {
                        // Page settings go to the first section only.
                        gemDoc.Sections[0].PageSetup.PaperType = PaperType.A4;
                    }
                    if (token == "papersize=A3")
                    {
                        gemDoc.Sections[0].PageSetup.PaperType = PaperType.A3;
                    }
                    if (token == "orientation=landscape")
                    {
                        gemDoc.Sections[0].PageSetup.Orientation = Orientation.Landscape;
                    }
                    if (token == "orientation=portrait")
                    {
                        gemDoc.Sections[0].PageSetup.Orientation = Orientation.Portrait;
                    }
                    if (token.StartsWith("LMargin="))
                    {
                        // The value is divided by 20, so LMargin=1440 sets a left margin of 72.
                        gemDoc.Sections[0].PageSetup.PageMargins.Left = double.Parse(token.Split(new char[] { '=' })[1]) / 20;
                    }
                    if (token.StartsWith("RMargin="))
                    {
                        gemDoc.Sections[0].PageSetup.PageMargins.Right = double.Parse(token.Split(new char[] { '=' })[1]) / 20;
                    }
                    if (token.StartsWith("TMargin="))
                    {
                        gemDoc.Sections[0].PageSetup.PageMargins.Top = double.Parse(token.Split(new char[] { '=' })[1]) / 20;
                    }
                    if (token.StartsWith("BMargin="))
                    {
                        gemDoc.Sections[0].PageSetup.PageMargins.Bottom = double.Parse(token.Split(new char[] { '=' })[1]) / 20;
                    }
                    // FixTabs runs as soon as both a positive spacing and a placeholder are known.
                    // With TabSize and TabChar in either order, it runs after the later of the
                    // two, and again for any further Tab token.
                    if (token.StartsWith("Tab"))
                    {
                        if (token.StartsWith("TabSize="))
                        {
                            tabSpacing = double.Parse(token.Split(new char[] { '=' })[1]);
                        }
                        if (token.StartsWith("TabChar="))
                        {
                            tabChar = token.Split(new char[] { '=' })[1];
                        }
                        if ((tabSpacing > 0) && (tabChar != String.Empty))
                        {
                            FixTabs(gemDoc, tabSpacing, tabChar);
                        }
                    }
                    if (token.StartsWith("font-size="))
                    {
                        // Font size and family apply to the document's default character format.
                        gemDoc.DefaultCharacterFormat.Size = double.Parse(token.Split(new char[] { '=' })[1]);
                    }
                    if (token.StartsWith("font-family="))
                    {
                        gemDoc.DefaultCharacterFormat.FontName = token.Split(new char[] { '=' })[1];
                    }

                }
            }
            // eliminate spaces between similarly styled paragraphs
            gemDoc.DefaultParagraphFormat.NoSpaceBetweenParagraphsOfSameStyle = true;
        }

        /// <summary>
        /// Replaces all default tab stops with left stops every tabSpacing across the first
        /// section's page width. A width of 595 and spacing of 100 give stops at 100, 200, 300, 400
        /// and 500.
        /// </summary>
        private void FixTabs(DocumentModel gemDoc, double tabSpacing, string tabToken)
        {
            // clear existing tab stops
            gemDoc.DefaultParagraphFormat.Tabs.Clear();
            // calculate and add tabstops across the page width
            double pos;
            for (pos = tabSpacing; pos < gemDoc.Sections[0].PageSetup.PageWidth; pos += tabSpacing)
            {
                gemDoc.DefaultParagraphFormat.Tabs.Add(new TabStop(pos, TabStopAlignment.Left));
            }
            // replace any/all tokens
            bool loop = true;
            // Replaces one occurrence per pass until the search finds none, so every placeholder
            // becomes a tab character.
            while (loop)
            {
                loop = false;
                var tokenContentRange = gemDoc.Content.Find(tabToken).FirstOrDefault();
                if (tokenContentRange != null)
                {
                    // render tabs using TAB characters
                    tokenContentRange.LoadText("\t");
                    loop = true;
                }
            }
        }

        /// <summary>
        /// Parses the HTML with the MSHTML document object. Returns the innerHTML of the first
        /// element, in doc.all order, that starts with "&lt;!-- papersize", cut just after its
        /// first "--&gt;", or empty when none matches.
        /// </summary>
        private string ExtractHeader(String html)
        {
            var doc = (mshtml.IHTMLDocument2)new mshtml.HTMLDocument();
            doc.write(html);
            foreach (mshtml.IHTMLElement elem in doc.all)
            {
                if (elem.innerHTML?.StartsWith("<!-- papersize") ?? false)
                {
                    return elem.innerHTML.Substring(0, elem.innerHTML.IndexOf("-->") + 3);
                }
            }
            return string.Empty;
        }

    }
}
