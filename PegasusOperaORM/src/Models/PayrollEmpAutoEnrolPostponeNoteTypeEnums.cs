/*
 * Postponement notice types as fixed ulong values; NA has the same number as the NA member of the
 * other auto-enrolment enums here.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpAutoEnrolPostponeNoteTypeEnums : ulong
	{
		NA = 2497893398142111188,
		GenA = 9167743417726922217,
		GenB = 9390638244529213589,
		TailJh = 13001092042603854587,
		TailEw = 15014152001940256226,
		SingleNotice = 2282903707761262766,
		Unknown = 16785132881343879304
	}
}
