/*
 * Carries one nominal account's settings with no logic of its own; strings default to null, flags
 * to false, and Percentage and RecordStatus to zero.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class NominalAccountModel
    {
        public string AccountCode { get; set; }
        public string CostCentreCode { get; set; }
        public bool ReDistributeAccount { get; set; }
        public string TypeCode { get; set; }
        public string SubTypeCode { get; set; }
        public bool SummaryTransfer { get; set; }
        public decimal Percentage { get; set; }
        public string ForeignCurrencyCode { get; set; }
        public short RecordStatus { get; set; }
    }
}
