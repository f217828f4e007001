/*
 * Caches the names of installed printers and, for each printer, an XML fragment listing its paper
 * sources. The constructor starts Refresh on a background task, so the caches fill after
 * construction returns. Refresh rebuilds the name list and queries paper sources only for names
 * missing from the previous list. GetInfo answers with the plain names, all printers as XML, or a
 * single printer as XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;

namespace Pegasus.Opera3SE.Configuration
{
    class PrinterInfo
    {
        /// <summary>
        /// Holds a printer name and a ready-built &lt;PaperSources&gt; XML string for that printer.
        /// </summary>
        private struct Info
        {
            public string Name { get; set; }
            public string PaperSources { get; set; }

            /// <summary>
            /// Only Name is escaped by Utils.ToXML. PaperSources is inserted as is, because AddInfo
            /// already escaped each source name.
            /// </summary>
            public string AsXml()
            {
                return "<Printer>" + Opera3SE.Utils.ToXML(Name) + PaperSources + "</Printer>";
            }
        }

        /// <summary>
        /// Replaced as a whole by Refresh without a lock, so a reader sees either the old list or
        /// the new one. Entries in _printerInfoCache are only ever added and never removed.
        /// </summary>
        private List<string> _printerNamesCache = new List<string>();
        private List<Info> _printerInfoCache = new List<Info>();

        public PrinterInfo()
        {
            // Calls to GetInfo that arrive before this task finishes see empty or partial caches.
            Task.Run(() => Refresh());
        }

        internal void Refresh()
        {
            var nameList = new List<string>();
            var inPrinters = PrinterSettings.InstalledPrinters;
            for(int i = 0; i < inPrinters.Count; i++)
            {
                string printerName = inPrinters[i];
                nameList.Add(printerName);
                // Compares against the previous name list, so printers that are already known are
                // not queried again.
                if (!_printerNamesCache.Exists(c => c == printerName))
                {
                    AddInfo(printerName);
                }
            }

            _printerNamesCache = nameList;
        }

        private void AddInfo(string printerName)
        {
            // A separate PrinterSettings object is used for each printer so that PaperSources is
            // read for that printer.
            System.Drawing.Printing.PrinterSettings setts = new System.Drawing.Printing.PrinterSettings();
            setts.PrinterName = printerName;

            var info = new Info() { Name = printerName };

            var paperSources = setts.PaperSources;
            
            string sourceCodesXml = string.Empty;

            for (int i = 0; i < paperSources.Count; i++)
            {
                PaperSource s = paperSources[i];
                sourceCodesXml += "<Source>" + Opera3SE.Utils.ToXML(s.SourceName) + "</Source>";
            }
            sourceCodesXml = "<PaperSources>" + sourceCodesXml + "</PaperSources>";
            info.PaperSources = sourceCodesXml;

            lock (_printerInfoCache)
            {
                _printerInfoCache.Add(info);
            }
        }

        /// <summary>
        /// A null or empty filter returns the names one per line. "*" returns every cached printer
        /// inside &lt;Printers&gt;. Any other value returns the printer whose name matches exactly
        /// and case-sensitively, or an empty &lt;Printers&gt;&lt;/Printers&gt; when there is no
        /// match.
        /// </summary>
        internal string GetInfo(string filter)
        {
            string result = string.Empty;

            switch (filter)
            {
                case "":
                case null:
                    result = string.Join(Environment.NewLine, _printerNamesCache);
                    break;

                case "*":
                    string info;
                    lock (_printerInfoCache)
                    {
                        info = string.Join(string.Empty, _printerInfoCache.Select(p => p.AsXml()));
                    }
                    result = "<Printers>" + info + "</Printers>";
                    break;

                default:
                    string content = string.Empty;
                    lock (_printerInfoCache)
                    {
                        if(_printerInfoCache.Exists(p => p.Name == filter))
                        {
                            content = _printerInfoCache.First(p => p.Name == filter).AsXml();
                        }
                    }
                    result = "<Printers>" + content + "</Printers>";
                    break;
            }

            return result;
        }

    }
}
