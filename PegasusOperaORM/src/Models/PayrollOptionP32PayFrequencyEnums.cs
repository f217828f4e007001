/*
 * P32 pay frequency choice: None, Monthly, Quarterly or Unknown, as ulong values.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollOptionP32PayFrequencyEnums : ulong
	{
		None = 6009155655004839786,
		Monthly = 6353755542693032080,
		Quarterly = 7488602182225662654,
		Unknown = 16785132881343879304
	}
}
