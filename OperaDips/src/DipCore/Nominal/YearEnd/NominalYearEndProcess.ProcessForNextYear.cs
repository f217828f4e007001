/*
 * Prepares the nominal ledger for the next financial year. It first loads the non-hidden nominal
 * types, bank records and accounts from the target company into model lists held in instance
 * fields. It then runs four steps in a fixed order inside one transaction: set up the next year's
 * calendar, tidy the accounts, rebuild history, and create the next year's budget. Each step runs
 * only if every earlier step succeeded. The work is committed only when all four succeed, and
 * otherwise it is rolled back.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd.Models;
using Pegasus.Opera3SE.Commands;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
    /// <summary>
    /// Nominal YearEnd
    /// </summary>
    /// <exports>NominalYearEndProcess</exports>
    public partial class NominalYearEndProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// Returns true only when every year-end step succeeded and the transaction scope was
        /// completed.
        /// </summary>
        protected virtual bool ProcessForNextYear()
        {
            LogTrace("Starting ProcessForNextYear().");
            bool bSuccessOverall = true;

            // Calling ToList runs these reads at once, so they happen before the transaction scope
            // below is opened. Records whose status is Hidden are left out.
            _listNominalTypeModel = TargetCompanyContext.NominalTypes.Where(t => t.RecordStatus != (int)RecordStatusEnum.Hidden).
                Select(t => new NominalTypeModel
                {
                    //Initialise
                    Type = t.TypeCode,
                    Description = t.TypeDescription,
                    Class = t.Class,
                    Category = t.Category,

                }).ToList();

            _listNominalNbankModel = TargetCompanyContext.NominalBanks.Where(b => b.RecordStatus != (int)RecordStatusEnum.Hidden).
                Select(b => new NominalNbankModel
                {
                    //Initialise
                    Account = b.AccountNo,
                    CostCentre = b.CostCentreCode,
                    ForeignCurrency = b.CurrencyCode,

                }).ToList();

            // Sorting by account code and then cost centre keeps each account's cost-centre rows
            // next to each other, for example account A100 with cost centre 01 before A100 with
            // 02.
            _listNominalAccountsModel = TargetCompanyContext.NominalAccounts.Where(a => a.RecordStatus != (int)RecordStatusEnum.Hidden).
                Select(a => new NominalAccountsModel
                {
                    //Initialise
                    AccountCode = a.NominalAccountCode,
                    CostCentreCode = a.CostCentreCode,
                    TypeCode = a.TypeCode,
                    SubTypeCode = a.SubtypeCode,
                    DistributionAccountCode = a.DistributionAccount,
                    OpenItem = a.OpenItem,
                    SummaryTransfer = a.SummaryTransfer,
                    PrivateAccount = a.PrivateAccount,
                    ExchangeRate = a.ExchangeRate,
                    ForeignCurrencyMultiply = a.ForeignCurrencyMultiply,
                    ForeignCurrencyDecimalPlaces = a.ForeignCurrencyDecimalPlaces,
                    CurrencyCode = a.CurrencyCode,
                    CreditPreviousYear = a.CreditPreviousYear,
                    ForeignCreditPreviousYear = a.ForeignCreditPreviousYear,
                    DebitPreviousYear = a.DebitPreviousYear,
                    ForeignDebitPreviousYear = a.ForeignDebitPreviousYear,
                    DebitYearToDate = a.DebitYearToDate,
                    CreditYearToDate = a.CreditYearToDate,
                    ForeignDebitYearToDate = a.ForeignDebitYearToDate,
                    ForeignCreditYearToDate = a.ForeignCreditYearToDate

                }).OrderBy(a => a.AccountCode).ThenBy(a => a.CostCentreCode).ToList();




            // Required joins an ambient transaction if one exists and otherwise starts a new one,
            // using the shared _transactionOptions.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                // Initialise NextYear Calendar
                if (!InitialiseNextYearCalendar())
                {
                    bSuccessOverall = false;
                }

                // Tidy Accounting Records
                if (bSuccessOverall && !TidyingAccounts())
                {
                    // The bSuccessOverall check stops the tidy step from running after a calendar
                    // failure.
                    bSuccessOverall = false;
                }

                // Rebuild History - Year End or Archive and Purge
                if (bSuccessOverall && !RebuildHistory())
                {
                    // History is rebuilt only after the calendar and the tidy step have both
                    // succeeded.
                    bSuccessOverall = false;
                }

                // Create a new 'Default' budget for next year
                if (bSuccessOverall && !CreateBudgetForYearEnd())
                {
                    // A failed budget step still leaves the scope uncompleted, so the earlier
                    // steps are undone as well.
                    bSuccessOverall = false;
                }

                // Finalise transaction
                if (bSuccessOverall == true)
                {
                    //Commit Transaction Scope
                    transactionScope.Complete();
                    // The finish trace is written only on success, so a failed run logs no end
                    // marker here.
                    LogTrace("Finished ProcessForNextYear().");
                }
                // Returning disposes the scope, and a scope that was never completed rolls back
                // all the changes.
                return bSuccessOverall;
            }
        }

    }

}
