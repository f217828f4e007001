/*
 * Provides the shared framework for server-side reports. The generic CoreServerReport base
 * validates parameters, database contexts and destination, then obtains row data and report
 * parameters and hands them to a viewer. The viewer shows the report on screen, prints it or
 * exports it to a file. Publish runs these stages in a fixed order, each guarded by one Success
 * flag, so the first failure skips every later stage; StandaloneMode skips validation and uses
 * sample data and parameters instead. Progress flows through CoreReportFeedback, which mutates and
 * re-raises a single ProgressMessage and is also passed to the viewer. Typed values are carried to
 * the viewer as strings through CoreReportParameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Reports.CoreReport
{
    /// <summary>
    /// Delegate for receiving feedback from the report manager.
    /// </summary>
    public delegate void FeedbackDelegate(ProgressMessage feedback);

    /// <summary>
    /// Holds the database contexts a report reads from. CoreServerReport builds the concrete
    /// subtype with Activator.CreateInstance, so it needs a public parameterless constructor.
    /// Outside StandaloneMode, GetReportDataErrors requires both contexts to be non-null before any
    /// data is fetched.
    /// </summary>
    public abstract class CoreInputData
    {

        /// <summary>
        /// The report manager's system (shared) database context.
        /// </summary>
        public SystemDatabase SystemDatabaseContext { get; set; }

        /// <summary>
        /// The report manager's private (company) database context.
        /// </summary>
        public CompanyDatabase CompanyDatabaseContext { get; set; }
    }

    /// <summary>
    /// The base class properties that may be inherited by any report destination.
    /// </summary>
    public class CoreReportDestination
    {
        /// <summary>
        /// When unset this is ScreenPreview, the enum's zero value. Publish and
        /// GetReportDestinationErrors handle only ScreenPreview and Printer specially; every other
        /// value is treated as a file export.
        /// </summary>
        public ReportDestinationTypes OutputType { get; set; }

        /// <summary>
        /// File and Printer are created here and have private setters, so they are never null;
        /// callers configure them by setting their properties.
        /// </summary>
        public CoreReportFileProperties File { get; private set; } = new CoreReportFileProperties();

        public CoreReportPrinterProperties Printer { get; private set; } = new CoreReportPrinterProperties();
    }

    /// <summary>
    /// Bar1 counts overall stages and Bar2 counts steps within the current stage. Every raise
    /// passes the same ProgressMessage instance, so a subscriber that keeps the reference will see
    /// later changes to it.
    /// </summary>
    public class CoreReportFeedback
    {
        public event FeedbackDelegate Feedback;

        /// <summary>
        /// Ongoing is set once here and never changed by this class.
        /// </summary>
        private ProgressMessage FeedbackMessage { get; set; } = new ProgressMessage() { Ongoing = true };

        public CoreReportFeedback()
        {

            // Wire up a default handler for Feedback so that raising the event never fails when no consumer has subscribed
            Feedback += CoreReportFeedback_Feedback;

        }

        private void CoreReportFeedback_Feedback(ProgressMessage feedback)
        {

            // Default feedback delegate

        }

        /// <summary>
        /// Only sets the maximum; Bar1Current is not reset, so it keeps counting from any earlier
        /// stages on the same instance.
        /// </summary>
        internal void SetFeedbackTotalProcesses(int totalProcesses)
        {

            FeedbackMessage.Bar1Max = totalProcesses;

        }

        /// <summary>
        /// Bar2Current is not reset here, so until GiveProcessOngoingFeedback runs it still holds
        /// the value from the previous stage's end. For example, after a stage ending at 1 of 1,
        /// the next start with max 1 already shows 1 of 1.
        /// </summary>
        internal void GiveProcessStartFeedback(string process, int maxProcessSteps = 1)
        {

            FeedbackMessage.MessageText1 = process;
            FeedbackMessage.MessageText2 = string.Empty;
            FeedbackMessage.Bar2Max = maxProcessSteps;
            Feedback(FeedbackMessage);

        }

        /// <summary>
        /// Leaves MessageText1 and Bar2Max as set by the last start call; only the step position
        /// and the secondary text change.
        /// </summary>
        internal void GiveProcessOngoingFeedback(string message, int processStepNumber)
        {

            FeedbackMessage.Bar2Current = processStepNumber;
            FeedbackMessage.MessageText2 = message;
            Feedback(FeedbackMessage);

        }

        /// <summary>
        /// Fills Bar2 and moves Bar1 on by one. In Publish a full normal run reaches this five
        /// times against the maximum of 7; a standalone run reaches it twice, and a stage that
        /// fails validation never reaches it.
        /// </summary>
        internal void GiveProcessEndFeedback()
        {

            FeedbackMessage.MessageText1 += " (Complete)";
            FeedbackMessage.Bar1Current++;
            FeedbackMessage.MessageText2 = string.Empty;
            FeedbackMessage.Bar2Current = FeedbackMessage.Bar2Max;
            Feedback(FeedbackMessage);

        }

    }

    /// <summary>
    /// If the output type is a file, then this class will be used to describe the details.
    /// </summary>
    public class CoreReportFileProperties
    {
        /// <summary>
        /// Required only when GenerateUniqueFilename is false.
        /// </summary>
        public string Filename { get; set; }

        public bool GenerateUniqueFilename { get; set; }

        /// <summary>
        /// Required, and must be an existing directory, when GenerateUniqueFilename is true.
        /// </summary>
        public string TemporaryReportsFolder { get; set; }


        /// <summary>
        /// AppendToFile is rejected by destination validation unless OutputType is PDF.
        /// </summary>
        public FileExistsBehaviourTypes BehaviourIfFileExists { get; set; } = FileExistsBehaviourTypes.CancelReport;
    }

    public enum FileExistsBehaviourTypes
    {
        OverwriteFile,
        AppendToFile,
        CancelReport,
        RenameNew,
        /// <summary>
        /// Alias with the same underlying value as OverwriteFile, so the two compare equal.
        /// </summary>
        Overwrite = OverwriteFile
    }

    public enum ReportDestinationTypes
    {
        ScreenPreview,
        PDF,
        Word,
        Tiff,
        Excel,
        Printer,
        FileOnly
    }

    /// <summary>
    /// Carries a named report parameter whose value is always a string. The typed constructors
    /// convert with ToString(), which uses the current culture for DateTime, double and decimal, so
    /// the text format depends on the thread's culture; bool gives "True" or "False". The nullable
    /// overloads store null rather than an empty string when no value is given.
    /// </summary>
    public class CoreReportParameter
    {

        /// <summary>
        /// Lets Name and Value be assigned after construction.
        /// </summary>
        public CoreReportParameter() { }

        public CoreReportParameter(string name, string value)
        {

            this.Name = name;
            this.Value = value;

        }

        public CoreReportParameter(string name, bool value)
        {

            this.Name = name;
            this.Value = value.ToString();

        }

        public CoreReportParameter(string name, bool? value)
        {

            this.Name = name;

            if (value != null)
                this.Value = value.Value.ToString();
            else
                this.Value = null;

        }

        public CoreReportParameter(string name, int value)
        {

            this.Name = name;
            this.Value = value.ToString();


        }

        public CoreReportParameter(string name, int? value)
        {

            this.Name = name;

            if (value != null)
                this.Value = value.Value.ToString();
            else
                this.Value = null;

        }

        public CoreReportParameter(string name, DateTime value)
        {

            this.Name = name;
            this.Value = value.ToString();

        }

        public CoreReportParameter(string name, DateTime? value)
        {

            this.Name = name;

            if (value != null)
                this.Value = value.Value.ToString();
            else
                this.Value = null;

        }

        public CoreReportParameter(string name, double value)
        {

            this.Name = name;
            this.Value = value.ToString();

        }

        public CoreReportParameter(string name, double? value)
        {

            this.Name = name;

            if (value != null)
                this.Value = value.Value.ToString();
            else
                this.Value = null;

        }

        public CoreReportParameter(string name, decimal value)
        {

            this.Name = name;
            this.Value = value.ToString();

        }

        public CoreReportParameter(string name, decimal? value)
        {

            this.Name = name;

            if (value != null)
                this.Value = value.Value.ToString();
            else
                this.Value = null;

        }

        public string Name { get; set; }

        public string Value { get; set; }

    }

    /// <summary>
    /// GetParameterErrors requires UserName to be non-empty and SystemDate to be set before a
    /// normal publish proceeds.
    /// </summary>
    public abstract class CoreInputParameters
    {

        public string UserName { get; set; }

        /// <summary>
        /// The default DateTime has year 1, which fails the year-before-1950 check, so this must be
        /// assigned explicitly.
        /// </summary>
        public DateTime SystemDate { get; set; }

        /// <summary>
        /// Looks up a public instance property by exact, case-sensitive name; an unknown name is
        /// silently ignored. PropertyInfo.SetValue throws ArgumentException if the property's type
        /// does not accept the value, or if the property has no setter. For example, passing a
        /// string to a DateTime property throws. The overloads differ only in value type and are
        /// virtual so subclasses can convert values themselves.
        /// </summary>
        public virtual void SetValue(string parameterName, string value)
        {

            // Does the property exist?
            System.Reflection.PropertyInfo targetProperty = this.GetType().GetProperty(parameterName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (targetProperty != null)
                targetProperty.SetValue(this, value, null);

        }

        public virtual void SetValue(string parameterName, DateTime value)
        {

            // Does the property exist?
            System.Reflection.PropertyInfo targetProperty = this.GetType().GetProperty(parameterName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (targetProperty != null)
                targetProperty.SetValue(this, value, null);

        }

        public virtual void SetValue(string parameterName, bool value)
        {

            // Does the property exist?
            System.Reflection.PropertyInfo targetProperty = this.GetType().GetProperty(parameterName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (targetProperty != null)
                targetProperty.SetValue(this, value, null);

        }

        public virtual void SetValue(string parameterName, int value)
        {

            // Does the property exist?
            System.Reflection.PropertyInfo targetProperty = this.GetType().GetProperty(parameterName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (targetProperty != null)
                targetProperty.SetValue(this, value, null);

        }

        public virtual void SetValue(string parameterName, decimal value)
        {

            // Does the property exist?
            System.Reflection.PropertyInfo targetProperty = this.GetType().GetProperty(parameterName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (targetProperty != null)
                targetProperty.SetValue(this, value, null);

        }

    }

    public class CoreReportPrinterProperties
    {

        public string PrinterName { get; set; }

        public string PaperSource { get; set; }

        /// <summary>
        /// Defaults to one copy.
        /// </summary>
        public short Copies { get; set; } = 1;


    }

    /// <summary>
    /// T is the row type handed to the viewer, V the viewer, P the input parameters and D the data
    /// contexts. V, P and D are all built with Activator.CreateInstance, so each needs a public
    /// parameterless constructor, or construction and GetReportViewer throw.
    /// </summary>
    public abstract class CoreServerReport<T, V, P, D>
        where T : class
        where V : CoreReportViewer
        where P : CoreInputParameters
        where D : CoreInputData
    {

        /// <summary>
        /// Called only outside StandaloneMode and only after all three validation stages pass;
        /// GetSampleReportData replaces it in StandaloneMode.
        /// </summary>
        protected abstract List<T> GetReportData();

        protected abstract List<T> GetSampleReportData();

        /// <summary>
        /// Used only when ReportDesignName is null or empty; the result is stored back into
        /// ReportDesignName, so later publishes reuse it.
        /// </summary>
        protected abstract string GetDefaultDesignName();

        /// <summary>
        /// When true, Publish skips all three validation stages, including destination checks, but
        /// output is still routed by Destination.OutputType.
        /// </summary>
        public bool StandaloneMode { get; set; }

        public string ReportDesignName { get; set; }

        public P Parameters { get; private set; }

        public D Data { get; private set; }

        public CoreReportDestination Destination { get; private set; } = new CoreReportDestination();

        public CoreReportFeedback FeedbackManager { get; private set; } = new CoreReportFeedback();


        public CoreServerReport()
        {

            this.Parameters = (P)Activator.CreateInstance(typeof(P));
            this.Data = (D)Activator.CreateInstance(typeof(D));

        }

        /// <summary>
        /// Failures are reported through the returned result rather than thrown: validation errors
        /// set Success false with a message, and any exception is caught below.
        /// </summary>
        public virtual ServerReportPublishResult Publish()
        {

            // Main report publishing entry-point
            ServerReportPublishResult publishResult = new ServerReportPublishResult();
            // Success starts true, and every stage checks it, so the first failing stage leaves
            // all later stages unrun.
            publishResult.Success = true;
            try
            {
                // Get the specific report viewer for this report definition
                CoreReportViewer viewer = GetReportViewer();

                // Wire up the report feedback manager
                viewer.SetFeedbackManager(this.FeedbackManager);

                // Initialise progress feedback
                FeedbackManager.SetFeedbackTotalProcesses(7);

                // Validate the parameters are all valid
                if (publishResult.Success == true && StandaloneMode == false)
                {
                    // If this stage fails, no end feedback is raised and Bar1Current stays where
                    // it was.
                    FeedbackManager.GiveProcessStartFeedback("Validating parameters", 1);
                    List<string> parameterErrors = GetParameterErrors();
                    if (parameterErrors.Count > 0)
                    {
                        publishResult.Success = false;
                        // Errors are joined with a comma and newline. For example, an empty
                        // UserName and a default SystemDate produce "Parameters are not
                        // valid:\nParameter 'UserName' must be specified,\nParameter 'SystemDate'
                        // must be specified".
                        publishResult.ExceptionMessage = "Parameters are not valid:\n" + string.Join(",\n", parameterErrors);
                    }
                    else
                    {
                        FeedbackManager.GiveProcessEndFeedback();
                    }
                }

                // Validate the report data is valid
                if (publishResult.Success == true && StandaloneMode == false)
                {
                    FeedbackManager.GiveProcessStartFeedback("Validating data", 1);
                    List<string> dataErrors = GetReportDataErrors();
                    if (dataErrors.Count > 0)
                    {
                        publishResult.Success = false;
                        publishResult.ExceptionMessage = "Data is not valid:\n" + string.Join(",\n", dataErrors);
                    }
                    else
                    {
                        FeedbackManager.GiveProcessEndFeedback();
                    }
                }

                // Validate the destination parameters are all valid
                if (publishResult.Success == true && StandaloneMode == false)
                {
                    FeedbackManager.GiveProcessStartFeedback("Validating destination", 1);
                    List<string> destinationErrors = GetReportDestinationErrors();
                    if (destinationErrors.Count > 0)
                    {
                        publishResult.Success = false;
                        publishResult.ExceptionMessage = "Destination is not valid:\n" + string.Join(",\n", destinationErrors);
                    }
                    else
                    {
                        FeedbackManager.GiveProcessEndFeedback();
                    }
                }

                // Populate the report data
                List<T> reportData = null;
                // The data stage runs in both modes; the viewer receives its data source before
                // the design name and parameters are set. A null list from the data method is
                // passed to the viewer unchanged.
                if (publishResult.Success == true)
                {
                    FeedbackManager.GiveProcessStartFeedback("Obtaining report data", 1);
                    if (StandaloneMode == true)
                    {
                        reportData = GetSampleReportData();
                    }
                    else
                    {
                         reportData = GetReportData();
                    }

                    viewer.SetDataSource(reportData);
                    FeedbackManager.GiveProcessEndFeedback();
                }

                // Set the report design name
                if (publishResult.Success == true)
                {
                    // This step raises no progress feedback.
                    if (string.IsNullOrEmpty(ReportDesignName))
                        ReportDesignName = GetDefaultDesignName();

                    viewer.SetDesignName(ReportDesignName);
                }

                // Populate the report parameters
                List<CoreReportParameter> reportParameters = null;
                if (publishResult.Success == true)
                {
                    FeedbackManager.GiveProcessStartFeedback("Obtaining report parameters", 1);
                    if (StandaloneMode == true)
                    {
                        reportParameters = GetSampleReportParameters();
                    }
                    else
                    {
                        reportParameters = GetReportParameters();
                    }

                    // A null list from an overriding parameter method makes this throw
                    // NullReferenceException, which the catch below turns into a failed result.
                    reportParameters.ForEach((p) =>
                    {

                        viewer.SetReportParameter(p.Name, p.Value);

                    });
                    FeedbackManager.GiveProcessEndFeedback();
                }


                // Publish the report
                if (publishResult.Success == true)
                {
                    switch (Destination.OutputType)
                    {
                        case ReportDestinationTypes.ScreenPreview:
                            // Application.Run blocks until the form closes and requires the viewer
                            // to be a Form; otherwise the cast throws InvalidCastException and the
                            // catch reports it. No output file is set on this path.
                            System.Windows.Forms.Application.Run((System.Windows.Forms.Form)viewer);
                            break;

                        case ReportDestinationTypes.Printer:
                            // The viewer receives the current result and the object it returns
                            // replaces it, so the viewer decides Success, OutputFile and any
                            // message.
                            publishResult = viewer.Print(Destination, publishResult);
                            break;

                        default: // Everything else, e.g. Pdf, Word, Excel, etc.
                            publishResult = viewer.ExportToFile(Destination, this.Parameters.UserName, publishResult);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only one level of inner exception is appended to the message; the full exception
                // is kept in FullExceptionDetails.
                publishResult.Success = false;
                publishResult.ExceptionMessage = ex.Message;
                if (!String.IsNullOrEmpty(ex.InnerException?.Message))
                {
                    publishResult.ExceptionMessage += (" " + ex.InnerException.Message);
                }
                publishResult.FullExceptionDetails = ex;
            }

            // Return the publish result
            return publishResult;
        }

        /// <summary>
        /// Each missing context adds its own message, so both can be reported together; overrides
        /// can add report-specific checks.
        /// </summary>
        protected virtual List<string> GetReportDataErrors()
        {

            // Ensure report data is passed
            List<string> validationErrors = new List<string>();
            if (Data.CompanyDatabaseContext == null)
            {
                validationErrors.Add("Data 'CompanyDatabaseContext' must be specified");
            }

            if (Data.SystemDatabaseContext == null)
            {
                validationErrors.Add("Data 'SystemDatabaseContext' must be specified");
            }

            return validationErrors;
        }

        protected virtual List<CoreReportParameter> GetReportParameters()
        {
            return new List<CoreReportParameter>();
        }

        protected virtual List<string> GetParameterErrors()
        {

            // Ensure mandatory parameters are all passed
            List<string> validationErrors = new List<string>();
            // Null and empty both count as missing.
            if (string.IsNullOrEmpty(Parameters.UserName))
            {
                validationErrors.Add("Parameter 'UserName' must be specified");
            }

            // Any year before 1950 is treated as unset, which catches the default DateTime.
            if (Parameters.SystemDate.Year < 1950)
            {
                validationErrors.Add("Parameter 'SystemDate' must be specified");
            }



            return validationErrors;
        }

        protected virtual List<CoreReportParameter> GetSampleReportParameters()
        {

            return new List<CoreReportParameter>();

        }

        /// <summary>
        /// Virtual so a derived report can supply a preconfigured viewer instead of a
        /// default-constructed V.
        /// </summary>
        protected virtual CoreReportViewer GetReportViewer()
        {

            return (V)Activator.CreateInstance(typeof(V));

        }

        protected virtual List<string> GetReportDestinationErrors()
        {

            // Is a valid destination specified?
            List<string> destinationErrors = new List<string>();
            // ScreenPreview needs no settings, so it never yields errors.
            switch (Destination.OutputType)
            {

                case ReportDestinationTypes.ScreenPreview:
                    break;

                case ReportDestinationTypes.Printer:

                    if (string.IsNullOrEmpty(Destination.Printer.PrinterName))
                        destinationErrors.Add("Destination printer name must be specified");

                    // Printer names are compared with a case-sensitive Contains against the
                    // installed printers, so a name that differs only in case is reported as
                    // unknown.
                    if (!string.IsNullOrEmpty(Destination.Printer.PrinterName) && !System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().Contains(Destination.Printer.PrinterName))
                        destinationErrors.Add("Unknown printer '" + Destination.Printer.PrinterName + "'");

                    break;

                default: // Everything else, e.g. Pdf, Word, Excel, etc.

                    // A filename is not needed when a unique one will be generated.
                    if (string.IsNullOrEmpty(Destination.File.Filename) && !Destination.File.GenerateUniqueFilename)
                        destinationErrors.Add("Destination filename must be specified");

                    // When GenerateUniqueFilename is true, an empty folder yields the "must be
                    // specified" error below, while a non-empty missing folder yields this one;
                    // the two never both fire.
                    if (Destination.File.GenerateUniqueFilename && !string.IsNullOrEmpty(Destination.File.TemporaryReportsFolder) && !System.IO.Directory.Exists(Destination.File.TemporaryReportsFolder))
                        destinationErrors.Add("Destination reports folder '" + Destination.File.TemporaryReportsFolder + "' cannot be found");

                    if (Destination.File.GenerateUniqueFilename && string.IsNullOrEmpty(Destination.File.TemporaryReportsFolder))
                        destinationErrors.Add("Destination 'TemporaryReportsFolder' must be specified");

                    // This check sits inside the file-output branch, so it never applies to
                    // Printer or ScreenPreview.
                    if (Destination.File.BehaviourIfFileExists == FileExistsBehaviourTypes.AppendToFile && Destination.OutputType != ReportDestinationTypes.PDF)
                        destinationErrors.Add("Appending report content is not supported for any output types other than PDF.");

                    break;

            }

            return destinationErrors;
        }



    }

    /// <summary>
    /// Returned by Publish. FullExceptionDetails is set only when Publish catches an exception.
    /// </summary>
    public sealed class ServerReportPublishResult
    {
        public bool Success { get; set; }

        public string OutputFile { get; set; }


        public string ExceptionMessage { get; set; }

        public Exception FullExceptionDetails { get; set; }

    }

    public static class ReportHelper
    {

        /// <summary>
        /// Returns an empty string when systemDb is null or no control row matches. Only the stored
        /// SystemId is trimmed before it is compared with companyDb.SystemId as text, and CompanyId
        /// must match exactly. The match uses FirstOrDefault, so if several rows match, the first
        /// is used. companyDb is dereferenced inside the predicate, so it must be non-null whenever
        /// systemDb is given and rows exist.
        /// </summary>
        public static string GetCompanyName(CompanyDatabase companyDb, SystemDatabase systemDb)
        {

            // Header info
            string companyName = string.Empty;
            if (systemDb != null)
            {
                var companyInfo = systemDb.SystemCompanyControls
                    .FirstOrDefault(c => c.SystemId.Trim() == companyDb.SystemId.ToString() && c.CompanyId == companyDb.CompanyId);

                if (companyInfo != null)
                {
                    companyName = companyInfo.CompanyName;   
                }              

            }
            return companyName;

        }

    }

}
