/*
 * OvrFlag options as ulong values: Neither, BothNIAndTax, Tax, NI, plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeOvrFlagEnums : ulong
	{
		Neither = 2411123491526469234,
		BothNIAndTax = 2800778680697390249,
		Tax = 1046058533082921035,
		NI = 4246012534252566271,
		Unknown = 16785132881343879304
	}
}
