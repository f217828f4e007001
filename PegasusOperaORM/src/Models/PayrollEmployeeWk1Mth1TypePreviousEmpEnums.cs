/*
 * Wk1Mth1 type for the previous employment: W, M or Unknown, as ulong values.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeWk1Mth1TypePreviousEmpEnums : ulong
	{
		W = 5790125716599269729,
		M = 7912476947062221161,
		Unknown = 16785132881343879304
	}
}
