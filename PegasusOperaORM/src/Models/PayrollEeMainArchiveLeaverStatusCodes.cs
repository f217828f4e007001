namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Leaver codes. A blank field means not left. The letters L, D, H, I, R and X each mark a
	/// separate leaver state, and they have no ordering among them.
	/// </summary>
	public static class PayrollEeMainArchiveLeaverStatusCodes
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
