/*
 * Holds the single P32 posting type code; the matching enum adds only Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollP32TransactionPostingTypeCodes
	{
		public const string Week = @"W";		//Read By Week
	}
}
