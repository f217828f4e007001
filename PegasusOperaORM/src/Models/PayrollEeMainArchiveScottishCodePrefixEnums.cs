/*
 * Taxpayer prefix options as fixed ulong values, plus Unknown, which has the same value in every
 * enum here.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEeMainArchiveScottishCodePrefixEnums : ulong
	{
		rUKTaxPayer = 11882509445282520330,
		ScottishTaxpayer = 7245671216158176704,
		WelshTaxpayer = 16289200097376624663,
		Unknown = 16785132881343879304
	}
}
