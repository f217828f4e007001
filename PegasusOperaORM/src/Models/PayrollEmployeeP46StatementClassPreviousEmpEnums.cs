/*
 * P46 statement class options A, B and C, plus Unknown, as ulong values.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeP46StatementClassPreviousEmpEnums : ulong
	{
		A = 12110082535487358335,
		B = 14608648041743670941,
		C = 4692096654780162317,
		Unknown = 16785132881343879304
	}
}
