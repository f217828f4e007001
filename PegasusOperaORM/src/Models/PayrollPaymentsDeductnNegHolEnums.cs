/*
 * NegHol options as ulong values, plus Unknown, which has no code.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollPaymentsDeductnNegHolEnums : ulong
	{
		no = 5383315326261240703,
		No = 2701572388682988986,
		Yes = 5362362551862610835,
		Unknown = 16785132881343879304
	}
}
