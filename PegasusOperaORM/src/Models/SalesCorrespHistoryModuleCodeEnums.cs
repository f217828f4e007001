/*
 * Lists the module states for correspondence history as fixed ulong constants, with Unknown added
 * after Payroll.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesCorrespHistoryModuleCodeEnums : ulong
    {
        Purchase = 5862956649763092086ul,
        Sales = 13094416781070565137ul,
        Payroll = 6841592945216301944ul,
        Unknown = 16785132881343879304ul
    }
}
