/*
 * Pension contribution reasons as fixed ulong values; NotApplicable equals its value in the late
 * PAYE reason enums and OptedOut equals the auto-enrolment status enums, so shared names carry
 * shared numbers.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpPensionDetailContributionReasonEnums : ulong
	{
		NotApplicable = 10808839389385496949,
		LeftEmployee = 13636434685612367730,
		TemporaryAbsent = 7828894524318292957,
		OnFamilyLeave = 5937310631026624132,
		ChosenToStopContr = 2861977631549023395,
		InsufficientEarnings = 12863380628417944731,
		TransferToADifferentPaySrc = 17368144651013656449,
		ChangingTheirGroup = 2586688486331999024,
		ChangedGroup = 14329082313445454246,
		OptedOut = 15126215031265425618,
		ContrToBePaidForMoreThanOneEnrol = 4096550764738085871,
		EmployerDuties = 15009810528991946511,
		Unknown = 16785132881343879304
	}
}
