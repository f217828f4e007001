/*
 * Names the steps of the nominal year end process as display strings and counts those steps
 * through reflection. It also opens the partial NominalYearEndProcess class, a server command
 * built on NominalProcessBase.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd.Models;
using System.ComponentModel.Composition;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
	/// <summary>
	/// Each task name is a get-only static property returning a fixed string, so every read yields
	/// the same text and none can be reassigned.
	/// </summary>
	static public class NominalYearEndTaskNames
	{
		public static string VatTrawl { get { return "VAT Trawl"; } }
		public static string TidyingTypes { get { return "Tidying Types"; } }
		public static string TidyingSubTypes { get { return "Tidying Sub Types"; } }
		public static string TidyingVatRecords { get { return "Tidying Vat Records"; } }
		public static string TidyingTransactions { get { return "Tidying Transactions"; } }
		public static string TidyingTransactionDetails { get { return "Tidying Transaction Details"; } }
		public static string TydyingNominalJournalMemo { get { return "Tidying Nominal Journal Memo"; } }
		public static string InitialiseNextYearCalendars { get { return "Initialising Next Year's Calendars"; } }
		public static string UpdateBudgetPeriodBalances { get { return "Update Budget Period Balances"; } }
		public static string CreateNominalPosting { get { return "Create Nominal Posting"; } }
		public static string CreateNominalJournalMemos { get { return "Create Nominal Journal Memos"; } }
		public static string RunNominalAccountBalanceUpdates { get { return "Year End Nominal Account Balance Updates"; } }
		public static string RebuildHistory { get { return "Rebuild History"; } }
		public static string CreateBudget { get { return "Create Budgets"; } }
		public static string InitialisingNominalFilesCleanupProcess { get { return "Initialising Nominal Files Cleanup Process"; } }
		public static string RunNominalTransfers { get { return "Run Nominal Transfers"; } }

		/// <summary>
		/// Counts every public property on this class, so adding a task name property raises the
		/// total without editing this method; as written the count is 16. Any other public property
		/// added here would be counted as a task too.
		/// </summary>
		public static int GetTotalTaskCount()
		{
			var count = 0;
			// GetProperties with no binding flags returns public instance and static properties
			// alike; this static class has only static ones.
			foreach (var prop in typeof(NominalYearEndTaskNames).GetProperties())
			{
				count++;
			}

			return count;
		}
	}

	public partial class NominalYearEndProcess : NominalProcessBase, IServerCommand
	{
	}
}
