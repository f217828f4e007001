/*
 * Holds compile-time constants grouped in nested static classes. One branch covers this
 * application's own defaults, analysis field identifiers and operator symbols. The nested Opera
 * class covers defaults, a field length, parameter names, paging, and status and transaction
 * codes. Nothing here holds state or runs logic; callers read the values directly, and const
 * members are copied into calling code at compile time, so changing one means rebuilding every
 * assembly that uses it.
 */
using System.Diagnostics.CodeAnalysis;

namespace RENLETIX
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "CheckNamespace")]
    static class Constants
    {
        internal static class Renletix
        {
            internal static class Defaults
            {
                public const string Currency = "GBP";
                /// <summary>
                /// Static readonly fields are read at run time, so unlike the const members a
                /// change here reaches callers without recompiling them; a rate of one leaves an
                /// amount unchanged whether multiplied or divided.
                /// </summary>
                public static readonly decimal ConversionRate = decimal.One;
                public const string Supplier  = "Opera Supplier";
                /// <summary>
                /// Decimal counterpart of the byte DefaultDecimalPlaces under Opera defaults; both
                /// are 2, so keep them equal if either changes.
                /// </summary>
                public static readonly decimal DecimalPlaces = new decimal(2);
            }
            
            internal static class AnalysisField
            {
                internal static class Id
                {
                    /// <summary>
                    /// Each ID is this prefix plus a digit, for example JobCode gives "CUSTOM1";
                    /// digits 1 to 8 are each used once, so a new field needs an unused digit.
                    /// </summary>
                    private const string Prefix = "CUSTOM";
                    public const string AdvancedPosting = Prefix + "8";
                    public const string JobCode = Prefix + "1";
                    public const string JobCostCode = Prefix + "2";
                    public const string RecordId = Prefix + "5";
                    public const string StockReference = Prefix + "7";
                    public const string SupplierType = Prefix + "4";
                    public const string SupplyCode = Prefix + "3";
                    public const string TaxPoint = Prefix + "6";
                }
            }

            internal static class Operator
            {
                public const string Multiply = "*";
                public const string Divide = "/";
            }
        }
        
        internal static class Opera
        {
            internal static class Defaults
            {
                // ReSharper disable once UnusedMember.Local
                internal const string DefaultNotApplicableCode = "N/A";
                internal const byte DefaultDecimalPlaces = 2;
                internal const byte DefaultPackSize = 1;
            }
            
            internal static class FieldLength
            {
                public const byte SupplierReference = 20;
            }
            
            internal static class Parameters
            {
                // ReSharper disable once UnusedMember.Local
                public const string Reference = nameof(Reference);
                // ReSharper disable once UnusedMember.Local
                public const string StockReference = nameof(StockReference);
                // ReSharper disable once UnusedMember.Local
                public const string SupplierCode = nameof(SupplierCode);
                // ReSharper disable once UnusedMember.Local
                public const string TransactionDate = nameof(TransactionDate);
                public const string ApAutomationStatus = nameof(ApAutomationStatus);

                internal static class Paging
                {
                    public const string PageNo = nameof(PageNo);
                    public const string PageSize = nameof(PageSize);
                    /// <summary>
                    /// A short holding 100.
                    /// </summary>
                    public const short DefaultPageSize = 100;
                }

            }

            internal static class EcCountryCode
            {
                /// <summary>
                /// Single uppercase letters, so comparisons against them are exact and
                /// case-sensitive.
                /// </summary>
                public const string Home = "H";
                public const string Registered = "R";
                public const string UnRegistered = "U";
                public const string None = "N";
            }
            
            // ReSharper disable once MemberHidesStaticFromOuterClass
            internal static class OrderStatus
            {
                public const short Submitted = 1;
            }
            
            internal static class RecordStatus
            {
                public const short Active = 1;
                public const short Deleted = 2;
            }

            internal static class TransactionType
            {
                public const string ReverseChargeService = "C";
                public const string PurchaseUnregisteredEcSupplier = "F";
                public const string VatAdjustment = "J";
                public const string BeyondVatScope = "N";
                public const string Purchase = "P";
                public const string DomesticReverseCharge = "R";
            }
            
            // ReSharper disable once MemberHidesStaticFromOuterClass
            internal static class Validation
            {
                /// <summary>
                /// Held as a string rather than a Guid, so matching it depends on exact letter case
                /// and hyphen layout.
                /// </summary>
                internal const string ValidationCode = "4227E0B8-F373-4432-8477-656CC68CFB6B";
            }
        }
    }
}
