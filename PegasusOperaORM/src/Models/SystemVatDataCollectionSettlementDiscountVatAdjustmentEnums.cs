using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemVatDataCollectionSettlementDiscountVatAdjustmentEnums : ulong
    {
        /// <summary>
        /// These codes are full text labels, so the EnumMember value must match the stored text
        /// exactly.
        /// </summary>
        [EnumMember(Value = "No Adjustment")]
        NoAdjustment = 6578836419783620659, // No Adjustment
        [EnumMember(Value = "Sett Disc VAT Adjustment")]
        SettDiscVATAdjustment = 16935161710544567849, // Sett Disc VAT Adjustment
        [EnumMember(Value = "General VAT Adjustment")]
        GeneralVATAdjustment = 8820007488406804689, // General VAT Adjustment

        /// <summary>
        /// Unknown is the fallback with the empty code.
        /// </summary>
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
