namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Tax region codes. A blank means the rest of the UK, S means Scottish and C means Welsh.
	/// </summary>
	public static class PayrollEeMainArchiveScottishCodePrefixCodes
	{
		public const string rUKTaxPayer = @"";		//rUK Taxpayer
		public const string ScottishTaxpayer = @"S";		//Scottish Taxpayer
		public const string WelshTaxpayer = @"C";		//Welsh Taxpayer
	}
}
