/*
 * Sex codes as const strings, one letter each.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollEmployeeSexCodes
	{
		public const string Female = @"F";		//Female
		public const string Male = @"M";		//Male
	}
}
