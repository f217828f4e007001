namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// These are ledger source letters. There is no blank code, so a blank field has no named
	/// constant. W marks a payroll transfer.
	/// </summary>
	public static class PayrollNominalTransferTypeCodes
	{
		public const string CashBook = @"A";		//Cash Book
		public const string BroughtForward = @"B";		//Brought Forward
		public const string Stock = @"C";		//Stock
		public const string Asset = @"F";		//Asset
		public const string Journal = @"J";		//Journal
		public const string Purchase = @"P";		//Purchase
		public const string Sales = @"S";		//Sales
		public const string Payroll = @"W";		//Payroll
	}
}
