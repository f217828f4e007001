/*
 * Week1Month1 codes as const strings, where no and No are separate constants.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollEeMainArchiveWeek1Month1Codes
	{
		public const string no = @"";		//no
		public const string No = @"N";		//No
		public const string Yes = @"Y";		//Yes
	}
}
