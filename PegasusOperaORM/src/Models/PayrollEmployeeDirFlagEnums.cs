/*
 * Director flag options, equal in name and ulong value to the archive director status enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public enum PayrollEmployeeDirFlagEnums : ulong
	{
		Standard = 8467614966659837419,
		PaymentOnAccount = 4736932368016642490,
		Special = 5757112578823537332,
		Unknown = 16785132881343879304
	}
}
