/*
 * Held-contribution pay frequency options as ulong values, without NotPaid but with the shared
 * Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmpPenHeldContribPayFrequencyEnums : ulong
	{
		TwoWeekly = 16905122153016561853,
		FourWeekly = 7605497689327530351,
		Monthly = 6353755542693032080,
		Weekly = 15398816317245367660,
		Unknown = 16785132881343879304
	}
}
