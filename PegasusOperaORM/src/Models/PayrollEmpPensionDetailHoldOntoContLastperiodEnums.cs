/*
 * Last-period hold-onto-contribution flag as No, Yes or Unknown ulong values.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpPensionDetailHoldOntoContLastperiodEnums : ulong
	{
		No = 2701572388682988986,
		Yes = 5362362551862610835,
		Unknown = 16785132881343879304
	}
}
