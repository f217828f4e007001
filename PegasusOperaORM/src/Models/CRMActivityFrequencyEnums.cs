/*
 * Activity frequency identifiers with no code class. The Weekly and Monthly numbers recur in
 * PayrollCalendarPayFrequencyEnums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CRMActivityFrequencyEnums : ulong
    {
        Once = 7155748270409296353,
        Daily = 15727008893923365573,
        Weekly = 15398816317245367660,
        Monthly = 6353755542693032080,
        Yearly = 392310411340766927,
        Unknown = 16785132881343879304
    }
}
