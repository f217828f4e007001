/*
 * Runs a housekeeping pass over selected company databases. For each system and each company in
 * the request, it stops if other sessions use the company, takes a company lock, and opens the
 * company database. It then runs the selected tidy steps (spooled reports, notes, user lock
 * fields) and a table-packing step, then unlocks the company. Execute drives this loop and builds
 * an HTML log in a StringBuilder, while the private step methods take their own table locks, log
 * most failures and return a pass flag. The two instance fields hold the email mode and recipient
 * for one run; Execute sets them, SendProgressUpdate reads one, and Execute resets both before it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Text;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;

using System.Data.Entity.Validation;
using System.IO;

using System.Threading;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Exported through MEF as an IServerHelper under the name in the ServerHelper attribute; the
    /// host calls Execute with the request header, the message body and the shared core services.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.TidyCompany", Description = "This process goes through tidy company")]
    sealed internal class Opera_TidyCompany : IServerHelper
    {
        /// <summary>
        /// True for the length of one Execute call when the correlation id marks a background or
        /// scheduled run. While it is set, progress messages are only traced, not sent, and a
        /// summary email goes out at the end instead.
        /// </summary>
        private bool _sendEmail = false;
        /// <summary>
        /// Recipient of the summary email, copied from the request at the start of Execute and
        /// cleared again before Execute returns.
        /// </summary>
        private string _defaultToEmailAddress = string.Empty;

        /// <summary>
        /// Walks every selected company of every selected system in order and accumulates allPassed
        /// across all of them, so one failed step anywhere makes the overall response fail. A
        /// thrown exception, such as when users are connected or a lock cannot be taken, abandons
        /// all remaining companies. The catch block then releases the one company recorded as
        /// locked. The response is returned rather than thrown in every case.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage response = new SimpleMessage { Success = true, MessageText = string.Empty };
            StringBuilder sbProcess = new StringBuilder();

            // The run writes many trace lines per company, so automatic discarding of the log is
            // turned off for this request.
            coreObjects.Logging.PreventLogAutoDiscard();

            // Correlation ids starting with "bkg" or "sch" switch to email mode. In that mode
            // SendProgressUpdate stops pushing progress to the caller, and the StringBuilder log
            // is emailed when the run finishes.
            _sendEmail = header.CorrelationId.StartsWith("bkg") || header.CorrelationId.StartsWith("sch");

            ProgressMessage progressMessage = new ProgressMessage();
            progressMessage.Bar1Current = 0;
            // Bar1 counts the four tidy steps of the current company. Bar2 is only used by
            // TidyNotes to show how many notes have been deleted.
            progressMessage.Bar1Max = 4;
            progressMessage.Failed = false;
            progressMessage.MessageText1 = "Starting Tidy Company";
            progressMessage.MessageText2 = string.Empty;
            progressMessage.Ongoing = true;
            progressMessage.Bar2Current = 0;
            progressMessage.Bar2Max = 0;
            progressMessage.Success = false;
            SendProgressUpdate(coreObjects, header, progressMessage, false);

            sbProcess.AppendLine(progressMessage.MessageText1 + "<BR/>");
            coreObjects.Logging.WriteTrace(progressMessage.MessageText1);
            // Start time, written into the email body together with the finish time.
            DateTime dtProcessStarted = DateTime.Now;

            bool allPassed = true;
            // Holds the composite key of the company that is currently locked, or empty when none
            // is locked. The catch block uses it to release the lock when an exception escapes
            // mid-company. It must be cleared after every normal unlock, or the catch would unlock
            // a company a second time.
            string lockedCompanyCompositeOnError = string.Empty;
            try
            {
                // The `as` cast yields null for any other message type, and the next line then
                // throws a NullReferenceException. The catch block turns that into a failed
                // response.
                TidyCompanyMessage message = details as TidyCompanyMessage;
                _defaultToEmailAddress = message.SendScheduledEmailTo;
                List<TidyCompanyMessage.SelectedSystemModel> systemsPossibleForTidying = message.SelectedCompanySystem;
                // A null or empty system list skips all tidying and returns a failure with a fixed
                // message.
                if (systemsPossibleForTidying != null && systemsPossibleForTidying.Count > 0)
                {
                    // Activation flags are read once per run. The "MA" key enables the SOP header
                    // lock clearing in TidyLocks.
                    bool isActiveAndEnabledForInvoiceSOP = coreObjects.Activation.GetFlags().ContainsKey("MA");
                    // Either the "MO" or the "MI" key counts as cashbook activation. It is
                    // combined with each company's own cashbook setting before TidyLocks is
                    // called.
                    bool isActiveAndEnabledForCashbook = coreObjects.Activation.GetFlags().ContainsKey("MO") || coreObjects.Activation.GetFlags().ContainsKey("MI");

                    foreach (TidyCompanyMessage.SelectedSystemModel systemModel in systemsPossibleForTidying)
                    {
                        string systemCode = systemModel.SystemCode;
                        sbProcess.AppendLine("SystemCode = " + systemCode + " <BR/>");

                        foreach (TidyCompanyMessage.SelectedCompanyAndOptionsModel companyShellAndOptions in systemModel.SelectedCompanyAndOptions)
                        {
                            if (companyShellAndOptions != null)
                            {
                                // Step counter for Bar1. It goes up by one only for each step that
                                // actually runs, so with only notes selected it reads 1, then 2
                                // for packing, then jumps to 4 when the company finishes.
                                int percentCompleteOnBar1 = 0;
                                int totalNumberOfJobsToComplete = 4;

                                // Both company settings are read from the system database before
                                // the company lock is taken. A company with no control row gets
                                // cashbook off and a notes retention of 0 months.
                                bool isCashbookEnabledForCompany = IsCashbookEnabledForCompany(companyShellAndOptions.CompositeKey, coreObjects);
                                int keepNotesForCompany = GetKeepNotesForCompany(companyShellAndOptions.CompositeKey, coreObjects);

                                // Lists users holding this company key in sessions other than the
                                // current one. Any name makes the whole run stop here, before any
                                // lock is taken, so nothing needs unlocking.
                                string usersConnected = coreObjects.Databases.GetUsersOfKeyUsedByOtherSessions(header.UserSessionId, companyShellAndOptions.CompositeKey).Trim();
                                if (!string.IsNullOrEmpty(usersConnected))
                                {
                                    sbProcess.AppendLine("User(s) " + usersConnected + " connected to " + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ").<BR/>");
                                    progressMessage.Success = false;
                                    progressMessage.Ongoing = false;
                                    progressMessage.MessageText1 = "User(s) are connected to " + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ").";
                                    SendProgressUpdate(coreObjects, header, progressMessage, false);
                                    sbProcess.AppendLine(progressMessage.MessageText1 + "<BR/>");
                                    throw new Exception("User(s) connected to " + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ").");
                                }

                                // The lock is queried first and only then taken. A failed query or
                                // a failed lock both abort the run with that response's message
                                // text in the progress message and the log.
                                SimpleMessage queryCompanyLockResponse = coreObjects.Databases.QueryCompanyLock(companyShellAndOptions.CompositeKey);
                                if (queryCompanyLockResponse.Success)
                                {
                                    // The composite key and the argument 1000 are passed straight
                                    // to the lock service. A null third argument is given.
                                    SimpleMessage lockResponse = coreObjects.Databases.LockCompany(companyShellAndOptions.CompositeKey, 1000, null);
                                    if (lockResponse.Success)
                                    {
                                        // Recorded as soon as the lock is held, so an exception
                                        // from any later step, including opening the database,
                                        // still releases this company.
                                        lockedCompanyCompositeOnError = companyShellAndOptions.CompositeKey;
                                        using (CompanyDatabase companyDatabaseContext = new CompanyDatabase(coreObjects))
                                        {
                                            bool success = companyDatabaseContext.OpenDatabase(GetSystemId(companyShellAndOptions.CompositeKey), GetCompanyCode(companyShellAndOptions.CompositeKey));
                                            // If the company database fails to open, no steps run
                                            // and no failure is reported. The company is unlocked
                                            // in the else branch and lockedCompanyCompositeOnError
                                            // is cleared.
                                            if (success)
                                            {
                                                // Bar1Max is set again per company because the
                                                // initial progress message and a previous company
                                                // may have left other values.
                                                progressMessage.Bar1Max = totalNumberOfJobsToComplete;
                                                progressMessage.MessageText1 = "Starting tidy for company '" + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ")'";
                                                SendProgressUpdate(coreObjects, header, progressMessage, false);

                                                sbProcess.AppendLine(progressMessage.MessageText1 + "<BR/>");
                                                coreObjects.Logging.WriteTrace(progressMessage.MessageText1);

                                                // Each optional step logs a Passed Yes or No line to
                                                // the email log. A failing step does not stop the
                                                // later steps for the same company.
                                                if (companyShellAndOptions.IsTidyServerReportsSelected)
                                                {
                                                    progressMessage.MessageText1 = "Tidying reports for company '" + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ")'";
                                                    percentCompleteOnBar1 = percentCompleteOnBar1 + 1;
                                                    progressMessage.Bar1Current = percentCompleteOnBar1;
                                                    SendProgressUpdate(coreObjects, header, progressMessage, false);

                                                    if (TidyServerReports(companyDatabaseContext, coreObjects, companyShellAndOptions.DataFolder))
                                                    {
                                                        sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? Yes <BR/>");
                                                    }
                                                    else
                                                    {
                                                        sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? No <BR/>");
                                                        allPassed = false;
                                                    }
                                                }
                                                if (companyShellAndOptions.IsTidyNotesSelected)
                                                {
                                                    progressMessage.MessageText1 = "Tidying notes for company '" + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ")'";
                                                    percentCompleteOnBar1 = percentCompleteOnBar1 + 1;
                                                    progressMessage.Bar1Current = percentCompleteOnBar1;
                                                    SendProgressUpdate(coreObjects, header, progressMessage, false);

                                                    if (TidyNotes(companyDatabaseContext, coreObjects, keepNotesForCompany, header, details, progressMessage))
                                                    {
                                                        sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? Yes <BR/>");
                                                    }
                                                    else
                                                    {
                                                        sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? No <BR/>");
                                                        allPassed = false;
                                                    }
                                                }
                                                if (companyShellAndOptions.IsTidyClearLocksSelected)
                                                {
                                                    progressMessage.MessageText1 = "Clearing locks for company '" + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ")'";
                                                    percentCompleteOnBar1 = percentCompleteOnBar1 + 1;
                                                    progressMessage.Bar1Current = percentCompleteOnBar1;
                                                    SendProgressUpdate(coreObjects, header, progressMessage, false);

                                                    // The first flag passed here is the cashbook
                                                    // activation combined with the company's cashbook
                                                    // setting. The second is the Invoice/SOP activation.
                                                    // TidyLocks receives them in that order.
                                                    if (TidyLocks(companyDatabaseContext, coreObjects, isActiveAndEnabledForCashbook && isCashbookEnabledForCompany, isActiveAndEnabledForInvoiceSOP))
                                                    {
                                                        sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? Yes <BR/>");
                                                    }
                                                    else
                                                    {
                                                        sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? No <BR/>");
                                                        allPassed = false;
                                                    }
                                                }

                                                // Packing runs for every company whose database
                                                // opened, whatever options were selected.
                                                progressMessage.MessageText1 = "Packing tables for company '" + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ")'";
                                                percentCompleteOnBar1 = percentCompleteOnBar1 + 1;
                                                progressMessage.Bar1Current = percentCompleteOnBar1;
                                                SendProgressUpdate(coreObjects, header, progressMessage, false);

                                                if (PackTables(companyDatabaseContext, coreObjects))
                                                {
                                                    sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? Yes <BR/>");
                                                }
                                                else
                                                {
                                                    sbProcess.AppendLine(progressMessage.MessageText1 + " - Passed? No <BR/>");
                                                    allPassed = false;
                                                }

                                                // Unlocking is reported only as a fatal log entry on
                                                // failure; the run goes on to the next company.
                                                SimpleMessage unlockResponse = coreObjects.Databases.UnlockCompany(companyShellAndOptions.CompositeKey);
                                                if (!unlockResponse.Success)
                                                {
                                                    coreObjects.Logging.WriteFatal("Unable to unlock company. " + unlockResponse.MessageText);
                                                }

                                                // allPassed covers all companies processed so far,
                                                // not just this one, so a company whose steps all
                                                // passed can still finish with Success false.
                                                progressMessage.Success = allPassed;
                                                // Cleared after the unlock so the catch block will
                                                // not unlock this company again if a later company
                                                // fails.
                                                lockedCompanyCompositeOnError = string.Empty;
                                                progressMessage.Ongoing = false;
                                                // Bar1 is forced to its maximum because skipped
                                                // optional steps never advanced it.
                                                progressMessage.Bar1Current = totalNumberOfJobsToComplete;
                                                progressMessage.MessageText1 = "Finished tidy for company " + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + ")";
                                                SendProgressUpdate(coreObjects, header, progressMessage, false);

                                                sbProcess.AppendLine(progressMessage.MessageText1 + "<BR/>");
                                            }
                                            else
                                            {
                                                SimpleMessage unlockResponse = coreObjects.Databases.UnlockCompany(companyShellAndOptions.CompositeKey);
                                                if (!unlockResponse.Success)
                                                {
                                                    coreObjects.Logging.WriteFatal("Unable to unlock company. " + unlockResponse.MessageText);
                                                }
                                                lockedCompanyCompositeOnError = string.Empty;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        progressMessage.Success = false;
                                        progressMessage.Ongoing = false;
                                        progressMessage.MessageText1 = lockResponse.MessageText;
                                        SendProgressUpdate(coreObjects, header, progressMessage, false);
                                        sbProcess.AppendLine(progressMessage.MessageText1 + "<BR/>");
                                        throw new Exception("Failed trying to lock " + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + "). " + lockResponse.MessageText);
                                    }
                                }
                                else
                                {
                                    sbProcess.AppendLine(queryCompanyLockResponse.MessageText);
                                    progressMessage.Success = false;
                                    progressMessage.Ongoing = false;
                                    progressMessage.MessageText1 = queryCompanyLockResponse.MessageText;
                                    SendProgressUpdate(coreObjects, header, progressMessage, false);
                                    sbProcess.AppendLine(progressMessage.MessageText1 + "<BR/>");
                                    throw new Exception("Querylock failed for " + companyShellAndOptions.CompanyName + " (" + companyShellAndOptions.CompanyCode + "). " + queryCompanyLockResponse.MessageText);
                                }
                            }
                        }
                    }

                    // Reached only when the loop finished without an exception, so the result
                    // reflects the pass flags of the steps.
                    response.Success = allPassed;
                    response.MessageText = string.Empty;

                    // In email mode the full HTML log is sent with start and finish times in
                    // day/month/year 24-hour form.
                    if (_sendEmail)
                    {
                        DateTime dtProcessFinished = DateTime.Now;
                        // The log lines already end in "<BR/>" and a newline, so the HTML body
                        // keeps one line per entry.
                        string emailMessageText = sbProcess.ToString() + "<BR/>Process started : " + dtProcessStarted.ToString("dd/MM/yyyy HH:mm:ss") + "<BR/>Process finished : " + dtProcessFinished.ToString("dd/MM/yyyy HH:mm:ss");
                        SimpleMessage emailResponse = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy company has completed", emailMessageText);
                        if (!emailResponse.Success)
                        {
                            coreObjects.Logging.WriteError("Could not send Tidy company has completed email. " + emailResponse.MessageText);
                        }
                    }
                }
                else
                {
                    // Also reached when the list is present but empty. The failure email is only
                    // attempted when a recipient address is set.
                    response.Success = false;
                    response.MessageText = "Tidy company message did not contain system information";
                    DateTime dtProcessFinished = DateTime.Now;
                    if (_sendEmail && !string.IsNullOrEmpty(_defaultToEmailAddress))
                    {
                        string emailMessageText = response.MessageText + "<BR/>Process started : " + dtProcessStarted.ToString("dd/MM/yyyy HH:mm:ss") + "<BR/>Process finished : " + dtProcessFinished.ToString("dd/MM/yyyy HH:mm:ss");
                        SimpleMessage emailResponse = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy company has failed", emailMessageText);
                        if (!emailResponse.Success)
                        {
                            coreObjects.Logging.WriteError("Could not send error email. " + emailResponse.MessageText);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Non-empty only when the exception happened between taking a company lock and its
                // normal unlock, for example from a validation exception that TidyServerReports or
                // TidyLocks rethrows.
                if (!string.IsNullOrEmpty(lockedCompanyCompositeOnError))
                {
                    SimpleMessage unlockResponse = coreObjects.Databases.UnlockCompany(lockedCompanyCompositeOnError);
                    if (!unlockResponse.Success)
                    {
                        coreObjects.Logging.WriteFatal("Unable to unlock company. " + unlockResponse.MessageText);
                    }
                }

                coreObjects.Logging.WriteError(ex.Message, ex);
                response.Success = false;
                response.MessageText = ex.Message;
                DateTime dtProcessFinished = DateTime.Now;
                // Outside email mode the exception message is returned as is. In email mode its
                // newlines are first replaced with "<BR/>", and that HTML form is also what the
                // response carries back.
                if (_sendEmail && !string.IsNullOrEmpty(_defaultToEmailAddress))
                {
                    response.MessageText = response.MessageText.Replace(Environment.NewLine, "<BR/>");
                    string emailMessageText = response.MessageText + "<BR/><BR/>Process started : " + dtProcessStarted.ToString("dd/MM/yyyy HH:mm:ss") + "<BR/>Process finished : " + dtProcessFinished.ToString("dd/MM/yyyy HH:mm:ss");
                    SimpleMessage emailResponse = coreObjects.ExternalMessaging.SendEmail(_defaultToEmailAddress, "Tidy company has failed", emailMessageText);
                    if (!emailResponse.Success)
                    {
                        coreObjects.Logging.WriteError("Could not send exception email. " + emailResponse.MessageText);
                    }
                }
            }

            // Both fields are reset on every return path, so the next Execute call on this
            // instance starts outside email mode with no recipient.
            _sendEmail = false;
            _defaultToEmailAddress = string.Empty;

            return response;
        }
        /// <summary>
        /// Deletes spool records with RecordStatus 2 and their report files under the company data
        /// folder. The records are read before the ZPool table lock is taken, and the removals are
        /// saved and the table unlocked after the loop. A file that cannot be deleted makes the
        /// step fail, but its record is still removed. Entity validation errors are rethrown with a
        /// readable description, which aborts the whole run through Execute's catch; other
        /// exceptions are logged and give false.
        /// </summary>
        private bool TidyServerReports(CompanyDatabase companyContext, ICoreObjects coreObjects, string pathToDataRepository)
        {
            bool allOk = true;

            coreObjects.Logging.WriteTrace("Starting TidyServerReports");

            try
            {
                // Materialised now so that Remove can be called while iterating, with no open
                // reader on the same context.
                List<SystemSpoolControl> completedReports = companyContext.SystemSpoolControls.Where(x => x.RecordStatus == 2).ToList();

                // The save below runs even when no reports were found; it is then a no-op but the
                // table is still locked and released.
                if (companyContext.LockTables(TableLockingMode.Pessimistic_Write, CompanyTables.ZPool))
                {
                    if (completedReports.Count > 0)
                    {
                        foreach (SystemSpoolControl systemSpoolControl in completedReports)
                        {
                            // PDF is the default. A printer name containing "PDF" is tested before
                            // "XLS", so a name containing both gives PDF.
                            string extension = "PDF";
                            if (!string.IsNullOrEmpty(systemSpoolControl.Printer) && !string.IsNullOrEmpty(systemSpoolControl.ReportFileName))
                            {
                                if (systemSpoolControl.Printer.Contains("PDF"))
                                {
                                    extension = "PDF";
                                }
                                else if (systemSpoolControl.Printer.Contains("XLS"))
                                {
                                    extension = "XLS";
                                }

                                // For a data folder D, a printer "XLS" and a file name "REP1  ",
                                // this gives D\XLS\Spool\REP1.XLS. The extension is used both as
                                // the subfolder and as the file suffix.
                                string fullFilePath = pathToDataRepository + @"\" + extension + @"\Spool\" + systemSpoolControl.ReportFileName.Trim() + "." + extension;
                                coreObjects.Logging.WriteTrace("Deleting report file " + fullFilePath);
                                try
                                {
                                    // A missing file is not an error; only a failing delete clears
                                    // allOk.
                                    if (File.Exists(fullFilePath))
                                    {
                                        File.Delete(fullFilePath);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    allOk = false;
                                    coreObjects.Logging.WriteTrace("Remove File failed. " + fullFilePath + ". " + ex.Message);
                                }
                            }
                            // Records with no printer or no file name skip the file step but are
                            // still removed.
                            companyContext.SystemSpoolControls.Remove(systemSpoolControl);
                        }
                    }

                    // All removals are written in one SaveChanges call. A validation failure here
                    // reaches the DbEntityValidationException handler below.
                    companyContext.SaveChanges();
                    companyContext.UnlockTables(CompanyTables.ZPool);
                }
                else
                {
                    allOk = false;
                    coreObjects.Logging.WriteError("Tidy server reports failed. Could not obtain lock for zpool.");
                }

            }
            catch (DbEntityValidationException devex)
            {
                // The message is built from the context's current validation errors. It is
                // rethrown so that Execute's catch logs it and reports the whole run as failed.
                string validationError = GetValidationExceptionText(devex, companyContext);
                allOk = false;
                throw new Exception(validationError, devex);
            }
            catch (Exception ex)
            {
                // Any other error, including one from SaveChanges or the lock call, only marks
                // this step failed and lets Execute go on.
                allOk = false;
                coreObjects.Logging.WriteError("Tidy server reports failed", ex);
            }

            coreObjects.Logging.WriteTrace("Finished TidyServerReports");

            return allOk;
        }
        /// <summary>
        /// Collects the RecordIds of notes to delete under a ZNotes write lock and deletes them
        /// with direct SQL in batches, so no SaveChanges is needed. A note is queued when it has
        /// expired by creation date, or when its ledger code is C, N, P or S and the leading part
        /// of its account code matches a stock, nominal, purchase or sales record with record
        /// status 2. Each id is queued once. Bar2 reports batch progress through progressMessage.
        /// Any exception is logged and returns false, but batches already run stay deleted.
        /// </summary>
        private bool TidyNotes(CompanyDatabase companyContext, ICoreObjects coreObjects, int retentionMonths, CommonRequestHeader header, MessageBase details, ProgressMessage progressMessage)
        {
            bool allOk = true;

            coreObjects.Logging.WriteTrace("Starting TidyNotes");

            try
            {
                // Without the ZNotes lock nothing is deleted and the step reports failure.
                if (companyContext.LockTables(TableLockingMode.Pessimistic_Write, CompanyTables.ZNotes))
                {
                    List<int> recordIdsToDelete = new List<int>();
                    // All notes are loaded untracked into memory. The expiry test and the C-ledger
                    // selection below run on this list, not in the database.
                    List<SystemNote> allNotes = companyContext.SystemNotes.AsNoTracking().AsEnumerable().ToList();
                    // A note expires when its creation date plus the retention months is before
                    // now. With retention 12, a note created 13 months ago is queued and one
                    // created 11 months ago is kept. With retention 0, every dated note created
                    // before now is queued. Notes without a creation date are never expired by
                    // this rule.
                    List<SystemNote> expiredNotes = allNotes.Where(x => x.CreationDate.HasValue && x.CreationDate.Value.AddMonths(retentionMonths) < DateTime.Now).ToList();
                    foreach (SystemNote systemNote in expiredNotes)
                    {
                        coreObjects.Logging.WriteTrace($"Deleting expired system note (RecordId = {systemNote.RecordId})");
                        recordIdsToDelete.Add(systemNote.RecordId);
                    }

                    // Notes already queued as expired are left out here. The N, P and S passes
                    // below query the table again without that filter and rely on the Contains
                    // check instead.
                    var companyNotes = allNotes.Select(x => new
                    {
                        RecordId = x.RecordId,
                        AccountCode = x.AccountCode,
                        Ledger = x.Ledger
                    }).Where(x => x.Ledger == "C" && !recordIdsToDelete.Contains(x.RecordId)).ToList();
                    if (companyNotes.Count > 0)
                    {
                        // Stock references with record status 2, loaded once and searched linearly
                        // for each C-ledger note.
                        List<string> allStockItems = companyContext.StockItems.Where(x => x.RecordStatus == 2).Select(x => x.StockReference).ToList();
                        foreach (var companyNote in companyNotes)
                        {
                            // Only the first 16 characters of the note's account code are compared
                            // with stock references, so a note matches when its code starts with
                            // a deleted (record status 2) stock reference of that length.
                            if (allStockItems.Contains(companyNote.AccountCode.Substring(0, 16)))
                            {
                                coreObjects.Logging.WriteTrace($"Deleting stock system note (RecordId = {companyNote.RecordId})");
                                if (!recordIdsToDelete.Contains(companyNote.RecordId))
                                {
                                    recordIdsToDelete.Add(companyNote.RecordId);
                                }
                            }
                        }
                    }

                    // This projection and filter run as a database query rather than on the
                    // in-memory list.
                    var nominalNotes = companyContext.SystemNotes.Select(x => new
                    {
                        RecordId = x.RecordId,
                        AccountCode = x.AccountCode,
                        Ledger = x.Ledger
                    }).Where(x => x.Ledger == "N").ToList();
                    if (nominalNotes.Count > 0)
                    {
                        // Nominal account codes with record status 2 are matched against the first
                        // 12 characters of the note's account code.
                        List<string> allNominalAccounts = companyContext.NominalAccounts.Where(x => x.RecordStatus == 2).Select(x => x.NominalAccountCode).ToList();
                        foreach (var nominalNote in nominalNotes)
                        {
                            // An account code shorter than 12 characters makes Substring throw;
                            // the outer catch then fails the step with nothing yet deleted.
                            if (allNominalAccounts.Contains(nominalNote.AccountCode.Substring(0, 12)))
                            {
                                coreObjects.Logging.WriteTrace($"Deleting nominal system note (RecordId = {nominalNote.RecordId})");
                                if (!recordIdsToDelete.Contains(nominalNote.RecordId))
                                {
                                    recordIdsToDelete.Add(nominalNote.RecordId);
                                }
                            }
                        }
                    }

                    // Purchase ledger notes, fetched from the database in the same projected form
                    // as the nominal ones.
                    var purchaseNotes = companyContext.SystemNotes.Select(x => new
                    {
                        RecordId = x.RecordId,
                        AccountCode = x.AccountCode,
                        Ledger = x.Ledger
                    }).Where(x => x.Ledger == "P").ToList();
                    if (purchaseNotes.Count > 0)
                    {
                        // Purchase account codes with record status 2 are compared with the first
                        // 8 characters of the note's account code.
                        List<string> allPurchaseAccounts = companyContext.PurchaseAccounts.Where(x => x.RecordStatus == 2).Select(x => x.PurchaseAccountCode).ToList();
                        foreach (var purchaseNote in purchaseNotes)
                        {
                            // The Contains check on recordIdsToDelete only matters when a note id
                            // was already queued by another pass.
                            if (allPurchaseAccounts.Contains(purchaseNote.AccountCode.Substring(0, 8)))
                            {
                                coreObjects.Logging.WriteTrace($"Deleting purchase system note (RecordId = {purchaseNote.RecordId})");
                                if (!recordIdsToDelete.Contains(purchaseNote.RecordId))
                                {
                                    recordIdsToDelete.Add(purchaseNote.RecordId);
                                }
                            }
                        }
                    }

                    // Sales ledger notes, fetched from the database in the same projected form.
                    var salesNotes = companyContext.SystemNotes.Select(x => new
                    {
                        RecordId = x.RecordId,
                        AccountCode = x.AccountCode,
                        Ledger = x.Ledger
                    }).Where(x => x.Ledger == "S").ToList();
                    if (salesNotes.Count > 0)
                    {
                        // Only sales accounts with record status 2 are used in the comparison, so
                        // only notes for those accounts are queued by this step.
                        List<string> allSalesAccounts = companyContext.SalesAccounts.Where(x => x.RecordStatus == 2).Select(x => x.SalesAccountCode).ToList();
                        foreach (var salesNote in salesNotes)
                        {
                            // The first 8 characters of the account code are compared, the same
                            // width as for purchase notes.
                            if (allSalesAccounts.Contains(salesNote.AccountCode.Substring(0, 8)))
                            {
                                coreObjects.Logging.WriteTrace($"Deleting sales system note (RecordId = {salesNote.RecordId})");
                                if (!recordIdsToDelete.Contains(salesNote.RecordId))
                                {
                                    recordIdsToDelete.Add(salesNote.RecordId);
                                }
                            }
                        }
                    }

                    // Counts ids handed to batches so far; it drives both the batch cut points and
                    // the Bar2 position.
                    int deletionCount = 0;
                    // Batch size. A batch is sent at every multiple of 1000 and at the last id.
                    // For example, 2500 ids give three deletes of 1000, 1000 and 500, with Bar2 at
                    // 1000, 2000 and 2500 of 2500.
                    decimal interim = 1000;
                    if (recordIdsToDelete.Count > 0)
                    {
                        List<int> recordIdsToDeleteChunks = new List<int>();
                        progressMessage.Bar2Max = recordIdsToDelete.Count;
                        foreach (int recordId in recordIdsToDelete)
                        {
                            recordIdsToDeleteChunks.Add(recordId);
                            deletionCount++;
                            // The second condition flushes the final partial batch. Without it, up
                            // to 999 trailing ids would never be deleted.
                            if (deletionCount % interim == 0 || deletionCount == recordIdsToDelete.Count)
                            {
                                // Each batch becomes one comma-separated id list for DeleteZNotes.
                                // The batch list is cleared afterwards so the next batch starts
                                // empty.
                                DeleteZNotes(string.Join(",", recordIdsToDeleteChunks.ToArray()), companyContext, coreObjects);
                                recordIdsToDeleteChunks.Clear();

                                progressMessage.Bar2Current = deletionCount;
                                progressMessage.MessageText2 = string.Format("Notes deleted {0} of {1}", deletionCount, recordIdsToDelete.Count);
                                SendProgressUpdate(coreObjects, header, progressMessage, false);
                            }
                        }
                    }

                    // Reached only when every batch succeeded; an exception jumps to the catch
                    // before this unlock.
                    companyContext.UnlockTables(CompanyTables.ZNotes);
                }
                else
                {
                    allOk = false;
                    coreObjects.Logging.WriteError("Tidy notes failed. Could not obtain lock for znotes.");
                }

            }
            catch (Exception ex)
            {
                allOk = false;
                coreObjects.Logging.WriteError("Tidy notes failed", ex);
            }

            coreObjects.Logging.WriteTrace("Finished TidyNotes");

            return allOk;
        }
        /// <summary>
        /// Blanks user lock fields in one or two tables, each under its own write lock. SOP header
        /// soft locks are cleared only when isInvoiceSOPActive is true. The reconcile, matching and
        /// electronic download locks on every nominal bank row are cleared only when
        /// isCashbookActiveAndEnabled is true. Rows are loaded before the table lock is taken. A
        /// missing table lock fails the step without stopping the other table. Validation errors
        /// are rethrown as a descriptive exception; other errors are logged and return false.
        /// </summary>
        private bool TidyLocks(CompanyDatabase companyContext, ICoreObjects coreObjects, bool isCashbookActiveAndEnabled, bool isInvoiceSOPActive)
        {
            bool allOk = true;

            coreObjects.Logging.WriteTrace("Starting TidyLocks");

            try
            {
                if (isInvoiceSOPActive)
                {
                    // Only headers whose soft lock user id is not blank are loaded and changed, so
                    // untouched rows are not rewritten.
                    List<SOPHeader> sopHeadersWithUserLocks = companyContext.SOPHeaders.Where(x => !string.IsNullOrEmpty(x.SoftLockUserId.Trim())).ToList();

                    if (companyContext.LockTables(TableLockingMode.Pessimistic_Write, CompanyTables.SopHeader))
                    {
                        foreach (SOPHeader sopHeader in sopHeadersWithUserLocks)
                        {
                            // Eight spaces is how the field is stored when blank, not null or an
                            // empty string.
                            sopHeader.SoftLockUserId = GetSpaces(8);
                        }

                        companyContext.SaveChanges();
                        companyContext.UnlockTables(CompanyTables.SopHeader);
                    }
                    else
                    {
                        allOk = false;
                        coreObjects.Logging.WriteError("Tidy locks failed. Could not obtain lock for ihead.");
                    }
                }

                if (isCashbookActiveAndEnabled)
                {
                    // All bank rows are loaded, whether or not they hold a lock, and all three
                    // fields are reset on each.
                    List<NominalBank> nominalBanksWithUserLocks = companyContext.NominalBanks.ToList();

                    if (companyContext.LockTables(TableLockingMode.Pessimistic_Write, CompanyTables.NominalBank))
                    {
                        foreach (NominalBank nominalBank in nominalBanksWithUserLocks)
                        {
                            nominalBank.ReconciledUserLock = GetSpaces(8);
                            nominalBank.MatchingUserLock = GetSpaces(8);
                            nominalBank.ElectronicCashbookDownloadLock = GetSpaces(8);
                        }

                        companyContext.SaveChanges();
                        companyContext.UnlockTables(CompanyTables.NominalBank);
                    }
                    else
                    {
                        allOk = false;
                        coreObjects.Logging.WriteError("Tidy locks failed. Could not obtain lock for nbank.");
                    }
                }
            }
            catch (DbEntityValidationException devex)
            {
                // As in TidyServerReports, the validation detail is rethrown so that Execute's
                // catch releases the company lock and fails the run.
                string validationError = GetValidationExceptionText(devex, companyContext);
                allOk = false;
                throw new Exception(validationError, devex);
            }
            catch (Exception ex)
            {
                coreObjects.Logging.WriteError("Tidy Lock Failed", ex);
                allOk = false;
            }

            coreObjects.Logging.WriteTrace("Finished TidyLocks");

            return allOk;
        }
        /// <summary>
        /// Builds a readable report from the context's validation errors. For each failing entity
        /// it writes the table name, a line for an insert, update or delete failure (with the
        /// RecordId for updates and deletes), and one "property - message" line per error, between
        /// "=====" rule lines. It returns an empty string when the context reports no errors.
        /// </summary>
        private string GetValidationExceptionText(DbEntityValidationException vex, CompanyDatabase companyContext)
        {
            StringBuilder sb = new StringBuilder();

            // Validation results are read again from the context, which still holds the entries
            // whose save failed.
            List<DbEntityValidationResult> dbValidationResults = companyContext.GetValidationErrors().ToList();
            if (dbValidationResults != null && dbValidationResults.Count > 0)
            {
                sb.AppendLine("\n=====================================");

                foreach (DbEntityValidationResult dbValidationResult in dbValidationResults)
                {
                    // The entity is cast to CoreModelClass to get its table name and RecordId.
                    CoreModelClass modelClass = dbValidationResult.Entry.Entity as CoreModelClass;
                    string dbTableName = modelClass.GetTableName();

                    sb.AppendLine("Table = " + dbTableName);

                    // Entries in any other state get only the table line and their error lines.
                    if (dbValidationResult.Entry.State == EntityState.Added)
                    {
                        sb.AppendLine("Insert failed");
                    }
                    else if (dbValidationResult.Entry.State == EntityState.Modified)
                    {
                        sb.AppendLine($"Update failed for record = {modelClass.RecordId}");
                    }
                    else if (dbValidationResult.Entry.State == EntityState.Deleted)
                    {
                        sb.AppendLine($"Delete failed for record = {modelClass.RecordId}");
                    }

                    foreach (DbValidationError x in dbValidationResult.ValidationErrors)
                    {
                        sb.AppendLine(x.PropertyName + " - " + x.ErrorMessage);
                    }

                    sb.AppendLine("=====================================");
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Removes rows marked with state 2 from the exchange-rate table with one direct SQL
        /// delete, under a write lock on that table. The table lock is released whether or not the
        /// delete succeeded. A lock that cannot be taken, or a failing delete, returns false.
        /// </summary>
        private bool PackTables(CompanyDatabase companyContext, ICoreObjects coreObjects)
        {
            bool allOk = true;
            coreObjects.Logging.WriteTrace("Starting PackTables");

            // The lock call sits outside the try, so an exception from it goes straight back to
            // Execute and ends the run.
            if (companyContext.LockTables(TableLockingMode.Pessimistic_Write, CompanyTables.ExchangeRate))
            {
                try
                {
                    // GetPackSQL wraps the table name in brackets and deletes the rows where
                    // [state] = 2.
                    companyContext.Database.ExecuteSqlCommand(GetPackSQL(SystemExchangeRate.GetDatabaseTableName()));
                }
                catch (Exception ex)
                {
                    allOk = false;
                    coreObjects.Logging.WriteError("Pack tables failed", ex);
                }

                // Placed after the try/catch so a failed delete still releases the table.
                companyContext.UnlockTables(CompanyTables.ExchangeRate);
            }
            else
            {
                allOk = false;
                coreObjects.Logging.WriteError("Pack tables failed. Could not obtain lock for " + SystemExchangeRate.GetDatabaseTableName() + ".");
            }

            coreObjects.Logging.WriteTrace("Finished PackTables");
            return allOk;
        }
        /// <summary>
        /// Runs one SQL delete on znotes for a comma-separated id list; "3,17,42" gives "Delete
        /// znotes where id in (3,17,42)". Exceptions are not caught here and reach TidyNotes'
        /// catch, which fails the step.
        /// </summary>
        private void DeleteZNotes(string recordIds, CompanyDatabase companyContext, ICoreObjects coreObjects)
        {
            coreObjects.Logging.WriteTrace("Starting DeleteZNotes");

            companyContext.Database.ExecuteSqlCommand("Delete znotes where id in (" + recordIds + ")");

            coreObjects.Logging.WriteTrace("Finished DeleteZNotes");
        }
        /// <summary>
        /// Looks up the EnableCashbook setting for the company in the system database, using the
        /// space-padded system id and the company code taken from the composite key. It returns
        /// false when no control row matches.
        /// </summary>
        private bool IsCashbookEnabledForCompany(string compositeKey, ICoreObjects coreObjects)
        {
            bool enabled = false;

            using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
            {
                systemContext.OpenDatabase();

                string systemId = GetSeqSafeSystemId(compositeKey);
                string companyCode = GetCompanyCode(compositeKey);

                // FirstOrDefault on the projected bool gives false when no row matches.
                enabled = systemContext.SystemCompanyControls.Where(x => x.SystemId == systemId && x.CompanyId == companyCode).Select(x => x.EnableCashbook).FirstOrDefault();
            }

            return enabled;
        }
        /// <summary>
        /// Reads the number of months of notes to keep from the system database. It returns 0 when
        /// no control row matches, which makes TidyNotes treat every dated note as expired.
        /// Fractions are cut off by the cast, so 6.9 becomes 6.
        /// </summary>
        private int GetKeepNotesForCompany(string compositeKey, ICoreObjects coreObjects)
        {
            decimal keepNotes = 0;

            using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
            {
                systemContext.OpenDatabase();

                string systemId = GetSeqSafeSystemId(compositeKey);
                string companyCode = GetCompanyCode(compositeKey);

                // The decimal projection means a missing row gives 0 rather than null.
                keepNotes = systemContext.SystemCompanyControls.Where(x => x.SystemId == systemId && x.CompanyId == companyCode).Select(x => x.NotesMonthsToKeep).FirstOrDefault();
            }

            return (int)keepNotes;
        }
        /// <summary>
        /// Gives the system id as a two-character string, padded with a leading space below 10, to
        /// match how SystemId is compared in the system company control table. For example, 7 gives
        /// " 7" and 12 gives "12".
        /// </summary>
        private string GetSeqSafeSystemId(string compositeKey)
        {
            string systemId = string.Empty;

            int intSystemId = GetSystemId(compositeKey);

            // No padding is added at 10 or above.
            if (intSystemId < 10)
            {
                systemId = string.Format(" {0}", intSystemId);
            }
            else
            {
                systemId = string.Format("{0}", intSystemId);
            }

            return systemId;
        }
        /// <summary>
        /// Characters 1 and 2 of the composite key hold the system code; character 0 is not used
        /// here.
        /// </summary>
        private string GetSystemCode(string compositeKey)
        {
            return compositeKey.Substring(1, 2);
        }
        /// <summary>
        /// The two-character code is parsed as a number, so "07" gives 7. Non-numeric characters
        /// make int.Parse throw, which Execute's catch handles.
        /// </summary>
        private int GetSystemId(string compositeKey)
        {
            return int.Parse(GetSystemCode(compositeKey));
        }
        /// <summary>
        /// Character 3 of the composite key is the single-character company code.
        /// </summary>
        private string GetCompanyCode(string compositeKey)
        {
            return compositeKey.Substring(3, 1);
        }
        /// <summary>
        /// Builds the space-filled value written back into fixed-width lock fields to blank them.
        /// </summary>
        private string GetSpaces(int numberOfSpaces)
        {
            return new string(' ', numberOfSpaces);
        }
        /// <summary>
        /// The table name is wrapped in square brackets so it is used as a literal identifier.
        /// </summary>
        private string GetPackSQL(string tableName)
        {
            return "Delete [" + tableName + "] where [state] = 2;";
        }
        private SimpleMessage CheckCompanyLock(string compositeKey, ICoreObjects coreObjects)
        {
            return coreObjects.Databases.QueryCompanyLock(compositeKey);
        }
        /// <summary>
        /// Traces a timestamped snapshot of every progress field on each call. The message is
        /// pushed to the caller only when not in email mode, so background and scheduled runs leave
        /// just the trace.
        /// </summary>
        private void SendProgressUpdate(ICoreObjects coreObjects, CommonRequestHeader inRequestHeader, ProgressMessage progressMessage, bool guaranteed)
        {
            // The trace records the full state, so it can rebuild the progress sequence even in
            // email mode, where nothing is sent.
            coreObjects.Logging.WriteTrace($"{DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff")} Progress: Bar1Max = {progressMessage.Bar1Max}, Bar1Current = {progressMessage.Bar1Current}, Bar2Max = {progressMessage.Bar2Max}, Bar2Current = {progressMessage.Bar2Current}, Ongoing = {progressMessage.Ongoing}, Success = {progressMessage.Success}, Text1 = {progressMessage.MessageText1}, Text2 = {progressMessage.MessageText2}.");
            // Every call in this class passes guaranteed as false.
            if (!_sendEmail)
            {
                coreObjects.InternalMessaging.SendProgress(inRequestHeader, progressMessage, guaranteed);
            }
        }
    }
}
