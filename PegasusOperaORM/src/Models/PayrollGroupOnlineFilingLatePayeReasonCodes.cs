namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// This mirrors the employee late PAYE reason codes. A blank means not applicable because no
	/// payment was made, and the letters A through H each give a separate reason.
	/// </summary>
	public static class PayrollGroupOnlineFilingLatePayeReasonCodes
	{
		public const string NotApplicable = @"";		//Not applicable (no payment made to the employee)
		public const string NotionalPaymentToExpat = @"A";		//Notional payment to an expat
		public const string NotionalPaymentSecurity = @"B";		//Notional payment relating to employment securities
		public const string NotionalPaymentOther = @"C";		//Other notional payment
		public const string PaymClass1NICButP11DP9DTax = @"D";		//Payment is treated as Class 1 NIC but P11D / P9D Tax
		public const string NoReqForDedWorkSheet = @"E";		//No requirement for a deductions working sheet
		public const string ImpracticalToReportOnTheDay = @"F";		//Impractical to report on the day
		public const string ReasonableExcuse = @"G";		//Reasonable excuse
		public const string CorrectionToEarlierSubmission = @"H";		//Correction to an earlier submission
	}
}
