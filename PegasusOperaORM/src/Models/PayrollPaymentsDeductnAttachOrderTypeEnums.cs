/*
 * PaymentsDeductn attachment order type as ulong values: nonAO, plus every member of
 * PayrollEmpAttachOrderAttachOrderTypeEnums with the same numbers, so values from that enum cast
 * here unchanged.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollPaymentsDeductnAttachOrderTypeEnums : ulong
	{
		nonAO = 17476453725393404048,
		PriorityAEO = 15079357774702924122,
		NonPriorityAEO = 9344308123383018055,
		DEO = 12796577365326627510,
		CCAEO = 16545637548269329348,
		CTAEO = 3241140879165433015,
		EA = 6534416454820697238,
		CMA = 6618658034435746139,
		AdminFee = 990688233241495298,
		MCF = 1552385867995399288,
		DEATable = 7199272910352099130,
		DEAFixed = 10261180682250355739,
		Unknown = 16785132881343879304
	}
}
