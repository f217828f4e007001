/*
 * Decimal codes for the employee value-or-percentage setting.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	///<summary>
	///Sage 50 Variable Reference : PayPenSchEmployeeContValueOrPercCodes
	///</summary>
	public static class PayrollPayPensionSchemeEmployeeContValueOrPercCodes
	{
		/// <summary>
		/// Static readonly rather than const, so these cannot be switch case labels.
		/// </summary>
		public static readonly decimal Undefined = 0;

		public static readonly decimal Percentage = 1;

		public static readonly decimal Amount = 2;
	}
}
