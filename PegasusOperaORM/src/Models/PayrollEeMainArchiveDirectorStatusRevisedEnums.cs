/*
 * Same names and ulong values as PayrollEeMainArchiveDirectorStatusEnums, so a value cast between
 * them keeps its member.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEeMainArchiveDirectorStatusRevisedEnums : ulong
	{
		Standard = 8467614966659837419,
		PaymentOnAccount = 4736932368016642490,
		Special = 5757112578823537332,
		Unknown = 16785132881343879304
	}
}
