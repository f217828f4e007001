/*
 * This-period hold-onto-contribution flag, same values as the last-period enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpPensionDetailHoldOntoContThisPeriodEnums : ulong
	{
		No = 2701572388682988986,
		Yes = 5362362551862610835,
		Unknown = 16785132881343879304
	}
}
