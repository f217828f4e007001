/*
 * Week1AtPrevPeriod flag codes as const strings: no, No and Yes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollEmployeeWeek1AtPrevPeriodCodes
	{
		public const string no = @"";		//no
		public const string No = @"N";		//No
		public const string Yes = @"Y";		//Yes
	}
}
