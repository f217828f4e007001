/*
 * Builds the current-period (Age 1) sales debtors history row for each account and adds the same
 * amounts into one company-wide total record. A first pass groups non-advanced transactions by
 * account and type and adds up turnover, VAT, adjustments and cash. A second pass ages each
 * non-advanced transaction that still has a balance or an amount allocated in advance. It puts
 * that amount into the current or an aged bucket and also into the outstanding balance. A final
 * pass makes sure every account with a non-zero order balance in _salesNamesList has a row. All
 * three passes share _tempSalesHistoryList and _tempCompanyHistoryList. Each pass adds a zeroed
 * row for an account before it looks that row up, so the FirstOrDefault lookups below always find
 * one.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using OperaDips.DipCore.Sales.PeriodEnd.Models;

#endregion

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    /// <summary>
    ///     Sales Period End
    /// </summary>
    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Adds to the existing contents of _tempSalesHistoryList and _tempCompanyHistoryList
        /// rather than resetting them, so these must be prepared before the call, and calling it
        /// twice would double the totals.
        /// </summary>
        protected virtual void CreateSalesHistory()
        {
            // Only these six types enter the first pass, and the I/C, A/D and R/F branches below
            // cover exactly these six, so every grouped item lands in one branch.
            string[] allowedTypes = {
                "I", "C", "A", "D", "R", "F"
            };
            // This query is only built here and runs when the grouping below calls ToList. Rows
            // that are advanced or have no creation date never reach the turnover, VAT, adjustment
            // or cash totals.
            var    unallocatedSalesTransactionRecords = TargetCompanyContext.SalesTransactions.Where(t => t.Advanced == "N" 
                                                                                                        && t.CreationDate != null &&
                                                                                                        allowedTypes.Contains(t.Type));
            // Grouping on account and type gives one summed item per pair. An account with both
            // invoices and receipts yields two items that add into the same history row. The
            // ordering only affects the order in which new rows are appended.
            List<SLTransactionForSalesHistoryModel> updateSalesHistory = unallocatedSalesTransactionRecords
                                                                         .GroupBy(t => new { t.SalesAccountCode, t.Type })
                                                                         .OrderBy(t => t.Key.SalesAccountCode)
                                                                         .Select(t => new SLTransactionForSalesHistoryModel {
                                                                                     Value       = t.Sum(x => x.Value),
                                                                                     VatValue    = t.Sum(x => x.VatValue),
                                                                                     SalesAccountCode = t.Key
                                                                                         .SalesAccountCode,
                                                                                     Type = t.Key.Type,
                                                                                 }).ToList();



            // Unlike the first query, this one does not filter on type or creation date. Any
            // non-advanced transaction with a non-zero Balance or AllocatedInAdvance is aged, one
            // item per transaction.
            var sltransalesacctRecords = TargetCompanyContext.SalesTransactions.Where(t => t.Advanced == "N" && 
                                                                      (t.Balance != 0 || t.AllocatedInAdvance != 0))
                                  .OrderBy(t => t.SalesAccountCode)
                                  .Select(t => new SLTransactionForSalesHistoryModel
                                  {
                                      RecordId = t.RecordId,
                                      CreationDate = t.CreationDate,
                                      Advanced = t.Advanced,
                                      Type = t.Type,
                                      Value = t.Value,
                                      VatValue = t.VatValue,
                                      Balance = t.Balance,
                                      Date = t.Date,
                                      AllocatedInAdvance = t.AllocatedInAdvance,
                                      PeriodEndDate = t.PeriodEndDate,
                                      SalesAccountCode = t.SalesAccountCode
                                  }).ToList();

            if (updateSalesHistory != null)
            {
                if (updateSalesHistory.Count > 0)
                {
                    foreach (var item in updateSalesHistory)
                    {
                        var tempStrAnc = item.SalesAccountCode;
                        // A row is created at most once per account with Age 1, carrying the
                        // period end date and day count and all amounts zero. This makes the
                        // lookups in the branches below safe.
                        if (!_tempSalesHistoryList.Any(vSH => vSH.SalesAccountCode == tempStrAnc && vSH.Age == 1))
                        {
                            _tempSalesHistoryList.Add(new SalesDebtorsHistory
                            {
                                SalesAccountCode = tempStrAnc,
                                Age = 1,
                                PeriodEndDate = PeriodEndDate,
                                DaysInPeriod = PeriodNoOfDays,
                                Turnover = 0,
                                VatAmount = 0,
                                AdjustmentAmount = 0,
                                CashAmount = 0,
                                CurrentOutstandingAmount = 0,
                                AmountAgedIntoPeriod1 = 0,
                                AmountAgedIntoPeriod2 = 0,
                                AmountAgedIntoPeriod3 = 0,
                                AmountAgedIntoPeriod4 = 0,
                                AmountAgedIntoPeriod5plus = 0,
                                OutstandingBalance = 0

                            });
                        }

                        // Invoices and credit notes split into net and VAT, e.g. Value 120 with
                        // VatValue 20 adds 100 to Turnover and 20 to VatAmount. A credit note's
                        // own signs carry through unchanged.
                        if (item.Type == TransactionType.I.ToString() || item.Type == TransactionType.C.ToString())
                        {
                            var tempVatHistory =
                                _tempSalesHistoryList.Where(vSH => vSH.SalesAccountCode == tempStrAnc && vSH.Age == 1).FirstOrDefault();
                            tempVatHistory.Turnover = tempVatHistory.Turnover + (item.Value - item.VatValue);
                            tempVatHistory.VatAmount = tempVatHistory.VatAmount + item.VatValue;

                            // The company record receives the same increments as the account row,
                            // so for these fields it stays equal to the sum over all account rows
                            // built here.
                            _tempCompanyHistoryList.Turnover = _tempCompanyHistoryList.Turnover + (item.Value - item.VatValue);
                            _tempCompanyHistoryList.VatAmount = _tempCompanyHistoryList.VatAmount + item.VatValue;
                        }
                        else if (item.Type == TransactionType.A.ToString() || item.Type == TransactionType.D.ToString())
                        {
                            // Adjustment types add their full Value, VAT included, to
                            // AdjustmentAmount with no net/VAT split.
                            var tempVatHistory =
                                _tempSalesHistoryList.Where(vSH => vSH.SalesAccountCode == tempStrAnc && vSH.Age == 1).FirstOrDefault();
                            tempVatHistory.AdjustmentAmount = tempVatHistory.AdjustmentAmount + item.Value;
                            _tempCompanyHistoryList.AdjustmentAmount = _tempCompanyHistoryList.AdjustmentAmount + item.Value;
                        }
                        else if (item.Type == TransactionType.R.ToString() || item.Type == TransactionType.F.ToString())
                        {
                            // Receipt-type items add their full Value to CashAmount on both the
                            // account row and the company record.
                            var tempVatHistory =
                                _tempSalesHistoryList.Where(vSH => vSH.SalesAccountCode == tempStrAnc && vSH.Age == 1).FirstOrDefault();
                            tempVatHistory.CashAmount = tempVatHistory.CashAmount + item.Value;
                            _tempCompanyHistoryList.CashAmount = _tempCompanyHistoryList.CashAmount + item.Value;
                        }
                    }
                }
            }

            if (sltransalesacctRecords != null)
            {
                if (sltransalesacctRecords.Count > 0)
                {
                    foreach (var item in sltransalesacctRecords)
                    {
                        var stranAccountCode = item.SalesAccountCode;
                        // The row is created before the _deleteStranList check, so an account
                        // whose only open items are skipped still gets a zeroed row.
                        if (!_tempSalesHistoryList.Any(vSH => vSH.SalesAccountCode == stranAccountCode && vSH.Age == 1))
                        {
                            _tempSalesHistoryList.Add(new SalesDebtorsHistory
                            {
                                SalesAccountCode = stranAccountCode,
                                Age = 1,
                                PeriodEndDate = PeriodEndDate,
                                DaysInPeriod = PeriodNoOfDays,
                                Turnover = 0,
                                VatAmount = 0,
                                AdjustmentAmount = 0,
                                CashAmount = 0,
                                CurrentOutstandingAmount = 0,
                                AmountAgedIntoPeriod1 = 0,
                                AmountAgedIntoPeriod2 = 0,
                                AmountAgedIntoPeriod3 = 0,
                                AmountAgedIntoPeriod4 = 0,
                                AmountAgedIntoPeriod5plus = 0,
                                OutstandingBalance = 0

                            });
                        }

                        // Transactions listed in _deleteStranList add nothing to the current, aged
                        // or outstanding totals.
                        if (_deleteStranList.Contains(item.RecordId))
                        {
                            continue;
                        }

                        // The transaction's Date is measured against PeriodEndDate using the sales
                        // period option and the monthly flag. The returned integer picks the
                        // bucket.
                        int transAge = DipUtil.GetRecordAge(item.Date,              PeriodEndDate, 
                                                 PeriodEndDate, SalesOptionPeriod, IsPeriodMonthly );
                        // An age of zero or below counts as current, and its Balance plus
                        // AllocatedInAdvance goes into CurrentOutstandingAmount.
                        if (transAge <= 0)
                        {

                            var tempCurrentHist =
                                _tempSalesHistoryList.Where(vSH => vSH.SalesAccountCode == stranAccountCode && vSH.Age == 1).FirstOrDefault();

                            tempCurrentHist.CurrentOutstandingAmount = tempCurrentHist.CurrentOutstandingAmount + item.Balance
                                                                       + item.AllocatedInAdvance;
                            _tempCompanyHistoryList.CurrentOutstandingAmount =
                                _tempCompanyHistoryList.CurrentOutstandingAmount + item.Balance + item.AllocatedInAdvance;
                        }

                        else
                        {
                            var tempAgedHist =
                                _tempSalesHistoryList.Where(vSH => vSH.SalesAccountCode == stranAccountCode && vSH.Age == 1).FirstOrDefault();
                            // The aged amount always includes the part allocated in advance, e.g.
                            // Balance 50 with AllocatedInAdvance 10 puts 60 into the bucket.
                            decimal tempTransBalance = item.Balance + item.AllocatedInAdvance;

                            // Ages 1 to 4 each have their own bucket. The range check means the
                            // switch needs no default, because any other positive age falls to the
                            // 5plus branch.
                            if (transAge >= 1 && transAge <= 4)
                            {
                                switch (transAge)
                                {
                                    case 1:
                                        tempAgedHist.AmountAgedIntoPeriod1 = tempAgedHist.AmountAgedIntoPeriod1 + tempTransBalance;
                                        _tempCompanyHistoryList.AmountAgedIntoPeriod1 = _tempCompanyHistoryList.AmountAgedIntoPeriod1 + tempTransBalance;
                                        break;
                                    case 2:
                                        tempAgedHist.AmountAgedIntoPeriod2 = tempAgedHist.AmountAgedIntoPeriod2 + tempTransBalance;
                                        _tempCompanyHistoryList.AmountAgedIntoPeriod2 = _tempCompanyHistoryList.AmountAgedIntoPeriod2 + tempTransBalance;
                                        break;
                                    case 3:
                                        tempAgedHist.AmountAgedIntoPeriod3 = tempAgedHist.AmountAgedIntoPeriod3 + tempTransBalance;
                                        _tempCompanyHistoryList.AmountAgedIntoPeriod3 = _tempCompanyHistoryList.AmountAgedIntoPeriod3 + tempTransBalance;
                                        break;
                                    case 4:
                                        tempAgedHist.AmountAgedIntoPeriod4 = tempAgedHist.AmountAgedIntoPeriod4 + tempTransBalance;
                                        _tempCompanyHistoryList.AmountAgedIntoPeriod4 = _tempCompanyHistoryList.AmountAgedIntoPeriod4 + tempTransBalance;
                                        break;
                                }
                            }
                            else
                            {
                                // Any age above 4 is collected into the single
                                // AmountAgedIntoPeriod5plus bucket, e.g. ages 5 and 12 both land
                                // here.
                                var tempOldHist =
                                    _tempSalesHistoryList.Where(vSH => vSH.SalesAccountCode == stranAccountCode && vSH.Age == 1).FirstOrDefault();
                                decimal tempBalance = item.Balance + item.AllocatedInAdvance;
                                tempOldHist.AmountAgedIntoPeriod5plus = tempOldHist.AmountAgedIntoPeriod5plus + tempBalance;

                                _tempCompanyHistoryList.AmountAgedIntoPeriod5plus = _tempCompanyHistoryList.AmountAgedIntoPeriod5plus + tempBalance;
                            }
                        }

                        // Every processed transaction, whatever its age, also adds Balance plus
                        // AllocatedInAdvance here. OutstandingBalance therefore equals the current
                        // amount plus all aged buckets from this pass.
                        var tempHist =
                            _tempSalesHistoryList.Where(vSH => vSH.SalesAccountCode == stranAccountCode && vSH.Age == 1).FirstOrDefault();
                        tempHist.OutstandingBalance = tempHist.OutstandingBalance + item.Balance + item.AllocatedInAdvance;
                        _tempCompanyHistoryList.OutstandingBalance = _tempCompanyHistoryList.OutstandingBalance + item.Balance + item.AllocatedInAdvance;
                    }
                }
            }

            // check sales names have orders
            var salesOrderBalances = _salesNamesList.Select(s => new
            {
                s.OrderBalance,
                s.SalesAccountCode
            }).Where(s => s.OrderBalance != 0).ToList();
            // Accounts with a non-zero order balance but no qualifying transactions still receive
            // a zeroed Age 1 row. The order balance itself is not written into the history row.
            if (salesOrderBalances != null)
            {
                if (salesOrderBalances.Count > 0)
                {
                    // An account already given a row by an earlier pass is left unchanged here, so
                    // no account gets a second Age 1 row.
                    foreach (var item in salesOrderBalances)
                    {
                        if (!_tempSalesHistoryList.Any(vSH => vSH.SalesAccountCode == item.SalesAccountCode && vSH.Age == 1))
                        {
                            _tempSalesHistoryList.Add(new SalesDebtorsHistory
                            {
                                SalesAccountCode = item.SalesAccountCode,
                                Age = 1,
                                PeriodEndDate = PeriodEndDate,
                                DaysInPeriod = PeriodNoOfDays,
                                Turnover = 0,
                                VatAmount = 0,
                                AdjustmentAmount = 0,
                                CashAmount = 0,
                                CurrentOutstandingAmount = 0,
                                AmountAgedIntoPeriod1 = 0,
                                AmountAgedIntoPeriod2 = 0,
                                AmountAgedIntoPeriod3 = 0,
                                AmountAgedIntoPeriod4 = 0,
                                AmountAgedIntoPeriod5plus = 0,
                                OutstandingBalance = 0

                            });
                        }
                    }
                }
            }

        }
    }
}
