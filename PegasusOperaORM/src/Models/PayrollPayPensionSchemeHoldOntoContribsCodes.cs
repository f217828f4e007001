namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	///<summary>
	///Sage 50 Variable Reference : PayPenSchHoldOntoContribsCodes
	///</summary>
	public static class PayrollPayPensionSchemeHoldOntoContribsCodes
	{
		/// <summary>
		/// This is a decimal flag where 0 means No and 1 means Yes.
		/// </summary>
		public static readonly decimal No = 0;

		public static readonly decimal Yes = 1;
	}
}
