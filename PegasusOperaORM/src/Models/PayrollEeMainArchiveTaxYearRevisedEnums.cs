/*
 * Tax year revision states as ulong values: NotRevised, RevisedNotInFPS, RevisedAndInFPS, or
 * Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEeMainArchiveTaxYearRevisedEnums : ulong
	{
		NotRevised = 9361893861751050614,
		RevisedNotInFPS = 16675539858660941863,
		RevisedAndInFPS = 18046774825462888333,
		Unknown = 16785132881343879304
	}
}
