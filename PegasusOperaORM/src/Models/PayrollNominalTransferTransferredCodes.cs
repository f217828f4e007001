/*
 * Transferred flag codes for nominal transfers as const strings: no, No, Yes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollNominalTransferTransferredCodes
	{
		public const string no = @"";		//no
		public const string No = @"N";		//No
		public const string Yes = @"Y";		//Yes
	}
}
