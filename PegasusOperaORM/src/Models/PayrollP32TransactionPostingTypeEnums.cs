/*
 * P32 posting type options: Week, matching the code class, and Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollP32TransactionPostingTypeEnums : ulong
	{
		Week = 848608110519045842,
		Unknown = 16785132881343879304
	}
}
