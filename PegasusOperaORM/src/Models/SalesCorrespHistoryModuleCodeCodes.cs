/*
 * Holds the module codes for correspondence history; Payroll is W, while Purchase and Sales are P
 * and S.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesCorrespHistoryModuleCodeCodes
    {
        public const string Purchase = "P";
        public const string Sales = "S";
        public const string Payroll = "W";
    }
}
