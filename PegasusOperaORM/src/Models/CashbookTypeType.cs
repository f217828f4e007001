/*
 * Cashbook type codes P, R and T with matching identifiers. Transfer shares its number with the
 * Transfer member of both fixed asset transaction type enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class CashbookTypeTypeCodes
    {
        public const string Payment = "P";
        public const string Receipt = "R";
        public const string Transfer = "T";
    }

    public enum CashbookTypeTypeEnums : ulong
    {
        Payment = 9407696265176961988,
        Receipt = 5338789697663915990,
        Transfer = 10933098380490002537,
        Unknown = 16785132881343879304
    }
}
