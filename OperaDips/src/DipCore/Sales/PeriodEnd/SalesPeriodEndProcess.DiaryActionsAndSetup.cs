/*
 * Sales ledger period-end setup and housekeeping: reading the request parameters, validating the
 * period-end date, starting progress reporting, choosing which tables to lock, and running
 * individual tasks. SetParameters fills the properties the other methods read: PeriodEndDate feeds
 * the age checks and VAT transfer dates, RemoveCompleted and RemoveLapsed decide which credit
 * management diary actions are deleted, and OpaInUse with BlockSalesPostings extends the lock
 * list. SetupProcessProgressMessage creates the shared ProgressMessage that DoValidations and
 * TidyCreditManagementDiaryActions later change and resend. CopySanalToZvtran turns sales analysis
 * rows into VAT transaction rows and collects them in _bulkZVtranList.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    #region ImportsNamespace

    using EntityFramework.Extensions;
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
    using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
    using Pegasus.Opera3SE.OperaDips.DipUtils;
    using Pegasus.Opera3SE.OperaDips.DipValidations;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;

    #endregion

    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Virtual Methods

        /// <summary>
        /// Projects every non-deleted credit management diary action into a small model, chooses
        /// which to remove from the completion flag, record age and the two Remove options, then
        /// deletes them in one bulk call and appends the count to the task results.
        /// </summary>
        protected virtual void TidyCreditManagementDiaryActions()
        {
            string taskName = SalesLedgerPeriodEndTaskNames.TidyCreditManagementDiaryActions;
            LogDebug($"Starting {taskName}.");
            int deleteCount = 0;
            List<int> recordIdList = new List<int>();
            // Only five columns are selected, but ToList loads every matching row into memory.
            // Rows already marked DELETED are skipped, so they are never sent for deletion again.
            List<TidyCreditManagementModel> existingCreditManagementDiaryActions = TargetCompanyContext.SalesCreditManagementDiaryActions
                .Where(t => t.RecordStatus != (short)RecordStatusEnum.DELETED)
                .Select(t => new TidyCreditManagementModel()
                {
                    ActDate = t.ActDate,
                    RecordId = t.RecordId,
                    CompletedStatus = t.CompletedStatus,
                    CustomerAccountCode = t.SalesAccountCode,
                    SqCrDate = t.CreatedOn
                }).ToList();

            if (existingCreditManagementDiaryActions != null && existingCreditManagementDiaryActions.Count > 0)
            {
                foreach (TidyCreditManagementModel diaryRow in existingCreditManagementDiaryActions)
                {
                    string customerAccountCode = diaryRow.CustomerAccountCode;
                    bool actionCompleted = diaryRow.CompletedStatus;
                    // Rows with an account code go through the age and option checks. Rows without
                    // one cannot use a per-customer retention setting, so only the completion flag
                    // decides their fate.
                    if (!string.IsNullOrEmpty(customerAccountCode.Trim()))
                    {
                        // The age check uses Credit retention: the customer's own RetainCredit
                        // value, or the sales option RetainCredit when the customer has none.
                        // PeriodEndDate is passed as the cut-off date.
                        bool isRecordAgeExceeded = this.IsRecordAgeOlderThanRetentionDate(diaryRow.SqCrDate,
                            this.PeriodEndDate, customerAccountCode, RecordRetentionType.Credit);
                        // The branches are tried in order and the first match wins. For example,
                        // with RemoveCompleted true, RemoveLapsed false and a row that has lapsed
                        // but is not completed, no branch adds it, so the row is kept.
                        if (this.RemoveCompleted && actionCompleted)
                        {
                            recordIdList.Add(diaryRow.RecordId);
                        }
                        else if (this.RemoveLapsed && isRecordAgeExceeded)
                        {
                            recordIdList.Add(diaryRow.RecordId);
                        }
                        else if (this.RemoveCompleted && this.RemoveLapsed)
                        {
                            if (actionCompleted || isRecordAgeExceeded)
                            {
                                recordIdList.Add(diaryRow.RecordId);
                            }
                        }
                        else if (!this.RemoveCompleted && !this.RemoveLapsed)
                        {
                            // With both options off, a row is removed only when it is completed
                            // and also past its retention. A completed row still inside retention
                            // stays.
                            if (actionCompleted && isRecordAgeExceeded)
                            {
                                recordIdList.Add(diaryRow.RecordId);
                            }
                        }
                    }
                    else
                    {
                        // For a blank account code, a completed row is removed whatever the Remove
                        // options are set to.
                        if (actionCompleted)
                        {
                            recordIdList.Add(diaryRow.RecordId);
                        }
                    }
                }
            }

            if (recordIdList.Count > 0)
            {
                // Bar1Current goes up by one in both branches, so the main bar advances once per
                // task against the Bar1Max set from the total task count.
                ProcessProgressMessage.Bar1Current++;
                // Hands this process's progress message to the bulk utility so its delete reports
                // use the same message.
                BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
                try
                {
                    // deleteCount is set only here. When nothing qualifies it stays 0 and the
                    // result line reports "Deleted 0".
                    deleteCount = BulkUpdateUtil.DeleteRecords<SalesCreditManagementDiaryAction>(TargetCompanyContext,
                        recordIdList, taskName, true);
                }
                catch (Exception ex)
                {
                    // The original exception is embedded in the message text through interpolation
                    // and is not attached as an inner exception.
                    throw new Exception(
                        $"BulkUpdateUtil.DeleteRecords SalesCreditManagementDiaryAction failed in a TidyCreditManagementDiaryActions() : {ex}");
                }
            }
            else
            {
                LogTrace("No records to delete.");
                // No bulk delete runs to drive the second bar, so it is zeroed and the update is
                // sent from here.
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = 0;
                ProcessProgressMessage.Bar1Current++;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            }

            // The result line is appended in both branches, including when nothing was deleted.
            _resultBuilderList.AppendLine($"{taskName} (Deleted {deleteCount})");

            LogDebug($"Finished {taskName}.");
        }


        /// <summary>
        /// Adds the company tables this process needs exclusive locks on to
        /// ExclusiveLocksTargetCompanyTablesList. Nothing is removed from the list first, so
        /// entries add to whatever it already holds.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesCreditManagementDiaryAction);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesNominalAnalysis);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesMiscCharge);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesDiaryAction);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesSurcharge);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesAnalysis);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SystemVatTransaction);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesQuoteAnalysis);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesBatch);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesVatAnalysisRtn);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesStIN);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesOrderAnalysis);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesDesp);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesForeignTransaction);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesProfile);
            // The debtors history the period end writes.
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesDebtorsHistories);

            // The shipping rate table is added only when OpaInUse and BlockSalesPostings are both
            // true. If either is false, it is left off.
            if (OpaInUse)
            {
                if (BlockSalesPostings)
                {
                    ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SilkSalesEcSimplificationShippingRate);
                }
            }
            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        protected virtual void UpdateAdvancedSalesOptions()
        {
            string taskName = SalesLedgerPeriodEndTaskNames.UpdateAdvancedSalesOptions;
            LogDebug($"Starting {taskName}.");
            // An EntityFramework.Extensions batch update: it issues one UPDATE with no filter, so
            // every SalesOptions row gets Advanced "N" and a local-time modified date. It runs at
            // once, without SaveChanges.
            TargetCompanyContext.SalesOptions.Update(sp => new SalesOption()
            {
                Advanced = "N",
                RecordLastModifiedDate = DateTime.Now
            });
            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Replaces ProcessResult and ProcessProgressMessage with new objects. Bar1Max is the total
        /// task count, so each task's single Bar1Current increment moves one step. Bar2 starts at
        /// zero until a task sets it. The opening state is sent straight away.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();
            _totalTasksCount = SalesLedgerPeriodEndTaskNames.GetTotalTaskCount();
            ProcessProgressMessage = new ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = _totalTasksCount;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = string.Empty;
            ProcessProgressMessage.MessageText2 = $"Starting {ProcessName}";
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks PeriodEndDate against SystemDate using the target company context. On failure it
        /// throws DipValidationException with the validator's message before the progress text
        /// changes. On success it reports "Validation Complete".
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");
            SalesPeriodEndDateValidation validation = new SalesPeriodEndDateValidation();
            // If the request had no SystemDate, SystemDate keeps whatever value it held before
            // SetParameters ran.
            var valResult = validation.ValidateSalesPeriodEndDate(TargetCompanyContext, SystemDate, PeriodEndDate);
            if (!valResult.ValidationResult)
            {
                throw new DipValidationException(valResult.ValidationMessage);
            }
            ProcessProgressMessage.MessageText2 = $"Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader,
                ProcessProgressMessage, false);
            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Sets two switches from the helper checks, both of which are defined outside this code.
        /// </summary>
        private void SetSystemMandatory()
        {
            UpdateCompanyBalances = IsUpdateCompanyBalanceSwitchedOn();
            CreateAnalysisHistory = IsSalesHistoryActivated();
        }

        /// <summary>
        /// Each value is found by a case-insensitive name match, done by lower-casing both sides,
        /// and FirstOrDefault takes the first of any duplicates. A missing or empty value throws,
        /// except SystemDate, which is optional.
        /// </summary>
        private void SetParameters()
        {
            string TargetCompanyIdString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(TargetCompanyIdString))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }
            TargetCompanyId = TargetCompanyIdString;

            string PeriodEndDateString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "PeriodEndDate".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(PeriodEndDateString))
            {
                throw new Exception("PeriodEndDate was not provided.");
            }
            // DateTime.Parse follows the current culture, so "03/04/2024" can give March or April
            // depending on server settings. Text it cannot read throws FormatException.
            PeriodEndDate = DateTime.Parse(PeriodEndDateString);

            string PeriodNoOfDaysString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "PeriodNoOfDays".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(PeriodNoOfDaysString))
            {
                throw new Exception("PeriodNoOfDays was not provided.");
            }
            // int.Parse throws on non-numeric text or on values outside the Int32 range.
            PeriodNoOfDays = int.Parse(PeriodNoOfDaysString);

            string ZeroiseTurnOverString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "ZeroiseTurnOver".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(ZeroiseTurnOverString))
            {
                throw new Exception("ZeroiseTurnOver was not provided.");
            }
            // bool.Parse accepts only "true" or "false", in any case. Values such as "Y" or "1"
            // throw FormatException, and the same applies to each bool.Parse below.
            ZeroiseTurnOver = bool.Parse(ZeroiseTurnOverString);

            string BlockSalesPostingsString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "BlockSalesPostings".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(BlockSalesPostingsString))
            {
                throw new Exception("BlockSalesPostings was not provided.");
            }
            BlockSalesPostings = bool.Parse(BlockSalesPostingsString);

            string RemoveCompletedString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "RemoveCompleted".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(RemoveCompletedString))
            {
                throw new Exception("RemoveCompleted was not provided.");
            }
            RemoveCompleted = bool.Parse(RemoveCompletedString);

            string RemoveLapsedString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "RemoveLapsed".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(RemoveLapsedString))
            {
                throw new Exception("RemoveLapsed was not provided.");
            }
            RemoveLapsed = bool.Parse(RemoveLapsedString);

            string OPAInUseString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(OPAInUseString))
            {
                throw new Exception("OPAInUse was not provided.");
            }
            OpaInUse = bool.Parse(OPAInUseString);

            string SystemDateString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "SystemDate".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            // An absent or empty SystemDate is not an error. The assignment is simply skipped.
            if (!string.IsNullOrEmpty(SystemDateString))
            {
                SystemDate = DateTime.Parse(SystemDateString);
            }

            string TargetSystemIdString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(TargetSystemIdString))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            TargetSystemId = int.Parse(TargetSystemIdString);

            string InputByString = MessageDetails.NamedStrings
                .Where(x => x.ItemName.ToLower() == "InputBy".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(InputByString))
            {
                throw new Exception("InputBy was not provided.");
            }
            InputBy = InputByString;

            // Logs every value read, so the log shows the exact inputs a run started with.
            LogInfo(
                $"Initialised {ProcessName} with parameters PeriodEndDate = {PeriodEndDate.ToShortDateString()}, PeriodNoOfDays = {PeriodNoOfDays}, ZeroiseTurnOver = {ZeroiseTurnOver}, BlockSalesPostings = {BlockSalesPostings}, RemoveCompleted = {RemoveCompleted}, RemoveLapsed = {RemoveLapsed}, OpaInUse = {OpaInUse}, SystemDate = {SystemDate.ToShortDateString()}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, InputBy = {InputBy}.");
        }

        /// <summary>
        /// Deletes a named file inside CompanyPDFInvoiceFolder. A missing file does nothing. Any
        /// exception is logged and swallowed, so one failed delete does not stop the caller.
        /// </summary>
        private void RemoveFile(string fileName)
        {
            LogTrace("Deleting File " + fileName);
            try
            {
                var file = Path.Combine(CompanyPDFInvoiceFolder, fileName);
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                LogError("Remove File failed. " + fileName + ".", ex);
            }
        }

        /// <summary>
        /// Works out a record's age in periods with DipUtil.GetRecordAge, then compares it with the
        /// customer's retention setting for the given type. If the customer has no entry or an
        /// entry of 0, the sales option default is used instead.
        /// </summary>
        private bool IsRecordAgeOlderThanRetentionDate(DateTime? recordDate, DateTime cutOffDate,
            string customerAccountNumber, RecordRetentionType retentionType)
        {
            int periodsDifference = DipUtil.GetRecordAge(recordDate, cutOffDate, PeriodEndDate,
                SalesOptionPeriod, IsPeriodMonthly);

            // If retentionType matches none of the three branches, this stays 0, so any positive
            // age counts as older.
            decimal retentionCriteria = default(decimal);
            if (retentionType == RecordRetentionType.Credit)
            {
                // TryGetValue sets retentionCriteria to 0 when the key is absent, so a missing
                // customer and an explicit 0 both fall back to the default.
                _cutomerProfileRetainCredit.TryGetValue(customerAccountNumber, out retentionCriteria);
                if (retentionCriteria == 0)
                {
                    retentionCriteria = _salesOptions.RetainCredit;
                }
            }
            else if (retentionType == RecordRetentionType.Sales)
            {
                _cutomerProfileRetainTransaction.TryGetValue(customerAccountNumber, out retentionCriteria);
                if (retentionCriteria == 0)
                {
                    retentionCriteria = _salesOptions.RetainPeriods;
                }
            }
            else if (retentionType == RecordRetentionType.Image)
            {
                _cutomerProfileRetainImage.TryGetValue(customerAccountNumber, out retentionCriteria);
                if (retentionCriteria == 0)
                {
                    retentionCriteria = _salesOptions.RetainZoom;
                }
            }

            // The comparison is strictly greater than. With a retention of 3, an age of 3 periods
            // returns false and an age of 4 returns true.
            return periodsDifference > retentionCriteria;
        }

        /// <summary>
        /// Builds one VAT transaction row from a sales analysis row. The caller supplies the record
        /// id. Most fields copy across with the same name. A few are renamed: DeliveryAccountCode
        /// becomes LedgerAccountCode, EslInclude becomes IncludeInEsl, ForeignDecimals becomes
        /// Decimals and VatTypeCode becomes VatCodeType.
        /// </summary>
        private void CopySanalToZvtran(SalesAnalysis sanal, int newId)
        {
            SystemVatTransaction newZvtran = TargetCompanyContext.GetNewSystemVatTransaction(false, true);

            newZvtran.RecordId = newId;
            newZvtran.AccountCode = sanal.SalesAccountCode;
            newZvtran.SettlementDiscountVatAdjustment = sanal.SettlementDiscountVatAdjustment;
            newZvtran.VatCode = sanal.VatCode;
            newZvtran.OutputTax = sanal.OutputTax;
            newZvtran.Outputs = sanal.Outputs;
            newZvtran.EcSuppliesValue = sanal.EcSuppliesValue;
            newZvtran.CommodityCode = sanal.CommodityCode;
            newZvtran.CostValue = sanal.CostValue;
            newZvtran.DestinationCountryCode = sanal.DestinationCountryCode;
            newZvtran.LedgerAccountCode = sanal.DeliveryAccountCode;
            newZvtran.DeliveryTerms = sanal.DeliveryTerms;
            newZvtran.ProcessItemEsl = sanal.ProcessItemEsl;
            newZvtran.IncludeInEsl = sanal.EslInclude;
            newZvtran.ForeignCost = sanal.ForeignCost;
            newZvtran.Decimals = sanal.ForeignDecimals;
            newZvtran.CurrencyCode = sanal.CurrencyCode;
            newZvtran.ForeignValue = sanal.ForeignValue;
            newZvtran.InterBranch = sanal.InterBranch;
            newZvtran.NetMassInKgs = sanal.NetMassInKgs;
            newZvtran.NorthernIreland = sanal.NorthernIrelandIndicator;
            newZvtran.VatRegistrationCountryPreference = sanal.VatRegistrationCountryPreference;
            newZvtran.VatRegistration = sanal.VatRegistration;
            newZvtran.ReverseChargeServicesVatCode = sanal.ReverseChargeServicesVatCode;
            newZvtran.MaxSettlementDiscount = sanal.MaxSettlementDiscount;
            newZvtran.ForeignSdValue = sanal.ForeignSdValue;
            newZvtran.PostProcessSd = sanal.PostProcessSd;
            newZvtran.PreProcessSd = sanal.PreProcessSd;
            newZvtran.IncludeInSd = sanal.SdInclude;
            newZvtran.SdValue = sanal.SdValue;
            newZvtran.SuppUnits = sanal.SuppUnits;
            newZvtran.TaxPoint = sanal.TaxPoint;
            newZvtran.NatureOfTransaction = sanal.NatureOfTransaction;
            newZvtran.ModeOfTransport = sanal.ModeOfTransport;
            newZvtran.TransactionDate = sanal.TransactionDate;
            newZvtran.Reference = sanal.Reference;
            newZvtran.Type = sanal.Type;
            newZvtran.Value = sanal.Value;
            newZvtran.VatCountryTypeCode = sanal.VatCountryTypeCode;
            newZvtran.VatRate = sanal.VatRate;
            newZvtran.VatCodeType = sanal.VatTypeCode;
            newZvtran.VatValue = sanal.VatValue;
            // Marks the row as coming from sales. TransferDate below is the period-end date, not
            // the transaction date.
            newZvtran.Source = "S";
            newZvtran.OriginCountryCode = sanal.OriginCountryCode;
            // Defaults to empty, and is replaced below only for credit notes.
            newZvtran.NatureOfTransaction2ndCode = string.Empty;
            newZvtran.Memo = string.Empty;
            newZvtran.TransferDate = PeriodEndDate;
            newZvtran.DomesticReverseCharge = sanal.DomesticReverseCharge;
            newZvtran.ForeignVat = sanal.ForeignVat;

            //if type is c then its a credit note and thus set nature of transaction to 16
            if (sanal.Type.ToLower() == TransactionType.C.ToString().ToLower())
            {
                newZvtran.NatureOfTransaction2ndCode = "16";
            }

            // The row is not saved here. It is only added to _bulkZVtranList.
            _bulkZVtranList.Add(newZvtran);
        }
        #endregion
    }
}
