/*
 * Pension provider link choice as ulong values: None, two provider members, or Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollOptionPensionProviderLinkEnums : ulong
	{
		None = 6009155655004839786,
		Nest = 3880452293285732606,
		Now = 17665703702885375006,
		Unknown = 16785132881343879304
	}
}
