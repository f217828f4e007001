namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// These are the same codes as the archive director status, and a blank means a standard
	/// director.
	/// </summary>
	public static class PayrollEmployeeDirFlagCodes
	{
		public const string Standard = @"";		//Standard
		public const string PaymentOnAccount = @"S";		//Payment on account
		public const string Special = @"T";		//Special (lower director rates)
	}
}
