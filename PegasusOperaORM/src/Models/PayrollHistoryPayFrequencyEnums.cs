/*
 * History pay frequency options as ulong values, named like PayrollHistoryPayFrequencyCodes plus
 * Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollHistoryPayFrequencyEnums : ulong
	{
		NotPaid = 7328803452503262784,
		TwoWeekly = 16905122153016561853,
		FourWeekly = 7605497689327530351,
		Monthly = 6353755542693032080,
		Weekly = 15398816317245367660,
		Unknown = 16785132881343879304
	}
}
