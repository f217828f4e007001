/*
 * Decimal scheme operation codes, also numbered from 1.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	///<summary>
	///Sage 50 Variable Reference : PayPenSchSchemeOperationCodes
	///</summary>
	public static class PayrollPayPensionSchemeSchemeOperationCodes
	{
		/// <summary>
		/// Readonly, so these values cannot be reassigned after the type initialises.
		/// </summary>
		public static readonly decimal Unspec = 1;

		public static readonly decimal Persnl = 2;

		public static readonly decimal Occup = 3;
	}
}
