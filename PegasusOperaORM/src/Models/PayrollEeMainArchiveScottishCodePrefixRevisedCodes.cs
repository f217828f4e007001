namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// This matches the non-revised prefix codes exactly, and a blank field still means rUK
	/// taxpayer.
	/// </summary>
	public static class PayrollEeMainArchiveScottishCodePrefixRevisedCodes
	{
		public const string rUKTaxPayer = @"";		//rUK Taxpayer
		public const string ScottishTaxpayer = @"S";		//Scottish Taxpayer
		public const string WelshTaxpayer = @"C";		//Welsh Taxpayer
	}
}
