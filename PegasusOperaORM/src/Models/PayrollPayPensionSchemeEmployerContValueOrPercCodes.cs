/*
 * The same three decimal codes, for the employer value-or-percentage setting.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	///<summary>
	///Sage 50 Variable Reference : PayPenSchEmployerContValueOrPercCodes
	///</summary>
	public static class PayrollPayPensionSchemeEmployerContValueOrPercCodes
	{
		/// <summary>
		/// Compared as decimals, so a stored 1.0 matches Percentage.
		/// </summary>
		public static readonly decimal Undefined = 0;

		public static readonly decimal Percentage = 1;

		public static readonly decimal Amount = 2;
	}
}
