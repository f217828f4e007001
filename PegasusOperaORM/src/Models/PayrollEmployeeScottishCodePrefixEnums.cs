/*
 * Employee taxpayer prefix options, with the same ulong values as the archive prefix enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeScottishCodePrefixEnums : ulong
	{
		rUKTaxPayer = 11882509445282520330,
		ScottishTaxpayer = 7245671216158176704,
		WelshTaxpayer = 16289200097376624663,
		Unknown = 16785132881343879304
	}
}
