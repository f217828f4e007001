/*
 * Calculates average debtor days for each sales account from its debtor history and writes them,
 * together with order balances, back to the age-1 history rows. First the age-1 history rows are
 * loaded into memory. Then days in period and gross turnover (turnover plus VAT) are summed over
 * each account's lowest-aged rows, up to the configured number of periods. Inside one transaction
 * scope, debtor days are derived per account and order balances are gathered from _salesNamesList.
 * These are written back with bulk updates keyed by record id, and finally the summed company
 * order balance is written to the age-1 row with a blank account code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
#pragma warning disable IDE0005
using Pegasus.Opera3SE.Data;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
#pragma warning restore IDE0005

using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System.Transactions;

using OperaDips.DipCore.Sales.PeriodEnd.Models;
using System.Data;
using EntityFramework.Extensions;

using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
	public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
	{
		#region Tasks

		#region Sales Ledger Tasks

		#region Tidy Sales Tranactions

		protected virtual void TidySalesTransactionsCalculateDebtorDays()
		{
			string methodName = SalesLedgerPeriodEndTaskNames.TidySalesTransactionsStep4;
			LogDebug("Starting " + methodName + ".");
			var updateProgress = false;

			var accountsSumDebt = new List<AccountSumOfDebt>();
			var tidySalesDebtHistoryList = new List<TidySalesDebtHistoryModel>();

			// Only rows with Age 1 are kept, because the loops below look up each account's age-1
			// row for the record id to update and the outstanding balance to divide.
			tidySalesDebtHistoryList = TargetCompanyContext.SalesDebtorsHistories.Select(t => new TidySalesDebtHistoryModel()
			{
				Account = t.SalesAccountCode,
				DaysInPeriod = t.DaysInPeriod,
				RecordId = t.RecordId,
				Turnover = t.Turnover,
				VatAmount = t.VatAmount,
				Age = t.Age,
				AverageDebtorsDays = t.AverageDebtorsDays,
				OutstandingBalance = t.OutstandingBalance

			}).Where(s => s.Age == 1.0M).ToList();

			// AsEnumerable moves the grouping into memory so that rows can be numbered within each
			// account in Age order, and only the first PeriodsForDebtorsDays rows per account are
			// summed. For example, with the option set to 3 and ages 1 to 4 present, ages 1 to 3
			// are summed and HistoryCounter is 3.
			_debtAccountsDays = TargetCompanyContext.SalesDebtorsHistories.Select(s => new { s.SalesAccountCode, s.DaysInPeriod, s.Turnover, s.VatAmount, s.Age })
				.AsEnumerable()
				.GroupBy(x => x.SalesAccountCode)
				.SelectMany(g => g.OrderBy(x => x.Age)
					.Select((x, index) => new { Account = x.SalesAccountCode, PeriodDays = x.DaysInPeriod, TurnOver = x.Turnover, VatAmount = x.VatAmount, RowNum = index + 1 }))
				.Where(x => x.RowNum <= _salesOptions.PeriodsForDebtorsDays)
				.GroupBy(x => x.Account)
				.Select(g => new AccountsSumAverageDays
				{
					Account = g.Key,
					PeriodDays = g.Sum(x => x.PeriodDays),
					TurnOver = g.Sum(x => x.TurnOver + x.VatAmount),
					HistoryCounter = g.Count()
				}).ToList();

			// PeriodDays on these objects starts as the summed days and is overwritten in the loop
			// below with the derived daily turnover and then the debtor days.
			accountsSumDebt = _debtAccountsDays.Where(d => d.HistoryCounter > 0).Select(d => new AccountSumOfDebt
			{
				Account = d.Account,
				PeriodDays = d.PeriodDays,
				TurnOver = d.TurnOver,
				HistoryCounter = d.HistoryCounter
			}).ToList();

			ProcessProgressMessage.MessageText2 = methodName;
			ProcessProgressMessage.Bar1Current++;
			ProcessProgressMessage.Bar2Current = 0;
			ProcessProgressMessage.Bar2Max = 0;
			DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

			LogDebug("Finished " + methodName + ".");

			#region Reconcile Transactions and History

			methodName = SalesLedgerPeriodEndTaskNames.TidySalesTransactionsStep5;
			LogDebug("Starting " + methodName + ".");

			// Every update in this step runs inside this scope, so an exception thrown before
			// Complete leaves the scope uncompleted.
			using (TransactionScope trans = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
			{

				if (accountsSumDebt != null)
				{
					if (accountsSumDebt.Count() > 0)
					{

						decimal companyBalance;
						ProcessProgressMessage.MessageText2 = methodName;
						ProcessProgressMessage.Bar2Current = 0;
						ProcessProgressMessage.Bar2Max = accountsSumDebt.Count();
						ProcessProgressMessage.Bar1Current++;
						DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

						Dictionary<int, decimal> periodDaysUpdates = new Dictionary<int, decimal>();
						Dictionary<int, decimal> balanceUpdates = new Dictionary<int, decimal>();

						companyBalance = 0.0M;

						int currentCount = 0;
						var updateProgressCount = 0.0M;
						// updateProgressCount stays 0 unless the account count exceeds
						// UpdateProgressMinCount, and is then 2 percent of the count rounded, so
						// 500 accounts give 10.
						if (accountsSumDebt.Count > UpdateProgressMinCount)
						{
							updateProgressCount = Math.Round(0.02M * (decimal)(accountsSumDebt.Count));
						}

						var accountsList = new List<string>();

						foreach (AccountSumOfDebt aSOfDebt in accountsSumDebt)
						{
							currentCount++;
							ProcessProgressMessage.Bar2Current = currentCount;

							if (aSOfDebt.TurnOver != 0)
							{
								var tidySalesHistory = tidySalesDebtHistoryList.Where(vSH => vSH.Account == aSOfDebt.Account && vSH.Age == 1).FirstOrDefault();

								if (tidySalesHistory != null)
								{
									if (aSOfDebt.PeriodDays > 0)
									{
										// PeriodDays now holds turnover per day, so a turnover of
										// 9000 over 90 days gives 100.
										aSOfDebt.PeriodDays = aSOfDebt.TurnOver / aSOfDebt.PeriodDays;

										// Debtor days become zero when the daily turnover is zero,
										// when the account has fewer history periods than
										// MinPeriodsforDebtorsDays, or when the outstanding
										// balance is not positive.
										if (aSOfDebt.PeriodDays == 0 ||
											aSOfDebt.HistoryCounter < MinPeriodsforDebtorsDays ||
											tidySalesHistory.OutstandingBalance <= 0)
										{ aSOfDebt.PeriodDays = 0.0M; }
										else
										{
											// Debtor days are the outstanding balance divided by
											// the daily turnover, so a balance of 3000 at 100 per
											// day gives 30.
											aSOfDebt.PeriodDays = tidySalesHistory.OutstandingBalance / aSOfDebt.PeriodDays;
										}
									}

									// When the summed days are not positive, the division is
									// skipped and the unchanged sum is what gets stored for this
									// record.
									periodDaysUpdates.Add(tidySalesHistory.RecordId, aSOfDebt.PeriodDays);

								}
							}
							else
							{ LogTrace("Record not found in tidySalesHistory list for Account = " + aSOfDebt.Account + " and Age = 1."); }

							if (updateProgress && updateProgressCount > 0)
							{
								if ((decimal)(currentCount % updateProgressCount) == 0 || currentCount == accountsSumDebt.Count)
								{
									DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
								}
							}
						}

						// Only entries with a nonzero order balance are taken, and each one adds
						// to companyBalance even if the account has no age-1 history row.
						var salesList = _salesNamesList.Select(s => new
						{
							s.OrderBalance,
							s.SalesAccountCode,

						}).Where(s => s.OrderBalance != 0.0M).ToList();

						foreach (var sname in salesList)
						{
							if (sname != null)
							{
								var tidySalesHistory = tidySalesDebtHistoryList.Where(vSH => vSH.Account == sname.SalesAccountCode && vSH.Age == 1.0M).FirstOrDefault();
								companyBalance += sname.OrderBalance;
								if (tidySalesHistory != null)
								{
									balanceUpdates.Add(tidySalesHistory.RecordId, sname.OrderBalance);
								}
								if (!accountsList.Contains(sname.SalesAccountCode))
								{ accountsList.Add(sname.SalesAccountCode); }
							}
						}

						if (balanceUpdates.Count() > 0)
						{
							foreach (var kvp in balanceUpdates)
							{
								try
								{
									// Each record gets its own bulk UPDATE. A failure is rethrown
									// wrapped with the original exception text, which stops the
									// method before trans.Complete.
									TargetCompanyContext.SalesDebtorsHistories
									.Where(t => t.RecordId == kvp.Key)
									.Update(t => new SalesDebtorsHistory()
									{
										OrderBalance = kvp.Value,
										RecordLastModifiedDate = DateTime.Now
									});
								}
								catch (Exception ex)
								{
									throw new Exception(string.Format("Updating SalesDebtorsHistory OrderBalance failed in a TidySalesTransactionsCalculateDebtorDays() : {0}", ex));
								}
							}
							balanceUpdates.Clear();
						}

						if (periodDaysUpdates.Count() > 0)
						{
							foreach (var kvp in periodDaysUpdates)
							{
								try
								{
									// AverageDebtorsDays is written for every record collected in
									// the first loop, including those whose value was forced to
									// zero.
									TargetCompanyContext.SalesDebtorsHistories
									.Where(t => t.RecordId == kvp.Key)
									.Update(t => new SalesDebtorsHistory()
									{
										AverageDebtorsDays = kvp.Value,
										RecordLastModifiedDate = DateTime.Now
									});
								}
								catch (Exception ex)
								{
									throw new Exception(string.Format("Updating SalesDebtorsHistory AverageDebtorsDays failed in a TidySalesTransactionsCalculateDebtorDays() : {0}", ex));
								}
							}
							periodDaysUpdates.Clear();
						}

						try
						{
							// The age-1 row whose trimmed account code is empty holds the
							// company-wide total, and it is overwritten even when companyBalance
							// sums to zero.
							TargetCompanyContext.SalesDebtorsHistories
							.Where(t => t.SalesAccountCode.Trim() == string.Empty && t.Age == 1.0M)
							.Update(t => new SalesDebtorsHistory()
							{
								OrderBalance = companyBalance,
								RecordLastModifiedDate = DateTime.Now
							});
						}
						catch (Exception ex)
						{
							throw new Exception(string.Format("Updating SalesDebtorsHistory OrderBalance failed in a TidySalesTransactionsCalculateDebtorDays() : {0}", ex));
						}
					}
				}

				// This is also reached when accountsSumDebt is empty, in which case nothing was
				// updated.
				trans.Complete();
			}
			// The secondary bar is reset once step 5 finishes, whether or not any accounts were
			// processed.
			ProcessProgressMessage.MessageText2 = methodName;
			ProcessProgressMessage.Bar2Current = 0;
			ProcessProgressMessage.Bar2Max = 0;
			DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

			LogDebug("Finished " + methodName + ".");

			#endregion // Reconcile Transactions and History

		}


		#endregion // Tidy Sales Tranactions

		#endregion // Sales Ledger Tasks

		#endregion // Tasks
	}
}
