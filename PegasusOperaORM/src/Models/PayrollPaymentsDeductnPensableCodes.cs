/*
 * Pensable flag codes as const strings, with no and No kept separate.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollPaymentsDeductnPensableCodes
	{
		public const string no = @"";		//no
		public const string No = @"N";		//No
		public const string Yes = @"Y";		//Yes
	}
}
