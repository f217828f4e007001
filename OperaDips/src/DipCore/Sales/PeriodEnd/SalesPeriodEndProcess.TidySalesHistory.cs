/*
 * Ages every sales history row by one period, then deletes rows whose age exceeds the keep-history
 * option, and records both counts in the shared result builder. Both stages run raw SQL through
 * the target company context. Each stage wraps a failure in a new exception carrying the original
 * text, so a failed ageing step stops before anything is deleted.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
	public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
	{
		#region Setup

		/// <summary>
		/// This clears the transaction history based off a value in options.
		/// </summary>
		protected virtual void TidySalesTransactionsTidySalesHistory()
		{

			string taskName = SalesLedgerPeriodEndTaskNames.TidySalesTransactionsStep2;

			LogDebug($"Starting {taskName}.");

			int removedResultCount = 0;
			int updatedResult = 0;
			TargetCompanyContext.Database.CommandTimeout = 6000;
			try
			{
				// <Section name="Part 1 - Get the sales history count and age every record.">
				updatedResult = TargetCompanyContext.SalesDebtorsHistories.Count();
				// Every row is aged, so the count taken just before is reported as the number
				// updated.
				TargetCompanyContext.Database.ExecuteSqlCommand($"update shist set si_age = si_age + 1, datemodified = getdate()");
				// </Section>
			}
			catch (Exception ex)
			{
				throw new Exception($"Updating SalesDebtorsHistories Age failed in a TidySalesTransactionsTidySalesHistory() : {ex.ToString()}");
			}

			try
			{
				// <Section name="Part 2 - Delete all records older than the history to keep.">
				removedResultCount = TargetCompanyContext.SalesDebtorsHistories
														.Where(s => s.Age > _salesOptions.KeepDebtorsHistory)
														.Count();
				// The count uses the same age condition before deleting. For example, with a keep
				// value of 3, a row aged 3 becomes 4 after ageing and is removed.
				TargetCompanyContext.Database.ExecuteSqlCommand("delete from shist where si_age > @p0", _salesOptions.KeepDebtorsHistory);
				// </Section>
			}
			catch (Exception ex)
			{
				throw new Exception($"Deleting records from Sales History failed in a TidySalesTransactionsTidySalesHistory() : {ex.ToString()}");
			}

			// These lines are written only when both stages succeed.
			_resultBuilderList.AppendLine($"{taskName} (Update {updatedResult})");
			_resultBuilderList.AppendLine($"{taskName} (Deleted {removedResultCount})");

			LogDebug($"Finished {taskName}.");
		}

		#endregion Setup
	}
}
