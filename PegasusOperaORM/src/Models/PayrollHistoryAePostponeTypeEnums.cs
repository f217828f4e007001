/*
 * History postponement type options, identical in names and values to
 * PayrollEmpAutoEnrolPostponementTypeEnums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollHistoryAePostponeTypeEnums : ulong
	{
		NA = 2497893398142111188,
		Staging = 12405691489790586395,
		Starter = 17619660008998658286,
		EJ = 12292672404298731218,
		Unknown = 16785132881343879304
	}
}
