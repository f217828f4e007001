/*
 * Maps rows of the sparm table to an Entity Framework Core entity with one public virtual
 * auto-property per column and no methods, so values pass between the database and callers
 * unchanged. RecordId is named as the key twice, by [Key] on the property and by [PrimaryKey] on
 * the class, so a key change must update both. Each Column attribute holds the real column name;
 * the Display names repeat the property names rather than giving labels. Many settings come as
 * numbered sets held as separate columns rather than collections: three debtors letters, two
 * settlement tiers, six analysis slots and twelve adjustment, receipt and refund slots. Code must
 * address each slot through its own property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    ///     sparm -
    /// </summary>
    [Table("sparm")]
    [PrimaryKey(nameof(RecordId))]
    public class SalesOption
    {
        /// <summary>
        ///     Record Id
        /// </summary>
        [Key]
        [Display(Name = @"RecordId")]
        [Column("id")]
        public virtual int RecordId { get; set; }
        /// <summary>
        ///     Creation Date
        /// </summary>
        [Display(Name = @"RecordCreationDate")]
        [Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        ///     Last Modified Date
        /// </summary>
        [Display(Name = @"RecordLastModifiedDate")]
        [Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        ///     Status
        /// </summary>
        [Display(Name = @"RecordStatus")]
        [Column("state")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// There are three debtors letter texts, on sp_debt1 to sp_debt3 with single-digit
        /// suffixes. The twelve-slot groups further down use two-digit suffixes such as sp_adj01.
        /// The day counts with the same index are in DebtorsLetter1Days to DebtorsLetter3Days.
        /// </summary>
        [Display(Name = @"DebtorsLetter1")]
        [Column("sp_debt1")]
        public virtual string DebtorsLetter1
        {
            // This is auto-implemented like every other member despite the split layout, so no
            // logic runs on get or set and the value goes to sp_debt1 as given.
            get; set;
        }
        /// <summary>
        /// This is letter 2 of 3 and maps to sp_debt2; it shares its index with DebtorsLetter2Days.
        /// </summary>
        [Display(Name = @"DebtorsLetter2")]
        [Column("sp_debt2")]
        public virtual string DebtorsLetter2 { get; set; }
        [Display(Name = @"DebtorsLetter3")]
        [Column("sp_debt3")]
        public virtual string DebtorsLetter3 { get; set; }
        /// <summary>
        /// Settlement discount is stored as two tiers, each a percentage plus a day count. Tier 1
        /// is this property with SettlementDiscountDays1; tier 2 is SettlementDiscountPerc2 with
        /// SettDiscDays2. All four are nullable decimals, so a NULL column reads back as null
        /// rather than 0 and must be handled before arithmetic.
        /// </summary>
        [Display(Name = @"SettlementDiscountPerc1")]
        [Column("sp_set1pct")]
        public virtual decimal? SettlementDiscountPerc1 { get; set; }
        /// <summary>
        /// The day count is held as decimal? rather than an integer type, so 30 reads back as 30m.
        /// Nothing in this class rejects fractional or negative values.
        /// </summary>
        [Display(Name = @"SettlementDiscountDays1")]
        [Column("sp_set1day")]
        public virtual decimal? SettlementDiscountDays1 { get; set; }
        /// <summary>
        /// This is the tier-2 percentage, nullable like tier 1. The two tiers are separate columns
        /// and nothing here relates one to the other.
        /// </summary>
        [Display(Name = @"SettlementDiscountPerc2")]
        [Column("sp_set2pct")]
        public virtual decimal? SettlementDiscountPerc2 { get; set; }
        /// <summary>
        /// This is the tier-2 day count. Its property and Display name are shortened compared with
        /// SettlementDiscountDays1, so code that pairs tiers by member name must use SettDiscDays2
        /// exactly.
        /// </summary>
        [Display(Name = @"SettDiscDays2")]
        [Column("sp_set2day")]
        public virtual decimal? SettDiscDays2 { get; set; }
        /// <summary>
        /// The nominal account code is free text with no [Required] or length attribute, so any
        /// string the sp_discnom column accepts can be stored. Member-name lookups must use the
        /// property name exactly as spelled here.
        /// </summary>
        [Display(Name = @"DiscountNomianlAccountCode")]
        [Column("sp_discnom")]
        public virtual string DiscountNomianlAccountCode { get; set; }
        /// <summary>
        /// The bank nominal code is a plain string on sp_banknom, with no constraint added by
        /// attributes.
        /// </summary>
        [Display(Name = @"BankNominalAccountCode")]
        [Column("sp_banknom")]
        public virtual string BankNominalAccountCode { get; set; }
        /// <summary>
        /// Period is a string, not a number, so ordinal comparisons on it follow text order: "10"
        /// sorts before "9".
        /// </summary>
        [Display(Name = @"Period")]
        [Column("sp_period")]
        public virtual string Period { get; set; }
        /// <summary>
        /// Advanced is stored as a string code on sp_advance. Its text partner,
        /// AdvancedDisplayText, follows in a column of its own.
        /// </summary>
        [Display(Name = @"Advanced")]
        [Column("sp_advance")]
        public virtual string Advanced { get; set; }
        /// <summary>
        /// This is the first of the DisplayText properties mapped to columns prefixed
        /// _Calculation_enumdisplay_sparm_, each named after the code property just before it. The
        /// class does not link the two, so assigning Advanced leaves AdvancedDisplayText as it was.
        /// </summary>
        [Display(Name = @"AdvancedDisplayText")]
        [Column("_Calculation_enumdisplay_sparm_AdvancedDisplayText")]
        public virtual string AdvancedDisplayText { get; set; }
        /// <summary>
        /// This is a string code rather than a bool, unlike the bool? flags further down such as
        /// StatementZero. Its text partner is ZeroBalancesDisplayText.
        /// </summary>
        [Display(Name = @"ZeroBalances")]
        [Column("sp_zero")]
        public virtual string ZeroBalances { get; set; }
        [Display(Name = @"ZeroBalancesDisplayText")]
        [Column("_Calculation_enumdisplay_sparm_ZeroBalancesDisplayText")]
        public virtual string ZeroBalancesDisplayText { get; set; }
        /// <summary>
        /// The retention count is a decimal?, so null and 0 are distinct stored values and this
        /// class never turns one into the other.
        /// </summary>
        [Display(Name = @"RetainPeriods")]
        [Column("sp_retain")]
        public virtual decimal? RetainPeriods { get; set; }
        /// <summary>
        /// The minimum value is a decimal?, so amounts keep exact decimal digits: 25.50 reads back
        /// as 25.50 with no binary floating-point rounding.
        /// </summary>
        [Display(Name = @"LetterMinimumValue")]
        [Column("sp_letter")]
        public virtual decimal? LetterMinimumValue { get; set; }
        [Display(Name = @"CostOfSale")]
        [Column("sp_cost")]
        public virtual string CostOfSale { get; set; }
        /// <summary>
        /// This is the text partner of CostOfSale. Each is loaded from its own column, so reading
        /// one does not fill the other.
        /// </summary>
        [Display(Name = @"CostOfSaleDisplayText")]
        [Column("_Calculation_enumdisplay_sparm_CostOfSaleDisplayText")]
        public virtual string CostOfSaleDisplayText { get; set; }
        /// <summary>
        /// This is adjustment slot 1 of 12. Property suffixes run 1 to 12 while columns use two
        /// digits, so AdjustmentDescription7 maps to sp_adj07 and AdjustmentDescription10 maps to
        /// sp_adj10. Each description shares its index with AdjustmentNominalAccountCodeN.
        /// </summary>
        [Display(Name = @"AdjustmentDescription1")]
        [Column("sp_adj01")]
        public virtual string AdjustmentDescription1 { get; set; }
        [Display(Name = @"AdjustmentDescription2")]
        [Column("sp_adj02")]
        public virtual string AdjustmentDescription2 { get; set; }
        [Display(Name = @"AdjustmentDescription3")]
        [Column("sp_adj03")]
        public virtual string AdjustmentDescription3 { get; set; }
        [Display(Name = @"AdjustmentDescription4")]
        [Column("sp_adj04")]
        public virtual string AdjustmentDescription4 { get; set; }
        [Display(Name = @"AdjustmentDescription5")]
        [Column("sp_adj05")]
        public virtual string AdjustmentDescription5 { get; set; }
        [Display(Name = @"AdjustmentDescription6")]
        [Column("sp_adj06")]
        public virtual string AdjustmentDescription6 { get; set; }
        [Display(Name = @"AdjustmentDescription7")]
        [Column("sp_adj07")]
        public virtual string AdjustmentDescription7 { get; set; }
        [Display(Name = @"AdjustmentDescription8")]
        [Column("sp_adj08")]
        public virtual string AdjustmentDescription8 { get; set; }
        [Display(Name = @"AdjustmentDescription9")]
        [Column("sp_adj09")]
        public virtual string AdjustmentDescription9 { get; set; }
        /// <summary>
        /// Slot 10 is the first slot whose column suffix needs no leading zero, so it maps to
        /// sp_adj10.
        /// </summary>
        [Display(Name = @"AdjustmentDescription10")]
        [Column("sp_adj10")]
        public virtual string AdjustmentDescription10 { get; set; }
        [Display(Name = @"AdjustmentDescription11")]
        [Column("sp_adj11")]
        public virtual string AdjustmentDescription11 { get; set; }
        [Display(Name = @"AdjustmentDescription12")]
        [Column("sp_adj12")]
        public virtual string AdjustmentDescription12 { get; set; }
        /// <summary>
        /// The nominal codes for the adjustment slots add nm to the matching description column.
        /// For slot 3, the text is on sp_adj03 and the code on sp_adj03nm.
        /// </summary>
        [Display(Name = @"AdjustmentNominalAccountCode1")]
        [Column("sp_adj01nm")]
        public virtual string AdjustmentNominalAccountCode1 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode2")]
        [Column("sp_adj02nm")]
        public virtual string AdjustmentNominalAccountCode2 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode3")]
        [Column("sp_adj03nm")]
        public virtual string AdjustmentNominalAccountCode3 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode4")]
        [Column("sp_adj04nm")]
        public virtual string AdjustmentNominalAccountCode4 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode5")]
        [Column("sp_adj05nm")]
        public virtual string AdjustmentNominalAccountCode5 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode6")]
        [Column("sp_adj06nm")]
        public virtual string AdjustmentNominalAccountCode6 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode7")]
        [Column("sp_adj07nm")]
        public virtual string AdjustmentNominalAccountCode7 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode8")]
        [Column("sp_adj08nm")]
        public virtual string AdjustmentNominalAccountCode8 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode9")]
        [Column("sp_adj09nm")]
        public virtual string AdjustmentNominalAccountCode9 { get; set; }
        [Display(Name = @"AdjustmentNominalAccountCode10")]
        [Column("sp_adj10nm")]
        public virtual string AdjustmentNominalAccountCode10 { get; set; }
        /// <summary>
        /// The property and Display name for slot 11 are spelled AdjustmentNominalAccounCodet11,
        /// unlike the other eleven slots, while its column sp_adj11nm keeps the pattern. Names
        /// built as AdjustmentNominalAccountCode plus a number will not find this member.
        /// </summary>
        [Display(Name = @"AdjustmentNominalAccounCodet11")]
        [Column("sp_adj11nm")]
        public virtual string AdjustmentNominalAccounCodet11 { get; set; }
        /// <summary>
        /// The last adjustment code maps to sp_adj12nm. The twelve codes end here; the receipt
        /// slots follow.
        /// </summary>
        [Display(Name = @"AdjustmentNominalAccountCode12")]
        [Column("sp_adj12nm")]
        public virtual string AdjustmentNominalAccountCode12 { get; set; }
        /// <summary>
        /// There are twelve receipt description slots, on sp_rec01 to sp_rec12. Receipt slot N also
        /// has ReceiptCashbookTypeCodeN on sp_rcbtyNN and CashReceiptN on sp_rcashNN. These sit in
        /// three separate runs of properties rather than being grouped per slot.
        /// </summary>
        [Display(Name = @"ReceiptDescription1")]
        [Column("sp_rec01")]
        public virtual string ReceiptDescription1 { get; set; }
        [Display(Name = @"ReceiptDescription2")]
        [Column("sp_rec02")]
        public virtual string ReceiptDescription2 { get; set; }
        [Display(Name = @"ReceiptDescription3")]
        [Column("sp_rec03")]
        public virtual string ReceiptDescription3 { get; set; }
        [Display(Name = @"ReceiptDescription4")]
        [Column("sp_rec04")]
        public virtual string ReceiptDescription4 { get; set; }
        [Display(Name = @"ReceiptDescription5")]
        [Column("sp_rec05")]
        public virtual string ReceiptDescription5 { get; set; }
        [Display(Name = @"ReceiptDescription6")]
        [Column("sp_rec06")]
        public virtual string ReceiptDescription6 { get; set; }
        [Display(Name = @"ReceiptDescription7")]
        [Column("sp_rec07")]
        public virtual string ReceiptDescription7 { get; set; }
        [Display(Name = @"ReceiptDescription8")]
        [Column("sp_rec08")]
        public virtual string ReceiptDescription8 { get; set; }
        [Display(Name = @"ReceiptDescription9")]
        [Column("sp_rec09")]
        public virtual string ReceiptDescription9 { get; set; }
        [Display(Name = @"ReceiptDescription10")]
        [Column("sp_rec10")]
        public virtual string ReceiptDescription10 { get; set; }
        [Display(Name = @"ReceiptDescription11")]
        [Column("sp_rec11")]
        public virtual string ReceiptDescription11 { get; set; }
        [Display(Name = @"ReceiptDescription12")]
        [Column("sp_rec12")]
        public virtual string ReceiptDescription12 { get; set; }
        /// <summary>
        /// Three narrative texts map to sp_narr1 to sp_narr3, with single-digit suffixes like the
        /// debtors letters.
        /// </summary>
        [Display(Name = @"Narrative1")]
        [Column("sp_narr1")]
        public virtual string Narrative1 { get; set; }
        [Display(Name = @"Narrative2")]
        [Column("sp_narr2")]
        public virtual string Narrative2 { get; set; }
        [Display(Name = @"Narrative3")]
        [Column("sp_narr3")]
        public virtual string Narrative3 { get; set; }
        /// <summary>
        /// There are six analysis slots. Titles map to sp_an{N}titl and sequences to sp_an{N}seq,
        /// with the digit in the middle of the column name. For example, AnalysisTitle4 maps to
        /// sp_an4titl and AnalysisSequence4 maps to sp_an4seq.
        /// </summary>
        [Display(Name = @"AnalysisTitle1")]
        [Column("sp_an1titl")]
        public virtual string AnalysisTitle1 { get; set; }
        [Display(Name = @"AnalysisTitle2")]
        [Column("sp_an2titl")]
        public virtual string AnalysisTitle2 { get; set; }
        [Display(Name = @"AnalysisTitle3")]
        [Column("sp_an3titl")]
        public virtual string AnalysisTitle3 { get; set; }
        [Display(Name = @"AnalysisTitle4")]
        [Column("sp_an4titl")]
        public virtual string AnalysisTitle4 { get; set; }
        [Display(Name = @"AnalysisTitle5")]
        [Column("sp_an5titl")]
        public virtual string AnalysisTitle5 { get; set; }
        [Display(Name = @"AnalysisTitle6")]
        [Column("sp_an6titl")]
        public virtual string AnalysisTitle6 { get; set; }
        /// <summary>
        /// Sequence values are held as strings, not numbers, so the class applies no numeric
        /// meaning to them.
        /// </summary>
        [Display(Name = @"AnalysisSequence1")]
        [Column("sp_an1seq")]
        public virtual string AnalysisSequence1 { get; set; }
        [Display(Name = @"AnalysisSequence2")]
        [Column("sp_an2seq")]
        public virtual string AnalysisSequence2 { get; set; }
        [Display(Name = @"AnalysisSequence3")]
        [Column("sp_an3seq")]
        public virtual string AnalysisSequence3 { get; set; }
        [Display(Name = @"AnalysisSequence4")]
        [Column("sp_an4seq")]
        public virtual string AnalysisSequence4 { get; set; }
        [Display(Name = @"AnalysisSequence5")]
        [Column("sp_an5seq")]
        public virtual string AnalysisSequence5 { get; set; }
        [Display(Name = @"AnalysisSequence6")]
        [Column("sp_an6seq")]
        public virtual string AnalysisSequence6 { get; set; }
        /// <summary>
        /// This value is a decimal?, like RetainPeriods and RetainCredit, not an integer.
        /// </summary>
        [Display(Name = @"RetainZoom")]
        [Column("sp_retzoom")]
        public virtual decimal? RetainZoom { get; set; }
        /// <summary>
        /// StatementCredit is a string code; its text partner comes next on its own
        /// _Calculation_enumdisplay_sparm_ column.
        /// </summary>
        [Display(Name = @"StatementCredit")]
        [Column("sp_statcr")]
        public virtual string StatementCredit { get; set; }
        [Display(Name = @"StatementCreditDisplayText")]
        [Column("_Calculation_enumdisplay_sparm_StatementCreditDisplayText")]
        public virtual string StatementCreditDisplayText { get; set; }
        /// <summary>
        /// The column name sp_slcntr shares nothing with the property name, so this Column
        /// attribute is the only link between them. UseAnalCodeForCcDisplayText is its text
        /// partner.
        /// </summary>
        [Display(Name = @"UseAnalCodeForCc")]
        [Column("sp_slcntr")]
        public virtual string UseAnalCodeForCc { get; set; }
        [Display(Name = @"UseAnalCodeForCcDisplayText")]
        [Column("_Calculation_enumdisplay_sparm_UseAnalCodeForCcDisplayText")]
        public virtual string UseAnalCodeForCcDisplayText { get; set; }
        /// <summary>
        /// The exchange profit and loss settings are a name on sp_xchange and a nominal code on
        /// sp_xchgnom, both plain strings.
        /// </summary>
        [Display(Name = @"ExchangeProfitAndLossName")]
        [Column("sp_xchange")]
        public virtual string ExchangeProfitAndLossName { get; set; }
        [Display(Name = @"ExchangeProfitAndLossNominalAccountCode")]
        [Column("sp_xchgnom")]
        public virtual string ExchangeProfitAndLossNominalAccountCode { get; set; }
        /// <summary>
        /// This is the first of the nullable bool flags. Each reads true, false or null, and null
        /// comes from a NULL column. A test such as == true treats null as off, while != false
        /// treats it as on.
        /// </summary>
        [Display(Name = @"EcStatement")]
        [Column("sp_fcstat")]
        public virtual bool? EcStatement { get; set; }
        [Display(Name = @"CashInvoices")]
        [Column("sp_cashinv")]
        public virtual bool? CashInvoices { get; set; }
        /// <summary>
        /// This is another three-state flag on sp_exten; a missing value reads as null, not false.
        /// </summary>
        [Display(Name = @"ExtDescriptionAnalysis")]
        [Column("sp_exten")]
        public virtual bool? ExtDescriptionAnalysis { get; set; }
        /// <summary>
        /// This method code is a decimal? yet has a text partner, DebtorsLtr1MethodDisplayText.
        /// Advanced, ZeroBalances, CostOfSale, StatementCredit and UseAnalCodeForCc are strings;
        /// SdVatAdjustmentMethod is the only other numeric code with a text partner.
        /// </summary>
        [Display(Name = @"DebtorsLtr1Method")]
        [Column("sp_dlmeth")]
        public virtual decimal? DebtorsLtr1Method { get; set; }
        [Display(Name = @"DebtorsLtr1MethodDisplayText")]
        [Column("_Calculation_enumdisplay_sparm_DebtorsLtr1MethodDisplayText")]
        public virtual string DebtorsLtr1MethodDisplayText { get; set; }
        /// <summary>
        /// Day counts for letters 1 to 3 map to sp_dldays1 to sp_dldays3 and share their index with
        /// DebtorsLetter1 to DebtorsLetter3.
        /// </summary>
        [Display(Name = @"DebtorsLetter1Days")]
        [Column("sp_dldays1")]
        public virtual decimal? DebtorsLetter1Days { get; set; }
        [Display(Name = @"DebtorsLetter2Days")]
        [Column("sp_dldays2")]
        public virtual decimal? DebtorsLetter2Days { get; set; }
        [Display(Name = @"DebtorsLetter3Days")]
        [Column("sp_dldays3")]
        public virtual decimal? DebtorsLetter3Days { get; set; }
        /// <summary>
        /// StatementZero is a bool? on sp_statzro, while ZeroBalances above is a string code. The
        /// two are separate columns of different types.
        /// </summary>
        [Display(Name = @"StatementZero")]
        [Column("sp_statzro")]
        public virtual bool? StatementZero { get; set; }
        [Display(Name = @"OverrideBankAccount")]
        [Column("sp_ovrbank")]
        public virtual bool? OverrideBankAccount { get; set; }
        /// <summary>
        /// SpecialProcess is free text on sp_specrtn, with no attribute limiting its content.
        /// </summary>
        [Display(Name = @"SpecialProcess")]
        [Column("sp_specrtn")]
        public virtual string SpecialProcess { get; set; }
        [Display(Name = @"UpdateConnection")]
        [Column("sp_connect")]
        public virtual bool? UpdateConnection { get; set; }
        /// <summary>
        /// These are the receipt cashbook type codes, with slot N on sp_rcbtyNN; for example,
        /// ReceiptCashbookTypeCode12 maps to sp_rcbty12.
        /// </summary>
        [Display(Name = @"ReceiptCashbookTypeCode1")]
        [Column("sp_rcbty01")]
        public virtual string ReceiptCashbookTypeCode1 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode2")]
        [Column("sp_rcbty02")]
        public virtual string ReceiptCashbookTypeCode2 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode3")]
        [Column("sp_rcbty03")]
        public virtual string ReceiptCashbookTypeCode3 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode4")]
        [Column("sp_rcbty04")]
        public virtual string ReceiptCashbookTypeCode4 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode5")]
        [Column("sp_rcbty05")]
        public virtual string ReceiptCashbookTypeCode5 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode6")]
        [Column("sp_rcbty06")]
        public virtual string ReceiptCashbookTypeCode6 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode7")]
        [Column("sp_rcbty07")]
        public virtual string ReceiptCashbookTypeCode7 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode8")]
        [Column("sp_rcbty08")]
        public virtual string ReceiptCashbookTypeCode8 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode9")]
        [Column("sp_rcbty09")]
        public virtual string ReceiptCashbookTypeCode9 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode10")]
        [Column("sp_rcbty10")]
        public virtual string ReceiptCashbookTypeCode10 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode11")]
        [Column("sp_rcbty11")]
        public virtual string ReceiptCashbookTypeCode11 { get; set; }
        [Display(Name = @"ReceiptCashbookTypeCode12")]
        [Column("sp_rcbty12")]
        public virtual string ReceiptCashbookTypeCode12 { get; set; }
        /// <summary>
        /// These are the cash flags for receipt slots 1 to 12, on sp_rcash01 to sp_rcash12. They
        /// are nullable, so a slot whose column is NULL reads null rather than false.
        /// </summary>
        [Display(Name = @"CashReceipt1")]
        [Column("sp_rcash01")]
        public virtual bool? CashReceipt1 { get; set; }
        [Display(Name = @"CashReceipt2")]
        [Column("sp_rcash02")]
        public virtual bool? CashReceipt2 { get; set; }
        [Display(Name = @"CashReceipt3")]
        [Column("sp_rcash03")]
        public virtual bool? CashReceipt3 { get; set; }
        [Display(Name = @"CashReceipt4")]
        [Column("sp_rcash04")]
        public virtual bool? CashReceipt4 { get; set; }
        [Display(Name = @"CashReceipt5")]
        [Column("sp_rcash05")]
        public virtual bool? CashReceipt5 { get; set; }
        [Display(Name = @"CashReceipt6")]
        [Column("sp_rcash06")]
        public virtual bool? CashReceipt6 { get; set; }
        [Display(Name = @"CashReceipt7")]
        [Column("sp_rcash07")]
        public virtual bool? CashReceipt7 { get; set; }
        [Display(Name = @"CashReceipt8")]
        [Column("sp_rcash08")]
        public virtual bool? CashReceipt8 { get; set; }
        [Display(Name = @"CashReceipt9")]
        [Column("sp_rcash09")]
        public virtual bool? CashReceipt9 { get; set; }
        [Display(Name = @"CashReceipt10")]
        [Column("sp_rcash10")]
        public virtual bool? CashReceipt10 { get; set; }
        [Display(Name = @"CashReceipt11")]
        [Column("sp_rcash11")]
        public virtual bool? CashReceipt11 { get; set; }
        [Display(Name = @"CashReceipt12")]
        [Column("sp_rcash12")]
        public virtual bool? CashReceipt12 { get; set; }
        /// <summary>
        /// The refund side mirrors receipts with f in place of r: type codes on sp_fcbtyNN and cash
        /// flags on sp_fcashNN. So RefundCashbookTypeCode5 maps to sp_fcbty05, while
        /// ReceiptCashbookTypeCode5 maps to sp_rcbty05.
        /// </summary>
        [Display(Name = @"RefundCashbookTypeCode1")]
        [Column("sp_fcbty01")]
        public virtual string RefundCashbookTypeCode1 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode2")]
        [Column("sp_fcbty02")]
        public virtual string RefundCashbookTypeCode2 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode3")]
        [Column("sp_fcbty03")]
        public virtual string RefundCashbookTypeCode3 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode4")]
        [Column("sp_fcbty04")]
        public virtual string RefundCashbookTypeCode4 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode5")]
        [Column("sp_fcbty05")]
        public virtual string RefundCashbookTypeCode5 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode6")]
        [Column("sp_fcbty06")]
        public virtual string RefundCashbookTypeCode6 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode7")]
        [Column("sp_fcbty07")]
        public virtual string RefundCashbookTypeCode7 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode8")]
        [Column("sp_fcbty08")]
        public virtual string RefundCashbookTypeCode8 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode9")]
        [Column("sp_fcbty09")]
        public virtual string RefundCashbookTypeCode9 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode10")]
        [Column("sp_fcbty10")]
        public virtual string RefundCashbookTypeCode10 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode11")]
        [Column("sp_fcbty11")]
        public virtual string RefundCashbookTypeCode11 { get; set; }
        [Display(Name = @"RefundCashbookTypeCode12")]
        [Column("sp_fcbty12")]
        public virtual string RefundCashbookTypeCode12 { get; set; }
        /// <summary>
        /// These are the cash flags for refund slots 1 to 12, three-state like the receipt flags.
        /// </summary>
        [Display(Name = @"CashRefund1")]
        [Column("sp_fcash01")]
        public virtual bool? CashRefund1 { get; set; }
        [Display(Name = @"CashRefund2")]
        [Column("sp_fcash02")]
        public virtual bool? CashRefund2 { get; set; }
        [Display(Name = @"CashRefund3")]
        [Column("sp_fcash03")]
        public virtual bool? CashRefund3 { get; set; }
        [Display(Name = @"CashRefund4")]
        [Column("sp_fcash04")]
        public virtual bool? CashRefund4 { get; set; }
        [Display(Name = @"CashRefund5")]
        [Column("sp_fcash05")]
        public virtual bool? CashRefund5 { get; set; }
        [Display(Name = @"CashRefund6")]
        [Column("sp_fcash06")]
        public virtual bool? CashRefund6 { get; set; }
        [Display(Name = @"CashRefund7")]
        [Column("sp_fcash07")]
        public virtual bool? CashRefund7 { get; set; }
        [Display(Name = @"CashRefund8")]
        [Column("sp_fcash08")]
        public virtual bool? CashRefund8 { get; set; }
        [Display(Name = @"CashRefund9")]
        [Column("sp_fcash09")]
        public virtual bool? CashRefund9 { get; set; }
        [Display(Name = @"CashRefund10")]
        [Column("sp_fcash10")]
        public virtual bool? CashRefund10 { get; set; }
        [Display(Name = @"CashRefund11")]
        [Column("sp_fcash11")]
        public virtual bool? CashRefund11 { get; set; }
        [Display(Name = @"CashRefund12")]
        [Column("sp_fcash12")]
        public virtual bool? CashRefund12 { get; set; }
        /// <summary>
        /// Refund names on sp_rfd01 to sp_rfd12 and the CreditCdRefund flags on sp_rfcrd01 to
        /// sp_rfcrd12 complete the refund set. Slot N uses the same N across
        /// RefundCashbookTypeCodeN, CashRefundN, RefundNameN and CreditCdRefundN.
        /// </summary>
        [Display(Name = @"RefundName1")]
        [Column("sp_rfd01")]
        public virtual string RefundName1 { get; set; }
        [Display(Name = @"RefundName2")]
        [Column("sp_rfd02")]
        public virtual string RefundName2 { get; set; }
        [Display(Name = @"RefundName3")]
        [Column("sp_rfd03")]
        public virtual string RefundName3 { get; set; }
        [Display(Name = @"RefundName4")]
        [Column("sp_rfd04")]
        public virtual string RefundName4 { get; set; }
        [Display(Name = @"RefundName5")]
        [Column("sp_rfd05")]
        public virtual string RefundName5 { get; set; }
        [Display(Name = @"RefundName6")]
        [Column("sp_rfd06")]
        public virtual string RefundName6 { get; set; }
        [Display(Name = @"RefundName7")]
        [Column("sp_rfd07")]
        public virtual string RefundName7 { get; set; }
        [Display(Name = @"RefundName8")]
        [Column("sp_rfd08")]
        public virtual string RefundName8 { get; set; }
        [Display(Name = @"RefundName9")]
        [Column("sp_rfd09")]
        public virtual string RefundName9 { get; set; }
        [Display(Name = @"RefundName10")]
        [Column("sp_rfd10")]
        public virtual string RefundName10 { get; set; }
        [Display(Name = @"RefundName11")]
        [Column("sp_rfd11")]
        public virtual string RefundName11 { get; set; }
        [Display(Name = @"RefundName12")]
        [Column("sp_rfd12")]
        public virtual string RefundName12 { get; set; }
        /// <summary>
        /// These are the CreditCdRefund flags for the twelve refund slots, each a bool? that reads
        /// null when its column is NULL.
        /// </summary>
        [Display(Name = @"CreditCdRefund1")]
        [Column("sp_rfcrd01")]
        public virtual bool? CreditCdRefund1 { get; set; }
        [Display(Name = @"CreditCdRefund2")]
        [Column("sp_rfcrd02")]
        public virtual bool? CreditCdRefund2 { get; set; }
        [Display(Name = @"CreditCdRefund3")]
        [Column("sp_rfcrd03")]
        public virtual bool? CreditCdRefund3 { get; set; }
        [Display(Name = @"CreditCdRefund4")]
        [Column("sp_rfcrd04")]
        public virtual bool? CreditCdRefund4 { get; set; }
        [Display(Name = @"CreditCdRefund5")]
        [Column("sp_rfcrd05")]
        public virtual bool? CreditCdRefund5 { get; set; }
        [Display(Name = @"CreditCdRefund6")]
        [Column("sp_rfcrd06")]
        public virtual bool? CreditCdRefund6 { get; set; }
        [Display(Name = @"CreditCdRefund7")]
        [Column("sp_rfcrd07")]
        public virtual bool? CreditCdRefund7 { get; set; }
        [Display(Name = @"CreditCdRefund8")]
        [Column("sp_rfcrd08")]
        public virtual bool? CreditCdRefund8 { get; set; }
        [Display(Name = @"CreditCdRefund9")]
        [Column("sp_rfcrd09")]
        public virtual bool? CreditCdRefund9 { get; set; }
        [Display(Name = @"CreditCdRefund10")]
        [Column("sp_rfcrd10")]
        public virtual bool? CreditCdRefund10 { get; set; }
        [Display(Name = @"CreditCdRefund11")]
        [Column("sp_rfcrd11")]
        public virtual bool? CreditCdRefund11 { get; set; }
        [Display(Name = @"CreditCdRefund12")]
        [Column("sp_rfcrd12")]
        public virtual bool? CreditCdRefund12 { get; set; }
        /// <summary>
        /// SalesNominalLink is a string on sp_nlcoid. The class holds the text only and does not
        /// resolve it to any other entity.
        /// </summary>
        [Display(Name = @"SalesNominalLink")]
        [Column("sp_nlcoid")]
        public virtual string SalesNominalLink { get; set; }
        /// <summary>
        /// This is a three-state flag on sp_askletr; the name is used as it stands.
        /// </summary>
        [Display(Name = @"AskRecResetDLett")]
        [Column("sp_askletr")]
        public virtual bool? AskRecResetDLett { get; set; }
        /// <summary>
        /// This is a numeric decimal? on sp_dhist, not a bool, so callers must supply a number when
        /// setting it.
        /// </summary>
        [Display(Name = @"KeepDebtorsHistory")]
        [Column("sp_dhist")]
        public virtual decimal? KeepDebtorsHistory { get; set; }
        /// <summary>
        /// This period count is a decimal? on sp_perdday, so null and 0 are separate stored states.
        /// </summary>
        [Display(Name = @"PeriodsForDebtorsDays")]
        [Column("sp_perdday")]
        public virtual decimal? PeriodsForDebtorsDays { get; set; }
        /// <summary>
        /// MandatoryReasonCode and IncludeDormant are independent bool? flags; either may be null
        /// when its column is NULL.
        /// </summary>
        [Display(Name = @"MandatoryReasonCode")]
        [Column("sp_mrc")]
        public virtual bool? MandatoryReasonCode { get; set; }
        [Display(Name = @"IncludeDormant")]
        [Column("sp_incdormant")]
        public virtual bool? IncludeDormant { get; set; }
        /// <summary>
        /// The default credit limit is a decimal?. A null limit and a 0 limit are different stored
        /// values, and this class passes both through unchanged.
        /// </summary>
        [Display(Name = @"DefaultCreditLimit")]
        [Column("sp_defcrlm")]
        public virtual decimal? DefaultCreditLimit { get; set; }
        [Display(Name = @"WarnIfPostingNonCurrent")]
        [Column("sp_opawarn")]
        public virtual bool? WarnIfPostingNonCurrent { get; set; }
        /// <summary>
        /// RetainCredit is a decimal? on sp_retcred, like the other retention values.
        /// </summary>
        [Display(Name = @"RetainCredit")]
        [Column("sp_retcred")]
        public virtual decimal? RetainCredit { get; set; }
        /// <summary>
        /// The Sd VAT adjustment settings share the sp_adjs column stem. They are a description on
        /// sp_adjsvds, a turnover flag on sp_adjsvtr, a nominal code on sp_adjsvnm, a method on
        /// sp_adjsvmt and an analysis code on sp_adjsanc.
        /// </summary>
        [Display(Name = @"AdjustmentDescriptionSdVat")]
        [Column("sp_adjsvds")]
        public virtual string AdjustmentDescriptionSdVat { get; set; }
        [Display(Name = @"ReduceTurnoverSd")]
        [Column("sp_adjsvtr")]
        public virtual bool? ReduceTurnoverSd { get; set; }
        [Display(Name = @"NominalAccountCodeSdVat")]
        [Column("sp_adjsvnm")]
        public virtual string NominalAccountCodeSdVat { get; set; }
        /// <summary>
        /// The method is numeric, with SdVatAdjustmentMethodDisplayText as its text partner, the
        /// same pattern as DebtorsLtr1Method.
        /// </summary>
        [Display(Name = @"SdVatAdjustmentMethod")]
        [Column("sp_adjsvmt")]
        public virtual decimal? SdVatAdjustmentMethod { get; set; }
        [Display(Name = @"SdVatAdjustmentMethodDisplayText")]
        [Column("_Calculation_enumdisplay_sparm_SdVatAdjustmentMethodDisplayText")]
        public virtual string SdVatAdjustmentMethodDisplayText { get; set; }
        [Display(Name = @"SdAnCode")]
        [Column("sp_adjsanc")]
        public virtual string SdAnCode { get; set; }
        /// <summary>
        /// The write-off settings are a description on sp_writoff and a nominal ledger code on
        /// sp_woffnm, both plain strings.
        /// </summary>
        [Display(Name = @"WriteOffDescription")]
        [Column("sp_writoff")]
        public virtual string WriteOffDescription { get; set; }
        [Display(Name = @"WriteOffNominalLedgerAccountCode")]
        [Column("sp_woffnm")]
        public virtual string WriteOffNominalLedgerAccountCode { get; set; }
        /// <summary>
        /// This is the last mapped column. A column added to sparm is not loaded until a property
        /// with its own Column attribute is added here, because property names do not follow column
        /// names by any rule EF could apply.
        /// </summary>
        [Display(Name = @"WarnRetrospective")]
        [Column("sp_wretro")]
        public virtual bool? WarnRetrospective { get; set; }

    }
}
