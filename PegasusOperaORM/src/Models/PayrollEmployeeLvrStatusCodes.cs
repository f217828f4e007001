namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The employee leaver codes are the same as the archive leaver codes. A blank means not left,
	/// and X means the details are erased on the next update.
	/// </summary>
	public static class PayrollEmployeeLvrStatusCodes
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
