/*
 * Holds the foreign currency values for one nominal transaction record, keyed by RecordId, with no
 * validation or logic of its own.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class NominalForeignTransactionUpdateModel
    {
        public int RecordId { get; set; }
        public decimal ForeignValue { get; set; }
        public string CurrencyCode { get; set; }
        public decimal ExchangeRate { get; set; }
        public Boolean ForeignCurrencyMultiply { get; set; }
        public int ForeignCurrencyDecimals { get; set; }
    }
}
