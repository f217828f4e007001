/*
 * Holds one VAT lookup row: the account, VAT code, tax point and posting dates, reference, type,
 * goods and VAT values, rate, country, VAT type and box indicator flags.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class NominalVatTrawlLookUpModel
    {
        public bool ReversingJournal { get; set; }
        public string AccountCode { get; set; }
        public string VatCode { get; set; }
        public DateTime? TaxPointDate { get; set; }
        public DateTime? PostingDate { get; set; }
        public string Reference { get; set; }
        public string Type { get; set; }
        public decimal GoodsValue { get; set; }
        public decimal VatValue { get; set; }
        public string VatCountry { get; set; }
        public decimal VatRate { get; set; }
        public string VatType { get; set; }
        /// <summary>
        /// Seven box flags exist, for boxes 1, 2, 4, 6, 7, 8 and 9. There are no Box3 or Box5
        /// properties, and each flag defaults to false.
        /// </summary>
        public bool Box1Indicator { get; set; }
        public bool Box2Indicator { get; set; }
        public bool Box4Indicator { get; set; }
        public bool Box6Indicator { get; set; }
        public bool Box7Indicator { get; set; }
        public bool Box8Indicator { get; set; }
        public bool Box9Indicator { get; set; }
    }
}
