using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemVatDataCollectionTypeCodes
    {
        /// <summary>
        /// Single-letter VAT data collection type codes. J is also the VAT adjustment code in
        /// SystemVatRateTransactionTypeCodes.
        /// </summary>
        public const string Invoice = "I";
        public const string CreditNote = "C";
        public const string Adjust = "A";
        public const string Receipt = "R";
        public const string Discount = "D";
        public const string Payment = "P";
        public const string Refund = "F";
        public const string BroughtForward = "B";
        public const string VATAdjustment = "J";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemVatDataCollectionTypeEnums : ulong
    {
        /// <summary>
        /// Invoice and CreditNote have the same numbers as in SystemUserControlSopStatusEnums.
        /// Receipt has the same number as in the stock enums.
        /// </summary>
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.Invoice)]
        Invoice = 6345637896475471430, // I
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.CreditNote)]
        CreditNote = 12378605521087069353, // C
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.Adjust)]
        Adjust = 17188025230353160017, // A
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.Receipt)]
        Receipt = 5338789697663915990, // R
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.Discount)]
        Discount = 15020710649218485520, // D
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.Payment)]
        Payment = 9407696265176961988, // P
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.Refund)]
        Refund = 14365612331297009782, // F
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.BroughtForward)]
        BroughtForward = 3183010989057632200, // B
        /// <summary>
        /// VATAdjustment has the same number as in SystemVatRateTransactionTypeEnums.
        /// </summary>
        [EnumMember(Value = SystemVatDataCollectionTypeCodes.VATAdjustment)]
        VATAdjustment = 10686288014163241032, // J

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
