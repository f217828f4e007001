/*
 * Decimal provider link codes numbered from 1, with no zero member.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	///<summary>
	///Sage 50 Variable Reference : PayPenSchProviderLinkCodes
	///</summary>
	public static class PayrollPayPensionSchemeProviderLinkCodes
	{
		/// <summary>
		/// A stored zero matches none of these codes.
		/// </summary>
		public static readonly decimal Unspec = 1;

		public static readonly decimal Nest = 2;

		public static readonly decimal Origo = 3;
	}
}
