/*
 * History auto-enrolment category options, with the same names and ulong values as the employee
 * category enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollHistoryAeCategoryThisPeriodEnums : ulong
	{
		None = 6009155655004839786,
		EJ = 12292672404298731218,
		NEJ = 12153684669874499343,
		EW = 4411125781539249036,
		NA = 2497893398142111188,
		Unknown = 16785132881343879304
	}
}
