/*
 * Wk1Mth1 flag options, sharing ulong values with every other no/No/Yes enum here.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeWk1Mth1FlagEnums : ulong
	{
		no = 5383315326261240703,
		No = 2701572388682988986,
		Yes = 5362362551862610835,
		Unknown = 16785132881343879304
	}
}
