/*
 * History auto-enrolment status options as ulong values, where none and None carry different
 * numbers; every member matches the employee this-period and last-period status enums, so a value
 * cast from either keeps its name.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollHistoryAeStatusThisPeriodEnums : ulong
	{
		none = 11364830645882342451,
		None = 6009155655004839786,
		AutoEnrolled = 1640028341266354499,
		Postponed = 11683112135979241174,
		OptedIn = 2527038466977173023,
		OptedOut = 15126215031265425618,
		Joined = 11011537598270165117,
		Ceased = 15285593442319601625,
		AlreadyInQs = 17655437004016846326,
		DbHybrid = 9772914134344247040,
		NA = 2497893398142111188,
		ImmedAssess = 9477425353443461671,
		CyclAssess = 13872022462118996034,
		ReEnrolled = 3985639698269335770,
		Unknown = 16785132881343879304
	}
}
