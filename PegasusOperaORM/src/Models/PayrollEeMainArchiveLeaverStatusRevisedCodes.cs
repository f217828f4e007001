namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// This mirrors the non-revised leaver codes letter for letter. A blank means not left, and X
	/// marks a record that is erased at the next update.
	/// </summary>
	public static class PayrollEeMainArchiveLeaverStatusRevisedCodes
	{
		public const string NotLeft = @"";		//Not Left
		public const string LeaverThisPeriod = @"L";		//Leaver this period
		public const string EmployeeHasLeft = @"D";		//Employee has left
		public const string EmployeeLeftInPreviousYearDetailsAreRetainedForReporting = @"H";		//Employee left in previous year; Details are retained for reporting
		public const string InterimLeaver = @"I";		//Interim Leaver
		public const string EmployeeHasBeenReInstated = @"R";		//Employee has been Re-Instated
		public const string EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate = @"X";		//Employee has left; details will be erased from file on the next update
	}
}
