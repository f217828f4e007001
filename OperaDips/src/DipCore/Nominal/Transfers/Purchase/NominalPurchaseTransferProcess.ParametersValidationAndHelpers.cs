/*
 * Reads the request's named string parameters into the transfer's settings, checks them against
 * the ledger link and the current nominal period, and holds the helpers the purchase-to-nominal
 * transfer uses while it runs. DoValidations reads the fields that SetParameters fills, so
 * SetParameters has to run first. Memo and transfer-record writes go through TargetCompanyContext,
 * which SetTargetCompanyContext builds only while it is still null. When the source and target
 * company ids differ, table locks and unlocks go through the linked PurchaseToNominalCompany
 * context as well as the main one.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
    {
        #region Init

        private void SetParameters()
        {
            // Names are matched without regard to case, and when a name appears more than once the
            // first value wins. A missing or empty value throws. bool.Parse accepts only "true" or
            // "false" in any case, so a value such as "1" or "yes" throws a FormatException rather
            // than being read as true.
            var rtupd = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(OpaInUse).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(rtupd))
            { throw new System.Exception("OPAInUse was not provided."); }
            OpaInUse = bool.Parse(rtupd);

            var sysDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(SystemDate).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // SystemDate is optional: it is set only when the value is present and
            // DipUtil.ValidateDate accepts it, otherwise the property keeps whatever value it
            // already had.
            if (!string.IsNullOrEmpty(sysDate) && DipUtil.ValidateDate(sysDate))
            { SystemDate = DateTime.Parse(sysDate); }

            var sourceCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(SourceCompanyId).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sourceCompanyId))
            { throw new System.Exception("SourceCompanyId was not provided."); }
            SourceCompanyId = sourceCompanyId;

            var targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(TargetCompanyId).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyId))
            { throw new System.Exception("TargetCompanyId was not provided."); }
            TargetCompanyId = targetCompanyId;

            var targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(TargetSystemId).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemId))
            { throw new System.Exception("TargetSystemId was not provided."); }
            // int.Parse throws on any value that is not a whole number, so "3" becomes 3 but "03a"
            // fails here before any database work.
            TargetSystemId = int.Parse(targetSystemId);

            var ignoreAdv = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(IgnoreAdvanced).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(ignoreAdv))
            { throw new System.Exception($"{nameof(IgnoreAdvanced)} was not provided."); }
            IgnoreAdvanced = bool.Parse(ignoreAdv);

            var inputby = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(InputBy).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(inputby))
            { throw new System.Exception($"{nameof(InputBy)} was not provided."); }
            InputBy = inputby;

            var rptonly = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(ReportOnly).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // Like ExclusiveOnly further down, ReportOnly is optional and is left unchanged when
            // absent; only a value that is present is parsed.
            if (!string.IsNullOrEmpty(rptonly))
            { ReportOnly = bool.Parse(rptonly); }

            //FILE SAVE LOCATION
            var fileSaveLocation = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(FileSaveLocation).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileSaveLocation))
            { throw new System.Exception("FileSaveLocation was not provided."); }
            FileSaveLocation = fileSaveLocation;

            var fileType = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(FileType).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileType))
            {
                // FileType falls back to PDF when none is given.
                FileType = "PDF";
            }
            else
            {
                FileType = fileType;
            }

            var fileName = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(FileName).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileName))
            {
                // FileName is never left null after this, so the null check in DoValidations
                // always passes and only the length rule there applies.
                FileName = string.Empty;
            }
            else
            {
                FileName = fileName;
            }

            var clientFilePath = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(ClientFilePath).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(clientFilePath))
            {
                // ClientFilePath becomes empty when absent, which DoValidations rejects if
                // FileSaveLocation is client.
                ClientFilePath = string.Empty;
            }
            else
            {
                ClientFilePath = clientFilePath;
            }

            var publisherDescription = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(PublisherDescription).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(publisherDescription))
            { throw new System.Exception("PublisherDescription was not provided."); }
            PublisherDescription = publisherDescription;

            var reportDesignName = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(ReportDesignName).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(reportDesignName))
            { throw new System.Exception("ReportDesignName was not provided."); }
            ReportDesignName = reportDesignName;

            var exclusiveOnly = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(ExclusiveOnly).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(exclusiveOnly))
            { ExclusiveOnly = bool.Parse(exclusiveOnly); }

            // Logs every resolved value, defaults included, so a run's inputs can be traced from
            // the log.
            LogInfo($"Initialised {ProcessName} with parameters SystemDate = {SystemDate.ToShortDateString()}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, SourceCompanyId = {SourceCompanyId}, OpaInUse = {OpaInUse}, IgnoreAdvanced = {IgnoreAdvanced}, ReportOnly = {ReportOnly}, InputBy = {InputBy}, FileSaveLocation = {FileSaveLocation}, FileType = {FileType}, FileName = {FileName}, ClientFilePath = {ClientFilePath}, PublisherDescription = {PublisherDescription}, ReportDesignName = {ReportDesignName}, ExclusiveOnly = {ExclusiveOnly}.");
        }

        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            // This check repeats the SetParameters rule, so a blank target company fails here too.
            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                throw new DipValidationException("The Transfer cannot start because an analysis company has been not selected.");
            }

            // The transfer needs the purchase ledger to post into a nominal ledger, so it stops
            // when that link is off.
            if (!IsPurchaseToNominalSwitchedOn())
            {
                throw new DipValidationException("The Purchase Transfer cannot start as the Purchase Ledger is not linked to the Nominal Ledger.");
            }

            // The company that holds the purchase ledger's nominal ledger must be the chosen
            // target. For example, if the link points to company B and TargetCompanyId is A, this
            // throws a message naming B.
            var nomCompany = SystemCompanyRecordSource.GetPurchaseNominalLinkCompany();
            if (nomCompany != TargetCompanyId)
                throw new DipValidationException($"This company uses the Nominal Ledger in Company {nomCompany}.");

            if (NominalOptions == null)
            {
                throw new DipValidationException("Set Options cannot be empty.");
            }

            if (!OpaInUse) //User not able to change Nominal Period from Dips level or when Opera instance using Dips is in use...
            {
                //Validate system date
                if (!ValidateSystemDateInCurrentNominalPeriod(SystemDate))
                {
                    // The error quotes the current period's start and end dates as dd/MM/yyyy,
                    // read from NominalCurrentPeriodModel.
                    throw new DipValidationException($"System date must be between {NominalCurrentPeriodModel.PeriodStartDate.Value.ToString("dd/MM/yyyy")} and {NominalCurrentPeriodModel.PeriodEndDate.Value.ToString("dd/MM/yyyy")}.");
                }
            }

            // File and output checks run only when no other process called this one, that is, when
            // CalledByProcessName is empty. A calling process skips them.
            if (string.IsNullOrEmpty(CalledByProcessName))
            {
                if (FileName != null)
                {
                    // A name of 41 characters or more throws, and exactly 40 passes.
                    if (FileName.Length > 40)
                    {
                        throw new Exception("Filename must be less than 40 chars.");
                    }
                }

                List<string> lstAcceptableInput = new List<string>() { "server", "client", "both", "none" };
                // The value is lower-cased before the lookup, so "Server" or "CLIENT" are
                // accepted.
                if (!lstAcceptableInput.Contains(FileSaveLocation.ToLower()))
                {
                    throw new Exception("FileSaveLocation must be server, client, both, or none.");
                }

                // In report-only mode the output can only go to the client.
                if (ReportOnly == true && FileSaveLocation.ToLower() != "client")
                {
                    throw new Exception("FileSaveLocation must be client if ReportOnly is True.");
                }

                if (FileSaveLocation.ToLower() == "client" && string.IsNullOrEmpty(ClientFilePath))
                {
                    throw new Exception("FileSaveLocation is client therefore ClientFilePath must be provided.");
                }
            }

            // The progress message is sent only after every check has passed.
            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogTrace("Finished DoValidations().");
        }

        #endregion Init

        private void SetSystemMandatory()
        {
            //Get the multi currency account from sys
            MultiCurrencyFeatureEnabled = IsMultiCurrencyBankAccountActivated();

            // Both flags are read from system settings and kept on the instance for later steps.
            RealTimeUpdateInUse = IsRealTimeUpdateSwitchedOn();
        }

        #region Nominal

        /// <summary>
        /// Writes one journal memo row for the given journal number into the linked nominal
        /// company, holding a lock on the memo table while it does so unless ExclusiveOnly is set.
        /// </summary>
        private void UpdateNominalJournalMemo(int journalId)
        {
            LogTrace("Starting UpdateNominalJournalMemo().");

            if (!ExclusiveOnly)
            {
                // With the same company on both sides the table is locked through the main
                // context, otherwise through the linked one. The unlock below takes the same
                // branch, so each lock is released on the context that took it.
                if (TargetCompanyId == SourceCompanyId)
                {
                    if (!TargetCompanyContext.LockTables(TableLockingMode.Implicit, CompanyTables.NomJmemo))
                    {
                        throw new Exception($"Unable to lock table {CompanyTables.NomJmemo}");
                    }
                }
                else
                {
                    if (!TargetCompanyContext.PurchaseToNominalCompany.LockTables(TableLockingMode.Implicit, CompanyTables.NomJmemo))
                    {
                        throw new Exception($"Unable to lock table {CompanyTables.NomJmemo}");
                    }
                }  
            }

            //NominalJournalMemo
            var nomjmemo = TargetCompanyContext.PurchaseToNominalCompany.GetNewNominalJournalMemo(false, true);
            nomjmemo.JournalNumber = journalId;
            nomjmemo.BinaryImage = false;
            nomjmemo.TextImage = TransferText;
            nomjmemo.JournalReportImage = string.Empty;
            nomjmemo.JournalMemo = JournalMemo;
            TargetCompanyContext.PurchaseToNominalCompany.NominalJournalMemos.Add(nomjmemo);
            DipUtil.SaveChanges(TargetCompanyContext.PurchaseToNominalCompany);
            // Detaching after the save stops the context from tracking the memo, so later saves in
            // the run do not write it again.
            TargetCompanyContext.PurchaseToNominalCompany.Entry(nomjmemo).State = System.Data.Entity.EntityState.Detached;
            nomjmemo = null;

            if (!ExclusiveOnly)
            {
                if (TargetCompanyId == SourceCompanyId)
                {
                    TargetCompanyContext.UnlockTables(CompanyTables.NomJmemo);
                }
                else
                {
                    TargetCompanyContext.PurchaseToNominalCompany.UnlockTables(CompanyTables.NomJmemo);
                }
            }

            LogTrace("Finished UpdateNominalJournalMemo().");
        }

        /// <summary>
        /// Returns the given account and cost centre when the list has an entry matching both.
        /// Otherwise it returns the creditor suspense account from the options with an empty cost
        /// centre. For example, account A100 with cost centre C1 absent from the list comes back as
        /// the suspense code and "".
        /// </summary>
        private void CheckAccountExists(string accountToCheck, string accountCostCentre, List<NominalAccountModel> lstNominalAccountModel, NominalOptionsModel nominalParm, out string outAccount, out string outAccountCostCentre)
        {
            LogTrace("Starting CheckAccountExists().");

            outAccount = accountToCheck;
            outAccountCostCentre = accountCostCentre;
            // The match needs both fields. An account that exists only under another cost centre
            // still goes to suspense.
            if (!lstNominalAccountModel.Any(n => n.AccountCode == accountToCheck && n.CostCentreCode == accountCostCentre))
            {
                outAccount = nominalParm.CreditorSuspenceAccountCode;
                outAccountCostCentre = string.Empty;
            }

            LogTrace("Finished CheckAccountExists().");
        }

        #endregion Nominal

        /// <summary>
        /// Marks the purchase-nominal transfer record as transferred ("Y"), stores the journal
        /// number it was posted under and the modified time. If no record has that id, nothing is
        /// changed.
        /// </summary>
        private void UpdateNominalDone(int recordId, int journalId)
        {
            LogTrace("Starting UpdateNominalDone().");

            var pntransfer = TargetCompanyContext.PurchaseNominalTransfers.Where(a => a.RecordId == recordId).FirstOrDefault();
            if (pntransfer != null)
            {
                pntransfer.Transferred = "Y";
                pntransfer.JournalNumber = journalId;
                pntransfer.RecordLastModifiedDate = DateTime.Now;
                // This saves on TargetCompanyContext, not the linked company, and then detaches
                // the record as the memo write does.
                DipUtil.SaveChanges(TargetCompanyContext);
                TargetCompanyContext.Entry(pntransfer).State = EntityState.Detached;
                pntransfer = null;
            }

            LogTrace("Finished UpdateNominalDone().");
        }

        private void UnlockAllTables()
        {
            // Nothing is unlocked in report-only mode. The null-conditional calls let this run
            // even if the context was never opened.
            if (!ReportOnly)
            {
                if (TargetCompanyId == SourceCompanyId)
                    TargetCompanyContext?.UnlockAllTables();
                else
                {
                    // With two companies involved, both contexts are released.
                    TargetCompanyContext?.UnlockAllTables();
                    TargetCompanyContext?.PurchaseToNominalCompany.UnlockAllTables();
                }
            }
        }

        private PublishingManager GetPublisherManager()
        {
            // Builds a new manager on each call and copies the run's output settings onto it.
            // FileName is passed on as ClientFileName.
            return new PublishingManager { CalledByProcessName = CalledByProcessName, CoreObjects = CoreObjects, DipCurrentRunMode = DipCurrentRunMode, ProcessProgressMessage = ProcessProgressMessage, RequestHeader = RequestHeader, TargetCompanyId = TargetCompanyId, TargetSystemId = TargetSystemId, FileSaveLocation = FileSaveLocation, ClientFileName = FileName, ClientFilePath = ClientFilePath, FileType = FileType, InputBy = InputBy, PublisherDescription = PublisherDescription, ReportDesignName = ReportDesignName };
        }

        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            // The context is built only once. Later calls keep the existing one.
            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(SourceCompanyId))
                {
                    throw new DipValidationException("SourceCompanyId must not be null or empty.");
                }
                // The context is opened for SourceCompanyId under TargetSystemId, and the linked
                // nominal company is then opened from it.
                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, SourceCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
                if (!TargetCompanyContext.OpenDatabaseForPurchaseToNominalCompany(""))
                {
                    // On failure the message carries the type, message and details of the
                    // context's last recorded exception.
                    throw new Exception($"Could not open linked company database. SystemId : {TargetSystemId}, CompanyId : {SourceCompanyId}, ExceptionType : {TargetCompanyContext.LastException.ExceptionType}, Message:{TargetCompanyContext.LastException.Message}, Details : {TargetCompanyContext.LastException.Details}.");
                }
                if (TargetCompanyContext == null)
                {
                    LogError("TargetCompanyContext was null.");
                }
                if(TargetCompanyContext.PurchaseToNominalCompany == null)
                {
                    LogError("TargetCompanyContext.PurchaseToNominalCompany was null.");
                }
                // Logs the data source and database of both connections, so a run can show which
                // databases it used.
                LogTrace("TargetCompanyContext Connection = " + TargetCompanyContext.Database.Connection.DataSource + "/" + TargetCompanyContext.Database.Connection.Database + ".");
                LogTrace("TargetCompanyContext.PurchaseToNominalCompany Connection : " + TargetCompanyContext.PurchaseToNominalCompany.Database.Connection.DataSource + "/" + TargetCompanyContext.PurchaseToNominalCompany.Database.Connection.Database + ".");

                if (TargetCompanyId != SourceCompanyId)
                {
                    // When the companies differ, the target company's connection is also tracked
                    // under a key made of C, the system id padded to two digits and the company
                    // id. For example, system 3 and company Z give C03Z.
                    CoreObjects.Databases.TrackCommandDataConnection($"C{TargetSystemId:D2}{TargetCompanyId}", RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName, null);
                }
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }
    }
}
