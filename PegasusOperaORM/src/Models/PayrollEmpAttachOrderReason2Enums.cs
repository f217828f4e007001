/*
 * Reason2 options, identical in names and ulong values to PayrollEmpAttachOrderReason1Enums, so
 * values convert between the two unchanged.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpAttachOrderReason2Enums : ulong
	{
		none = 11364830645882342451,
		None = 6009155655004839786,
		Left = 2654580868044971412,
		SSP = 1364795266416040394,
		SMP = 12357962644714730477,
		SPP = 12550625814512678052,
		ProtEarn = 6854511737215470864,
		IncomeChange = 12622244147468717476,
		Deceased = 8705800785694192706,
		Unknown = 16785132881343879304
	}
}
