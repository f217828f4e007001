/*
 * Employee contribution value-or-percentage choice; members and ulong values equal the AVC enum's.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpPensionDetailEmployeeContValueOrPercEnums : ulong
	{
		val = 5394261115314269498,
		Per = 6033383195033161916,
		Val = 503976565114308697,
		Unknown = 16785132881343879304
	}
}
