/*
 * Lists the VAT country type states as fixed ulong values, in the same order as the codes and
 * followed by Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesAnalysisVatCountryTypeCodeEnums : ulong
    {
        Home = 153987928858226828ul,
        RegisteredEC = 12906553515380944497ul,
        UnregisteredEC = 2693512528459253238ul,
        NonEC = 7834160024260241150ul,
        Unknown = 16785132881343879304ul
    }
}
