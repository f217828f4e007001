/*
 * Supports a purchase period-end run by reading its parameters and system switches, locking and
 * unlocking records, validating the period-end date, and building history and VAT rows.
 * SetParameters must run before SetLockOnSeqCoTargetCompanyRecord and DoValidations, because they
 * read TargetCompanyId, SystemDate and PeriodEndDate. CreateTransactionHistory adds each supplier
 * transaction into a per-account row in _tempPurchaseHistory and into the company-wide accumulator
 * _tempPurchaseCompanyHistory. The two copy methods turn a purchase analysis row into new history
 * and VAT transaction entities queued in _bulkPurchaseHistory and _bulkZVtran. UnlockAllTables
 * checks each object for null, so it can be called even when setup stopped partway.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipValidations;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Every amount is added twice, once to the supplier's age-1 history row and once to the
        /// company-wide total, so the two stay in step. For example, an invoice with Value 120 and
        /// VatValue 20 adds 100 to Turnover and 20 to VatAmount in both.
        /// </summary>
        protected virtual void CreateTransactionHistory(SupplierTransactionsModel ptran, int transactionAge)
        {
            // A transaction whose Advanced flag is anything other than "N" adds nothing at all,
            // neither to turnover nor to the outstanding balances.
            if (ptran.Advanced.Equals("N"))
            {
                // An account can have many transactions, so this check keeps a single age-1 row
                // per account instead of adding one for each transaction.
                var exists = _tempPurchaseHistory
                                            .Any(vPH => vPH.PurchaseAccountCode == ptran.AccountCode && vPH.Age == 1);

                if (!exists)
                {
                    // DaysInPeriod is capped at 999, so a PeriodNoOfDays of 1200 is stored as 999,
                    // while 30 stays 30.
                    _tempPurchaseHistory.Add(new PurchaseCreditorsHistory
                    {
                        PurchaseAccountCode = ptran.AccountCode,
                        Age = 1,
                        PeriodEndDate = PeriodEndDate,
                        DaysInPeriod = Math.Min(999, PeriodNoOfDays)
                    });
                }

                // This always finds a row, because the block above has just created one if none
                // existed.
                var pch = _tempPurchaseHistory
                                    .Where(vPH => vPH.PurchaseAccountCode == ptran.AccountCode && vPH.Age == 1)
                                    .FirstOrDefault();

                //save information into transaction history
                if (ptran.CreationDate != null)
                {
                    // Invoices and credits add their net value to Turnover and their VAT to
                    // VatAmount. Adjustments (A, D) and payments (P, F) add their gross Value. Any
                    // other type changes only the outstanding figures below.
                    if (ptran.TransactionType.In("I", "C"))
                    {
                        pch.Turnover = pch.Turnover + ptran.Value - ptran.VatValue;
                        pch.VatAmount = pch.VatAmount + ptran.VatValue;
                        _tempPurchaseCompanyHistory.Turnover = _tempPurchaseCompanyHistory.Turnover + ptran.Value - ptran.VatValue;
                        _tempPurchaseCompanyHistory.VatAmount = _tempPurchaseCompanyHistory.VatAmount + ptran.VatValue;
                    }
                    else if (ptran.TransactionType.In("A", "D"))
                    {
                        pch.AdjustmentAmount = pch.AdjustmentAmount + ptran.Value;
                        _tempPurchaseCompanyHistory.AdjustmentAmount = _tempPurchaseCompanyHistory.AdjustmentAmount + ptran.Value;
                    }
                    else if (ptran.TransactionType.In("P", "F"))
                    {
                        pch.CashAmount = pch.CashAmount + ptran.Value;
                        _tempPurchaseCompanyHistory.CashAmount = _tempPurchaseCompanyHistory.CashAmount + ptran.Value;
                    }
                }

                // A transaction with any status other than FullyAllocated still has a balance to
                // report, so that balance goes into one ageing bucket and into the running
                // outstanding total.
                if (ptran.RecordStatus != (short)Enums.SupplierTransactionType.FullyAllocated)
                {//not settled
                    // A transaction with an age of zero or below, for example -1, counts as
                    // current rather than overdue.
                    if (transactionAge <= 0)
                    {
                        pch.CurrentOutstandingAmount = pch.CurrentOutstandingAmount + ptran.Balance;
                        _tempPurchaseCompanyHistory.CurrentOutstandingAmount = _tempPurchaseCompanyHistory.CurrentOutstandingAmount + ptran.Balance;
                    }
                    else
                    {
                        switch (transactionAge)
                        {
                            case 1:
                                pch.AmountAgedIntoPeriod1 = pch.AmountAgedIntoPeriod1 + ptran.Balance;
                                _tempPurchaseCompanyHistory.AmountAgedIntoPeriod1 = _tempPurchaseCompanyHistory.AmountAgedIntoPeriod1 + ptran.Balance;
                                break;
                            case 2:
                                pch.AmountAgedIntoPeriod2 = pch.AmountAgedIntoPeriod2 + ptran.Balance;
                                _tempPurchaseCompanyHistory.AmountAgedIntoPeriod2 = _tempPurchaseCompanyHistory.AmountAgedIntoPeriod2 + ptran.Balance;
                                break;
                            case 3:
                                pch.AmountAgedIntoPeriod3 = pch.AmountAgedIntoPeriod3 + ptran.Balance;
                                _tempPurchaseCompanyHistory.AmountAgedIntoPeriod3 = _tempPurchaseCompanyHistory.AmountAgedIntoPeriod3 + ptran.Balance;
                                break;
                            case 4:
                                pch.AmountAgedIntoPeriod4 = pch.AmountAgedIntoPeriod4 + ptran.Balance;
                                _tempPurchaseCompanyHistory.AmountAgedIntoPeriod4 = _tempPurchaseCompanyHistory.AmountAgedIntoPeriod4 + ptran.Balance;
                                break;
                            // Every age from 5 upward falls here, so a transaction aged 7 adds its
                            // balance to AmountAgedIntoPeriod5plus.
                            default:
                                pch.AmountAgedIntoPeriod5plus = pch.AmountAgedIntoPeriod5plus + ptran.Balance;
                                _tempPurchaseCompanyHistory.AmountAgedIntoPeriod5plus = _tempPurchaseCompanyHistory.AmountAgedIntoPeriod5plus + ptran.Balance;
                                break;
                        }
                    }

                    // This is added for every unsettled transaction, whichever bucket it went to.
                    // The total therefore equals the sum of everything put into the current and
                    // aged buckets.
                    pch.OutstandingBalance = pch.OutstandingBalance + ptran.Balance;

                    _tempPurchaseCompanyHistory.OutstandingBalance = _tempPurchaseCompanyHistory.OutstandingBalance + ptran.Balance;
                }
            }

        }

        /// <summary>
        /// Reads four installation switches into properties that later steps check: company balance
        /// updates, analysis history, POP and PIR.
        /// </summary>
        private void SetSystemMandatory()
        {
            UpdateCompanyBalances = IsUpdateCompanyBalanceSwitchedOn();
            CreateAnalysisHistory = IsPurchaseHistoryActivated();
            PopInUse = IsPOPActivated();
            PirInUse = IsPIRActivated();
        }

        /// <summary>
        /// Each value is looked up by its property's name, ignoring case, and the first match wins
        /// if a name appears twice. Every value is required except SystemDate. A missing value
        /// throws, and text that cannot be parsed throws a format error from the Parse call. The
        /// cast throws if details is not a NamedStringsMessage.
        /// </summary>
        private void SetParameters(MessageBase details)
        {
            LogTrace("Starting SetParameters().");

            MessageDetails = (NamedStringsMessage)details;


            // Both sides are lowercased, so an item named "periodenddate" or "PERIODENDDATE"
            // matches.
            var period_end_date = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(PeriodEndDate).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(period_end_date))
            {
                throw new Exception("PeriodEndDate was not provided.");
            }
            // DateTime.Parse reads the text using the current culture's date format, so the order
            // of day and month depends on the server's settings.
            PeriodEndDate = DateTime.Parse(period_end_date);

            var period_no_of_days = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(PeriodNoOfDays).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(period_no_of_days))
            {
                throw new Exception("PeriodNoOfDays was not provided.");
            }
            PeriodNoOfDays = int.Parse(period_no_of_days);

            var zeroise_turn_over = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(ZeroiseTurnOver).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(zeroise_turn_over))
            {
                throw new Exception("ZeroiseTurnOver was not provided.");
            }
            // bool.Parse accepts only "true" or "false", in any case and with surrounding spaces.
            // Values such as "1" or "yes" throw.
            ZeroiseTurnOver = bool.Parse(zeroise_turn_over);

            var block_purchase_postings = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(BlockPurchasePostings).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(block_purchase_postings))
            {
                throw new Exception("BlockPurchasePostings was not provided.");
            }
            BlockPurchasePostings = bool.Parse(block_purchase_postings);

            var opa_in_use = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(OpaInUse).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(opa_in_use))
            {
                throw new Exception("OPAInUse was not provided.");
            }
            OpaInUse = bool.Parse(opa_in_use);

            // SystemDate is optional. When it is absent, the property keeps whatever value it
            // already had, and DoValidations later uses that value.
            var daysje_system_date = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(SystemDate).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(daysje_system_date))
            {
                SystemDate = DateTime.Parse(daysje_system_date);
            }

            var targer_company_id = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(TargetCompanyId).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targer_company_id))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }
            TargetCompanyId = targer_company_id;

            var target_system_id = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(TargetSystemId).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(target_system_id))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            TargetSystemId = int.Parse(target_system_id);

            var input_by = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(InputBy).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(input_by))
            {
                throw new Exception("InputBy was not provided.");
            }
            InputBy = input_by;

            // Logs every parsed parameter once, so a failed run's log shows exactly what it
            // received.
            LogInfo(string.Format("Initialised {0} Parameters were PeriodEndDate = {1}, PeriodNoOfDays= {2}, ZeroiseTurnOver = {3}, OpaInUse = {4}, BlockPurchasePostings = {5}, SystemDate = {6}, TargetCompanyId = {7}, TargetSystemId = {8}, InputBy = {9}.",
                                        ProcessName,
                                        PeriodEndDate,
                                        PeriodNoOfDays,
                                        ZeroiseTurnOver,
                                        OpaInUse,
                                        BlockPurchasePostings,
                                        SystemDate,
                                        TargetCompanyId,
                                        TargetSystemId,
                                        InputBy));

            LogTrace("Finished SetParameters().");
        }

        /// <summary>
        /// Needs TargetCompanyId from SetParameters. The record is kept in _sysCompanyControlRecord
        /// so that UnlockAllTables can release the same lock later.
        /// </summary>
        private void SetLockOnSeqCoTargetCompanyRecord()
        {
            LogTrace("Starting SetLockOnSeqCoTargetCompanyRecord().");

            // If no control record exists for the target company, the run stops here with a
            // validation error before anything is locked.
            _sysCompanyControlRecord = SystemContext.SystemCompanyControls.Where(r => r.CompanyId == TargetCompanyId).FirstOrDefault();

            if (_sysCompanyControlRecord == null)
            {
                throw new DipValidationException("Could not find seqco record for target company " + TargetCompanyId + ".");
            }

            _sysCompanyControlRecord.LockRecord();

            LogTrace("Finished SetLockOnSeqCoTargetCompanyRecord().");
        }

        /// <summary>
        /// A failed date check throws DipValidationException carrying the validator's message. The
        /// "Validation Complete" progress update is sent only when the check passes.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            PurchasePeriodEndDateValidation validatePeriodEndDate = new PurchasePeriodEndDateValidation();
            ValidationResultModel validationResultModel = validatePeriodEndDate.ValidatePurchasePeriodEndDate(TargetCompanyContext, SystemDate, PeriodEndDate);
            if (!validationResultModel.ValidationResult)
            {
                throw new DipValidationException(validationResultModel.ValidationMessage);
            }

            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Releases locks in this order: company tables, then the company control record, then
        /// system tables. Each object is skipped if it was never set.
        /// </summary>
        private void UnlockAllTables()
        {
            LogTrace("Starting UnlockAllTables().");

            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.UnlockAllTables();
            }

            if (_sysCompanyControlRecord != null)
            {
                _sysCompanyControlRecord.UnlockRecord();
            }

            if (SystemContext != null)
            {
                SystemContext.UnlockAllTables();
            }

            LogTrace("Finished UnlockAllTables().");
        }

        /// <summary>
        /// Only creates the history entity and adds it to _bulkPurchaseHistory; nothing is saved
        /// here. nextid becomes its RecordId, so the caller must supply a distinct id for each row.
        /// </summary>
        private void CopyPanalToPurchaseHistory(PurchaseAnalysis pa, int nextid)
        {
            var ph = TargetCompanyContext.GetNewPurchaseHistory(false, true);
            ph.RecordId = nextid;
            ph.PurchaseAccountCode = pa.PurchaseAccountCode;
            ph.SupplyAccountNumber = pa.SupplyAccountNumber;
            ph.Date = pa.TransactionDate;
            ph.Reference = pa.Reference;
            ph.Type = pa.Type;
            ph.AnalysisCode = pa.AnalysisCode;
            ph.SupplierTypeCode = pa.SuppType;
            ph.SupplierAnalCode = pa.SuppAnalysisCode;
            ph.Value = pa.Value;
            ph.Advanced = pa.Advanced;
            ph.JobNumber = pa.JobNumber;
            ph.Phase = pa.Phase;
            ph.CostCode = pa.CostCode;
            ph.JobLineNumber = pa.JobLineNumber;
            ph.NominalProjectCode = pa.NominalProjectCode;
            ph.NominalDepartmentCode = pa.NominalDepartmentCode;
            ph.Quantity = pa.Quantity;
            ph.UpdateBox6OnVatReturn = pa.UpdateBox6OnVatReturn;
            ph.SettlementDiscountVatAdjustment = pa.SettlementDiscountVatAdjustment;
            // The analysis row's ReverseCharge flag is stored in the history row's
            // UpdateBox1OnVatReturn field.
            ph.UpdateBox1OnVatReturn = pa.ReverseCharge;
            ph.PvaImport = pa.PvaImport;

            _bulkPurchaseHistory.Add(ph);
        }

        /// <summary>
        /// Builds a VAT transaction from an analysis row and queues it in _bulkZVtran without
        /// saving it. Source is fixed to "P", and TransferDate is the run's PeriodEndDate rather
        /// than a value from the row.
        /// </summary>
        private void CopyPanalToZvtran(PurchaseAnalysis pa, int nextid)
        {
            var zv = TargetCompanyContext.GetNewSystemVatTransaction(false, true);
            zv.RecordId = nextid;
            zv.Source = "P";
            zv.AccountCode = pa.PurchaseAccountCode;
            zv.LedgerAccountCode = pa.SupplyAccountNumber;
            zv.TransactionDate = pa.TransactionDate;
            zv.TaxPoint = pa.TaxPoint;
            zv.Reference = pa.Reference;
            zv.TransferDate = PeriodEndDate;
            zv.Type = pa.Type;
            zv.VatRegistrationCountryPreference = pa.VatRegistrationCountryPreference;
            zv.VatRegistration = pa.VatRegistration;
            zv.InterBranch = pa.InterBranch;
            zv.DestinationCountryCode = pa.CtryOfSupply;
            zv.CurrencyCode = pa.CurrencyCode;
            zv.Decimals = pa.ForeignDecimals;
            zv.MaxSettlementDiscount = pa.MaxSettlementDiscount;
            zv.Value = pa.Value;
            zv.ForeignValue = pa.ForeignValue;
            zv.VatValue = pa.VatValue;
            zv.CostValue = pa.CostValue;
            zv.ForeignCost = pa.ForeignCost;
            zv.VatCountryTypeCode = pa.VatCountryTypeCode;
            zv.VatCodeType = pa.VatCodeType;
            zv.NorthernIreland = pa.NorthernIrelandIndicator;
            zv.VatCode = pa.VatCode;
            zv.VatRate = pa.VatRate;
            zv.Inputs = pa.Inputs;
            zv.EcAcquisitionsValue = pa.EcAcquisitions;
            zv.EcAcquisitionsTax = pa.AcquisitionTax;
            zv.InputTax = pa.InputTax;
            zv.PreProcessSd = pa.PreProcessSd;
            zv.PostProcessSd = pa.PostProcessSd;
            zv.IncludeInSd = pa.SdInclude;
            zv.CommodityCode = pa.CommodityCode;
            zv.NetMassInKgs = pa.NetMassInKgs;
            zv.SuppUnits = pa.SuppUnits;
            zv.DeliveryTerms = pa.DeliveryTerms;
            zv.NatureOfTransaction = pa.NatureOfTransaction;
            zv.ModeOfTransport = pa.ModeOfTransport;
            zv.SdValue = pa.SdValue;
            zv.ForeignSdValue = pa.ForeignSdValue;
            // ReverseCharge becomes OutputTax and UpdateBox6OnVatReturn becomes Outputs, matching
            // the flags the history copy uses for the same row.
            zv.OutputTax = pa.ReverseCharge;
            zv.SettlementDiscountVatAdjustment = pa.SettlementDiscountVatAdjustment;
            zv.Outputs = pa.UpdateBox6OnVatReturn;
            // All three conditions must hold. For example, VatCodeType "C" with country type "U"
            // and ReverseCharge true gives true, while VatCodeType "S" gives false whatever the
            // other two are.
            zv.ReverseChargeServicesVatCode2 = (pa.VatCodeType.In("P", "C", "F")
                                                     && pa.VatCountryTypeCode.In("R", "U", "N", "H")
                                                     && pa.ReverseCharge);
            zv.OriginCountryCode = pa.OriginCountryCode;
            // The row has no values for these two fields, so they are written as empty strings.
            zv.NatureOfTransaction2ndCode = string.Empty;
            zv.Memo = string.Empty;
            zv.DomesticReverseCharge = pa.DomesticReverseCharge;
            zv.ForeignVat = pa.ForeignVat;

            _bulkZVtran.Add(zv);
        }

        /// <summary>
        /// Removes orphaned records for the listed accounts from three related sets in turn:
        /// history analysis, VAT transactions and the ATran set.
        /// </summary>
        private void DeletePnameOrphanRecords(List<string> deletePnameAccount)
        {
            LogTrace("Starting DeletePnameOrphanRecords().");

            //PnameHpanal Orphans
            DeletePnameHpanalOrphanRecords(deletePnameAccount);

            //PnameZvtran Orphans
            DeletePnameZvtranOrphanRecords(deletePnameAccount);

            //PnameATran Orphans
            DeletePnameAtranOrphanRecords(deletePnameAccount);

            LogTrace("Finished DeletePnameOrphanRecords().");
        }

    }
}
