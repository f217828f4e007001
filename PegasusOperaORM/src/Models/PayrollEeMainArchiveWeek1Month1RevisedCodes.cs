/*
 * Holds the same three constants and values as PayrollEeMainArchiveWeek1Month1Codes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollEeMainArchiveWeek1Month1RevisedCodes
	{
		public const string no = @"";		//no
		public const string No = @"N";		//No
		public const string Yes = @"Y";		//Yes
	}
}
