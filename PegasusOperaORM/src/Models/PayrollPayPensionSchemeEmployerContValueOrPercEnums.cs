/*
 * Employer contribution basis, identical in names and ulong values to the employee scheme enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollPayPensionSchemeEmployerContValueOrPercEnums : ulong
	{
		Undefined = 14898275955557535724,
		Percentage = 15466860438176120375,
		Amount = 5638660139231147186,
		Unknown = 16785132881343879304
	}
}
