/*
 * Groups an account code with three decimal totals: period days, turnover and a history counter.
 * The properties only store and return their backing fields, so a new instance reads as a null
 * account and three zeros.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models
{
   public class AccountSumOfDebt
    {
		#region Account
		private string account;
		public string Account
		{
			get { return account; }
			set { account = value;  }
		}
		#endregion

		#region PeriodDays
		private decimal periodDays;
		public decimal PeriodDays
		{
			get { return periodDays; }
			set { periodDays = value;  }
		}
		#endregion

		#region TurnOver
		private decimal turnOver;
		public decimal TurnOver
		{
			get { return turnOver; }
			set { turnOver = value;  }
		}
		#endregion

		#region HistoryCounter
		private decimal historyCounter;
		public decimal HistoryCounter
		{
			get { return historyCounter; }
			set { historyCounter = value;  }
		}
		#endregion
	}
}
