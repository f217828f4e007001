/*
 * Posts one purchase-ledger transfer record to the nominal ledger as a single atomic unit, and
 * resets the live progress message for the run. The record's account and cost centre are resolved
 * first, and the caller's summary list decides whether the record's own value or a pre-totalled
 * summary value is posted. Each summary entry's IsPostedToNominal flag and the
 * lstAccountingPosting list are changed in place, so the caller must pass the same lists for every
 * record in a run for later records to see what earlier ones posted. A posting is then either
 * split by redistribution percentages into several nominal transactions or written as one, and the
 * source record is marked done with the journal id.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.CurrencyHandlers;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
    {
        #region PurchaseTransfer

        /// <summary>
        /// Process the Purchase Transfer nominal data
        /// </summary>
        /// <param name="pnoml"></param>
        /// <param name="journalId"></param>
        /// <param name="lstNominalAccountModel"></param>
        /// <param name="transferDate"></param>
        /// <param name="summaryModel"></param>
        /// <param name="lstRedistributePercentage"></param>
        /// <param name="lstAccountingPosting"></param>
        /// <param name="postingToPreviousPeriod"></param>     
        /// <param name="postingToCurrentPeriod"></param>
        protected virtual void ProcessPurchaseTransfer(PurchaseNominalTransfer pnoml, int journalId, List<NominalAccountModel> lstNominalAccountModel,
            DateTime transferDate, List<NominalSummaryAccountModel> summaryModel,
            List<NominalAccountModel> lstRedistributePercentage,
            List<AccountCostCentrePostingModel> lstAccountingPosting,
            bool postingToCurrentYear, bool postingToCurrentPeriod, bool postingToPreviousPeriod,
            decimal periodToUse, decimal yearToUse, int periodPostingFlag = 0)
        {
            // Trace entry and exit bracket the whole transaction, so a missing "Finished" line in
            // the log means the method threw before completing the scope.
            LogTrace("Starting ProcessPurchaseTransfer().");

            // Required joins any ambient transaction, otherwise it starts one; every nominal write
            // and done-flag update below commits or rolls back together.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, TransactionOption))
            {
                var account = string.Empty;
                var accountCostCentre = string.Empty;

                // Resolves the account and cost centre that are actually used for every lookup and
                // posting below, which can differ from the raw codes on the record depending on
                // NominalOptions.
                CheckAccountExists(pnoml.NominalAccountCode, pnoml.CostCentreCode, lstNominalAccountModel, NominalOptions, out account, out accountCostCentre);

                // Stays 0 unless OpaInUse is true, and is passed as PostToPeriod on every posting
                // model.
                var postPeriod = 0;
                //Get the Post To Period
                if (OpaInUse == true)
                {
                    postPeriod = TransferUtil.GetPostingPeriod(periodPostingFlag);
                }
                // Start from the record's own amounts; they are replaced by the summary totals
                // when an unposted summary entry exists.
                var value = pnoml.Value;
                var foreignValue = pnoml.ForeignValue;

                var hasBeenProcessed = false;

                // Look for an entry that uses the nominal code and cost centre and has already been transferred to the nominal ledger.
                // If so then we just need split it into the redistribution entries, don't process it again
                var distributedSubTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.SubTypeCode).FirstOrDefault();
                var distributedTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.TypeCode).FirstOrDefault();
                var distributedForeignCurrencyCode = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.ForeignCurrencyCode).FirstOrDefault();

                // The two reference slices are joined, trimmed and right-padded to 50; PadRight
                // only pads, so a longer result is kept at its full length.
                string firstPartReference = pnoml.Reference.TakeRight(20);
                string secondPartReference = pnoml.Reference.TakeLeft(30);
                string combineString = firstPartReference + secondPartReference;
                combineString = combineString.Trim();

                combineString = combineString.PadRight(50);
                var oldComment = pnoml.Comment;

                // The real-time suffix is only added when this run was started by another named
                // process and real-time update is on; the comment is cut to 45 characters first to
                // leave room for RealTimeText.
                if (!string.IsNullOrEmpty(CalledByProcessName))
                {
                    if (RealTimeUpdateInUse)
                    {
                        oldComment = oldComment.TakeLeft(45) + RealTimeText;
                    }
                }

                var oldItemDescription = pnoml.ItemDescription;
                var distributedForeignCurrencyCodeFromPNOML = pnoml.CurrencyCode;

                // Look for an entry that uses the Nominal code and cost centre and is not yet transferred - if found flag as transferred
                NominalSummaryAccountModel summaryAccount = summaryModel
                                           .Where(n => n.AccountCode == account && n.CostCentreCode == accountCostCentre)
                                           .FirstOrDefault();

                // This result picks the branch below: split by percentages, or post a single
                // transaction.
                var requiresRedistribution = IsRedistributeAccount(account, lstRedistributePercentage);

                // With no summary entry the record is always posted on its own values, and
                // hasBeenProcessed stays false.
                if (summaryAccount != null)
                {
                    // The first record that reaches an unposted summary entry posts the whole
                    // summary total. Setting the flag makes every later record for the same
                    // account and cost centre take the else branch, so it is only marked done and
                    // is not posted again.
                    if (summaryAccount.IsPostedToNominal == false)
                    {
                        value = summaryAccount.TotalValue;
                        foreignValue = summaryAccount.TotalForeignValue;
                        // Outside real-time mode the summary posting drops the per-record
                        // reference and uses the generic TransferText as its transaction
                        // reference, since it stands for many records.
                        if (RealTimeUpdateInUse == false)
                        {
                            combineString = string.Empty;
                            oldComment = TransferText;
                        }

                        summaryAccount.IsPostedToNominal = true;
                    }
                    else
                    {
                        hasBeenProcessed = true;
                    }
                }

                if (hasBeenProcessed == false)
                {

                    // Redistribution writes one nominal transaction per percentage row for this
                    // account instead of one for the whole value.
                    if (requiresRedistribution == true)
                    {
                        //Split the entry based on percentage given
                        var lstPercentAccountModel = lstRedistributePercentage.Where(r => r.AccountCode == account).ToList();

                        if (summaryAccount != null)
                        {
                            // Summary detail lines are handled before the percentage postings,
                            // using the same accounting-posting list so the posting ids line up.
                            HandleSummaryAccounts(summaryAccount, true, lstPercentAccountModel,
                                lstAccountingPosting, account, pnoml.NominalDepartmentCode, pnoml.NominalProjectCode, transferDate,
                                distributedSubTypeCode, distributedTypeCode, pnoml.SourceCompany, periodToUse, yearToUse, journalId, postPeriod, string.Empty);
                        }

                        foreach (var item in lstPercentAccountModel)
                        {
                            if (item.AccountCode != account)
                            {
                                continue;
                            }

                            var postingId = string.Empty;
                            // Postings for the same account, cost centre, period and year share
                            // one posting id. A missing entry gets a new id, which is added to the
                            // shared list so later records and rows reuse it.
                            var accountingPosting = lstAccountingPosting.Where(x =>
                                                            x.AccountCode == item.AccountCode &&
                                                            x.CostCentre == item.CostCentreCode &&
                                                            x.Period == periodToUse &&
                                                            x.Year == yearToUse).FirstOrDefault();
                            if (accountingPosting != null)
                            {
                                postingId = accountingPosting.PostingId;
                            }
                            else
                            {
                                // New ids are an underscore followed by a 9-character unique
                                // string from DipUtil.
                                postingId = $"_{DipUtil.GetUniqueString(9)}";

                                accountingPosting = new AccountCostCentrePostingModel
                                {
                                    AccountCode = item.AccountCode,
                                    CostCentre = item.CostCentreCode,
                                    Period = periodToUse,
                                    Year = yearToUse,
                                    PostingId = postingId
                                };

                                lstAccountingPosting.Add(accountingPosting);
                            }

                            // The Reference field is always 10 spaces on this path.
                            var sPadRefernceWithEmptyWhiteSpace = new string(' ', 10);

                            // Each share is rounded on its own to 2 places, with halves rounded
                            // away from zero. For example, value 100.01 at 50 percent gives
                            // 50.005, which becomes 50.01.
                            var distributedValue = Math.Round((value * item.Percentage) / 100, 2, MidpointRounding.AwayFromZero);
                            // For example, the comment "Invoice batch" becomes "Invoice batch
                            // *Dist*" padded to 50; only the first 33 characters of the comment
                            // are kept.
                            var oldTransactionReference = $"{oldComment.TakeLeft(33).Trim() + " " + "*Dist*"}".PadRight(50);

                            decimal distributedExchangeRate;
                            decimal distributedForeignCurrencyDecimalPlaces;
                            bool distributedIsExchangeRateMultiply;
                            decimal distributedForeignValue;

                            // Foreign fields are only filled when the record carries a currency
                            // code; otherwise they are all zeroed and the share posts in base
                            // currency only.
                            if (distributedForeignCurrencyCodeFromPNOML.Trim() != string.Empty)
                            {
                                var tmpForeignValue = Math.Round((foreignValue * item.Percentage) / 100, 2, MidpointRounding.AwayFromZero);
                                // Both amounts are scaled before the exchange-rate call. The base
                                // share is multiplied by 100, so 12.34 becomes 1234. The foreign
                                // share is multiplied by 10^(2 - decimals), so 20.50 stays 20.50
                                // at 2 decimals and becomes 2050 at 0 decimals.
                                var convertDistributedValue = distributedValue * 100;
                                var convertDistributedForeignValue = tmpForeignValue * (decimal)Math.Pow(10, 2 - (int)pnoml.ForeignCurrencyDecimalPlaces);
                                // The rate for this share comes from the EX action applied to the
                                // two scaled share amounts, not from the record's stored exchange
                                // rate.
                                distributedExchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, convertDistributedValue, convertDistributedForeignValue, string.Empty);
                                distributedForeignCurrencyDecimalPlaces = pnoml.ForeignCurrencyDecimalPlaces;
                                distributedIsExchangeRateMultiply = pnoml.ForeignCurrencyMultiply;
                                distributedForeignValue = tmpForeignValue;
                            }
                            else
                            {
                                distributedExchangeRate = 0;
                                distributedForeignCurrencyDecimalPlaces = 0;
                                distributedIsExchangeRateMultiply = false;
                                distributedForeignValue = 0;
                            }

                            // A negative share is posted as a credit and a positive or zero share
                            // as a debit.
                            var isDistributedValueAndForeignValueIsNegative = Math.Sign(distributedValue) == -1;
                            var isDistributedForeignCurrency = false;
                            if (MultiCurrencyFeatureEnabled && distributedForeignCurrencyCodeFromPNOML.Trim() != string.Empty)
                            {
                                // The foreign-currency flag needs three things: multi-currency
                                // enabled, the account's currency equal to the record's currency,
                                // and a nonzero foreign value on the record.
                                isDistributedForeignCurrency = distributedForeignCurrencyCode == distributedForeignCurrencyCodeFromPNOML && pnoml.ForeignValue != decimal.Zero;
                            }

                            var isDistributedForeignValueNegative = false;
                            // The foreign credit flag follows the sign of the record's original
                            // foreign value, not the rounded foreign share.
                            isDistributedForeignValueNegative = Math.Sign(pnoml.ForeignValue) == -1;

                            var nominalPostingModel = new NominalPostingModel
                            {
                                AccountCode = account,
                                AccountSubTypeCode = item.SubTypeCode,
                                AccountTypeCode = item.TypeCode,
                                Comment = combineString,
                                CostCentreCode = item.CostCentreCode,
                                CurrencyCode = distributedForeignCurrencyCodeFromPNOML,
                                DistributeAccountTypeCode = distributedTypeCode,
                                DistributeAccountSubTypeCode = distributedSubTypeCode,
                                EntryDate = transferDate,
                                ExchangeRate = distributedExchangeRate,
                                ForeignCurrencyDecimals = distributedForeignCurrencyDecimalPlaces,
                                ForeignCurrencyMultiply = distributedIsExchangeRateMultiply,
                                ForeignValue = distributedForeignValue,
                                InputBy = InputBy,
                                IsCreditAccount = isDistributedValueAndForeignValueIsNegative,
                                IsForeignCreditAccount = isDistributedForeignValueNegative,
                                IsForeignCurrency = isDistributedForeignCurrency,
                                IsPostingToCurrentPeriod = postingToCurrentPeriod,
                                IsPostingToCurrentYear = postingToCurrentYear,
                                IsPostingToPreviousPeriod = postingToPreviousPeriod,
                                IsRedistribute = requiresRedistribution,
                                JournalId = journalId,
                                LedgerTransactionType = pnoml.Type,
                                NominalDepartmentCode = pnoml.NominalDepartmentCode,
                                NominalProjectCode = pnoml.NominalProjectCode,
                                OpaInUse = OpaInUse,
                                PeriodPostFlag = periodPostingFlag,
                                PostingId = postingId,
                                PostToPeriod = postPeriod,
                                Reference = sPadRefernceWithEmptyWhiteSpace,
                                SourceCompany = pnoml.SourceCompany,
                                TransactionPeriod = periodToUse,
                                TransactionReference = oldTransactionReference,
                                TransactionYear = yearToUse,
                                TransferType = "P",
                                TransferValue = distributedValue,
                                ItemDescription = oldItemDescription
                            };

                            // Write to Nominal ledger
                            CreateNominalTransaction(TargetCompanyContext.PurchaseToNominalCompany, nominalPostingModel);

                            // Marks the source record as transferred under this journal; this runs
                            // after each share is written.
                            UpdateNominalDone(pnoml.RecordId, journalId);
                        }
                    }
                    else
                    {
                        // The single-posting path always makes a fresh posting id and hands it to
                        // the summary handler, so the summary details and this posting carry the
                        // same id.
                        var postingId = $"_{DipUtil.GetUniqueString(9)}";
                        var sPadRefernceWithEmptyWhiteSpace = new string(' ', 10);

                        decimal sntryToExchangeRate = 0;
                        decimal sntryToForeignCurrencyDecimalPlaces = 0;
                        bool sntryToIsExchangeRateMultiply = false;
                        decimal sntryToForeignValue = 0;

                        if (summaryAccount != null)
                        {
                            // Called with false and no percentage list because there is no split
                            // on this path.
                            HandleSummaryAccounts(summaryAccount, false, null,
                                lstAccountingPosting, account, pnoml.NominalDepartmentCode, pnoml.NominalProjectCode, transferDate,
                                distributedSubTypeCode, distributedTypeCode, pnoml.SourceCompany,
                                periodToUse, yearToUse, journalId, postPeriod, postingId);


                            // When the summary's detail lines mix currencies, no single exchange
                            // rate applies. The foreign fields are cleared and the currency code
                            // is blanked, so the total posts in base currency only.
                            if (summaryAccount.NominalDetailModels.Any(o=>o.CurrencyCode != summaryAccount.NominalDetailModels[0].CurrencyCode))
                            {
                                sntryToExchangeRate = 0;
                                sntryToForeignCurrencyDecimalPlaces = 0;
                                sntryToIsExchangeRateMultiply = false;
                                sntryToForeignValue = 0;
                                distributedForeignCurrencyCodeFromPNOML = string.Empty;
                            }
                            else if (summaryAccount.NominalDetailModels[0].CurrencyCode.Trim() != string.Empty)
                            {
                                //Convert the amounts to be in same decimal places
                                var cPNOMLTotalValue = value * 100;
                                var cPNOMLTotalForeignValue = foreignValue * (decimal)Math.Pow(10, 2 - (int)pnoml.ForeignCurrencyDecimalPlaces);
                                sntryToExchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, cPNOMLTotalValue, cPNOMLTotalForeignValue, string.Empty);
                                sntryToForeignCurrencyDecimalPlaces = pnoml.ForeignCurrencyDecimalPlaces;
                                sntryToIsExchangeRateMultiply = pnoml.ForeignCurrencyMultiply;
                                sntryToForeignValue = foreignValue;
                            }
                        }
                        else if (distributedForeignCurrencyCodeFromPNOML.Trim() != string.Empty)
                        {
                            // Without a summary entry the record's own stored exchange rate and
                            // foreign value are used unchanged.
                            sntryToExchangeRate = pnoml.ExchangeRate;
                            sntryToForeignCurrencyDecimalPlaces = pnoml.ForeignCurrencyDecimalPlaces;
                            sntryToIsExchangeRateMultiply = pnoml.ForeignCurrencyMultiply;
                            sntryToForeignValue = foreignValue;
                        }
                        else
                        {
                            sntryToExchangeRate = 0;
                            sntryToForeignCurrencyDecimalPlaces = 0;
                            sntryToIsExchangeRateMultiply = false;
                            sntryToForeignValue = 0;
                        }

                        // The credit flag follows the sign of the posted value, which is the
                        // summary total when one was used.
                        var isValueAndForeignValueNegative = Math.Sign(value) == -1;
                        var isForeignCurrency = false;
                        if (MultiCurrencyFeatureEnabled && distributedForeignCurrencyCodeFromPNOML.Trim() != string.Empty)
                        {
                            // Uses the same three conditions as the split path. Because a
                            // mixed-currency summary blanks the currency code above, such a
                            // posting is never flagged as foreign.
                            isForeignCurrency = distributedForeignCurrencyCodeFromPNOML == distributedForeignCurrencyCode && pnoml.ForeignValue != decimal.Zero;
                        }

                        // Taken from the record's own foreign value even when the summary's
                        // foreign total is what gets posted.
                        var isForeignValueNegative = Math.Sign(pnoml.ForeignValue) == -1;

                        var nominalPostingModel = new NominalPostingModel
                        {
                            AccountCode = account,
                            AccountSubTypeCode = distributedSubTypeCode,
                            AccountTypeCode = distributedTypeCode,
                            Comment = combineString,
                            CostCentreCode = accountCostCentre,
                            CurrencyCode = distributedForeignCurrencyCodeFromPNOML,
                            EntryDate = transferDate,
                            ExchangeRate = sntryToExchangeRate,
                            ForeignCurrencyDecimals = sntryToForeignCurrencyDecimalPlaces,
                            ForeignCurrencyMultiply = sntryToIsExchangeRateMultiply,
                            ForeignValue = sntryToForeignValue,
                            InputBy = InputBy,
                            IsCreditAccount = isValueAndForeignValueNegative,
                            IsForeignCreditAccount = isForeignValueNegative,
                            IsForeignCurrency = isForeignCurrency,
                            IsPostingToCurrentPeriod = postingToCurrentPeriod,
                            IsPostingToCurrentYear = postingToCurrentYear,
                            IsPostingToPreviousPeriod = postingToPreviousPeriod,
                            IsRedistribute = requiresRedistribution,
                            JournalId = journalId,
                            LedgerTransactionType = pnoml.Type,
                            NominalDepartmentCode = pnoml.NominalDepartmentCode,
                            NominalProjectCode = pnoml.NominalProjectCode,
                            OpaInUse = OpaInUse,
                            PeriodPostFlag = periodPostingFlag,
                            PostingId = postingId,
                            PostToPeriod = postPeriod,
                            Reference = sPadRefernceWithEmptyWhiteSpace,
                            SourceCompany = pnoml.SourceCompany,
                            TransactionPeriod = periodToUse,
                            TransactionReference = oldComment,
                            TransactionYear = yearToUse,
                            TransferType = "P",
                            TransferValue = value,
                            ItemDescription = oldItemDescription
                        };
                        // Write to Nominal ledger
                        CreateNominalTransaction(TargetCompanyContext.PurchaseToNominalCompany, nominalPostingModel);
                    }

                    // Both posting paths end by marking the source record done under this journal.
                    UpdateNominalDone(pnoml.RecordId, journalId);
                }
                else
                {
                    // The record's amount was already included in an earlier summary posting, so
                    // it is only flagged as done and nothing new is written to the ledger.
                    UpdateNominalDone(pnoml.RecordId, journalId);
                }
                // Commits every write above; if any step throws first, disposing the scope without
                // Complete rolls them all back.
                transaction.Complete();
            }

            LogTrace("Finished ProcessPurchaseTransfer().");
        }
        #endregion  PurchaseTransfer

        #region Progress
        /// <summary>
        /// Replaces any previous progress message with a fresh one: both progress bars are zeroed,
        /// Ongoing is true, Failed and Success are false, and the second line reads "Starting "
        /// plus ProcessName.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            // Setup live nominal transfer progress message.
            ProcessProgressMessage = new ProgressMessage();
            // Both maximums start at 0, so nothing is measured until the process sets real bounds.
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = 0;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = String.Empty;
            ProcessProgressMessage.MessageText2 = "Starting " + ProcessName;
            // Ongoing true with both Success and Failed false is the starting state; the outcome
            // is set later by whatever updates this message.
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;
        }
        #endregion
    }
}
