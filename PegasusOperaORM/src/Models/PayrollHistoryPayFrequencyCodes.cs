/*
 * History pay frequency codes as const strings; callers embed these values when compiled, so
 * changing one requires rebuilding them.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollHistoryPayFrequencyCodes
	{
		public const string NotPaid = @"";		//Not Paid
		public const string TwoWeekly = @"2";		//2 Weekly
		public const string FourWeekly = @"4";		//4 Weekly
		public const string Monthly = @"M";		//Monthly
		public const string Weekly = @"W";		//Weekly
	}
}
