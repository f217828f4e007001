/*
 * Maps one row of the pparm table onto a plain entity that Entity Framework Core can query, track
 * and save. Each property is bound to a column by its Column attribute and labelled by a Display
 * name equal to the property name. No property runs logic: values pass unchanged between column
 * and property, so any rule linking two fields must be enforced by the code that reads or writes
 * them. Repeated settings come in numbered families, with adjustment, payment and refund families
 * running 1 to 12 and analysis titles and sequences running 1 to 6. Each property's number matches
 * the suffix of its column name.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
#nullable enable

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The Table attribute alone decides which database object is read, so renaming the class
    /// leaves the mapping on pparm. PrimaryKey here and Key on RecordId name the same single
    /// column, so the entity has a one-column key.
    /// </summary>
    [Table("pparm")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchaseOption
    {
        /// <summary>
        /// Identity of each row: EF Core's Find and change tracking locate an instance by this
        /// value, so two instances with the same RecordId cannot both be tracked by one context. A
        /// new instance holds 0 until a value is assigned.
        /// </summary>
        [Column("id")]
        [Key]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Non-nullable, unlike nearly every other property here, so a new instance holds
        /// DateTime.MinValue until set, and that is the value that would be written. Nothing in
        /// this class stamps it automatically.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Like RecordCreationDate, this keeps whatever value was loaded or assigned. Saving a
        /// changed row does not refresh it from inside this class.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// A short maps to a 16-bit value, so only -32768 to 32767 can be held. A new instance
        /// starts at 0.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// The Display name repeats the property name character for character, so a rename has to
        /// change both to keep them equal. Under #nullable enable, the ? on string tells EF Core
        /// the column is optional. Removing it would make the column required in the model.
        /// </summary>
        [Column("pp_discnom")]
        [Display(Name = "DiscountNomianlAccountCode")]
        public virtual string? DiscountNomianlAccountCode { get; set; }

        [Column("pp_banknom")]
        [Display(Name = "BankNominalAccountCode")]
        public virtual string? BankNominalAccountCode { get; set; }

        /// <summary>
        /// Stored as text rather than a number, so sorting or comparing on it is textual. For
        /// example, "10" orders before "9" because '1' precedes '9'.
        /// </summary>
        [Column("pp_period")]
        [Display(Name = "Period")]
        public virtual string? Period { get; set; }

        /// <summary>
        /// Holds the stored code, while AdvancedDisplayText comes from its own column. Assigning a
        /// new value here does not change that text, so the two can disagree on an instance after
        /// an edit.
        /// </summary>
        [Column("pp_advance")]
        [Display(Name = "Advanced")]
        public virtual string? Advanced { get; set; }

        /// <summary>
        /// Mapped exactly like the stored columns, with no attribute marking it computed or
        /// read-only. A value assigned to it is therefore tracked and saved like any other
        /// property.
        /// </summary>
        [Column("_Calculation_enumdisplay_pparm_AdvancedDisplayText")]
        [Display(Name = "AdvancedDisplayText")]
        public virtual string? AdvancedDisplayText { get; set; }

        /// <summary>
        /// Null and 0 are different states here: null means no value is stored, while 0 is an
        /// explicit zero. Reading it with GetValueOrDefault() collapses both to 0.
        /// </summary>
        [Column("pp_retain")]
        [Display(Name = "Retain")]
        public virtual decimal? Retain { get; set; }

        /// <summary>
        /// Follows the same code-plus-text pairing as Advanced. ApprovalDisplayText is loaded from
        /// its own column and is not derived from this value by the class.
        /// </summary>
        [Column("pp_approve")]
        [Display(Name = "Approval")]
        public virtual string? Approval { get; set; }

        [Column("_Calculation_enumdisplay_pparm_ApprovalDisplayText")]
        [Display(Name = "ApprovalDisplayText")]
        public virtual string? ApprovalDisplayText { get; set; }

        /// <summary>
        /// Same pairing again. ZeroBalanceDisplayText is a separate column and keeps its loaded
        /// value when this code is reassigned.
        /// </summary>
        [Column("pp_zero")]
        [Display(Name = "ZeroBalance")]
        public virtual string? ZeroBalance { get; set; }

        [Column("_Calculation_enumdisplay_pparm_ZeroBalanceDisplayText")]
        [Display(Name = "ZeroBalanceDisplayText")]
        public virtual string? ZeroBalanceDisplayText { get; set; }

        /// <summary>
        /// A decimal, so fractions are representable. Casting to int truncates, for example 30.7
        /// becomes 30, whereas Math.Round(30.7m) gives 31.
        /// </summary>
        [Column("pp_sugdays")]
        [Display(Name = "SuggestedDays")]
        public virtual decimal? SuggestedDays { get; set; }

        /// <summary>
        /// C# lifted operators propagate null, so ChequeNumber + 1 yields 101 when the value is 100
        /// but null when the value is null. A next-number calculation therefore needs a null check
        /// first.
        /// </summary>
        [Column("pp_cheqno")]
        [Display(Name = "ChequeNumber")]
        public virtual decimal? ChequeNumber { get; set; }

        /// <summary>
        /// The twelve adjustment descriptions and the twelve adjustment account codes below share
        /// suffixes: pp_adj01 and pp_adj01nm both carry 1. These are separate columns, not a
        /// collection, so code that visits all twelve must name each property or use reflection.
        /// </summary>
        [Column("pp_adj01")]
        [Display(Name = "AdjustmentDescription1")]
        public virtual string? AdjustmentDescription1 { get; set; }

        [Column("pp_adj02")]
        [Display(Name = "AdjustmentDescription2")]
        public virtual string? AdjustmentDescription2 { get; set; }

        [Column("pp_adj03")]
        [Display(Name = "AdjustmentDescription3")]
        public virtual string? AdjustmentDescription3 { get; set; }

        [Column("pp_adj04")]
        [Display(Name = "AdjustmentDescription4")]
        public virtual string? AdjustmentDescription4 { get; set; }

        [Column("pp_adj05")]
        [Display(Name = "AdjustmentDescription5")]
        public virtual string? AdjustmentDescription5 { get; set; }

        [Column("pp_adj06")]
        [Display(Name = "AdjustmentDescription6")]
        public virtual string? AdjustmentDescription6 { get; set; }

        [Column("pp_adj07")]
        [Display(Name = "AdjustmentDescription7")]
        public virtual string? AdjustmentDescription7 { get; set; }

        [Column("pp_adj08")]
        [Display(Name = "AdjustmentDescription8")]
        public virtual string? AdjustmentDescription8 { get; set; }

        [Column("pp_adj09")]
        [Display(Name = "AdjustmentDescription9")]
        public virtual string? AdjustmentDescription9 { get; set; }

        [Column("pp_adj10")]
        [Display(Name = "AdjustmentDescription10")]
        public virtual string? AdjustmentDescription10 { get; set; }

        [Column("pp_adj11")]
        [Display(Name = "AdjustmentDescription11")]
        public virtual string? AdjustmentDescription11 { get; set; }

        [Column("pp_adj12")]
        [Display(Name = "AdjustmentDescription12")]
        public virtual string? AdjustmentDescription12 { get; set; }

        /// <summary>
        /// Account codes are strings, so leading zeros and letters survive a round trip. An empty
        /// string and null are distinct values, and both are stored as given.
        /// </summary>
        [Column("pp_adj01nm")]
        [Display(Name = "AdjustNominalAccounCodet1")]
        public virtual string? AdjustNominalAccounCodet1 { get; set; }

        [Column("pp_adj02nm")]
        [Display(Name = "AdjustNominalAccountCode2")]
        public virtual string? AdjustNominalAccountCode2 { get; set; }

        [Column("pp_adj03nm")]
        [Display(Name = "AdjustNominalAccountCode3")]
        public virtual string? AdjustNominalAccountCode3 { get; set; }

        [Column("pp_adj04nm")]
        [Display(Name = "AdjustNominalAccountCode4")]
        public virtual string? AdjustNominalAccountCode4 { get; set; }

        [Column("pp_adj05nm")]
        [Display(Name = "AdjustNominalAccountCode5")]
        public virtual string? AdjustNominalAccountCode5 { get; set; }

        [Column("pp_adj06nm")]
        [Display(Name = "AdjustNominalAccountCode6")]
        public virtual string? AdjustNominalAccountCode6 { get; set; }

        [Column("pp_adj07nm")]
        [Display(Name = "AdjustNominalAccountCode7")]
        public virtual string? AdjustNominalAccountCode7 { get; set; }

        [Column("pp_adj08nm")]
        [Display(Name = "AdjustNominalAccountCode8")]
        public virtual string? AdjustNominalAccountCode8 { get; set; }

        [Column("pp_adj09nm")]
        [Display(Name = "AdjustNominalAccountCode9")]
        public virtual string? AdjustNominalAccountCode9 { get; set; }

        [Column("pp_adj10nm")]
        [Display(Name = "AdjustNominalAccountCode10")]
        public virtual string? AdjustNominalAccountCode10 { get; set; }

        [Column("pp_adj11nm")]
        [Display(Name = "AdjustNominalAccountCode11")]
        public virtual string? AdjustNominalAccountCode11 { get; set; }

        [Column("pp_adj12nm")]
        [Display(Name = "AdjustNominalAccountCode12")]
        public virtual string? AdjustNominalAccountCode12 { get; set; }

        /// <summary>
        /// Payment descriptions line up by suffix with PaymentCashbookTypeCode (pp_pcbtyNN) and
        /// CashPayment (pp_pcashNN) further down. For example, pp_pay03, pp_pcbty03 and pp_pcash03
        /// all carry 3.
        /// </summary>
        [Column("pp_pay01")]
        [Display(Name = "PaymentDescription1")]
        public virtual string? PaymentDescription1 { get; set; }

        [Column("pp_pay02")]
        [Display(Name = "PaymentDescription2")]
        public virtual string? PaymentDescription2 { get; set; }

        [Column("pp_pay03")]
        [Display(Name = "PaymentDescription3")]
        public virtual string? PaymentDescription3 { get; set; }

        [Column("pp_pay04")]
        [Display(Name = "PaymentDescription4")]
        public virtual string? PaymentDescription4 { get; set; }

        [Column("pp_pay05")]
        [Display(Name = "PaymentDescription5")]
        public virtual string? PaymentDescription5 { get; set; }

        [Column("pp_pay06")]
        [Display(Name = "PaymentDescription6")]
        public virtual string? PaymentDescription6 { get; set; }

        [Column("pp_pay07")]
        [Display(Name = "PaymentDescription7")]
        public virtual string? PaymentDescription7 { get; set; }

        [Column("pp_pay08")]
        [Display(Name = "PaymentDescription8")]
        public virtual string? PaymentDescription8 { get; set; }

        [Column("pp_pay09")]
        [Display(Name = "PaymentDescription9")]
        public virtual string? PaymentDescription9 { get; set; }

        [Column("pp_pay10")]
        [Display(Name = "PaymentDescription10")]
        public virtual string? PaymentDescription10 { get; set; }

        [Column("pp_pay11")]
        [Display(Name = "PaymentDescription11")]
        public virtual string? PaymentDescription11 { get; set; }

        [Column("pp_pay12")]
        [Display(Name = "PaymentDescription12")]
        public virtual string? PaymentDescription12 { get; set; }

        /// <summary>
        /// Titles 1 to 4 pair with AnalysisSequence 1 to 4, and the series continues as 5 and 6
        /// after SettlementDiscountOverride. Declaration order has no effect on the mapping; only
        /// the Column names matter.
        /// </summary>
        [Column("pp_an1titl")]
        [Display(Name = "AnalysisTitle1")]
        public virtual string? AnalysisTitle1 { get; set; }

        [Column("pp_an2titl")]
        [Display(Name = "AnalysisTitle2")]
        public virtual string? AnalysisTitle2 { get; set; }

        [Column("pp_an3titl")]
        [Display(Name = "AnalysisTitle3")]
        public virtual string? AnalysisTitle3 { get; set; }

        [Column("pp_an4titl")]
        [Display(Name = "AnalysisTitle4")]
        public virtual string? AnalysisTitle4 { get; set; }

        /// <summary>
        /// Sequences are held as text, so ordering on them is textual rather than numeric, in the
        /// same way as Period.
        /// </summary>
        [Column("pp_an1seq")]
        [Display(Name = "AnalysisSequence1")]
        public virtual string? AnalysisSequence1 { get; set; }

        [Column("pp_an2seq")]
        [Display(Name = "AnalysisSequence2")]
        public virtual string? AnalysisSequence2 { get; set; }

        [Column("pp_an3seq")]
        [Display(Name = "AnalysisSequence3")]
        public virtual string? AnalysisSequence3 { get; set; }

        [Column("pp_an4seq")]
        [Display(Name = "AnalysisSequence4")]
        public virtual string? AnalysisSequence4 { get; set; }

        /// <summary>
        /// This name pairs with ExchangeProfitAndLossNominalCde on the next property. Both are
        /// free-form strings with no link enforced between them here.
        /// </summary>
        [Column("pp_xchange")]
        [Display(Name = "ExchangeProfitAndLossName")]
        public virtual string? ExchangeProfitAndLossName { get; set; }

        [Column("pp_xchgnom")]
        [Display(Name = "ExchangeProfitAndLossNominalCde")]
        public virtual string? ExchangeProfitAndLossNominalCde { get; set; }

        /// <summary>
        /// Nullable like Retain, so null and 0 remain distinguishable when read.
        /// </summary>
        [Column("pp_retzoom")]
        [Display(Name = "RetainForZoom")]
        public virtual decimal? RetainForZoom { get; set; }

        /// <summary>
        /// Stored as a free string with no length or format attribute, so any value assigned here
        /// reaches the database unchanged.
        /// </summary>
        [Column("pp_bacs")]
        [Display(Name = "BacsSoftware")]
        public virtual string? BacsSoftware { get; set; }

        /// <summary>
        /// A bool? has three states. A test of x == true treats null as false, while x != false
        /// treats null as true, so null must be handled deliberately wherever this flag is read.
        /// </summary>
        [Column("pp_settovr")]
        [Display(Name = "SettlementDiscountOverride")]
        public virtual bool? SettlementDiscountOverride { get; set; }

        /// <summary>
        /// Continues the analysis title series from AnalysisTitle4, with AnalysisSequence5 and 6
        /// following. Column names keep the same an&lt;N&gt;titl and an&lt;N&gt;seq pattern.
        /// </summary>
        [Column("pp_an5titl")]
        [Display(Name = "AnalysisTitle5")]
        public virtual string? AnalysisTitle5 { get; set; }

        [Column("pp_an6titl")]
        [Display(Name = "AnalysisTitle6")]
        public virtual string? AnalysisTitle6 { get; set; }

        [Column("pp_an5seq")]
        [Display(Name = "AnalysisSequence5")]
        public virtual string? AnalysisSequence5 { get; set; }

        [Column("pp_an6seq")]
        [Display(Name = "AnalysisSequence6")]
        public virtual string? AnalysisSequence6 { get; set; }

        /// <summary>
        /// Another three-state flag. A new instance starts at null, not false.
        /// </summary>
        [Column("pp_ovrbank")]
        [Display(Name = "OverrideBankAccount")]
        public virtual bool? OverrideBankAccount { get; set; }

        /// <summary>
        /// Invoice and credit numbers are kept as text, so leading zeros are preserved. Any
        /// increment must parse the text and format it back.
        /// </summary>
        [Column("pp_piref")]
        [Display(Name = "PurchaseInvoiceRegisterInvoiceNumber")]
        public virtual string? PurchaseInvoiceRegisterInvoiceNumber { get; set; }

        [Column("pp_picrd")]
        [Display(Name = "PurchaseInvoiceRegisterCreditNumber")]
        public virtual string? PurchaseInvoiceRegisterCreditNumber { get; set; }

        /// <summary>
        /// Holds the stored code, and PurchaseInvoiceRegisterAuthorisationDisplayText below holds
        /// its text from a separate column. Assigning one leaves the other as it was.
        /// </summary>
        [Column("pp_piraut")]
        [Display(Name = "PurchaseInvoiceRegisterAuthorisation")]
        public virtual string? PurchaseInvoiceRegisterAuthorisation { get; set; }

        [Column("_Calculation_enumdisplay_pparm_PurchaseInvoiceRegisterAuthorisationDisplayText")]
        [Display(Name = "PurchaseInvoiceRegisterAuthorisationDisplayText")]
        public virtual string? PurchaseInvoiceRegisterAuthorisationDisplayText { get; set; }

        /// <summary>
        /// Two independent strings with the same kind of content, one general and one for the
        /// purchase invoice register. The class does not relate them.
        /// </summary>
        [Column("pp_specrtn")]
        [Display(Name = "SpecialProcess")]
        public virtual string? SpecialProcess { get; set; }

        [Column("pp_specpir")]
        [Display(Name = "PurchaseInvoiceRegisterSpecialProcess")]
        public virtual string? PurchaseInvoiceRegisterSpecialProcess { get; set; }

        /// <summary>
        /// Twelve cashbook type codes, numbered to match PaymentDescription 1 to 12 by the
        /// two-digit suffix on pp_pcbty.
        /// </summary>
        [Column("pp_pcbty01")]
        [Display(Name = "PaymentCashbookTypeCode1")]
        public virtual string? PaymentCashbookTypeCode1 { get; set; }

        [Column("pp_pcbty02")]
        [Display(Name = "PaymentCashbookTypeCode2")]
        public virtual string? PaymentCashbookTypeCode2 { get; set; }

        [Column("pp_pcbty03")]
        [Display(Name = "PaymentCashbookTypeCode3")]
        public virtual string? PaymentCashbookTypeCode3 { get; set; }

        [Column("pp_pcbty04")]
        [Display(Name = "PaymentCashbookTypeCode4")]
        public virtual string? PaymentCashbookTypeCode4 { get; set; }

        [Column("pp_pcbty05")]
        [Display(Name = "PaymentCashbookTypeCode5")]
        public virtual string? PaymentCashbookTypeCode5 { get; set; }

        [Column("pp_pcbty06")]
        [Display(Name = "PaymentCashbookTypeCode6")]
        public virtual string? PaymentCashbookTypeCode6 { get; set; }

        [Column("pp_pcbty07")]
        [Display(Name = "PaymentCashbookTypeCode7")]
        public virtual string? PaymentCashbookTypeCode7 { get; set; }

        [Column("pp_pcbty08")]
        [Display(Name = "PaymentCashbookTypeCode8")]
        public virtual string? PaymentCashbookTypeCode8 { get; set; }

        [Column("pp_pcbty09")]
        [Display(Name = "PaymentCashbookTypeCode9")]
        public virtual string? PaymentCashbookTypeCode9 { get; set; }

        [Column("pp_pcbty10")]
        [Display(Name = "PaymentCashbookTypeCode10")]
        public virtual string? PaymentCashbookTypeCode10 { get; set; }

        [Column("pp_pcbty11")]
        [Display(Name = "PaymentCashbookTypeCode11")]
        public virtual string? PaymentCashbookTypeCode11 { get; set; }

        [Column("pp_pcbty12")]
        [Display(Name = "PaymentCashbookTypeCode12")]
        public virtual string? PaymentCashbookTypeCode12 { get; set; }

        /// <summary>
        /// Twelve nullable flags numbered like the payment descriptions. Each is null on a new
        /// instance until set.
        /// </summary>
        [Column("pp_pcash01")]
        [Display(Name = "CashPayment1")]
        public virtual bool? CashPayment1 { get; set; }

        [Column("pp_pcash02")]
        [Display(Name = "CashPayment2")]
        public virtual bool? CashPayment2 { get; set; }

        [Column("pp_pcash03")]
        [Display(Name = "CashPayment3")]
        public virtual bool? CashPayment3 { get; set; }

        [Column("pp_pcash04")]
        [Display(Name = "CashPayment4")]
        public virtual bool? CashPayment4 { get; set; }

        [Column("pp_pcash05")]
        [Display(Name = "CashPayment5")]
        public virtual bool? CashPayment5 { get; set; }

        [Column("pp_pcash06")]
        [Display(Name = "CashPayment6")]
        public virtual bool? CashPayment6 { get; set; }

        [Column("pp_pcash07")]
        [Display(Name = "CashPayment7")]
        public virtual bool? CashPayment7 { get; set; }

        [Column("pp_pcash08")]
        [Display(Name = "CashPayment8")]
        public virtual bool? CashPayment8 { get; set; }

        [Column("pp_pcash09")]
        [Display(Name = "CashPayment9")]
        public virtual bool? CashPayment9 { get; set; }

        [Column("pp_pcash10")]
        [Display(Name = "CashPayment10")]
        public virtual bool? CashPayment10 { get; set; }

        [Column("pp_pcash11")]
        [Display(Name = "CashPayment11")]
        public virtual bool? CashPayment11 { get; set; }

        [Column("pp_pcash12")]
        [Display(Name = "CashPayment12")]
        public virtual bool? CashPayment12 { get; set; }

        /// <summary>
        /// Refund names line up by suffix with RefundCashbookTypeCode (pp_fcbtyNN) and CashRefund
        /// (pp_fcashNN). For example, pp_rfd12, pp_fcbty12 and pp_fcash12 all carry 12.
        /// </summary>
        [Column("pp_rfd01")]
        [Display(Name = "RefundName1")]
        public virtual string? RefundName1 { get; set; }

        [Column("pp_rfd02")]
        [Display(Name = "RefundName2")]
        public virtual string? RefundName2 { get; set; }

        [Column("pp_rfd03")]
        [Display(Name = "RefundName3")]
        public virtual string? RefundName3 { get; set; }

        [Column("pp_rfd04")]
        [Display(Name = "RefundName4")]
        public virtual string? RefundName4 { get; set; }

        [Column("pp_rfd05")]
        [Display(Name = "RefundName5")]
        public virtual string? RefundName5 { get; set; }

        [Column("pp_rfd06")]
        [Display(Name = "RefundName6")]
        public virtual string? RefundName6 { get; set; }

        [Column("pp_rfd07")]
        [Display(Name = "RefundName7")]
        public virtual string? RefundName7 { get; set; }

        [Column("pp_rfd08")]
        [Display(Name = "RefundName8")]
        public virtual string? RefundName8 { get; set; }

        [Column("pp_rfd09")]
        [Display(Name = "RefundName9")]
        public virtual string? RefundName9 { get; set; }

        [Column("pp_rfd10")]
        [Display(Name = "RefundName10")]
        public virtual string? RefundName10 { get; set; }

        [Column("pp_rfd11")]
        [Display(Name = "RefundName11")]
        public virtual string? RefundName11 { get; set; }

        [Column("pp_rfd12")]
        [Display(Name = "RefundName12")]
        public virtual string? RefundName12 { get; set; }

        /// <summary>
        /// Refund cashbook codes mirror the payment ones, with pp_fcbty in place of pp_pcbty.
        /// </summary>
        [Column("pp_fcbty01")]
        [Display(Name = "RefundCashbookTypeCode1")]
        public virtual string? RefundCashbookTypeCode1 { get; set; }

        [Column("pp_fcbty02")]
        [Display(Name = "RefundCashbookTypeCode2")]
        public virtual string? RefundCashbookTypeCode2 { get; set; }

        [Column("pp_fcbty03")]
        [Display(Name = "RefundCashbookTypeCode3")]
        public virtual string? RefundCashbookTypeCode3 { get; set; }

        [Column("pp_fcbty04")]
        [Display(Name = "RefundCashbookTypeCode4")]
        public virtual string? RefundCashbookTypeCode4 { get; set; }

        [Column("pp_fcbty05")]
        [Display(Name = "RefundCashbookTypeCode5")]
        public virtual string? RefundCashbookTypeCode5 { get; set; }

        [Column("pp_fcbty06")]
        [Display(Name = "RefundCashbookTypeCode6")]
        public virtual string? RefundCashbookTypeCode6 { get; set; }

        [Column("pp_fcbty07")]
        [Display(Name = "RefundCashbookTypeCode7")]
        public virtual string? RefundCashbookTypeCode7 { get; set; }

        [Column("pp_fcbty08")]
        [Display(Name = "RefundCashbookTypeCode8")]
        public virtual string? RefundCashbookTypeCode8 { get; set; }

        [Column("pp_fcbty09")]
        [Display(Name = "RefundCashbookTypeCode9")]
        public virtual string? RefundCashbookTypeCode9 { get; set; }

        [Column("pp_fcbty10")]
        [Display(Name = "RefundCashbookTypeCode10")]
        public virtual string? RefundCashbookTypeCode10 { get; set; }

        [Column("pp_fcbty11")]
        [Display(Name = "RefundCashbookTypeCode11")]
        public virtual string? RefundCashbookTypeCode11 { get; set; }

        [Column("pp_fcbty12")]
        [Display(Name = "RefundCashbookTypeCode12")]
        public virtual string? RefundCashbookTypeCode12 { get; set; }

        /// <summary>
        /// Refund cash flags mirror CashPayment, with pp_fcash in place of pp_pcash, and share its
        /// null-as-third-state behaviour.
        /// </summary>
        [Column("pp_fcash01")]
        [Display(Name = "CashRefund1")]
        public virtual bool? CashRefund1 { get; set; }

        [Column("pp_fcash02")]
        [Display(Name = "CashRefund2")]
        public virtual bool? CashRefund2 { get; set; }

        [Column("pp_fcash03")]
        [Display(Name = "CashRefund3")]
        public virtual bool? CashRefund3 { get; set; }

        [Column("pp_fcash04")]
        [Display(Name = "CashRefund4")]
        public virtual bool? CashRefund4 { get; set; }

        [Column("pp_fcash05")]
        [Display(Name = "CashRefund5")]
        public virtual bool? CashRefund5 { get; set; }

        [Column("pp_fcash06")]
        [Display(Name = "CashRefund6")]
        public virtual bool? CashRefund6 { get; set; }

        [Column("pp_fcash07")]
        [Display(Name = "CashRefund7")]
        public virtual bool? CashRefund7 { get; set; }

        [Column("pp_fcash08")]
        [Display(Name = "CashRefund8")]
        public virtual bool? CashRefund8 { get; set; }

        [Column("pp_fcash09")]
        [Display(Name = "CashRefund9")]
        public virtual bool? CashRefund9 { get; set; }

        [Column("pp_fcash10")]
        [Display(Name = "CashRefund10")]
        public virtual bool? CashRefund10 { get; set; }

        [Column("pp_fcash11")]
        [Display(Name = "CashRefund11")]
        public virtual bool? CashRefund11 { get; set; }

        [Column("pp_fcash12")]
        [Display(Name = "CashRefund12")]
        public virtual bool? CashRefund12 { get; set; }

        /// <summary>
        /// A string column with no declared relationship, so EF Core creates no navigation or
        /// foreign key from it.
        /// </summary>
        [Column("pp_nlcoid")]
        [Display(Name = "PurchNominalLink")]
        public virtual string? PurchNominalLink { get; set; }

        /// <summary>
        /// Sort code, account number and bank name are plain strings. No validation attribute is
        /// applied, so spaces or dashes are stored exactly as assigned.
        /// </summary>
        [Column("pp_bksort")]
        [Display(Name = "CompanyBankSortCd")]
        public virtual string? CompanyBankSortCd { get; set; }

        [Column("pp_bkacno")]
        [Display(Name = "CompanyBankAccountCd")]
        public virtual string? CompanyBankAccountCd { get; set; }

        [Column("pp_bkname")]
        [Display(Name = "CompanyBankName")]
        public virtual string? CompanyBankName { get; set; }

        /// <summary>
        /// Two identifiers stored as free text with no length check in this class.
        /// </summary>
        [Column("pp_bcvolid")]
        [Display(Name = "BacsVolIdIrish")]
        public virtual string? BacsVolIdIrish { get; set; }

        [Column("pp_bcautid")]
        [Display(Name = "BacsAuthIdIrish")]
        public virtual string? BacsAuthIdIrish { get; set; }

        /// <summary>
        /// A three-state flag. Treating null as false or as true is left to each reader.
        /// </summary>
        [Column("pp_usesugg")]
        [Display(Name = "UseSuggestedPayday")]
        public virtual bool? UseSuggestedPayday { get; set; }

        /// <summary>
        /// A decimal count of history to keep. Convert it to an integer with care, because a cast
        /// drops any fraction, as with SuggestedDays.
        /// </summary>
        [Column("pp_chist")]
        [Display(Name = "KeepCreditorsHistory")]
        public virtual decimal? KeepCreditorsHistory { get; set; }

        /// <summary>
        /// Same numeric caution applies: null is possible, and arithmetic on it yields null.
        /// </summary>
        [Column("pp_percday")]
        [Display(Name = "PeriodsForCreditorsDays")]
        public virtual decimal? PeriodsForCreditorsDays { get; set; }

        [Column("pp_mrc")]
        [Display(Name = "MandatoryReasonCode")]
        public virtual bool? MandatoryReasonCode { get; set; }

        /// <summary>
        /// A line count stored as a decimal. For example, (int)12.9m gives 12.
        /// </summary>
        [Column("pp_lchqrem")]
        [Display(Name = "LinesOnChequesRemittances")]
        public virtual decimal? LinesOnChequesRemittances { get; set; }

        [Column("pp_incdormant")]
        [Display(Name = "IncludeDormant")]
        public virtual bool? IncludeDormant { get; set; }

        [Column("pp_palloc")]
        [Display(Name = "CheckPalloc")]
        public virtual bool? CheckPalloc { get; set; }

        [Column("pp_opawarn")]
        [Display(Name = "WarnIfPostingNonCurrent")]
        public virtual bool? WarnIfPostingNonCurrent { get; set; }

        /// <summary>
        /// Payment reference text, stored without any format restriction.
        /// </summary>
        [Column("pp_bacsref")]
        [Display(Name = "BacsPaymentReference")]
        public virtual string? BacsPaymentReference { get; set; }

        [Column("pp_frnsugg")]
        [Display(Name = "ForeignBanksOnSuggPaym")]
        public virtual bool? ForeignBanksOnSuggPaym { get; set; }

        [Column("pp_opaupdt")]
        [Display(Name = "UsePurchaseInvoiceRegisterTranDateForNominalLedger")]
        public virtual bool? UsePurchaseInvoiceRegisterTranDateForNominalLedger { get; set; }

        /// <summary>
        /// Nothing here restricts the length or format of the BIC or IBAN, so a malformed value
        /// reaches the database as given.
        /// </summary>
        [Column("pp_bic")]
        [Display(Name = "Bic")]
        public virtual string? Bic { get; set; }

        [Column("pp_iban")]
        [Display(Name = "Iban")]
        public virtual string? Iban { get; set; }

        /// <summary>
        /// Each Additional property mirrors a base property whose column lacks the trailing "a".
        /// For example, pp_bic pairs with pp_bica, pp_iban with pp_ibana, and pp_bksort with
        /// pp_bksorta.
        /// </summary>
        [Column("pp_bacsa")]
        [Display(Name = "AdditionalBacsSys")]
        public virtual string? AdditionalBacsSys { get; set; }

        [Column("pp_bica")]
        [Display(Name = "AdditionalBic")]
        public virtual string? AdditionalBic { get; set; }

        [Column("pp_ibana")]
        [Display(Name = "AdditionalIban")]
        public virtual string? AdditionalIban { get; set; }

        [Column("pp_bksorta")]
        [Display(Name = "AdditionalSortCode")]
        public virtual string? AdditionalSortCode { get; set; }

        [Column("pp_bkacnoa")]
        [Display(Name = "AdditionalBankAcc")]
        public virtual string? AdditionalBankAcc { get; set; }

        [Column("pp_bknamea")]
        [Display(Name = "AdditionalBankName")]
        public virtual string? AdditionalBankName { get; set; }

        /// <summary>
        /// Each reference and its Additional counterpart are independent columns, and editing one
        /// does not touch the other.
        /// </summary>
        [Column("pp_bpyref")]
        [Display(Name = "SepaPaymentReference")]
        public virtual string? SepaPaymentReference { get; set; }

        [Column("pp_bpyrefa")]
        [Display(Name = "AdditionalSepaPaymentReference")]
        public virtual string? AdditionalSepaPaymentReference { get; set; }

        [Column("pp_bintid")]
        [Display(Name = "SepaInitId")]
        public virtual string? SepaInitId { get; set; }

        [Column("pp_bintida")]
        [Display(Name = "AdditionalSepaInitId")]
        public virtual string? AdditionalSepaInitId { get; set; }

        /// <summary>
        /// A numeric code with a paired display-text column, following the same pattern as
        /// Advanced. The additional set repeats this with pp_bidta.
        /// </summary>
        [Column("pp_bidt")]
        [Display(Name = "SepaIdType")]
        public virtual decimal? SepaIdType { get; set; }

        [Column("_Calculation_enumdisplay_pparm_SepaIdTypeDisplayText")]
        [Display(Name = "SepaIdTypeDisplayText")]
        public virtual string? SepaIdTypeDisplayText { get; set; }

        [Column("pp_bidta")]
        [Display(Name = "AdditionalSepaIdType")]
        public virtual decimal? AdditionalSepaIdType { get; set; }

        [Column("_Calculation_enumdisplay_pparm_AdditionalSepaIdTypeDisplayText")]
        [Display(Name = "AdditionalSepaIdTypeDisplayText")]
        public virtual string? AdditionalSepaIdTypeDisplayText { get; set; }

        /// <summary>
        /// Four flags: a base pair and a pair marked Additional. Each is null on a new instance and
        /// is saved as NULL unless set.
        /// </summary>
        [Column("pp_bbtch")]
        [Display(Name = "SpecifyBatchBook")]
        public virtual bool? SpecifyBatchBook { get; set; }

        [Column("pp_bbtcht")]
        [Display(Name = "BatchBookType")]
        public virtual bool? BatchBookType { get; set; }

        [Column("pp_bbtcha")]
        [Display(Name = "AdditionalSpecBatchBook")]
        public virtual bool? AdditionalSpecBatchBook { get; set; }

        [Column("pp_bbtchta")]
        [Display(Name = "AdditionalSepaBatchType")]
        public virtual bool? AdditionalSepaBatchType { get; set; }

        /// <summary>
        /// Priority flags follow the same base-and-Additional layout as the batch booking flags.
        /// </summary>
        [Column("pp_bprty")]
        [Display(Name = "SpecifyPayPriority")]
        public virtual bool? SpecifyPayPriority { get; set; }

        [Column("pp_bprtyt")]
        [Display(Name = "SepaPaymentPriorityType")]
        public virtual bool? SepaPaymentPriorityType { get; set; }

        [Column("pp_bprtya")]
        [Display(Name = "AdditionalSpecPayPriority")]
        public virtual bool? AdditionalSpecPayPriority { get; set; }

        [Column("pp_bprtyta")]
        [Display(Name = "AdditionalSepaPriorityType")]
        public virtual bool? AdditionalSepaPriorityType { get; set; }

        /// <summary>
        /// A flag followed by a code string. The class stores both as given and does not clear the
        /// code when the flag is false.
        /// </summary>
        [Column("pp_bcatp")]
        [Display(Name = "SpecifyCategoryPurp")]
        public virtual bool? SpecifyCategoryPurp { get; set; }

        [Column("pp_bcatpc")]
        [Display(Name = "SepaCategoryPurpCode")]
        public virtual string? SepaCategoryPurpCode { get; set; }

        [Column("pp_bcatpa")]
        [Display(Name = "AdditionalSpecCategoryPurp")]
        public virtual bool? AdditionalSpecCategoryPurp { get; set; }

        [Column("pp_bcatpca")]
        [Display(Name = "AdditionalSepaCategoryPurp")]
        public virtual string? AdditionalSepaCategoryPurp { get; set; }

        /// <summary>
        /// The test setting is a string, while the test file indicators below are separate nullable
        /// flags, one for each bank set.
        /// </summary>
        [Column("pp_btest")]
        [Display(Name = "SepaTestSetting")]
        public virtual string? SepaTestSetting { get; set; }

        [Column("pp_btesta")]
        [Display(Name = "AdditionalSepaTestSetting")]
        public virtual string? AdditionalSepaTestSetting { get; set; }

        [Column("pp_btfile")]
        [Display(Name = "SepaTestFileIndicator")]
        public virtual bool? SepaTestFileIndicator { get; set; }

        [Column("pp_btfilea")]
        [Display(Name = "SepaTestFileIndicatorAdditionalBacs")]
        public virtual bool? SepaTestFileIndicatorAdditionalBacs { get; set; }

        /// <summary>
        /// Five columns sharing the pp_adjs prefix: a description, a turnover flag, a nominal code,
        /// a reason and an analysis code. Each is optional and stored independently.
        /// </summary>
        [Column("pp_adjsvds")]
        [Display(Name = "AdjustmentDescriptionSdVat")]
        public virtual string? AdjustmentDescriptionSdVat { get; set; }

        [Column("pp_adjsvtr")]
        [Display(Name = "ReduceTurnoverSd")]
        public virtual bool? ReduceTurnoverSd { get; set; }

        [Column("pp_adjsvnm")]
        [Display(Name = "NominalAccountCodeSdVat")]
        public virtual string? NominalAccountCodeSdVat { get; set; }

        [Column("pp_adjsvrs")]
        [Display(Name = "SdVatAdjustmentReason")]
        public virtual string? SdVatAdjustmentReason { get; set; }

        [Column("pp_adjsanc")]
        [Display(Name = "SdAnCode")]
        public virtual string? SdAnCode { get; set; }

        /// <summary>
        /// A numeric code paired with VatToleranceCheckDisplayText from its own column, so changing
        /// the number leaves the loaded text unchanged.
        /// </summary>
        [Column("pp_vattol")]
        [Display(Name = "VatToleranceCheck")]
        public virtual decimal? VatToleranceCheck { get; set; }

        [Column("_Calculation_enumdisplay_pparm_VatToleranceCheckDisplayText")]
        [Display(Name = "VatToleranceCheckDisplayText")]
        public virtual string? VatToleranceCheckDisplayText { get; set; }

        /// <summary>
        /// Description and nominal account code for write-offs, a pair of independent optional
        /// strings.
        /// </summary>
        [Column("pp_writoff")]
        [Display(Name = "WriteOffDescription")]
        public virtual string? WriteOffDescription { get; set; }

        [Column("pp_woffnm")]
        [Display(Name = "WriteOffNominalLedgerAccountCode")]
        public virtual string? WriteOffNominalLedgerAccountCode { get; set; }

        /// <summary>
        /// Like the other flags, null is a third state. A new instance starts with null, not false,
        /// and is saved as NULL unless a value is assigned.
        /// </summary>
        [Column("pp_wretro")]
        [Display(Name = "WarnRetrospective")]
        public virtual bool? WarnRetrospective { get; set; }
    }
}
