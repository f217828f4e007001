namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public static class PayrollEmployeeOvrFlagCodes
	{
		public const string Neither = @"";		//Neither
		public const string BothNIAndTax = @"B";		//Both NI and Tax
		public const string Tax = @"T";		//Tax
		public const string NI = @"I";		//National Insurance
	}
}
