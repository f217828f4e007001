/*
 * Lists the function states for correspondence history: Correspondence, Password, Payslip and P60,
 * each a fixed ulong, plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesCorrespHistoryModuleFunctionEnums : ulong
    {
        Correspondence = 16212425596452201455ul,
        Password = 16217857389624190172ul,
        Payslip = 8241833961378889914ul,
        P60 = 15925882975124540129ul,
        Unknown = 16785132881343879304ul
    }
}
