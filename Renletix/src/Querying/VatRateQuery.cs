/*
 * Carries one VAT rate row for an entity query, plus two computed properties that NotMapped keeps
 * out of the mapping.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace RENLETIX.Querying
{
    internal class VatRateQuery
    {
        [NotMapped] // Not used by entity query
        public string CodeDisplay
        {
            // Joins the three codes with no separator, and a null part counts as empty, so "A",
            // null and "1" give "A1".
            get { return CountryTypeCode + TransactionTypeCode + Code; }
        }

        public string Code { get; set; }
        public string CountryTypeCode { get; set; }
        public string TransactionTypeCode { get; set; }
        public string Description { get; set; }
        public string Rate { get; set; }
        [NotMapped] // Not used by entity query
        public string ActualRate
        {
            // Either PVA flag forces the rate text to "0".
            get { return PvaImport || PvaAdjustment ? "0" : Rate; }
        }

        public bool PvaAdjustment { get; set; }
        public bool PvaImport { get; set; }
        public bool DomesticReverseCharge { get; set; }
    }
}
