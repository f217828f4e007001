/*
 * Builds a server information report as one HTML page and returns it as a string. The constructor
 * stores a ServerInfoFullReport, and TransformText then reads it in a fixed order: machine
 * summary, databases, licence details, saved printers and recent session logs. Each dynamic value
 * goes through HtmlText, which turns it into a culture-aware string and HTML-encodes it, while
 * literal markup is written as is. SystemCodeForDisplay rewrites stored system codes only for
 * display in the databases table. ServerInfoReport must be set, through the constructor or the
 * property, before TransformText is called, because every section reads it without a null check.
 */
using System;

namespace Pegasus.Opera3SE.InternalCommands
{
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class ServerInfoReportTemplate : ServerInfoReportTemplateBase
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            // Writes the document head, whose stylesheet also defines the Warn, Audit, Trace,
            // Debug, Info, Error and Fatal classes that the session log table later applies to
            // each log entry by its level name.
            this.Write("<!DOCTYPE html>\r\n\r\n<html lang=\"en\" xmlns=\"http://www.w3.org/1999/xhtml\">\r\n<head>\r\n    <meta c" +
                    "harset=\"utf-8\" />\r\n    <title>Opera 3 SQL SE Server Information Results</title>\r" +
                    "\n    <style>\r\n\t\thtml {\r\n            font-size: 16px;\r\n        }\r\n        table {" +
                    "\r\n            width: 100%;\r\n            border: solid;\r\n\t\t\tmargin: 0 0 20px;\r\n        " +
                    "}\r\n        tr {\r\n            border: solid;\r\n        }\r\n        th {\r\n            " +
                    "font-size: 20px;\r\n            text-align: left;\r\n            color: white;\r\n            " +
                    "padding-top: 5px;\r\n            padding-bottom: 5px;\r\n            padding-left: 5px;\r\n" +
                    "            background: #339933;\r\n        }        \r\n        td {\r\n            fon" +
                    "t-weight: bold;\r\n            padding-top: 5px;\r\n            padding-bottom: 5px" +
                    ";\r\n            padding-left: 5px;\r\n        }\r\n\t\th1 {\r\n\t\t\ttext-decoration: unde" +
                    "rline;\r\n\t\t}\r\n        h2 {\r\n            color: cornflowerblue;\r\n        }\r\n     " +
                    "   td a {\r\n            color: white;\r\n        }\r\n\t\t.summary-text {\r\n            " +
                    "color: white;\r\n            background: #339933;\r\n        }\r\n\t\t.Warn\r\n\t\t{\r\n\t\t" +
                    "\tbackground: Yellow;\r\n\t\t}\t\t\r\n\t\t.Audit\r\n\t\t{\r\n\t\t\tbackground: LightSkyBlue;\r" +
                    "\n\t\t}\r\n\t\t.Trace\r\n\t\t{\t\t\r\n\t\t\tbackground: LightGray;\r\n\t\t}\r\n\t\t.Debug\r\n\t\t{" +
                    "\t\t\r\n\t\t\tbackground: LightGreen;\r\n\t\t}\r\n\t\t.Info\r\n\t\t{\t\t\r\n\t\t\tbackground: B" +
                    "lue;\r\n\t\t\tcolor: White;\r\n\t\t}\r\n\t\t.Error\r\n\t\t{\t\t\r\n\t\t\tbackground: Red;\r\n\t\t\tco" +
                    "lor: White;\r\n\t\t}\r\n\t\t.Fatal\r\n\t\t{\t\t\r\n\t\t\tbackground: Black;\r\n\t\t\tcolor: White" +
                    ";\r\n\t\t}\t\t\r\n    </style>\r\n</head>\r\n<body>\r\n    <h1>Opera 3 SQL Server Edition - Se" +
                    "rver information results</h1>\r\n\t<p>This report was created on ");
            
            #line 81 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // ReportCreateDateTime is formatted by the culture-aware helper inside HtmlText, so
            // the date text depends on that helper rather than on a format string here.
            this.Write(this.HtmlText(ServerInfoReport.ReportCreateDateTime));
            
