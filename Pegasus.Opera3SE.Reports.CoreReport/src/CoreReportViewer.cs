namespace Pegasus.Opera3SE.Reports.CoreReport
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.IO;

    public class CoreReportViewer : Form
    {
        private System.ComponentModel.IContainer components;

        public ReportViewer ViewerControl;

        /// <summary>
        /// Called when the form is created
        /// </summary>
        public CoreReportViewer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when this form has loaded for the first time
        /// </summary>
        /// <param name="sender">The object that raised this event</param>
        /// <param name="e">The event arguments</param>
        private void CoreReportViewer_Load(object sender, System.EventArgs e)
        {
            // This renders the report for on-screen display, so the design, data sources and
            // parameters must already be set.
            this.ViewerControl.RefreshReport();
        }

        /// <summary>
        /// Sets the name of the design to use when displaying this report
        /// </summary>
        /// <param name="designName">The name of the report design to use (the complete file name)</param>
        public virtual void SetDesignName(string designName)
        {
            // The design is loaded from a resource embedded under this fixed prefix, and ".rdlc"
            // is added here. So pass "X" to load "...ReportDesigns.X.rdlc".
            this.ViewerControl.LocalReport.ReportEmbeddedResource = "Pegasus.Opera3SE.Reports.SalesToNominalTransferServerReport.ReportDesigns." + designName + ".rdlc";
        }

        /// <summary>
        /// Sets the named of the data to use when populating this report
        /// </summary>
        /// <typeparam name="T">The type of data to be added</typeparam>
        /// <param name="items">The data to use</param>
        public virtual void SetDataSource<T>(List<T> items)
        {
            BindingSource dataSetSource = new BindingSource(new Container());
            dataSetSource.DataSource = items;
            ReportDataSource dataSet = new ReportDataSource();
            // This name must match the dataset name used in the report design. Each call adds
            // another data source and does not replace one added earlier.
            dataSet.Name = "DataSet1";
            dataSet.Value = dataSetSource;
            this.ViewerControl.LocalReport.DataSources.Add(dataSet);
        }

        /// <summary>
        /// Sets the value of a parameter of this report
        /// </summary>
        /// <param name="name">The name of the parameter</param>
        /// <param name="value">The value of the parameter</param>
        public virtual void SetReportParameter(string name, string value)
        {
            ReportParameter reportParameter = new ReportParameter(name, value);
            // Each call sets one parameter; call it once per parameter the design declares.
            this.ViewerControl.LocalReport.SetParameters(reportParameter);
        }

        private CoreReportFeedback FeedbackManager { get; set; }

        /// <summary>
        /// Initialises the feedback manager within this form
        /// </summary>
        /// <param name="feedbackManager">The feedback manager object of the relevant user interface</param>
        internal virtual void SetFeedbackManager(CoreReportFeedback feedbackManager)
        {
            this.FeedbackManager = feedbackManager;
        }

        #region Export methods

        /// <summary>
        /// Exports the report to the specified output
        /// </summary>
        /// <param name="destinationDetails">The details of the exported report file</param>
        /// <param name="userName">The user making this request</param>
        /// <param name="result">The current status</param>
        /// <returns>The new status</returns>
        public ServerReportPublishResult ExportToFile(CoreReportDestination destinationDetails, string userName, ServerReportPublishResult result)
        {
            Warning[] warnings;
            string[] streamids;
            string mimeType = null;
            string encoding;
            string extension;
            string deviceInfo = null;

            // Generate output
            if (destinationDetails.OutputType == ReportDestinationTypes.PDF)
            {
                // Only PDF gets device info; every other format is rendered with the renderer's
                // defaults (null).
                deviceInfo = "<DeviceInfo><HumanReadablePDF>True</HumanReadablePDF></DeviceInfo>";
            }

            // Render the report
            this.FeedbackManager.GiveProcessStartFeedback("Rendering report output", 1);
            // The report is rendered even when the incoming result has already failed. In that
            // case nothing is written, and OutputFile is left unset.
            byte[] reportContent = this.ViewerControl.LocalReport.Render(GetRenderingFormatName(destinationDetails.OutputType), deviceInfo, out mimeType, out encoding, out extension, out streamids, out warnings);
            this.FeedbackManager.GiveProcessEndFeedback();

            // Decide on the file's extension and save all the requested copies of this file
            string savedFilename = destinationDetails.File.Filename;

            // With a unique name requested, the Filename given is ignored and the file goes into
            // the per-user temporary folder instead.
            if (destinationDetails.File.GenerateUniqueFilename)
            {
                savedFilename = this.GetUniqueFilename(destinationDetails, userName);
            }

            // An existing file is kept and the new output goes to the next free numbered name.
            if (destinationDetails.File.BehaviourIfFileExists == FileExistsBehaviourTypes.RenameNew)
            {
                savedFilename = this.GetRenamedFilename(savedFilename);
            }

            // Check against file-existence behaviour
            if (result.Success)
            {
                // Only CancelReport stops the request here. For any behaviour other than
                // AppendToFile, an existing file is overwritten by FileMode.Create below.
                if (File.Exists(savedFilename))
                {
                    if (destinationDetails.File.BehaviourIfFileExists == FileExistsBehaviourTypes.CancelReport)
                    {
                        result.ExceptionMessage = "Cannot create output. File '" + savedFilename + "' already exists.";
                        result.Success = false;
                    }
                }
            }

            // Appending is refused for every format other than PDF, even when the target file does
            // not yet exist.
            if (result.Success)
            {
                if (destinationDetails.File.BehaviourIfFileExists == FileExistsBehaviourTypes.AppendToFile &&
                    destinationDetails.OutputType != ReportDestinationTypes.PDF)
                {
                    result.ExceptionMessage = "Appending report content is not supported for any output types other than PDF.";
                    result.Success = false;
                }
            }

            if (result.Success)
            {
                if (File.Exists(savedFilename))
                {
                    // We have to delete or append the file
                    if (destinationDetails.File.BehaviourIfFileExists == FileExistsBehaviourTypes.AppendToFile)
                    {
                        // We want to append - we only support pdf for now:
                        if (destinationDetails.OutputType == ReportDestinationTypes.PDF)
                        {
                            this.FeedbackManager.GiveProcessStartFeedback("Merging PDF files", 1);
                            result = this.MergePdfReports(reportContent, savedFilename, result);
                            this.FeedbackManager.GiveProcessEndFeedback();
                        }
                    }
                    else
                    {
                        this.FeedbackManager.GiveProcessStartFeedback("Writing output to disk", 1);
                        using (FileStream stream = new FileStream(savedFilename, FileMode.Create))
                        {
                            stream.Write(reportContent, 0, reportContent.Length);
                        }
                        this.FeedbackManager.GiveProcessEndFeedback();
                    }
                }
                else
                {
                    // We are simply going to create a new file and not worry about file existence behaviour
                    this.FeedbackManager.GiveProcessStartFeedback("Writing output to disk", 1);
                    using (FileStream stream = new FileStream(savedFilename, FileMode.Create))
                    {
                        stream.Write(reportContent, 0, reportContent.Length);
                    }
                    this.FeedbackManager.GiveProcessEndFeedback();
                }
            }

            if (result.Success)
            {
                result.OutputFile = savedFilename;
            }

            return result;
        }

        /// <summary>
        /// Gets the name to be used as an identifier by the renderer for the specified output type
        /// </summary>
        /// <param name="destinationType">The output type required</param>
        /// <returns>The name to be used as an identifier by the renderer</returns>
        private string GetRenderingFormatName(ReportDestinationTypes destinationType)
        {
            switch (destinationType)
            {
                case ReportDestinationTypes.PDF:
                    return "PDF";
                case ReportDestinationTypes.Tiff:
                    // The IMAGE renderer produces TIFF when no OutputFormat is given.
                    return "IMAGE";
                case ReportDestinationTypes.Word:
                    return "WORDOPENXML";
                case ReportDestinationTypes.Excel:
                    return "EXCELOPENXML";
                // Unknown types fall back to PDF. Keep this in step with the default in
                // GetFormatExtension so the content and the extension agree.
                default:
                    return "PDF";
            }
        }

        /// <summary>
        /// Gets the default filename extension to be used with the specified output type
        /// </summary>
        /// <param name="destinationType">The output type required</param>
        /// <returns>The default filename extension to be used</returns>
        private string GetFormatExtension(ReportDestinationTypes destinationType)
        {
            switch (destinationType)
            {
                case ReportDestinationTypes.PDF:
                    return "pdf";
                case ReportDestinationTypes.Tiff:
                    return "tif";
                case ReportDestinationTypes.Word:
                    return "docx";
                case ReportDestinationTypes.Excel:
                    return "xlsx";
                default:
                    return "pdf";
            }
        }

        /// <summary>
        /// Gets a unique, temporary filename in the specified folder
        /// </summary>
        /// <param name="destinationDetails">The details of the exported report file</param>
        /// <param name="userName">The user making this request</param>
        /// <returns>The unique filename</returns>
        private string GetUniqueFilename(CoreReportDestination destinationDetails, string userName)
        {
            // First, ensure that the per-user sub-folder within the temporary folder exists
            string requesterFolder = Path.Combine(destinationDetails.File.TemporaryReportsFolder, userName);
            // The folder is created on first use for each user name.
            if (!Directory.Exists(requesterFolder))
            {
                Directory.CreateDirectory(requesterFolder);
            }

            // Find a unique filename
            string filename = Path.Combine(requesterFolder, "Report" + this.GetFilenameFromGuid() + "." + this.GetFormatExtension(destinationDetails.OutputType));
            while (File.Exists(filename))
            {
                filename = Path.Combine(requesterFolder, "Report" + this.GetFilenameFromGuid() + "." + this.GetFormatExtension(destinationDetails.OutputType));
            }

            return filename;
        }

        /// <summary>
        /// Gets the filename itself when no such file exists, else the first free "name_n.ext" beside it
        /// </summary>
        /// <param name="filename">The filename asked for</param>
        /// <returns>A filename that does not yet exist</returns>
        private string GetRenamedFilename(string filename)
        {
            string renamed = filename;
            for (int copy = 1; File.Exists(renamed); copy++)
            {
                renamed = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + "_" + copy + Path.GetExtension(filename));
            }

            return renamed;
        }

        /// <summary>
        /// Gets a GUID with all hyphens removed, so that it can be used as a valid filename component
        /// </summary>
        /// <returns>The GUID adapted for use as a filename component</returns>
        private string GetFilenameFromGuid()
        {
            // The default GUID text has 36 characters, four of them hyphens, which leaves 32.
            return Guid.NewGuid().ToString().Replace("-", string.Empty).ToUpper();
        }

        /// <summary>
        /// Merges the content of the specified PDF file with a report's pages
        /// </summary>
        /// <param name="inputPdfContent">The content of the PDF to be merged</param>
        /// <param name="outputFilename">The full filename of the file to add onto the end - this is also the resulting file</param>
        /// <param name="result">The current status</param>
        /// <returns>The new status</returns>
        private ServerReportPublishResult MergePdfReports(byte[] inputPdfContent, string outputFilename, ServerReportPublishResult result)
        {
            if (result.Success)
            {
                // Pages can only be added from a document opened in Import mode. The report's
                // pages go after the pages already in the file, and the merged result overwrites
                // that file.
                PdfDocument inputDocument = PdfReader.Open(new MemoryStream(inputPdfContent), PdfDocumentOpenMode.Import);
                PdfDocument outputDocument = PdfReader.Open(outputFilename, PdfDocumentOpenMode.Modify);
                for (int iPage = 0; iPage < inputDocument.PageCount; iPage++)
                {
                    outputDocument.AddPage(inputDocument.Pages[iPage]);
                }

                // Force save
                outputDocument.Save(outputFilename);
                outputDocument.Close();
            }

            return result;
        }

        #endregion Export methods

        #region Print methods

        private int CurrentPrintPageIndex { get; set; }

        private IList<Stream> PrintStreams { get; set; }

        /// <summary>
        /// Prints the report using the specified parameters
        /// </summary>
        /// <param name="destinationDetails">The details of the printed report file</param>
        /// <param name="result">The current status</param>
        /// <returns>The new status</returns>
        public ServerReportPublishResult Print(CoreReportDestination destinationDetails, ServerReportPublishResult result)
        {
            // Export report to a metafile stream for each page
            this.ExportReportToEmf();

            // Make sure there's something to print
            if (this.PrintStreams == null || this.PrintStreams.Count == 0)
            {
                result.ExceptionMessage = "Cannot print the report since there are no streams to print";
                result.Success = false;
            }

            // Create a PrintDocument object to use to process this request
            PrintDocument documentToPrint = new PrintDocument();

            // Set the printer options onto the PrintDocument
            if (result.Success)
            {
                result = this.SetPrinterSettings(documentToPrint, destinationDetails, result);
            }

            // Now, print
            if (result.Success)
            {
                // The step count is the number of rendered pages, which matches the ongoing
                // feedback sent from PrintPage.
                this.FeedbackManager.GiveProcessStartFeedback("Printing report", this.PrintStreams.Count);
                documentToPrint.PrintPage += new PrintPageEventHandler(this.PrintPage);
                // The index must be zero before Print starts, since PrintPage reads the stream at
                // this index for every page.
                this.CurrentPrintPageIndex = 0;
                documentToPrint.Print();
                this.FeedbackManager.GiveProcessEndFeedback();
            }

            return result;
        }

        /// <summary>
        /// Creates and returns a stream to be used for printing a page
        /// </summary>
        /// <param name="name">The name of the stream to be created</param>
        /// <param name="fileNameExtension">The filename extension of the stream to be created</param>
        /// <param name="encoding">The encoding of the stream to be created</param>
        /// <param name="mimeType">The MIME type of the stream to be created</param>
        /// <param name="willSeek">True if the stream must be capable of seeking</param>
        /// <returns>A stream to be used for printing a page</returns>
        private Stream CreatePrintStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            // The parameters are unused, but the signature must match the callback the renderer
            // calls once for each page. Every page goes into a new in-memory stream.
            Stream stream = new MemoryStream();
            this.PrintStreams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Exports the current report into an extended metafile (EMF), which is a platform and device-independent metafile format for vector data
        /// See https://msdn.microsoft.com/en-us/library/aa925487.aspx for more information
        /// </summary>
        private void ExportReportToEmf()
        {
            double totalPageHeight;
            double totalPageWidth;

            if (this.ViewerControl.LocalReport.GetDefaultPageSettings().IsLandscape)
            {
                totalPageHeight = this.ViewerControl.LocalReport.GetDefaultPageSettings().PaperSize.Height / 100.0;
                totalPageWidth = this.ViewerControl.LocalReport.GetDefaultPageSettings().PaperSize.Width / 100.0;
            }
            else
            {
                totalPageHeight = this.ViewerControl.LocalReport.GetDefaultPageSettings().PaperSize.Width / 100.0;
                totalPageWidth = this.ViewerControl.LocalReport.GetDefaultPageSettings().PaperSize.Height / 100.0;
            }

            string deviceInfo = "<DeviceInfo><OutputFormat>EMF</OutputFormat>" +
                string.Format("<PageWidth>{0}in</PageWidth>", totalPageHeight) +
                string.Format("<PageHeight>{0}in</PageHeight>", totalPageWidth) +
                string.Format("<MarginTop>{0}in</MarginTop>", this.ViewerControl.LocalReport.GetDefaultPageSettings().Margins.Top / 100.0) +
                string.Format("<MarginLeft>{0}in</MarginLeft>", this.ViewerControl.LocalReport.GetDefaultPageSettings().Margins.Left / 100.0) +
                string.Format("<MarginRight>{0}in</MarginRight>", this.ViewerControl.LocalReport.GetDefaultPageSettings().Margins.Right / 100.0) +
                string.Format("<MarginBottom>{0}in</MarginBottom>", this.ViewerControl.LocalReport.GetDefaultPageSettings().Margins.Bottom / 100.0) +
                "</DeviceInfo>";

            // The list must exist before Render runs, because CreatePrintStream adds one stream to
            // it for each rendered page.
            this.PrintStreams = new List<Stream>();
            this.FeedbackManager.GiveProcessStartFeedback("Rendering report output", 1);
            Warning[] warnings;
            this.ViewerControl.LocalReport.Render("Image", deviceInfo, this.CreatePrintStream, out warnings);
            this.FeedbackManager.GiveProcessEndFeedback();

            // Reset the position of each generated page's stream ready for printing
            foreach (Stream thisStream in this.PrintStreams)
            {
                // Rendering leaves each stream positioned at its end, and the Metafile in
                // PrintPage reads from the current position, so each stream is rewound first.
                thisStream.Position = 0;
            }
        }

        /// <summary>
        /// Called when a page should be printed by the page
        /// </summary>
        /// <param name="sender">The object raising this event</param>
        /// <param name="eventArgs">The event arguments</param>
        private void PrintPage(object sender, PrintPageEventArgs eventArgs)
        {
            // Draw the metafile onto the print page
            Metafile pageToPrint = new Metafile(this.PrintStreams[this.CurrentPrintPageIndex]);

            // Calculate the printed rectangle
            Rectangle adjustedRect = new Rectangle(
                eventArgs.PageBounds.Left - (int)eventArgs.PageSettings.HardMarginX,
                eventArgs.PageBounds.Top - (int)eventArgs.PageSettings.HardMarginY,
                eventArgs.PageBounds.Width,
                eventArgs.PageBounds.Height);

            // Draw a white background for the report
            eventArgs.Graphics.FillRectangle(Brushes.White, adjustedRect);

            // Draw the page
            eventArgs.Graphics.DrawImage(pageToPrint, adjustedRect);

            // The index advances once per printed page, and HasMorePages goes false after the last
            // stream, so the stream count decides the page count.
            this.CurrentPrintPageIndex++;
            this.FeedbackManager.GiveProcessOngoingFeedback(string.Format("Page {0}", this.CurrentPrintPageIndex), this.CurrentPrintPageIndex);
            eventArgs.HasMorePages = this.CurrentPrintPageIndex < this.PrintStreams.Count;
        }

        /// <summary>
        /// Sets the printer name on the PrintDocument object plus other printer settings such as paper sources
        /// </summary>
        /// <param name="documentToPrint">The object that should be updated with the printer settings</param>
        /// <param name="destinationDetails">The output definition that should be used</param>
        /// <param name="result">The current status</param>
        /// <returns>The new status</returns>
        private ServerReportPublishResult SetPrinterSettings(PrintDocument documentToPrint, CoreReportDestination destinationDetails, ServerReportPublishResult result)
        {
            // Page layout is copied from the report so that the printer's page matches the size
            // and margins the EMF pages were rendered with.
            documentToPrint.DefaultPageSettings.Landscape = this.ViewerControl.LocalReport.GetDefaultPageSettings().IsLandscape;
            documentToPrint.DefaultPageSettings.PaperSize = this.ViewerControl.LocalReport.GetDefaultPageSettings().PaperSize;
            documentToPrint.DefaultPageSettings.Margins = this.ViewerControl.LocalReport.GetDefaultPageSettings().Margins;
            // The printer name must be set before GetPaperSource runs, because the paper sources
            // are read from whichever printer is named at that point.
            documentToPrint.PrinterSettings.PrinterName = destinationDetails.Printer.PrinterName;
            documentToPrint.PrinterSettings.Copies = destinationDetails.Printer.Copies;

            // Determine which paper source the report should be printed in
            PaperSource source = this.GetPaperSource(documentToPrint.PrinterSettings, destinationDetails.Printer.PaperSource);

            if (source == null)
            {
                // An empty paper source name is not an error; the printer's default tray is kept.
                // A name that matches no tray fails the request.
                if (!string.IsNullOrEmpty(destinationDetails.Printer.PaperSource))
                {
                    result.ExceptionMessage = "Invalid paper source '" + destinationDetails.Printer.PaperSource + "'";
                    result.Success = false;
                }
            }
            else
            {
                documentToPrint.DefaultPageSettings.PaperSource = source;
            }

            // This is false when the named printer cannot be found.
            if (!documentToPrint.PrinterSettings.IsValid)
            {
                result.ExceptionMessage = "One or more printer properties are invalid";
                result.Success = false;
            }

            return result;
        }

        /// <summary>
        /// Gets the PaperSource object from the specified printer that matches the specified name
        /// </summary>
        /// <param name="printer">The printer whose paper sources should be searched</param>
        /// <param name="name">The name of the paper source to search for</param>
        /// <returns>The paper source if found, or null otherwise</returns>
        private PaperSource GetPaperSource(PrinterSettings printer, string name)
        {
            PaperSource foundPaperSource = null;
            // The match on SourceName is exact and case-sensitive, and the first match wins. When
            // the name is null or empty the loop never runs and null is returned.
            for (int iIndex = 0; iIndex < printer.PaperSources.Count && foundPaperSource == null && !string.IsNullOrEmpty(name); iIndex++)
            {
                if (printer.PaperSources[iIndex].SourceName == name)
                {
                    foundPaperSource = printer.PaperSources[iIndex];
                }
            }

            return foundPaperSource;
        }

        #endregion Print methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ViewerControl = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // ViewerControl
            // 
            this.ViewerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewerControl.Location = new System.Drawing.Point(0, 0);
            this.ViewerControl.Name = "ViewerControl";
            this.ViewerControl.Size = new System.Drawing.Size(816, 518);
            this.ViewerControl.TabIndex = 0;
            // 
            // CoreReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 518);
            this.Controls.Add(this.ViewerControl);
            this.Name = "CoreReportViewer";
            this.Text = "CoreReportViewer";
            this.Load += new System.EventHandler(this.CoreReportViewer_Load);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
