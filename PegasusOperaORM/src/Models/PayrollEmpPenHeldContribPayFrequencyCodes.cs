/*
 * Pay frequency codes for held pension contributions; unlike the other pay frequency code classes,
 * there is no NotPaid constant.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollEmpPenHeldContribPayFrequencyCodes
	{
		public const string TwoWeekly = @"2";		//2 Weekly
		public const string FourWeekly = @"4";		//4 Weekly
		public const string Monthly = @"M";		//Monthly
		public const string Weekly = @"W";		//Weekly
	}
}
