/*
 * Employee contribution basis for a pension scheme: Undefined, Percentage, Amount or Unknown, as
 * ulong values.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollPayPensionSchemeEmployeeContValueOrPercEnums : ulong
	{
		Undefined = 14898275955557535724,
		Percentage = 15466860438176120375,
		Amount = 5638660139231147186,
		Unknown = 16785132881343879304
	}
}
