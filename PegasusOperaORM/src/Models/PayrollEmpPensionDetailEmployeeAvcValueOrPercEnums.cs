/*
 * Value-or-percentage choice for employee AVC, where val and Val are separate members.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpPensionDetailEmployeeAvcValueOrPercEnums : ulong
	{
		val = 5394261115314269498,
		Per = 6033383195033161916,
		Val = 503976565114308697,
		Unknown = 16785132881343879304
	}
}
