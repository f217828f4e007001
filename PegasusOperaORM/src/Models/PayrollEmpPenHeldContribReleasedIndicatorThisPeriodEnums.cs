/*
 * This-period release states, identical in names and ulong values to the last-period enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums : ulong
	{
		NotYetReleased = 649885047927121567,
		HasBeenReleased = 8406346241260072527,
		NotToBeReleased = 6945842740545891406,
		Unknown = 16785132881343879304
	}
}
