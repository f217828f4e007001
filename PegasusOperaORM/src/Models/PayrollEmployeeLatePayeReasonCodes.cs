namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// A blank code means no payment was made, so it is not applicable. The letters A through H
	/// each give a distinct late-reporting reason. This class mirrors the group online filing codes
	/// exactly.
	/// </summary>
	public static class PayrollEmployeeLatePayeReasonCodes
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
