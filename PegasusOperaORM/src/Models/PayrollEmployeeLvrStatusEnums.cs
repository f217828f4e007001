/*
 * Employee leaver status options, equal by name and ulong value to
 * PayrollEeMainArchiveLeaverStatusEnums, so a value casts between the two without remapping.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeLvrStatusEnums : ulong
	{
		NotLeft = 524543337907092946,
		LeaverThisPeriod = 17929268615538266719,
		EmployeeHasLeft = 17951587284173123202,
		EmployeeLeftInPreviousYearDetailsAreRetainedForReporting = 1889183091386843837,
		InterimLeaver = 14891754272169853952,
		EmployeeHasBeenReInstated = 2737116429628855610,
		EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate = 11752803993812806248,
		Unknown = 16785132881343879304
	}
}
