/*
 * Scheme provider link options as ulong values; Unspec has the same number in the scheme operation
 * enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollPayPensionSchemeProviderLinkEnums : ulong
	{
		Unspec = 4170087973832543851,
		Nest = 3880452293285732606,
		Origo = 10836564992350239600,
		Unknown = 16785132881343879304
	}
}
