/*
 * Late PAYE reasons for group online filing, equal by name and ulong value to
 * PayrollEmployeeLatePayeReasonEnums, so a value moves between the two by a plain cast.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollGroupOnlineFilingLatePayeReasonEnums : ulong
	{
		NotApplicable = 10808839389385496949,
		NotionalPaymentToExpat = 17662719653688760071,
		NotionalPaymentSecurity = 7571647725453295253,
		NotionalPaymentOther = 10122039930540498350,
		PaymClass1NICButP11DP9DTax = 7921130625641347206,
		NoReqForDedWorkSheet = 1560074216625497066,
		ImpracticalToReportOnTheDay = 17825909835478242129,
		ReasonableExcuse = 13281723448501055562,
		CorrectionToEarlierSubmission = 12106687572040276881,
		Unknown = 16785132881343879304
	}
}
