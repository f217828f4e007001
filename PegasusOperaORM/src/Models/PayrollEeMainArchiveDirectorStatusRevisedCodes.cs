namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Director status codes. The empty string means Standard, so a blank stored field reads as
	/// Standard.
	/// </summary>
	public static class PayrollEeMainArchiveDirectorStatusRevisedCodes
	{
		public const string Standard = @"";		//Standard
		public const string PaymentOnAccount = @"S";		//Payment on account
		public const string Special = @"T";		//Special (lower director rates)
	}
}
