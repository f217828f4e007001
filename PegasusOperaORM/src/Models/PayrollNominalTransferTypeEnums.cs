/*
 * Nominal transfer types as fixed ulong values, one for each constant in
 * PayrollNominalTransferTypeCodes, plus Unknown, which has no code.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollNominalTransferTypeEnums : ulong
	{
		CashBook = 14180055113006557702,
		BroughtForward = 3183010989057632200,
		Stock = 16335157653040778791,
		Asset = 8719238152822581542,
		Journal = 15329754649416051563,
		Purchase = 5862956649763092086,
		Sales = 13094416781070565137,
		Payroll = 6841592945216301944,
		Unknown = 16785132881343879304
	}
}