            #line default
            #line hidden
            // The summary table is a fixed run of label and value rows; each value cell is left
            // open here and closed by the next Write, so any row added must keep this
            // open-then-close pairing.
            this.Write(".</p>\r\n\r\n\t<h2>Server information summary</h2>\r\n\t\r\n    <table>\r\n        <tr class=\"su" +
                    "mmary-text\">\r\n            <td>Machine</td>\r\n            <td>");
            
            #line 88 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // MachineDetails is dereferenced with no null check, so a report without machine
            // details throws here and produces no HTML at all.
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.MachineName));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>\r\n        <tr class=\"summary-text\">\r\n            <td>Windows editi" +
                    "on</td>\r\n            <td>");
            
            #line 92 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.OsVersion));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>\r\n        <tr class=\"summary-text\">\r\n            <td>Microsoft .Net" +
                    " version</td>\r\n            <td>");
            
            #line 96 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.MSDotNetVersion));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>\r\n        <tr class=\"summary-text\">\r\n            <td>Opera SE v" +
                    "ersion</td>\r\n            <td>");
            
            #line 100 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.InstalledProductVersion));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>\r\n\t\t<tr class=\"summary-text\">\r\n            <td>Processor name" +
                    "</td>\r\n            <td>");
            
            #line 104 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.ProcessorName));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>\r\n\t\t<tr class=\"summary-text\">\r\n            <td>Processor count" +
                    "</td>\r\n            <td>");
            
            #line 108 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // TotalProcessors and TotalMemory are written as whatever their string form is, with
            // no units or formatting added here.
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.TotalProcessors));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>\r\n        <tr class=\"summary-text\">\r\n            <td>Total Memo" +
                    "ry</td>\r\n            <td>");
            
            #line 112 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.TotalMemory));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>      \r\n\t\t<tr class=\"summary-text\">\r\n            <td>Data folder</t" +
                    "d>\r\n            <td>");
            
            #line 116 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // The fixed data and common folder paths come first, then the default data and common
            // folder paths, each taken from its own MachineDetails property.
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.FixedDataFolderPath));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>     \r\n\t\t<tr class=\"summary-text\">\r\n            <td>Common fold" +
                    "er</td>\r\n            <td>");
            
            #line 120 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.FixedCommonFolderPath));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>     \t\t\r\n\t\t<tr class=\"summary-text\">\r\n            <td>Default d" +
                    "ata folder</td>\r\n            <td>");
            
            #line 124 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.DataFolderPath));
            
            #line default
            #line hidden
            this.Write("</td>\r\n        </tr>     \r\n\t\t<tr class=\"summary-text\">\r\n            <td>Default com" +
                    "mon folder</td>\r\n            <td>");
            
            #line 128 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.MachineDetails.CommonFolderPath));
            
            #line default
            #line hidden
            // The databases table header is always written, so an empty database list still yields
            // a table with headings and no rows.
            this.Write("</td>\r\n        </tr>\r\n    </table>\r\n\t\r\n\t<h2>Databases</h2>\r\n\t\r\n     <table>\r" +
                    "\n        <thead>\r\n            <tr>                \r\n                <th>SQL data" +
                    "base name</th>\r\n\t\t\t\t<th>SQL server name</th>\r\n\t\t\t\t<th>SQL server version name" +
                    " - edition</th>\t\t\t\t\r\n\t\t\t\t<th>Company</th>\r\n\t\t\t\t<th>System</th>\r\n\t\t\t\t<th>Sta" +
                    "te</th>\r\n            </tr>\r\n        </thead>\r\n");
            
            #line 145 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"

    // Emits one table row per database, in list order, each with six cells that match the six
    // header columns just written.
    foreach (var databaseInfo in ServerInfoReport.DatabaseInfoResults.DatabaseInfoList)
    {

            
            #line default
            #line hidden
            // Each row opens with the database name and server name cells taken straight from the
            // entry.
            this.Write("\t\t<tr>\t\t\t\r\n\t\t\t<td>");
            
            #line 149 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(databaseInfo.SQLDatabaseName));
            
            #line default
            #line hidden
            this.Write("</td>\r\n\t\t\t<td>");
            
            #line 150 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(databaseInfo.SQLServerName));
            
            #line default
            #line hidden
            this.Write("</td>\t\t\t\r\n\t\t\t<td>");
            
            #line 151 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // Version name and edition share a single cell, joined by a plain hyphen, for example
            // "Version-Edition".
            this.Write(this.HtmlText(databaseInfo.SQLServerVersionName));
            
            #line default
            #line hidden
            this.Write("-");
            
            #line 151 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(databaseInfo.SQLServerEdition));
            
            #line default
            #line hidden
            this.Write("</td>\t\t\t\r\n\t\t\t<td>\r\n\t\t\t");
            
            #line 153 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // The company text is written only when CompanyName is non-empty; otherwise the cell
            // stays empty, and CompanyCode is not shown on its own.
            if (!String.IsNullOrEmpty(@databaseInfo.CompanyName)) { 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t");
            
            #line 155 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(databaseInfo.CompanyName));
            
            #line default
            #line hidden
            // The code follows the name in brackets with no space between them, for example "Sales
            // Ltd(01)".
            this.Write("(");
            
            #line 155 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(databaseInfo.CompanyCode));
            
            #line default
            #line hidden
            this.Write(")\r\n\t\t\t");
            
            #line 156 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
             } 
            
            #line default
            #line hidden
            this.Write("\t\t\t</td>\t\t\t\r\n\t\t\t<td>\r\n\t\t\t");
            
            #line 160 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // The system text is written only when SystemName is non-empty; the closing tag of the
            // cell is part of the text written inside this branch.
            if (!String.IsNullOrEmpty(@databaseInfo.SystemName)) { 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t");
            
            #line 162 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(databaseInfo.SystemName));
            
            #line default
            #line hidden
            this.Write(" - (");
            
            #line 162 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // The stored system code is passed through SystemCodeForDisplay before encoding, so a
            // stored "05" is shown as "Name - (5)".
            this.Write(this.HtmlText(SystemCodeForDisplay(databaseInfo.SystemCode)));
            
            #line default
            #line hidden
            this.Write(")</td>\r\n\t\t\t");
            
            #line 163 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
             } 
            
            #line default
            #line hidden
            this.Write("\t\t\t\r\n\t\t\t<td>");
            
            #line 165 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // DatabaseState is written as its string form, which closes the row; the loop then
            // moves on to the next database.
            this.Write(this.HtmlText(databaseInfo.DatabaseState));
            
            #line default
            #line hidden
            this.Write("</td>\r\n\t\t</tr>\r\n");
            
            #line 167 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"

    }

            
            #line default
            #line hidden
            // Licence details come from ActivationDetails, which is dereferenced with no null
            // check, and each value goes on its own line under a bold label.
            this.Write("\r\n    </table>\r\n\r\n\t<h2>Licence details</h2>\r\n\t<p>\r\n\t\t<b>LicenceNumber</b> : ");
            
            #line 174 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.ActivationDetails.LicenceNumber));
            
            #line default
            #line hidden
            this.Write("<br/> \r\n\t\t<b>Version</b> : ");
            
            #line 175 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.ActivationDetails.Version));
            
            #line default
            #line hidden
            this.Write("<br/>\r\n\t\t<b>Active Modules</b> : ");
            
            #line 176 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // ModuleList and FeatureList are written through HtmlText as single values, so how a
            // list is joined depends on its string form.
            this.Write(this.HtmlText(ServerInfoReport.ActivationDetails.ModuleList));
            
            #line default
            #line hidden
            this.Write("<br/>\r\n\t\t<b>Active Features</b> : ");
            
            #line 177 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(ServerInfoReport.ActivationDetails.FeatureList));
            
            #line default
            #line hidden
            this.Write("<br/>\r\n\t</p>\r\n\t");
            
            #line 180 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
 // The saved printers heading and table appear only when there is at least one printer; with zero
 // printers the section is left out completely.
 if (ServerInfoReport.PrinterResults.ServerInfoFullReportPrinters.Count > 0){
            
            #line default
            #line hidden
            this.Write("\t\r\n\t<h2>Saved printers</h2>\r\n\t<table>\r\n        <thead>\r\n            <tr>                \r\n" +
                    "                <th>Printer name</th>\r\n\t\t\t\t<th>Printer alias</th>\r\n           " +
                    " </tr>\r\n        </thead>\r\n\r\n\t\t");
            
            #line 190 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"

		// Writes one row per saved printer, holding its name and alias in list order.
		foreach (var printer in ServerInfoReport.PrinterResults.ServerInfoFullReportPrinters)
		{

            
            #line default
            #line hidden
            this.Write("\t\t<tr>\t\t\t\r\n\t\t\t<td>");
            
            #line 194 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(printer.PrinterName));
            
            #line default
            #line hidden
            this.Write("</td>\r\n\t\t\t<td>");
            
            #line 195 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(printer.PrinterAlias));
            
            #line default
            #line hidden
            this.Write("</td>\t\t\t\r\n\t\t</tr>\r\n");
            
            #line 197 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"

		}

            
            #line default
            #line hidden
            this.Write("\r\n    </table>\r\n\t");
            
            #line 201 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
 }
            
            #line default
            #line hidden
            // Writes a legend table with one row per log level, using the same class names as the
            // stylesheet, so a reader can match the row colours in the session log table below.
            this.Write("\t<h2>Recent session logs</h2>\r\n\t\r\n\t<table>\r\n\t\t<tr>Color Map</td></tr>\r\n\t\t<tr" +
                    "><td class=\"Audit\">Audit</td></tr>\r\n\t\t<tr><td class=\"Trace\">Trace</td></tr>\t\t\r\n" +
                    "\t\t<tr><td class=\"Debug\">Debug</td></tr>\r\n\t\t<tr><td class=\"Info\">Info</td></tr>" +
                    "\t\t\r\n\t\t<tr><td class=\"Warn\">Warn</td></tr>\r\n\t\t<tr><td class=\"Error\">Error</td></" +
                    "tr>\r\n\t\t<tr><td class=\"Fatal\">Fatal</td></tr>\r\n\t</table>\r\n\r\n<table>\r\n\t\t\r\n\t  ");
            
            #line 217 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
 // sessionId holds the SId of the previous log entry; starting it at String.Empty means an entry
 // whose SId is empty gets no header and leaves sessionNo at zero.
 var sessionId = String.Empty;
		// sessionNo counts session headers as they are written, starting at 1 for the first
		// non-empty SId.
		int sessionNo = 0;
	
	// Entries are read in the order the collection gives them, and the grouping below only works
	// if entries of one session are next to each other.
	foreach (var serverInfoFullReportSession in ServerInfoReport.SessionResults.ServerInfoFullReportSessions)
    {
		// A new header is written whenever the SId differs from the previous entry's SId. For
		// example, SIds A, A, B, A give the headers "1 - A", "2 - B" and "3 - A", so a session
		// that comes back later is numbered again.
		if (sessionId != serverInfoFullReportSession.SId)
		{
			sessionId = serverInfoFullReportSession.SId;
			// The counter is bumped before the header is written, so headers are numbered from 1.
			sessionNo = sessionNo + 1;
		
            
            #line default
            #line hidden
            this.Write("\t\t\t\t<th colspan=\"2\">\r\n\t\t\t\t\t");
            
            #line 227 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // sessionNo is an int and is written through ToStringWithCulture without HTML
            // encoding, since a number holds no markup characters.
            this.Write(this.ToStringHelper.ToStringWithCulture(sessionNo));
            
            #line default
            #line hidden
            this.Write(" - ");
            
            #line 227 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // The session id is encoded, because it comes from log data and could hold characters
            // such as < or &.
            this.Write(this.HtmlText(serverInfoFullReportSession.SId));
            
            #line default
            #line hidden
            this.Write("\r\n\t\t\t\t</th>\r\n\r\n\t\t\t");
            
            #line 230 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t\t\r\n\t\t\t\t\r\n\t\t\t\t\t<tr>\t\t\t\t\t\t\r\n\t\t\t\t\t\t<td>");
            
            #line 233 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(serverInfoFullReportSession.DateTime));
            
            #line default
            #line hidden
            // Each log entry becomes one row with its timestamp in the first cell.
            this.Write("</td>\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t<td class=\"");
            
            #line 234 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // The level is used as the CSS class of the second cell, so levels named like the
            // stylesheet classes (for example Warn or Error) get their colour, and any other level
            // gets no background.
            this.Write(this.HtmlText(serverInfoFullReportSession.Level));
            
            #line default
            #line hidden
            this.Write("\">\r\n\t\t\t\t\t\t\tLevel: ");
            
            #line 235 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // The same level is also shown as visible text inside the coloured cell.
            this.Write(this.HtmlText(serverInfoFullReportSession.Level));
            
            #line default
            #line hidden
            this.Write("<br/>\r\n\t\t\t\t\t\t\t");
            
            #line 236 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            this.Write(this.HtmlText(serverInfoFullReportSession.MessageText));
            
            #line default
            #line hidden
            this.Write("<br/>\r\n\t\t\t\t\t\t\t");
            
            #line 237 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
            // ExceptionDetails is written after the message even when it is empty, which leaves
            // only a trailing line break before it.
            this.Write(this.HtmlText(serverInfoFullReportSession.ExceptionDetails));
            
            #line default
            #line hidden
            this.Write("\r\n\t\t\t\t\t\t</td>\t\t\t\t\t\t\r\n\t\t\t\t\t</tr>\r\n\r\n\t\t\t");
            
            #line 240 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"
 } 
            
            #line default
            #line hidden
            // Closes the session table and the document; this is the last Write before the
            // buffered text is returned.
            this.Write("\t</table>\t\t\r\n\t    \r\n</body>\r\n</html>\r\n");
            // Every Write call above appends to GenerationEnvironment, so its full text is the
            // finished HTML page.
            return this.GenerationEnvironment.ToString();
        }
        
        #line 268 "C:\_work_programs\checkouts\Opera3\Opera3\Application\OperaService\Templates\、Common\Reports\Full report\ServerInfoReportTemplate.tt"

        /// <summary>
        /// Maps a stored system code to the digit shown in reports. Two-digit codes "00" to "09",
        /// the code "S" and " 0" become a single digit, and every other code is returned unchanged,
        /// for example "12" stays "12".
        /// </summary>
        public static String SystemCodeForDisplay( string systemCode )
        {
            // A null systemCode matches no case and drops to default, so null is returned as is.
            switch( systemCode )
            {
                // These are wrong but they are stored in the database as systemcode S or 00
                // We use this function to show correct value to user in reports.
                case "S":
                    // "S", "00" and " 0" all map to the same display value "0".
                    return "0";
                case "00":
                    return "0";
                case "01":
                    return "1";
                case "02":
                    return "2";
                case "03":
                    return "3";
                case "04":
                    return "4";
                case "05":
                    return "5";
                case "06":
                    return "6";
                case "07":
                    return "7";
                case "08":
                    return "8";
                case "09":
                    return "9";
                // A code stored as a space followed by 0 is matched exactly; other space-padded
                // forms such as " 1" are not listed and fall through to default.
                case " 0":
                    return "0";
                // Codes not in the list, including longer codes and an empty string, are shown
                // exactly as stored.
                default:
                    return systemCode;
            }
        }

        /// <summary>
        /// Every dynamic value in the report goes through here, so changing the encoding here
        /// changes every field in the page.
        /// </summary>
        private string HtmlText( object value )
        {
            // The value is first turned into a string by the culture-aware helper, then
            // HTML-encoded, so "<b>" is written as "&lt;b&gt;" and "&" as "&amp;"; this also keeps
            // a log level used as a class attribute from ending the attribute early.
            return System.Net.WebUtility.HtmlEncode( this.ToStringHelper.ToStringWithCulture( value ) );
        }

        #region ServerInfoReport
        /// <summary>
        /// TransformText reads this without a null check, and a null report or a null nested
        /// section causes a NullReferenceException partway through.
        /// </summary>
        public ServerInfoFullReport ServerInfoReport { get; set; }
        /// <summary>
        /// The report data has to be supplied up front, since TransformText takes no arguments and
        /// reads only this property.
        /// </summary>
        public ServerInfoReportTemplate( ServerInfoFullReport serverInfoReport )
        {
            // Stores the reference as given, so later changes to the report object show up in any
            // later call to TransformText.
            ServerInfoReport = serverInfoReport;
        }
        #endregion
        #line default
        #line hidden
        
    }
}
