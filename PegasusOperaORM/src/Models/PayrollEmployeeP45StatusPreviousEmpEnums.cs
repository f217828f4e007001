/*
 * P45 status for the previous employment: NotProvided, Provided, Required, PreviousPay, or
 * Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeP45StatusPreviousEmpEnums : ulong
	{
		NotProvided = 14363577962759364960,
		Provided = 10683983825501293456,
		Required = 13679302994127966646,
		PreviousPay = 11434013165217216391,
		Unknown = 16785132881343879304
	}
}
