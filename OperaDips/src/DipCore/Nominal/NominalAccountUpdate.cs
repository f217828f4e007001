/*
 * Rebuilds the nominal ledger account balances for one financial year from the stored nominal
 * transactions, then writes them back in bulk. RunNominalAccountUpdate is the only public driver.
 * It zeroes the balance columns of every account in the database, reloads the accounts untracked,
 * and walks each account's transactions for NominalYear. From these it rebuilds period balances,
 * debit and credit totals and, for accounts with a currency code, foreign values. When
 * CompressTransaction is set, transactions before NominalPeriod on accounts that are not open item
 * are deleted, copied to detail rows where no detail exists, and replaced by one brought-forward
 * transaction per period. Type and subtype totals are collected along the way, the changes are
 * written in a fixed order of deletes, updates and bulk inserts, and an optional pass then
 * rebuilds the previous year's figures.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.CurrencyHandlers;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using OperaDips;
using OperaDips.DipExtensions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal
{
    /// <summary>
    /// Run settings are public properties that the caller fills in before calling
    /// RunNominalAccountUpdate. CoreObjects, CompanyContext and CurrentYearCalendarModelList are
    /// checked for null at the start. ProgressMessage and RequestHeader are also read during a run
    /// but are not checked. The working state is the list of in-memory NominalAccount objects: each
    /// calculation step changes them, and UpdateNominalAccount copies them back to the database
    /// field by field.
    /// </summary>
    public class NominalAccountUpdate
    {
        /// <summary>
        /// Backing field for the lazily created BulkUpdateUtil property. Use the property, not this
        /// field, so that the helper exists before it is used.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;
        /// <summary>
        /// Detail rows built by CopyNominalTransactionToDetails during the balance pass and
        /// inserted by BulkCreateNominalTransactionDetails at the end of the run. Nothing here
        /// clears it, so it keeps every row added during the instance's life.
        /// </summary>
        private List<NominalTranDetail> lstNominalAccountTransactionDetailsToCreate = new List<NominalTranDetail>();

        /// <summary>
        /// Year whose transactions and detail rows are loaded. The previous-year pass reads
        /// transactions for NominalYear - 1.
        /// </summary>
        public decimal NominalYear { get; set; }
        /// <summary>
        /// Current period. It is the cut-off for compression (only periods strictly below it), the
        /// single period counted in the period-to-date totals and, when OpaInUse is set, the last
        /// period counted in the year-to-date totals.
        /// </summary>
        public decimal NominalPeriod { get; set; }
        /// <summary>
        /// When true, accounts that are not open item have their transactions from earlier periods
        /// collapsed into one brought-forward row per period.
        /// </summary>
        public bool CompressTransaction { get; set; }
        /// <summary>
        /// When true, the reset also zeroes the last-year period balances, and after the current
        /// year is written they are rebuilt from the NominalYear - 1 transactions.
        /// </summary>
        public bool ProcessPreviousYear { get; set; }
        /// <summary>
        /// Selects how year-to-date totals are built. When true, only transactions in periods up to
        /// NominalPeriod count. When false, every transaction in the year counts whatever its
        /// period.
        /// </summary>
        public bool OpaInUse { get; set; }
        public string CalledByProcessName { get; set; }
        public ICoreObjects CoreObjects { get; set; }
        public CompanyDatabase CompanyContext { get; set; }
        public CommonRequestHeader RequestHeader { get; set; }
        public NamedStringsMessage MessageDetails { get; set; }
        /// <summary>
        /// Shared progress object. Each stage rewrites its second bar and text and sends it through
        /// DipUtil.SendProgressUpdate. It is dereferenced without a null check, so it must be set
        /// before a run.
        /// </summary>
        public ProgressMessage ProgressMessage { get; set; }
        /// <summary>
        /// Period calendar for the current year. Only Period and StartDate are read, and only to
        /// date the brought-forward transactions.
        /// </summary>
        public List<YearCalendarModel> CurrentYearCalendarModelList { get; set; }
        /// <summary>
        /// Creates the helper on first access and reuses it afterwards. RunNominalAccountUpdate
        /// copies the header, core objects and progress message onto it before any bulk call, so
        /// every later call sees those settings.
        /// </summary>
        private BulkUpdateUtil BulkUpdateUtil => _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil());

        /// <summary>
        /// Runs the whole rebuild, and the order of the steps matters. Balances are zeroed in the
        /// database before the accounts are read, so the loaded objects start from zero and each
        /// transaction can simply be added to them. All reads and calculations finish before any
        /// write. The writes run only when at least one account exists, so with an empty account
        /// table only the reset takes effect.
        /// </summary>
        public void RunNominalAccountUpdate()
        {
            // Fails before anything in the database changes. Setting a property here does not
            // replace these checks, because a later step would dereference the missing object.
            if (CoreObjects == null)
                throw new Exception("CoreObjects must be set.");
            if (CompanyContext == null)
                throw new Exception("CompanyContext must be set.");
            if (CurrentYearCalendarModelList == null)
                throw new Exception("Year Calendar Model list must not be null.");

            // The helper is configured before any of its delete, update or insert calls further
            // down.
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;
            BulkUpdateUtil.ProgressMessage = ProgressMessage;

            // Every account in the company, loaded after the reset. These objects are changed in
            // place and are the source for the final account update.
            List<NominalAccount> lstNominalAccountsNls = new List<NominalAccount>();
            // Record ids of the accounts to write back. The balance pass adds every account, so
            // every account row is rewritten.
            List<int> lstOfModifiedNominalAccountIds = new List<int>();
            // Collects the year's existing transactions that match an account in the first pass.
            // The second pass reads them back per account. No rows are inserted from this list.
            List<NominalTransaction> lstNominalAccountTransactionsToCreate = new List<NominalTransaction>();
            // Detail rows already stored for accounts being compressed, kept unique by RecordId.
            // Used to decide whether a transaction still needs a detail copy before it is deleted.
            List<NominalTranDetail> lstExistingNominalTransactionDetails = new List<NominalTranDetail>();

            // Models
            List<NominalForeignTransactionUpdateModel> lstOfForeignTransactionsToUpdate =
                new List<NominalForeignTransactionUpdateModel>();
            // One entry for each account and earlier period whose home or foreign balance is
            // non-zero. BulkCreateBalanceBroughtForwardTransactions turns these into new
            // transactions.
            List<NominalTransactionBroughtForwardModel> lstOfBroughtForwardTransactionsToCreate =
                new List<NominalTransactionBroughtForwardModel>();

            // Running total of DebitYearToDate minus CreditYearToDate for each type code, filled
            // by SetAccountTypeSubTypes and written by UpdateAccountType.
            Dictionary<string, decimal> nominalTypeBalances = new Dictionary<string, decimal>();
            // The same running total for each pair of type code and subtype code. Tuples are
            // immutable, so an entry is replaced rather than edited.
            List<Tuple<string, string, decimal>> nominalSubTypeBalances = new List<Tuple<string, string, decimal>>();
            // Ids of compressed transactions, deleted in batches only after every account has been
            // processed.
            List<int> tranRecordIdsToDelete = new List<int>();

            CoreObjects.Logging.WriteTrace("Reset all nominal account balances.");

            // Must run before the load below. The balances are rebuilt by addition, so values
            // loaded before the reset would be added to rather than replaced.
            ResetNominalAccountBalances();

            CoreObjects.Logging.WriteTrace("Retrieve all nominal accounts.");

            // AsNoTracking keeps changes to these objects out of the context's change tracking.
            // They reach the database only through the explicit per-record updates in
            // UpdateNominalAccount.
            lstNominalAccountsNls = CompanyContext.NominalAccounts.AsNoTracking().ToList();

            List<NominalTransaction> nominalYearTransactions = new List<NominalTransaction>();
            IEnumerable<NominalTranDetail> nominalYearTransactionDetails;

            // First pass: match each account to its transactions and, when compressing, gather the
            // account's stored detail rows.
            if (lstNominalAccountsNls.Count > 0)
            {
                // The year's transactions are read into memory once and filtered per account
                // below, instead of being queried again for each account.
                nominalYearTransactions = CompanyContext.NominalTransactions.AsNoTracking().Where(t => t.Year == NominalYear).ToList();
                // Kept as a deferred query typed as IEnumerable. Each Where applied to it later
                // enumerates it again, which reads the year's detail rows from the database and
                // filters them in memory.
                nominalYearTransactionDetails = CompanyContext.NominalTranDetails.AsNoTracking().Where(t => t.Year == NominalYear);   
                CoreObjects.Logging.WriteTrace($"Total nacnt count {lstNominalAccountsNls.Count}. Total ntran count {nominalYearTransactions.Count} for Year = {NominalYear}.");

                // Resets the second bar so that it counts accounts for this pass.
                ProgressMessage.MessageText2 = "Getting Nominal Transactions";
                ProgressMessage.Bar2Current = 0;
                ProgressMessage.Bar2Max = lstNominalAccountsNls.Count;

                int count = 0;
                foreach (var nominalAccount in lstNominalAccountsNls)
                {
                    count++;

                    ProgressMessage.Bar2Current = count;

                    // Progress is sent on every thousandth account and on the last one. Worked
                    // example: with 2500 accounts, updates go out at 1000, 2000 and 2500.
                    if (count % 1000 == 0 || count == lstNominalAccountsNls.Count)
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProgressMessage);
                    }

                    // Matches on account code and cost centre. The year test repeats the filter
                    // already applied when the transactions were loaded.
                    var nominalAccountNtrans = nominalYearTransactions.Where(t =>
                        t.NominalAccountCode == nominalAccount.NominalAccountCode &&
                        t.CostCentreCode == nominalAccount.CostCentreCode && t.Year == NominalYear).ToList();

                    if (nominalAccountNtrans.Count > 0)
                    {
                        // Transactions whose account and cost centre match no loaded account are
                        // never collected, so the second pass does not see them.
                        lstNominalAccountTransactionsToCreate.AddRange(nominalAccountNtrans);

                        // Key of the account whose details have already been fetched. Every
                        // transaction in this list shares the same account, cost centre and year,
                        // so the first one sets the key and the rest skip the lookup. The details
                        // are therefore read once per account.
                        string currentNominalAccountCode = string.Empty;
                        // Open item accounts are never compressed, so their detail rows are not
                        // needed.
                        if (CompressTransaction && !nominalAccount.OpenItem)
                        {
                            foreach (var ntran in nominalAccountNtrans)
                            {
                                if (string.IsNullOrEmpty(currentNominalAccountCode) || currentNominalAccountCode !=
                                    ntran.NominalAccountCode + ntran.CostCentreCode + NominalYear)
                                {
                                    currentNominalAccountCode = ntran.NominalAccountCode + ntran.CostCentreCode +
                                                                NominalYear;

                                    List<NominalTranDetail> accountTransDetails =
                                        new List<NominalTranDetail>();

                                    accountTransDetails = nominalYearTransactionDetails.Where(n =>
                                        n.AccountCode == ntran.NominalAccountCode &&
                                        n.CostCentreCode == ntran.CostCentreCode && n.Year == NominalYear).ToList();

                                    // The list returned by ToList is never null. An account with
                                    // no stored details adds nothing here, so every one of its
                                    // earlier transactions will need a copy.
                                    if (accountTransDetails != null && accountTransDetails.Count > 0)
                                    {
                                        foreach (var detl in accountTransDetails)
                                        {
                                            // A detail row already in the list is not added again.
                                            // RecordId is the identity test.
                                            if (!lstExistingNominalTransactionDetails.Any(x => x.RecordId == detl.RecordId))
                                            {
                                                lstExistingNominalTransactionDetails.Add(detl);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Second pass: rebuild balances account by account from the transactions collected
            // above, queue the compressions, and build the brought-forward rows.
            if (lstNominalAccountsNls.Count > 0)
            {
                // The bar counts accounts again and moves forward once at the end of each
                // account's loop body.
                ProgressMessage.MessageText2 = "Calculating balances";
                ProgressMessage.Bar2Current = 0;
                ProgressMessage.Bar2Max = lstNominalAccountsNls.Count;

                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProgressMessage);

                foreach (var nominalAccount in lstNominalAccountsNls)
                {
                    // Reads back this account's transactions from the first pass. Accounts with
                    // none skip straight to the type, subtype and previous-year steps below, so
                    // their balances stay at zero apart from the previous-year figures.
                    var nominalAccountNtrans = lstNominalAccountTransactionsToCreate.Where(t =>
                        t.NominalAccountCode == nominalAccount.NominalAccountCode &&
                        t.CostCentreCode == nominalAccount.CostCentreCode && t.Year == NominalYear).ToList();

                    if (nominalAccountNtrans.Count > 0)
                    {
                        foreach (var ntran in nominalAccountNtrans)
                        {
                            // Compression applies only to transactions in periods before
                            // NominalPeriod on accounts that are not open item. Worked example:
                            // with NominalPeriod 4, transactions in periods 1 to 3 are queued for
                            // deletion and period 4 onwards are kept. A compressed transaction is
                            // still added into the balances below, and those balances become the
                            // brought-forward rows.
                            if (CompressTransaction && !nominalAccount.OpenItem && ntran.Period < NominalPeriod)
                            {
                                // A transaction is copied to the detail table only if its
                                // TransType is not B and no stored detail shares its account, cost
                                // centre, year and PostingId. A posting already held in the detail
                                // table is therefore not duplicated.
                                if (ntran.TransType != "B" && !lstExistingNominalTransactionDetails.Any(n =>
                                        n.AccountCode == ntran.NominalAccountCode &&
                                        n.CostCentreCode == ntran.CostCentreCode &&
                                        n.Year == NominalYear && n.PostingId == ntran.PostingId))
                                {
                                    CoreObjects.Logging.WriteTrace(
                                        $"Transaction ndetails not found. Account = {ntran.NominalAccountCode}, Cost Centre = {ntran.CostCentreCode}, Year = {NominalYear}, PostingId = {ntran.PostingId}.");

                                    // Passing null makes the method build a new detail row and
                                    // queue it for insertion at the end of the run.
                                    CopyNominalTransactionToDetails(ntran, null);
                                }

                                CoreObjects.Logging.WriteTrace($"Adding ntran record Id = {ntran.RecordId} to be deleted.");

                                // Only queued here. The delete runs after all accounts are
                                // processed, so the transaction stays available for the
                                // calculations that follow.
                                tranRecordIdsToDelete.Add(ntran.RecordId);
                            }

                            // Adds the home value to the balance slot for the transaction's
                            // period. DipUtil reads and writes that slot by period number.
                            decimal nominalAccountPeriodBalance =
                                DipUtil.GetNominalAccountBalancePeriod(nominalAccount, ntran.Period);
                            DipUtil.SetNominalAccountBalancePeriod(nominalAccount, ntran.Period, nominalAccountPeriodBalance + ntran.Value);

                            CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, Period = {ntran.Period}, Balance = {nominalAccountPeriodBalance + ntran.Value}.");

                            // Debit and credit totals are split by the sign of Value. Credits are
                            // kept as positive numbers by subtracting the negative value. Worked
                            // example: a value of -50 raises CreditYearToDate by 50. A zero value
                            // takes the credit branch and changes nothing.
                            if (OpaInUse)
                            {
                                // NB. Ignores any line input outside of the period/year.
                                if (ntran.Value > 0.0M)
                                {
                                    // The period-to-date total counts only transactions in
                                    // NominalPeriod itself. The year-to-date total counts periods
                                    // up to and including it. Worked example: with NominalPeriod
                                    // 3, a value of 100 posted in period 5 adds nothing to either
                                    // total here.
                                    nominalAccount.DebitPeriodToDate += ntran.Period == NominalPeriod ? ntran.Value : 0.0M;
                                    nominalAccount.DebitYearToDate += ntran.Period <= NominalPeriod ? ntran.Value : 0.0M;

                                    CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, DebitPeriodToDate = {nominalAccount.DebitPeriodToDate}, DebitYearToDate = {nominalAccount.DebitYearToDate}.");
                                }
                                else
                                {
                                    nominalAccount.CreditPeriodToDate -= ntran.Period == NominalPeriod ? ntran.Value : 0.0M;
                                    nominalAccount.CreditYearToDate -= ntran.Period <= NominalPeriod ? ntran.Value : 0.0M;

                                    CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, CreditPeriodToDate = {nominalAccount.CreditPeriodToDate}, CreditYearToDate = {nominalAccount.CreditYearToDate}.");
                                }
                            }
                            else
                            {
                                // Without OPA, year-to-date takes every transaction of the year
                                // whatever its period. Worked example: with NominalPeriod 3, a
                                // value of 100 in period 5 raises DebitYearToDate by 100 but
                                // leaves DebitPeriodToDate unchanged.
                                if (ntran.Value > 0.0M)
                                {
                                    nominalAccount.DebitPeriodToDate += ntran.Period == NominalPeriod ? ntran.Value : 0.0M;
                                    nominalAccount.DebitYearToDate += ntran.Value;

                                    CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, DebitPeriodToDate = {nominalAccount.DebitPeriodToDate}, DebitYearToDate = {nominalAccount.DebitYearToDate}.");
                                }
                                else
                                {
                                    nominalAccount.CreditPeriodToDate -= ntran.Period == NominalPeriod ? ntran.Value : 0.0M;
                                    nominalAccount.CreditYearToDate -= ntran.Value;

                                    CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, CreditPeriodToDate = {nominalAccount.CreditPeriodToDate}, CreditYearToDate = {nominalAccount.CreditYearToDate}.");
                                }
                            }

                            // Foreign balances are built only for accounts whose currency code is
                            // not blank. Other accounts keep the zero foreign values set by the
                            // reset.
                            if (!string.IsNullOrEmpty(nominalAccount.CurrencyCode.Trim()))
                            {
                                // Only transactions with a blank currency code are recalculated
                                // and queued for update. Transactions that already carry a
                                // currency keep their foreign value. Either way, the transaction's
                                // ForeignValue, as recalculated where queued, is what gets added
                                // to the foreign balances below.
                                if (string.IsNullOrEmpty(ntran.CurrencyCode.Trim()))
                                {
                                    // Transactions whose TransReference is exactly this text are
                                    // not recalculated and keep their stored foreign value.
                                    if (ntran.TransReference != "Multi - Currency Re-Valuation Journal")
                                    {
                                        decimal FValue = 0.00m;
                                        decimal ExchangeRate = 0.00m;
                                        int ForeignCurrencyDecimals = 0;
                                        bool ForeignCurrencyMultiply = false;
                                        // Four CurrencyHandler calls against the account's
                                        // currency supply the queued update. The GD result becomes
                                        // ForeignCurrencyDecimals, the GR result ExchangeRate, the
                                        // HF result on the home pence FValue, and the GM result
                                        // ForeignCurrencyMultiply. The GR, HF and GM calls pass
                                        // the transaction's entry date.
                                        ForeignCurrencyDecimals =
                                            CurrencyHandler.sqg_emufunc_i(
                                                CompanyContext,
                                                CurrencyHandlerAction.GD,
                                                0.00M,
                                                0.00M,
                                                nominalAccount.CurrencyCode,
                                                string.Empty, null, "", false);
                                        ExchangeRate =
                                            CurrencyHandler.sqg_emufunc_n(CompanyContext,
                                                CurrencyHandlerAction.GR,
                                                0.00m,
                                                0.00m,
                                                nominalAccount.CurrencyCode,
                                                string.Empty, ntran.EntryDate, "N", false, 2);
                                        // The home value is scaled to home pence. Worked example:
                                        // a value of 12.34 gives 1234.
                                        var pence = ntran.Value * 100m;
                                        FValue = CurrencyHandler.sqg_emufunc_n(CompanyContext,
                                            CurrencyHandlerAction.HF,
                                            pence,
                                            0.00m,
                                            nominalAccount.CurrencyCode, string.Empty, ntran.EntryDate, "N", false, 2);
                                        ForeignCurrencyMultiply = CurrencyHandler.sqg_emufunc_l(CompanyContext,
                                            CurrencyHandlerAction.GM,
                                            0.00m,
                                            0.00m,
                                            nominalAccount.CurrencyCode, string.Empty, ntran.EntryDate, "", false);

                                        // The queued update is written to the transaction row
                                        // later. The foreign balances below use the FValue just
                                        // computed.
                                        ntran.ForeignValue = FValue;
                                        // Queues the stored transaction to receive the new
                                        // currency fields. UpdateForeignNominalTransaction writes
                                        // them one record at a time after the loop. The currency
                                        // code written is the account's currency code.
                                        lstOfForeignTransactionsToUpdate.Add(
                                            new NominalForeignTransactionUpdateModel()
                                            {
                                                RecordId = ntran.RecordId,
                                                ForeignValue = FValue,
                                                CurrencyCode = nominalAccount.CurrencyCode,
                                                ExchangeRate = ExchangeRate,
                                                ForeignCurrencyDecimals = ForeignCurrencyDecimals,
                                                ForeignCurrencyMultiply = ForeignCurrencyMultiply
                                            });
                                    }
                                }

                                // Adds the foreign value, recalculated above or as stored, into
                                // the foreign balance slot for the transaction's period.
                                decimal nominalAccountForeignPeriodBalance =
                                    DipUtil.GetNominalAccountForeignBalancePeriod(nominalAccount, ntran.Period);
                                DipUtil.SetNominalAccountForeignBalancePeriod(nominalAccount, ntran.Period,
                                    nominalAccountForeignPeriodBalance + ntran.ForeignValue);

                                CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, Period = {ntran.Period}, FBalance = {nominalAccountForeignPeriodBalance + ntran.ForeignValue}.");

                                // Mirrors the home debit and credit totals using ForeignValue,
                                // with the same period rules for OpaInUse.
                                if (OpaInUse)
                                {
                                    // NB. Ignores any line input outside of the period/ year
                                    if (ntran.ForeignValue > 0.0M)
                                    {
                                        // In the OPA branch, the debit or credit side is chosen by
                                        // the sign of ForeignValue.
                                        nominalAccount.ForeignDebitPeriodToDate += ntran.Period == NominalPeriod ? ntran.ForeignValue : 0.0M;
                                        nominalAccount.ForeignDebitYearToDate += ntran.Period <= NominalPeriod ? ntran.ForeignValue : 0.0M;

                                        CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, ForeignDebitPeriodToDate = {nominalAccount.ForeignDebitPeriodToDate}, ForeignDebitYearToDate = {nominalAccount.ForeignDebitYearToDate}.");
                                    }
                                    else
                                    {
                                        nominalAccount.ForeignCreditPeriodToDate -= ntran.Period == NominalPeriod ? ntran.ForeignValue : 0.0M;
                                        nominalAccount.ForeignCreditYearToDate -= ntran.Period <= NominalPeriod ? ntran.ForeignValue : 0.0M;

                                        CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, ForeignCreditPeriodToDate = {nominalAccount.ForeignCreditPeriodToDate}, ForeignCreditYearToDate = {nominalAccount.ForeignCreditYearToDate}.");
                                    }
                                }
                                else
                                {
                                    // In this branch, the side is chosen by the sign of the home
                                    // Value rather than ForeignValue, so a transaction lands on
                                    // the same side in both the home and the foreign totals.
                                    if (ntran.Value > 0.0M)
                                    {
                                        nominalAccount.ForeignDebitPeriodToDate += ntran.Period == NominalPeriod ? ntran.ForeignValue : 0.0M;
                                        nominalAccount.ForeignDebitYearToDate += ntran.ForeignValue;

                                        CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, ForeignDebitPeriodToDate = {nominalAccount.ForeignDebitPeriodToDate}, ForeignDebitYearToDate = {nominalAccount.ForeignDebitYearToDate}.");
                                    }
                                    else
                                    {
                                        nominalAccount.ForeignCreditPeriodToDate -= ntran.Period == NominalPeriod ? ntran.ForeignValue : 0.0M;
                                        nominalAccount.ForeignCreditYearToDate -= ntran.ForeignValue;

                                        CoreObjects.Logging.WriteTrace($"Account = {nominalAccount.NominalAccountCode}, ForeignCreditPeriodToDate = {nominalAccount.ForeignCreditPeriodToDate}, ForeignCreditYearToDate = {nominalAccount.ForeignCreditYearToDate}.");
                                    }
                                }
                            }
                        }

                        CoreObjects.Logging.WriteTrace($"Finished Nominal Transactions Loop for Account {nominalAccount.NominalAccountCode.Trim()}.");

                        // Builds the brought-forward rows for the compressed periods: one per
                        // period from 1 to NominalPeriod - 1, each carrying that period's rebuilt
                        // balance. These rows stand in for the transactions queued for deletion
                        // above.
                        if (CompressTransaction && !nominalAccount.OpenItem)
                        {
                            // NominalPeriod is a decimal, so the bound is compared as a decimal.
                            // Worked example: NominalPeriod 4 gives periods 1, 2 and 3.
                            // NominalPeriod 1 gives none.
                            for (int i = 1; i <= NominalPeriod - 1; i++)
                            {
                                // Takes the first calendar entry for period i. A period with no
                                // entry, or with no StartDate, gets no brought-forward row even if
                                // it has a balance.
                                YearCalendarModel currentNominalYearCalendarModel = CurrentYearCalendarModelList.Where(t => t.Period == i).ToList().FirstOrDefault();

                                if (currentNominalYearCalendarModel != null && currentNominalYearCalendarModel.StartDate != null)
                                {
                                    DateTime entryDate = (DateTime)currentNominalYearCalendarModel.StartDate;
                                    decimal newBalance = DipUtil.GetNominalAccountBalancePeriod(nominalAccount, i);
                                    decimal newForeignBalance = DipUtil.GetNominalAccountForeignBalancePeriod(nominalAccount, i);

                                    // A period whose home and foreign balances are both zero needs
                                    // no row.
                                    if (newBalance != 0.00m ||
                                        newForeignBalance != 0.00m)
                                    {
                                        // Stays zero for accounts without a currency code.
                                        decimal ExchangeRate = 0m;
                                        if (!string.IsNullOrEmpty(nominalAccount.CurrencyCode.Trim()))
                                        {
                                            decimal pence = newBalance * 100m;
                                            // Multiplies the foreign balance by 10 raised to 2
                                            // minus the account's foreign decimal places. Worked
                                            // example: with 2 decimal places the factor is 1, so
                                            // 10.50 stays 10.50. With 0 places the factor is 100,
                                            // giving 1050. With 3 places it is 0.1, giving 1.05.
                                            decimal fpence = newForeignBalance * (decimal)Math.Pow(10.0, 2 - (int)nominalAccount.ForeignCurrencyDecimalPlaces);
                                            // The rate comes from the EX call on the home pence
                                            // and the scaled foreign amount. No context or
                                            // currency code is passed.
                                            ExchangeRate = CurrencyHandler.sqg_emufunc_n(null,
                                                CurrencyHandlerAction.EX, pence, fpence, string.Empty);
                                        }

                                        CoreObjects.Logging.WriteTrace($"Adding to brought forward list. Account = {nominalAccount.NominalAccountCode.Trim()}, Period = {i}, Year = {NominalYear}, Value = {newBalance}, ForeignValue = {newForeignBalance}.");

                                        // Each row takes its entry date from the period's calendar
                                        // start and its type, subtype, currency and foreign
                                        // settings from the account.
                                        lstOfBroughtForwardTransactionsToCreate.Add(
                                            new NominalTransactionBroughtForwardModel
                                            {
                                                AccountCode = nominalAccount.NominalAccountCode,
                                                CostCentreCode = nominalAccount.CostCentreCode,
                                                CurrencyCode = nominalAccount.CurrencyCode,
                                                EntryDate = entryDate,
                                                ExchangeRate = ExchangeRate,
                                                ForeignCurrencyDecimals = nominalAccount.ForeignCurrencyDecimalPlaces,
                                                ForeignCurrencyMultiply = nominalAccount.ForeignCurrencyMultiply,
                                                ForeignValue = newForeignBalance,
                                                Period = i,
                                                SubTypeCode = nominalAccount.SubtypeCode,
                                                TypeCode = nominalAccount.TypeCode,
                                                Value = newBalance,
                                                Year = NominalYear
                                            });
                                    }
                                }
                            }
                        }
                    }

                    // Runs for every account, with or without transactions, so each type and
                    // subtype total covers all of its accounts.
                    SetAccountTypeSubTypes(nominalAccount, nominalTypeBalances, nominalSubTypeBalances);
                    SetKeys(nominalAccount);
                    // Folds the account's last-year period balances, as loaded after the reset,
                    // into its previous-year totals, which the reset had set to zero.
                    SetPreviousYearBalances(nominalAccount);

                    // Each account is processed once, so its id enters the list once and its row
                    // is rewritten once.
                    if (!lstOfModifiedNominalAccountIds.Contains(nominalAccount.RecordId))
                    {
                        lstOfModifiedNominalAccountIds.Add(nominalAccount.RecordId);
                    }

                    ProgressMessage.MessageText2 = "Calculating balances for " + nominalAccount.NominalAccountCode;
                    // In this pass, progress is sent after every account.
                    ProgressMessage.Bar2Current++;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProgressMessage);
                }

                // The writes run in this order: delete the compressed transactions, update the
                // currency fields on recalculated transactions, set type and subtype balances,
                // insert the brought-forward rows, insert the detail copies, then rewrite every
                // account.
                DeleteNominalTransactions(tranRecordIdsToDelete);
                UpdateForeignNominalTransaction(lstOfForeignTransactionsToUpdate);
                UpdateAccountType(nominalTypeBalances);
                UpdateAccountSubType(nominalSubTypeBalances);
                BulkCreateBalanceBroughtForwardTransactions(lstOfBroughtForwardTransactionsToCreate);
                BulkCreateNominalTransactionDetails(lstNominalAccountTransactionDetailsToCreate);
                UpdateNominalAccount(lstOfModifiedNominalAccountIds, lstNominalAccountsNls);

                // Runs after the current year has been written. The same in-memory accounts,
                // already holding the current-year figures, are updated again with last-year
                // figures and written a second time.
                if (ProcessPreviousYear)
                {
                    List<NominalTransaction> nominalPreviousYearTransactions = new List<NominalTransaction>();
                    // Unlike the current-year reads, this query goes through change tracking
                    // because AsNoTracking is not applied.
                    nominalPreviousYearTransactions = CompanyContext.NominalTransactions.Where(t => t.Year == NominalYear - 1).ToList();

                    if (nominalPreviousYearTransactions.Count > 0)
                    {
                        ProcessPreviousYearNominalAccountBalances(lstNominalAccountsNls, nominalPreviousYearTransactions);
                    }
                    else
                    {
                        CoreObjects.Logging.WriteTrace($"No transaction found in previous year {NominalYear - 1}.");
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the last-year period balances and the previous-year debit and credit totals
        /// from the NominalYear - 1 transactions, then writes back only the accounts that had any.
        /// With ProcessPreviousYear set, the reset zeroed those fields. SetPreviousYearBalances
        /// therefore found only zero periods earlier and added nothing, so these sums start from
        /// zero.
        /// </summary>
        private void ProcessPreviousYearNominalAccountBalances(List<NominalAccount> lstNominalAccountsNls, List<NominalTransaction> nominalPreviousYearTransactions)
        {
            List<int> lstOfModifiedNominalAccountIds = new List<int>();

            if (lstNominalAccountsNls.Count > 0 && nominalPreviousYearTransactions.Count > 0)
            {
                foreach (NominalAccount nominalAccount in lstNominalAccountsNls)
                {
                    // Matches on account and cost centre only, because the query has already
                    // limited the year.
                    var nominalAccountPreviousYearNtrans = nominalPreviousYearTransactions.Where(t =>
                        t.NominalAccountCode == nominalAccount.NominalAccountCode &&
                        t.CostCentreCode == nominalAccount.CostCentreCode).ToList();

                    // Accounts with no previous-year transactions are neither changed nor
                    // rewritten by this pass.
                    if (nominalAccountPreviousYearNtrans.Count > 0)
                    {
                        if (!lstOfModifiedNominalAccountIds.Contains(nominalAccount.RecordId))
                        {
                            lstOfModifiedNominalAccountIds.Add(nominalAccount.RecordId);
                        }

                        foreach (var ntran in nominalAccountPreviousYearNtrans)
                        {
                            // Adds the value into the last-year slot for the transaction's period.
                            decimal nominalAccountPeriodBalance = DipUtil.GetNominalAccountBalanceLastYearPeriod(nominalAccount, ntran.Period);
                            DipUtil.SetNominalAccountBalanceLastYearPeriod(nominalAccount, ntran.Period, nominalAccountPeriodBalance + ntran.Value);

                            // Uses the same sign rule as the current year. Positive values are
                            // debits, and other values are subtracted so that credits become
                            // positive. Worked example: -75 raises CreditPreviousYear by 75.
                            if (ntran.Value > 0.0M)
                            {
                                nominalAccount.DebitPreviousYear += ntran.Value;
                            }
                            else
                            {
                                nominalAccount.CreditPreviousYear -= (ntran.Value);
                            }

                            // Foreign last-year figures are summed from the stored ForeignValue,
                            // and the side is chosen by that value's own sign.
                            if (!string.IsNullOrEmpty(nominalAccount.CurrencyCode.Trim()))
                            {
                                decimal nominalAccountForeignPeriodBalance = DipUtil.GetNominalAccountForeignBalanceLastYearPeriod(nominalAccount, ntran.Period);
                                DipUtil.SetNominalAccountForeignBalanceLastYearPeriod(nominalAccount, ntran.Period, nominalAccountForeignPeriodBalance + ntran.ForeignValue);

                                if (ntran.ForeignValue > 0.0M)
                                {
                                    nominalAccount.ForeignDebitPreviousYear += ntran.ForeignValue;
                                }
                                else
                                {
                                    nominalAccount.ForeignCreditPreviousYear -= (ntran.ForeignValue);
                                }
                            }
                        }
                    }
                }

                // Only accounts that had previous-year transactions are in the list, so only they
                // are rewritten.
                UpdateNominalAccount(lstOfModifiedNominalAccountIds, lstNominalAccountsNls);
            }
        }

        /// <summary>
        /// Derives the previous-year debit and credit totals from the 24 last-year period balances.
        /// A positive period goes to debit. A zero or negative period goes to credit as a positive
        /// amount. The foreign period is added on the side chosen by the home balance. Worked
        /// example: period 1 at 200 with foreign 180 adds 200 and 180 to the debit totals, and
        /// period 2 at -40 with foreign -36 adds 40 and 36 to the credit totals.
        /// </summary>
        private void SetPreviousYearBalances(NominalAccount nominalAccount)
        {
            CoreObjects.Logging.WriteTrace($"Start updating previous year balances. Account = {nominalAccount.NominalAccountCode.Trim()}, Cost Centre={nominalAccount.CostCentreCode} DebitPreviousYear = {nominalAccount.DebitPreviousYear}, ForeignDebitPreviousYear = {nominalAccount.ForeignDebitPreviousYear}, CreditPreviousYear = {nominalAccount.CreditPreviousYear}, ForeignCreditPreviousYear = {nominalAccount.ForeignCreditPreviousYear}.");

            for (int i = 1; i <= 24; i++)
            {
                decimal period = DipUtil.GetNominalAccountBalanceLastYearPeriod(nominalAccount, i);
                decimal periodForeignBalance = DipUtil.GetNominalAccountForeignBalanceLastYearPeriod(nominalAccount, i);

                if (period > 0.0M)
                {
                    nominalAccount.DebitPreviousYear += period;
                    nominalAccount.ForeignDebitPreviousYear += periodForeignBalance;
                }
                else
                {
                    nominalAccount.CreditPreviousYear -= period;
                    nominalAccount.ForeignCreditPreviousYear -= periodForeignBalance;
                }
            }

            CoreObjects.Logging.WriteTrace($"Finished updating previous year balances. Account = {nominalAccount.NominalAccountCode.Trim()}, Cost Centre={nominalAccount.CostCentreCode} DebitPreviousYear = {nominalAccount.DebitPreviousYear}, ForeignDebitPreviousYear = {nominalAccount.ForeignDebitPreviousYear}, CreditPreviousYear = {nominalAccount.CreditPreviousYear}, ForeignCreditPreviousYear = {nominalAccount.ForeignCreditPreviousYear}.");

        }

        private void SetKeys(NominalAccount nominalAccount)
        {

        }

        /// <summary>
        /// Adds the account's year-to-date net, DebitYearToDate minus CreditYearToDate, to running
        /// totals for its type code and for its type and subtype pair. Worked example: two accounts
        /// of type A, one with debit 100 and credit 30 and the other with credit 20, leave the
        /// total for A at 70 and then at 50.
        /// </summary>
        private void SetAccountTypeSubTypes(NominalAccount nominalAccount,
                                            Dictionary<string, decimal> nominalTypeBalances,
                                            List<Tuple<string, string, decimal>> nominalSubTypeBalances)
        {
            CoreObjects.Logging.WriteTrace("Starting SetAccountTypeSubTypes().");

            // A missing key yields a default pair whose Key is null. The test below uses that to
            // detect a new type.
            var type = nominalTypeBalances.Where(t => t.Key == nominalAccount.TypeCode).FirstOrDefault();

            if (type.Key == null)
            {
                nominalTypeBalances.Add(nominalAccount.TypeCode, nominalAccount.DebitYearToDate - nominalAccount.CreditYearToDate);
            }
            else
            {
                nominalTypeBalances[type.Key] = type.Value + nominalAccount.DebitYearToDate - nominalAccount.CreditYearToDate;
            }

            var subType = nominalSubTypeBalances.Where(t => t.Item1 == nominalAccount.TypeCode && t.Item2 == nominalAccount.SubtypeCode).FirstOrDefault();
            decimal subTypeBalance = 0.00M;

            // An existing tuple is removed and its balance is carried into the replacement added
            // below, so each pair appears once.
            if (subType != null)
            {
                subTypeBalance = subType.Item3;
                nominalSubTypeBalances.Remove(subType);
            }

            nominalSubTypeBalances.Add(new Tuple<string, string, decimal>(nominalAccount.TypeCode, nominalAccount.SubtypeCode, subTypeBalance + nominalAccount.DebitYearToDate - nominalAccount.CreditYearToDate));

            CoreObjects.Logging.WriteTrace("Finished SetAccountTypeSubTypes().");
        }

        /// <summary>
        /// Zeroes balance columns on every nominal account row in one set-based update, without
        /// loading any rows. Both branches clear the 24 period balances and their foreign
        /// counterparts, the period-to-date and year-to-date totals, and the previous-year totals.
        /// Only when ProcessPreviousYear is set are the 24 last-year period balances, home and
        /// foreign, also cleared. Otherwise they survive and feed SetPreviousYearBalances.
        /// </summary>
        public void ResetNominalAccountBalances()
        {
            if (ProcessPreviousYear)
            {
                CompanyContext.NominalAccounts.Update(x =>
                    new NominalAccount
                    {
                        BalancePeriod1 = 0,
                        BalancePeriod2 = 0,
                        BalancePeriod3 = 0,
                        BalancePeriod4 = 0,
                        BalancePeriod5 = 0,
                        BalancePeriod6 = 0,
                        BalancePeriod7 = 0,
                        BalancePeriod8 = 0,
                        BalancePeriod9 = 0,
                        BalancePeriod10 = 0,
                        BalancePeriod11 = 0,
                        BalancePeriod12 = 0,
                        BalancePeriod13 = 0,
                        BalancePeriod14 = 0,
                        BalancePeriod15 = 0,
                        BalancePeriod16 = 0,
                        BalancePeriod17 = 0,
                        BalancePeriod18 = 0,
                        BalancePeriod19 = 0,
                        BalancePeriod20 = 0,
                        BalancePeriod21 = 0,
                        BalancePeriod22 = 0,
                        BalancePeriod23 = 0,
                        BalancePeriod24 = 0,

                        BalanceLastYearPeriod1 = 0,
                        BalanceLastYearPeriod2 = 0,
                        BalanceLastYearPeriod3 = 0,
                        BalanceLastYearPeriod4 = 0,
                        BalanceLastYearPeriod5 = 0,
                        BalanceLastYearPeriod6 = 0,
                        BalanceLastYearPeriod7 = 0,
                        BalanceLastYearPeriod8 = 0,
                        BalanceLastYearPeriod9 = 0,
                        BalanceLastYearPeriod10 = 0,
                        BalanceLastYearPeriod11 = 0,
                        BalanceLastYearPeriod12 = 0,
                        BalanceLastYearPeriod13 = 0,
                        BalanceLastYearPeriod14 = 0,
                        BalanceLastYearPeriod15 = 0,
                        BalanceLastYearPeriod16 = 0,
                        BalanceLastYearPeriod17 = 0,
                        BalanceLastYearPeriod18 = 0,
                        BalanceLastYearPeriod19 = 0,
                        BalanceLastYearPeriod20 = 0,
                        BalanceLastYearPeriod21 = 0,
                        BalanceLastYearPeriod22 = 0,
                        BalanceLastYearPeriod23 = 0,
                        BalanceLastYearPeriod24 = 0,

                        ForeignBalancePeriod1 = 0,
                        ForeignBalancePeriod2 = 0,
                        ForeignBalancePeriod3 = 0,
                        ForeignBalancePeriod4 = 0,
                        ForeignBalancePeriod5 = 0,
                        ForeignBalancePeriod6 = 0,
                        ForeignBalancePeriod7 = 0,
                        ForeignBalancePeriod8 = 0,
                        ForeignBalancePeriod9 = 0,
                        ForeignBalancePeriod10 = 0,
                        ForeignBalancePeriod11 = 0,
                        ForeignBalancePeriod12 = 0,
                        ForeignBalancePeriod13 = 0,
                        ForeignBalancePeriod14 = 0,
                        ForeignBalancePeriod15 = 0,
                        ForeignBalancePeriod16 = 0,
                        ForeignBalancePeriod17 = 0,
                        ForeignBalancePeriod18 = 0,
                        ForeignBalancePeriod19 = 0,
                        ForeignBalancePeriod20 = 0,
                        ForeignBalancePeriod21 = 0,
                        ForeignBalancePeriod22 = 0,
                        ForeignBalancePeriod23 = 0,
                        ForeignBalancePeriod24 = 0,

                        ForeignBalanceLastYearPeriod1 = 0,
                        ForeignBalanceLastYearPeriod2 = 0,
                        ForeignBalanceLastYearPeriod3 = 0,
                        ForeignBalanceLastYearPeriod4 = 0,
                        ForeignBalanceLastYearPeriod5 = 0,
                        ForeignBalanceLastYearPeriod6 = 0,
                        ForeignBalanceLastYearPeriod7 = 0,
                        ForeignBalanceLastYearPeriod8 = 0,
                        ForeignBalanceLastYearPeriod9 = 0,
                        ForeignBalanceLastYearPeriod10 = 0,
                        ForeignBalanceLastYearPeriod11 = 0,
                        ForeignBalanceLastYearPeriod12 = 0,
                        ForeignBalanceLastYearPeriod13 = 0,
                        ForeignBalanceLastYearPeriod14 = 0,
                        ForeignBalanceLastYearPeriod15 = 0,
                        ForeignBalanceLastYearPeriod16 = 0,
                        ForeignBalanceLastYearPeriod17 = 0,
                        ForeignBalanceLastYearPeriod18 = 0,
                        ForeignBalanceLastYearPeriod19 = 0,
                        ForeignBalanceLastYearPeriod20 = 0,
                        ForeignBalanceLastYearPeriod21 = 0,
                        ForeignBalanceLastYearPeriod22 = 0,
                        ForeignBalanceLastYearPeriod23 = 0,
                        ForeignBalanceLastYearPeriod24 = 0,

                        CreditPeriodToDate = 0.00M,
                        DebitPeriodToDate = 0.00M,
                        CreditYearToDate = 0.00M,
                        DebitYearToDate = 0.00M,
                        ForeignCreditPeriodToDate = 0.00M,
                        ForeignDebitPeriodToDate = 0.00M,
                        ForeignCreditYearToDate = 0.00M,
                        ForeignDebitYearToDate = 0.00M,

                        ForeignDebitPreviousYear = 0.00M,
                        DebitPreviousYear = 0.00M,
                        ForeignCreditPreviousYear = 0.00M,
                        CreditPreviousYear = 0.00M,
                    });
            }
            else
            {
                // Without previous-year processing, the last-year period balances, home and
                // foreign, are left as stored.
                CompanyContext.NominalAccounts.Update(x =>
                    new NominalAccount
                    {
                        BalancePeriod1 = 0,
                        BalancePeriod2 = 0,
                        BalancePeriod3 = 0,
                        BalancePeriod4 = 0,
                        BalancePeriod5 = 0,
                        BalancePeriod6 = 0,
                        BalancePeriod7 = 0,
                        BalancePeriod8 = 0,
                        BalancePeriod9 = 0,
                        BalancePeriod10 = 0,
                        BalancePeriod11 = 0,
                        BalancePeriod12 = 0,
                        BalancePeriod13 = 0,
                        BalancePeriod14 = 0,
                        BalancePeriod15 = 0,
                        BalancePeriod16 = 0,
                        BalancePeriod17 = 0,
                        BalancePeriod18 = 0,
                        BalancePeriod19 = 0,
                        BalancePeriod20 = 0,
                        BalancePeriod21 = 0,
                        BalancePeriod22 = 0,
                        BalancePeriod23 = 0,
                        BalancePeriod24 = 0,
                       
                        ForeignBalancePeriod1 = 0,
                        ForeignBalancePeriod2 = 0,
                        ForeignBalancePeriod3 = 0,
                        ForeignBalancePeriod4 = 0,
                        ForeignBalancePeriod5 = 0,
                        ForeignBalancePeriod6 = 0,
                        ForeignBalancePeriod7 = 0,
                        ForeignBalancePeriod8 = 0,
                        ForeignBalancePeriod9 = 0,
                        ForeignBalancePeriod10 = 0,
                        ForeignBalancePeriod11 = 0,
                        ForeignBalancePeriod12 = 0,
                        ForeignBalancePeriod13 = 0,
                        ForeignBalancePeriod14 = 0,
                        ForeignBalancePeriod15 = 0,
                        ForeignBalancePeriod16 = 0,
                        ForeignBalancePeriod17 = 0,
                        ForeignBalancePeriod18 = 0,
                        ForeignBalancePeriod19 = 0,
                        ForeignBalancePeriod20 = 0,
                        ForeignBalancePeriod21 = 0,
                        ForeignBalancePeriod22 = 0,
                        ForeignBalancePeriod23 = 0,
                        ForeignBalancePeriod24 = 0,

                        CreditPeriodToDate = 0.00M,
                        DebitPeriodToDate = 0.00M,
                        CreditYearToDate = 0.00M,
                        DebitYearToDate = 0.00M,
                        ForeignCreditPeriodToDate = 0.00M,
                        ForeignDebitPeriodToDate = 0.00M,
                        ForeignCreditYearToDate = 0.00M,
                        ForeignDebitYearToDate = 0.00M,

                        ForeignDebitPreviousYear = 0.00M,
                        DebitPreviousYear = 0.00M,
                        ForeignCreditPreviousYear = 0.00M,
                        CreditPreviousYear = 0.00M,
                    });
            }
        }

        /// <summary>
        /// Copies a transaction's fields onto a detail row, creating the row when the target is
        /// null, and queues it in lstNominalAccountTransactionDetailsToCreate. RecordId and the
        /// record dates are not set here. BulkCreateNominalTransactionDetails assigns them just
        /// before the insert.
        /// </summary>
        private void CopyNominalTransactionToDetails(NominalTransaction ntranSource, NominalTranDetail ndetailTarget)
        {
            CoreObjects.Logging.WriteTrace($"Starting CopyNominalTransactionToDetails(). AccountCode = {ntranSource.NominalAccountCode}, CostCentreCode = {ntranSource.CostCentreCode}.");

            if (ntranSource != null)
            {
                if (ndetailTarget == null)
                {
                    ndetailTarget = new NominalTranDetail();
                }

                ndetailTarget.AccountCode = ntranSource.NominalAccountCode;
                ndetailTarget.ItemDescription = ntranSource.ItemDescription;
                // Comment, like TransReference below, is passed through TakeLeft(40) before it is
                // copied.
                ndetailTarget.Comment = ntranSource.Comment.TakeLeft(40);
                ndetailTarget.CostCentreCode = ntranSource.CostCentreCode;
                ndetailTarget.Consolidated = ntranSource.Consolidated;
                ndetailTarget.ByDistribution = ntranSource.ByDistribution;
                ndetailTarget.EntryDate = ntranSource.EntryDate;
                ndetailTarget.ForeignCurrencyDecimals = ntranSource.ForeignCurrencyDecimals;
                ndetailTarget.ForeignCurrencyMultiply = ntranSource.ForeignCurrencyMultiply;
                ndetailTarget.ExchangeRate = ntranSource.ExchangeRate;
                ndetailTarget.CurrencyCode = ntranSource.CurrencyCode;
                ndetailTarget.ForeignValue = ntranSource.ForeignValue;
                ndetailTarget.InputBy = ntranSource.InputBy;
                ndetailTarget.NominalDepartmentCode = ntranSource.NominalDepartmentCode;
                ndetailTarget.JournalNumber = ntranSource.JournalNumber;
                ndetailTarget.Period = ntranSource.Period;
                ndetailTarget.PeriodPostedToIndicator = ntranSource.PeriodPostedToIndicator;
                ndetailTarget.LedgerTransactionType = ntranSource.LedgerTransactionType;
                ndetailTarget.PrevYearTransaction = ntranSource.PrevYearTransaction;
                ndetailTarget.NominalProjectCode = ntranSource.NominalProjectCode;
                ndetailTarget.PostingGroup = ntranSource.PostingGroup;
                ndetailTarget.PostingId = ntranSource.PostingId;
                ndetailTarget.RectifiedJournalNumber = ntranSource.RectifiedJournalNumber;
                ndetailTarget.Rectification = ntranSource.Rectification;
                ndetailTarget.RecurringJournal = ntranSource.RecurringJournal;
                ndetailTarget.Reference = ntranSource.Reference;
                ndetailTarget.ReversingJournal = ntranSource.ReversingJournal;
                ndetailTarget.SourceCompany = ntranSource.SourceCompany;
                ndetailTarget.SubtypeCode = ntranSource.SubtypeCode;
                ndetailTarget.TransReference = ntranSource.TransReference.TakeLeft(40);
                ndetailTarget.TransType = ntranSource.TransType;
                ndetailTarget.TypeCode = ntranSource.TypeCode;
                ndetailTarget.Value = ntranSource.Value;
                ndetailTarget.VatAnalysis = ntranSource.VatAnalysis;
                ndetailTarget.Year = ntranSource.Year;
                ndetailTarget.RecordStatus = ntranSource.RecordStatus;

                // Only queued here. Nothing is inserted until the end of the run.
                lstNominalAccountTransactionDetailsToCreate.Add(ndetailTarget);
            }

            CoreObjects.Logging.WriteTrace("Starting CopyNominalTransactionToDetails().");
        }

        /// <summary>
        /// Passes the ids to Batch with a size of 1000 and issues one delete per resulting group,
        /// each matching the rows whose RecordId is in that group. An empty list issues no delete.
        /// </summary>
        private void DeleteNominalTransactions(List<int> lstOfTransactionIdsToDelete)
        {
            CoreObjects.Logging.WriteTrace("Starting DeleteNominalTransactions(). Record Id(s) = [" + string.Join(",", lstOfTransactionIdsToDelete.ToArray()) + "].");

            int batchSize = 1000;

            if (lstOfTransactionIdsToDelete.Count > 0)
            {
                foreach (var batch in lstOfTransactionIdsToDelete.Batch(batchSize))
                {
                    BulkUpdateUtil.DeleteRecords<NominalTransaction>(CompanyContext, t => batch.Contains(t.RecordId));
                }
            }

            CoreObjects.Logging.WriteTrace("Finished DeleteNominalTransactions().");
        }

        /// <summary>
        /// Writes the recalculated currency fields onto each queued transaction, one update per
        /// record matched by RecordId, and stamps each with the current time.
        /// </summary>
        private void UpdateForeignNominalTransaction(List<NominalForeignTransactionUpdateModel> lstOfForeignTransactionsToUpdate)
        {
            CoreObjects.Logging.WriteTrace("Starting UpdateForeignNominalTransaction().");

            if (lstOfForeignTransactionsToUpdate.Count > 0)
            {
                foreach (var model in lstOfForeignTransactionsToUpdate)
                {
                    CoreObjects.Logging.WriteTrace($"Updating ntran foreign values. Record Id = {model.RecordId}, FValue = {model.ForeignValue}.");

                    BulkUpdateUtil.UpdateRecords<NominalTransaction>(CompanyContext,
                        t => t.RecordId == model.RecordId,
                        t => new NominalTransaction
                        {
                            CurrencyCode = model.CurrencyCode,
                            ExchangeRate = model.ExchangeRate,
                            ForeignCurrencyDecimals = model.ForeignCurrencyDecimals,
                            ForeignCurrencyMultiply = model.ForeignCurrencyMultiply,
                            ForeignValue = model.ForeignValue,
                            RecordLastModifiedDate = DateTime.Now
                        });
                }
            }

            CoreObjects.Logging.WriteTrace("Finished UpdateForeignNominalTransaction().");
        }

        /// <summary>
        /// Sets the Balance of each type code that had at least one account, one update per type.
        /// Types with no accounts keep their stored balance.
        /// </summary>
        private void UpdateAccountType(Dictionary<string, decimal> nominalTypeBalances)
        {
            CoreObjects.Logging.WriteTrace("Starting UpdateAccountType().");

            if (nominalTypeBalances.Count > 0)
            {
                foreach (var kvp in nominalTypeBalances)
                {
                    CoreObjects.Logging.WriteTrace($"Updating Types. Type = {kvp.Key}, Balance = {kvp.Value}.");

                    BulkUpdateUtil.UpdateRecords<NominalType>(CompanyContext,
                        t => t.TypeCode == kvp.Key,
                        t => new NominalType
                        {
                            Balance = kvp.Value,
                            RecordLastModifiedDate = DateTime.Now
                        });
                }
            }

            CoreObjects.Logging.WriteTrace("Finished UpdateAccountType().");
        }

        /// <summary>
        /// Does the same for subtypes, matching on type code and subtype code together, one update
        /// per pair.
        /// </summary>
        private void UpdateAccountSubType(List<Tuple<string, string, decimal>> nominalSubTypeBalances)
        {
            CoreObjects.Logging.WriteTrace("Starting UpdateAccountSubType().");

            if (nominalSubTypeBalances.Count > 0)
            {
                foreach (var accountSubType in nominalSubTypeBalances)
                {
                    CoreObjects.Logging.WriteTrace($"Updating SubTypes. TypeCode = {accountSubType.Item1}, SubTypeCode = {accountSubType.Item2}, Balance = {accountSubType.Item3}.");

                    BulkUpdateUtil.UpdateRecords<NominalSubType>(CompanyContext,
                        t => t.TypeCode == accountSubType.Item1 && t.SubtypeCode == accountSubType.Item2,
                        t => new NominalSubType
                        {
                            Balance = accountSubType.Item3,
                            RecordLastModifiedDate = DateTime.Now
                        });
                }
            }

            CoreObjects.Logging.WriteTrace("Finished UpdateAccountSubType().");
        }

        /// <summary>
        /// Turns the brought-forward models into new transaction rows and bulk-inserts them over
        /// the context's SqlConnection. The value returned by GetNewRecordIdBatch for the whole
        /// list is used for the first row and then increased by one per row. Worked example: three
        /// rows with a returned value of 500 get the ids 500, 501 and 502.
        /// </summary>
        private void BulkCreateBalanceBroughtForwardTransactions(List<NominalTransactionBroughtForwardModel> lstOfBroughtForwardTransactionsToCreate)
        {
            CoreObjects.Logging.WriteTrace("Starting BulkCreateBalanceBroughtForwardTransactions().");

            if (lstOfBroughtForwardTransactionsToCreate.Count > 0)
            {
                var targetTable = NominalTransaction.GetDatabaseTableName();
                var lstNewModelTransactions = new List<NominalTransaction>();

                int newRecordId = CompanyContext.GetNewRecordIdBatch(targetTable, lstOfBroughtForwardTransactionsToCreate.Count);

                foreach (var broughtForward in lstOfBroughtForwardTransactionsToCreate)
                {
                    // Fields not assigned below keep whatever GetNewNominalTransaction set on the
                    // new object.
                    var tran = CompanyContext.GetNewNominalTransaction(false, true);

                    tran.RecordId = newRecordId;
                    tran.NominalAccountCode = broughtForward.AccountCode;
                    tran.CostCentreCode = broughtForward.CostCentreCode;
                    tran.TypeCode = broughtForward.TypeCode;
                    tran.SubtypeCode = broughtForward.SubTypeCode;
                    // TransType and Consolidated come from model properties that are not set where
                    // the models are built, so they carry the model's defaults.
                    tran.TransType = broughtForward.TransactionType;
                    tran.EntryDate = broughtForward.EntryDate;
                    tran.Value = broughtForward.Value;
                    tran.Year = broughtForward.Year;
                    tran.Period = broughtForward.Period;
                    tran.Consolidated = broughtForward.Consolidated;
                    tran.ForeignValue = broughtForward.ForeignValue;
                    tran.CurrencyCode = broughtForward.CurrencyCode;
                    tran.ExchangeRate = broughtForward.ExchangeRate;
                    tran.ForeignCurrencyMultiply = broughtForward.ForeignCurrencyMultiply;
                    tran.ForeignCurrencyDecimals = broughtForward.ForeignCurrencyDecimals;

                    lstNewModelTransactions.Add(tran);

                    newRecordId++;
                }

                var strDatabaseTableName = NominalTransaction.GetDatabaseTableName();

                BulkUpdateUtil.BulkInsert(lstNewModelTransactions, (CompanyContext.Database.Connection as SqlConnection), strDatabaseTableName);
            }

            CoreObjects.Logging.WriteTrace("Finished BulkCreateBalanceBroughtForwardTransactions().");
        }

        /// <summary>
        /// Assigns consecutive record ids and creation and modification times to the queued detail
        /// rows, then bulk-inserts them. The run passes the
        /// lstNominalAccountTransactionDetailsToCreate field as the argument, and this parameter
        /// name hides that field inside the method.
        /// </summary>
        private void BulkCreateNominalTransactionDetails(List<NominalTranDetail> lstNominalAccountTransactionDetailsToCreate)
        {
            CoreObjects.Logging.WriteTrace("Starting BulkCreateNominalTransactionDetails().");

            if (lstNominalAccountTransactionDetailsToCreate.Count > 0)
            {
                // Uses the same pattern as the brought-forward insert: the returned value becomes
                // the first RecordId and each following row takes the next number.
                int recordCount = CompanyContext.GetNewRecordIdBatch(NominalTranDetail.GetDatabaseTableName(), lstNominalAccountTransactionDetailsToCreate.Count);

                foreach (var ndeatil in lstNominalAccountTransactionDetailsToCreate)
                {
                    ndeatil.RecordId = recordCount;
                    ndeatil.RecordCreationDate = DateTime.Now;
                    ndeatil.RecordLastModifiedDate = DateTime.Now;
                    recordCount++;
                }

                var strDatabaseTableName = NominalTranDetail.GetDatabaseTableName();

                BulkUpdateUtil.BulkInsert(lstNominalAccountTransactionDetailsToCreate, (CompanyContext.Database.Connection as SqlConnection), strDatabaseTableName);
            }

            CoreObjects.Logging.WriteTrace("Finished BulkCreateNominalTransactionDetails().");
        }

        /// <summary>
        /// Rewrites every balance column, the currency settings and the debit and credit totals of
        /// each listed account from its in-memory object, one update per record id. Ids with no
        /// matching loaded account are skipped.
        /// </summary>
        private void UpdateNominalAccount(List<int> lstOfModifiedNominalAccountIds, List<NominalAccount> lstNominalAccountsNls)
        {
            CoreObjects.Logging.WriteTrace("Starting UpdateNominalAccount().");

            int startCount = 0;

            ProgressMessage.MessageText2 = "Updating new balances";
            ProgressMessage.Bar2Current = 0;
            ProgressMessage.Bar2Max = lstOfModifiedNominalAccountIds.Count;

            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProgressMessage);

            foreach (int recordId in lstOfModifiedNominalAccountIds)
            {
                // Linear search over all loaded accounts for each listed id.
                var nominalAccountToUpdate = lstNominalAccountsNls.Where(t => t.RecordId == recordId).FirstOrDefault();

                if (nominalAccountToUpdate != null)
                {
                    BulkUpdateUtil.UpdateRecords<NominalAccount>(CompanyContext,
                        t => t.RecordId == recordId,
                        t => new NominalAccount
                        {
                            BalancePeriod1 = nominalAccountToUpdate.BalancePeriod1,
                            BalancePeriod2 = nominalAccountToUpdate.BalancePeriod2,
                            BalancePeriod3 = nominalAccountToUpdate.BalancePeriod3,
                            BalancePeriod4 = nominalAccountToUpdate.BalancePeriod4,
                            BalancePeriod5 = nominalAccountToUpdate.BalancePeriod5,
                            BalancePeriod6 = nominalAccountToUpdate.BalancePeriod6,
                            BalancePeriod7 = nominalAccountToUpdate.BalancePeriod7,
                            BalancePeriod8 = nominalAccountToUpdate.BalancePeriod8,
                            BalancePeriod9 = nominalAccountToUpdate.BalancePeriod9,
                            BalancePeriod10 = nominalAccountToUpdate.BalancePeriod10,
                            BalancePeriod11 = nominalAccountToUpdate.BalancePeriod11,
                            BalancePeriod12 = nominalAccountToUpdate.BalancePeriod12,
                            BalancePeriod13 = nominalAccountToUpdate.BalancePeriod13,
                            BalancePeriod14 = nominalAccountToUpdate.BalancePeriod14,
                            BalancePeriod15 = nominalAccountToUpdate.BalancePeriod15,
                            BalancePeriod16 = nominalAccountToUpdate.BalancePeriod16,
                            BalancePeriod17 = nominalAccountToUpdate.BalancePeriod17,
                            BalancePeriod18 = nominalAccountToUpdate.BalancePeriod18,
                            BalancePeriod19 = nominalAccountToUpdate.BalancePeriod19,
                            BalancePeriod20 = nominalAccountToUpdate.BalancePeriod20,
                            BalancePeriod21 = nominalAccountToUpdate.BalancePeriod21,
                            BalancePeriod22 = nominalAccountToUpdate.BalancePeriod22,
                            BalancePeriod23 = nominalAccountToUpdate.BalancePeriod23,
                            BalancePeriod24 = nominalAccountToUpdate.BalancePeriod24,

                            BalanceLastYearPeriod1 = nominalAccountToUpdate.BalanceLastYearPeriod1,
                            BalanceLastYearPeriod2 = nominalAccountToUpdate.BalanceLastYearPeriod2,
                            BalanceLastYearPeriod3 = nominalAccountToUpdate.BalanceLastYearPeriod3,
                            BalanceLastYearPeriod4 = nominalAccountToUpdate.BalanceLastYearPeriod4,
                            BalanceLastYearPeriod5 = nominalAccountToUpdate.BalanceLastYearPeriod5,
                            BalanceLastYearPeriod6 = nominalAccountToUpdate.BalanceLastYearPeriod6,
                            BalanceLastYearPeriod7 = nominalAccountToUpdate.BalanceLastYearPeriod7,
                            BalanceLastYearPeriod8 = nominalAccountToUpdate.BalanceLastYearPeriod8,
                            BalanceLastYearPeriod9 = nominalAccountToUpdate.BalanceLastYearPeriod9,
                            BalanceLastYearPeriod10 = nominalAccountToUpdate.BalanceLastYearPeriod10,
                            BalanceLastYearPeriod11 = nominalAccountToUpdate.BalanceLastYearPeriod11,
                            BalanceLastYearPeriod12 = nominalAccountToUpdate.BalanceLastYearPeriod12,
                            BalanceLastYearPeriod13 = nominalAccountToUpdate.BalanceLastYearPeriod13,
                            BalanceLastYearPeriod14 = nominalAccountToUpdate.BalanceLastYearPeriod14,
                            BalanceLastYearPeriod15 = nominalAccountToUpdate.BalanceLastYearPeriod15,
                            BalanceLastYearPeriod16 = nominalAccountToUpdate.BalanceLastYearPeriod16,
                            BalanceLastYearPeriod17 = nominalAccountToUpdate.BalanceLastYearPeriod17,
                            BalanceLastYearPeriod18 = nominalAccountToUpdate.BalanceLastYearPeriod18,
                            BalanceLastYearPeriod19 = nominalAccountToUpdate.BalanceLastYearPeriod19,
                            BalanceLastYearPeriod20 = nominalAccountToUpdate.BalanceLastYearPeriod20,
                            BalanceLastYearPeriod21 = nominalAccountToUpdate.BalanceLastYearPeriod21,
                            BalanceLastYearPeriod22 = nominalAccountToUpdate.BalanceLastYearPeriod22,
                            BalanceLastYearPeriod23 = nominalAccountToUpdate.BalanceLastYearPeriod23,
                            BalanceLastYearPeriod24 = nominalAccountToUpdate.BalanceLastYearPeriod24,

                            ForeignBalancePeriod1 = nominalAccountToUpdate.ForeignBalancePeriod1,
                            ForeignBalancePeriod2 = nominalAccountToUpdate.ForeignBalancePeriod2,
                            ForeignBalancePeriod3 = nominalAccountToUpdate.ForeignBalancePeriod3,
                            ForeignBalancePeriod4 = nominalAccountToUpdate.ForeignBalancePeriod4,
                            ForeignBalancePeriod5 = nominalAccountToUpdate.ForeignBalancePeriod5,
                            ForeignBalancePeriod6 = nominalAccountToUpdate.ForeignBalancePeriod6,
                            ForeignBalancePeriod7 = nominalAccountToUpdate.ForeignBalancePeriod7,
                            ForeignBalancePeriod8 = nominalAccountToUpdate.ForeignBalancePeriod8,
                            ForeignBalancePeriod9 = nominalAccountToUpdate.ForeignBalancePeriod9,
                            ForeignBalancePeriod10 = nominalAccountToUpdate.ForeignBalancePeriod10,
                            ForeignBalancePeriod11 = nominalAccountToUpdate.ForeignBalancePeriod11,
                            ForeignBalancePeriod12 = nominalAccountToUpdate.ForeignBalancePeriod12,
                            ForeignBalancePeriod13 = nominalAccountToUpdate.ForeignBalancePeriod13,
                            ForeignBalancePeriod14 = nominalAccountToUpdate.ForeignBalancePeriod14,
                            ForeignBalancePeriod15 = nominalAccountToUpdate.ForeignBalancePeriod15,
                            ForeignBalancePeriod16 = nominalAccountToUpdate.ForeignBalancePeriod16,
                            ForeignBalancePeriod17 = nominalAccountToUpdate.ForeignBalancePeriod17,
                            ForeignBalancePeriod18 = nominalAccountToUpdate.ForeignBalancePeriod18,
                            ForeignBalancePeriod19 = nominalAccountToUpdate.ForeignBalancePeriod19,
                            ForeignBalancePeriod20 = nominalAccountToUpdate.ForeignBalancePeriod20,
                            ForeignBalancePeriod21 = nominalAccountToUpdate.ForeignBalancePeriod21,
                            ForeignBalancePeriod22 = nominalAccountToUpdate.ForeignBalancePeriod22,
                            ForeignBalancePeriod23 = nominalAccountToUpdate.ForeignBalancePeriod23,
                            ForeignBalancePeriod24 = nominalAccountToUpdate.ForeignBalancePeriod24,

                            ForeignBalanceLastYearPeriod1 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod1,
                            ForeignBalanceLastYearPeriod2 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod2,
                            ForeignBalanceLastYearPeriod3 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod3,
                            ForeignBalanceLastYearPeriod4 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod4,
                            ForeignBalanceLastYearPeriod5 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod5,
                            ForeignBalanceLastYearPeriod6 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod6,
                            ForeignBalanceLastYearPeriod7 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod7,
                            ForeignBalanceLastYearPeriod8 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod8,
                            ForeignBalanceLastYearPeriod9 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod9,
                            ForeignBalanceLastYearPeriod10 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod10,
                            ForeignBalanceLastYearPeriod11 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod11,
                            ForeignBalanceLastYearPeriod12 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod12,
                            ForeignBalanceLastYearPeriod13 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod13,
                            ForeignBalanceLastYearPeriod14 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod14,
                            ForeignBalanceLastYearPeriod15 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod15,
                            ForeignBalanceLastYearPeriod16 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod16,
                            ForeignBalanceLastYearPeriod17 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod17,
                            ForeignBalanceLastYearPeriod18 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod18,
                            ForeignBalanceLastYearPeriod19 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod19,
                            ForeignBalanceLastYearPeriod20 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod20,
                            ForeignBalanceLastYearPeriod21 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod21,
                            ForeignBalanceLastYearPeriod22 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod22,
                            ForeignBalanceLastYearPeriod23 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod23,
                            ForeignBalanceLastYearPeriod24 = nominalAccountToUpdate.ForeignBalanceLastYearPeriod24,

                            ForeignCurrencyDecimalPlaces = nominalAccountToUpdate.ForeignCurrencyDecimalPlaces,
                            ForeignCurrencyMultiply = nominalAccountToUpdate.ForeignCurrencyMultiply,
                            ExchangeRate = nominalAccountToUpdate.ExchangeRate,
                            CurrencyCode = nominalAccountToUpdate.CurrencyCode,

                            ForeignCreditPreviousYear = nominalAccountToUpdate.ForeignCreditPreviousYear,
                            ForeignDebitPreviousYear = nominalAccountToUpdate.ForeignDebitPreviousYear,
                            ForeignCreditPeriodToDate = nominalAccountToUpdate.ForeignCreditPeriodToDate,
                            ForeignDebitPeriodToDate = nominalAccountToUpdate.ForeignDebitPeriodToDate,
                            ForeignCreditYearToDate = nominalAccountToUpdate.ForeignCreditYearToDate,
                            ForeignDebitYearToDate = nominalAccountToUpdate.ForeignDebitYearToDate,

                            CreditPreviousYear = nominalAccountToUpdate.CreditPreviousYear,
                            DebitPreviousYear = nominalAccountToUpdate.DebitPreviousYear,
                            CreditPeriodToDate = nominalAccountToUpdate.CreditPeriodToDate,
                            DebitPeriodToDate = nominalAccountToUpdate.DebitPeriodToDate,
                            CreditYearToDate = nominalAccountToUpdate.CreditYearToDate,
                            DebitYearToDate = nominalAccountToUpdate.DebitYearToDate,

                            RecordLastModifiedDate = DateTime.Now
                        });

                    startCount++;

                    ProgressMessage.MessageText2 = "Updating new balance for " + nominalAccountToUpdate.NominalAccountCode;
                    ProgressMessage.Bar2Current = startCount;

                    // Progress is sent every 1000 updated accounts, and when the count reaches the
                    // number of loaded accounts rather than the number of listed ids.
                    if (startCount % 1000 == 0 || startCount == lstNominalAccountsNls.Count)
                    {
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProgressMessage);
                    }
                }
            }

            CoreObjects.Logging.WriteTrace("Finished UpdateNominalAccount().");
        }
    }
}
