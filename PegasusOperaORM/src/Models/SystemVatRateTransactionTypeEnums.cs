/*
 * Maps each VAT rate transaction type to a one-letter stored code. The constants hold the codes,
 * and each enum member names its code through an EnumMember attribute, so a serialiser that reads
 * that attribute turns a member into its letter and back. The ulong values are fixed identifiers,
 * not the codes themselves.
 */
using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// Class of codes for use in searching with Cache and Dictionary </summary>
    public static class SystemVatRateTransactionTypeCodes
    {
        /// <summary>
        /// Each code is a single upper-case letter, and no two constants share one; two members
        /// mapped to the same letter could not be told apart when text is read back.
        /// </summary>
        public const string PurchaseFromForeignUnregisteredSupplier = "F";
        public const string BeyondVATScope = "N";
        public const string PurchaseFromDomesticOrRegisteredEcSupplier = "P";
        public const string ReverseChargePurchase = "R";
        public const string SaleToDomesticOrRegisteredEcCustomer = "S";
        public const string SaleToForeignUnregisterdEcCustomer = "U";
        public const string ReverseChargeSale = "V";
        public const string VATAdjustment = "J";
    }

    /// <summary>
    /// CodeMapEnum of referenced codes (By use of attributes) for use in searching with Cache and Dictionary </summary>
    public enum SystemVatRateTransactionTypeEnums : ulong
    {
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.PurchaseFromForeignUnregisteredSupplier)]
        PurchaseFromForeignUnregisteredSupplier = 15000058388296438043, // F
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.BeyondVATScope)]
        BeyondVATScope = 17756990216229698613, // N
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.PurchaseFromDomesticOrRegisteredEcSupplier)]
        PurchaseFromDomesticOrRegisteredEcSupplier = 13894287089564790987, // P
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.ReverseChargePurchase)]
        ReverseChargePurchase = 5229900903634264897, // R
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.SaleToDomesticOrRegisteredEcCustomer)]
        SaleToDomesticOrRegisteredEcCustomer = 11893591826263814734, // S
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.SaleToForeignUnregisterdEcCustomer)]
        SaleToForeignUnregisterdEcCustomer = 9946474484491396541, // U
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.ReverseChargeSale)]
        ReverseChargeSale = 10773080718742430673, // V
        /// <summary>
        /// Same ulong value and same "J" code as VATAdjustment in SystemVatDataCollectionTypeEnums,
        /// so a cast between the two enums keeps this member.
        /// </summary>
        [EnumMember(Value = SystemVatRateTransactionTypeCodes.VATAdjustment)]
        VATAdjustment = 10686288014163241032, // J

        /// <summary>
        /// Empty text maps to Unknown, whose value is the same as the Unknown member of the other
        /// enums here.
        /// </summary>
        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
