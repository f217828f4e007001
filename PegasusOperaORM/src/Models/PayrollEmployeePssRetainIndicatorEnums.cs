/*
 * PssRetainIndicator choices as ulong values: until current year end, for a set number of periods
 * past it, indefinitely, or Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeePssRetainIndicatorEnums : ulong
	{
		RetainUntilCurrentYearEnd = 8512169299135654324,
		RetainPastYearEndForNoOfPeriodsInSetOptions = 6749888258986185442,
		RetainIndefinitely = 5443984235935486644,
		Unknown = 16785132881343879304
	}
}
