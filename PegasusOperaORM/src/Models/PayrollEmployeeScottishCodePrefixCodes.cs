namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// A blank means rUK taxpayer. This matches the archive prefix codes exactly.
	/// </summary>
	public static class PayrollEmployeeScottishCodePrefixCodes
	{
		public const string rUKTaxPayer = @"";		//rUK Taxpayer
		public const string ScottishTaxpayer = @"S";		//Scottish Taxpayer
		public const string WelshTaxpayer = @"C";		//Welsh Taxpayer
	}
}
