/*
 * Maps one row of the whist table to a PayrollHistory entity with typed properties for its payroll
 * amounts, codes, flags and dates, plus raw-column aliases that fail to compile if used. A record
 * is built either bare, or through the context-taking constructor, which can fill defaults with
 * SetDefaultValues and assign an id with SetNewRecordId. The SalesCorrespHistory navigation is
 * read lazily through ParentContext and cached in two private fields, and PreSave writes that
 * record's RecordId back into LinkToSalesCorrespHistory before a save. Computed properties turn
 * stored codes into enums and display labels, and turn enums back into codes. CopyRecord returns a
 * nested builder that copies a chosen subset of fields, named by the Fields enum, into another
 * record or into a new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The DebuggerDisplay on the next line shows EmployeeReference, TaxYear and Period, so in the
    /// debugger a record is identified by those three values rather than by RecordId.
    /// </summary>
    [Table("whist")]
    [System.Diagnostics.DebuggerDisplay("PayrollHistory [EmployeeReference={EmployeeReference}, TaxYear={TaxYear}, Period={Period}]")]
    public class PayrollHistory : CoreModelClass
    {
        /// <summary>
        /// The instance and static table names must stay equal to each other and to the Table
        /// attribute above.
        /// </summary>
        public override string GetTableName()
        {
            // This overrides a base member, so code that holds the record as a CoreModelClass gets
            // the table name without knowing the concrete type.
            return "whist";
        }
        
        /// <summary>
        /// Because this method is static, the name is available before any PayrollHistory instance
        /// exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "whist";
        }

        /// <summary>
        /// The cache for SalesCorrespHistory. It is null both when nothing has been loaded yet and
        /// when the lookup found no match. __FetchedSalesCorrespHistory tells these two cases
        /// apart.
        /// </summary>
        private SalesCorrespHistory __SalesCorrespHistory = null;
        /// <summary>
        /// The first lazy read of SalesCorrespHistory sets this flag to true, and so does any
        /// assignment to it. Nothing in this class resets it, so once it is true the getter does
        /// not query again for this instance.
        /// </summary>
        private bool __FetchedSalesCorrespHistory = false;
        
        /// <summary>
        /// This constructor does not set ParentContext or call SetDefaultValues, so strings stay
        /// null and decimals stay 0. AsPayrollHistory falls back to it when the source record has
        /// no context, and Entity Framework needs a parameterless constructor to build the entities
        /// it reads.
        /// </summary>
        public PayrollHistory ()
        {
        
        }

        /// <summary>
        /// ParentContext is assigned before defaults or a new id are set, so anything that runs
        /// later can reach the database context. Passing false for both flags leaves every property
        /// at its type default, including null strings, which the *Enum and *DisplayText getters
        /// cannot Trim.
        /// </summary>
        public PayrollHistory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The constructor stores parentContext as given and does not check it for null first.
            this.ParentContext = parentContext;
            // GetPwxGuid and Now, which SetDefaultValues calls, are not declared in this class.
            // There is no using static directive here, so they resolve to members inherited from
            // CoreModelClass or its bases.
            if (setDefaultValues) SetDefaultValues();
            // This runs after the defaults, so the id is set whether or not defaults were
            // requested. The two flags are independent: (context, true, false) gives a defaulted
            // record whose RecordId is whatever the base class leaves.
            if (setRecordNewId) SetNewRecordId();
        }
           
        /// <summary>
        /// Strings are set to empty rather than null so the code-to-choice getters can Trim them
        /// safely. Members not set here keep their type defaults: NumberPeriodsPaidFor and P32Week
        /// are 0, the nullable dates are null and the bool flags are false. The link column stays
        /// 0.
        /// </summary>
        public void SetDefaultValues()
        {
            // EmployeeReference, TaxYear and Period, the three values the DebuggerDisplay shows,
            // all start as empty strings. This method gives none of them a real value.
            EmployeeReference = "";
            TaxYear = "";
            Period = "";
            // 0.00M has a scale of two, so ToString on an amount left untouched gives "0.00"
            // rather than "0". Comparisons still treat it as equal to 0M.
            Ssp = 0.00M;
            Smp = 0.00M;
            TotalPay = 0.00M;
            AccrHolPay = 0.00M;
            TaxablePay = 0.00M;
            Tax = 0.00M;
            NetPay = 0.00M;
            EmployersNi = 0.00M;
            EmployeesNi = 0.00M;
            ContractedOutNi = 0.00M;
            EarningsNi = 0.00M;
            EarningsContractedOutNi = 0.00M;
            EmployeesComp = 0.00M;
            EmployersComp = 0.00M;
            Pension = 0.00M;
            Pensionable = 0.00M;
            // TaxCode stays a raw string with no enum or display mapping. The string codes that do
            // have mappings are PayFrequency and WeekMonth1Flag.
            TaxCode = "";
            Memo = "";
            TextMemo = "";
            NiCode = "";
            TaxNotDeducted = 0.00M;
            PayrollGroupCode = "";
            EmployersNiRebate = 0.00M;
            EmployeesNiRebate = 0.00M;
            TaxCredit = 0.00M;
            StudentLoan = 0.00M;
            EmployeesNiRefund = 0.00M;
            PayForHolPayAv = 0.00M;
            HrsForHolPayAv = 0.00M;
            SspableEarnings = 0.00M;
            SmpableEarnings = 0.00M;
            // An empty PayFrequency reads as NotPaid through PayFrequencyEnum and as "Not Paid"
            // through PayFrequencyDisplayText, so a freshly defaulted record shows as not paid.
            PayFrequency = "";
            SconApplicableForPayPeriod = "";
            NiAdjNiCode = "";
            NiAdjScon = "";
            // An empty WeekMonth1Flag reads as the lower-case no member and shows the label "No",
            // the same label a stored "N" gives.
            WeekMonth1Flag = "";
            // The auto-enrolment codes start at 1 rather than 0, because 1 is the None or
            // not-applicable entry in their mappings.
            AeCategoryThisPeriod = 1M;
            // A status of 1 reads as the capitalised None member, while the lower-case none member
            // belongs to 0. A defaulted record and one written through none therefore hold
            // different codes, even though both show "None".
            AeStatusThisPeriod = 1M;
            // Postpone type 1 reads as NA and shows "Not Applicable".
            AePostponeType = 1M;
            // The payslip image name and the image time start empty. PssImageDate is not set here
            // and stays null, so the three Pss fields do not all start blank in the same way.
            PssPayslipImageFileName = "";
            PssImageTime = "";
            // Each new record gets its own unique id from GetPwxGuid. Copying PwxUniqueId through
            // CopyRecord gives the target the same id unless that field is excluded.
            PwxUniqueId = GetPwxGuid();
            // Creation and modified times come from two separate Now() calls, so they may differ
            // slightly.
            RecordCreationDate = Now();
            // Neither PreSave nor any other member of this class updates RecordLastModifiedDate
            // after this point.
            RecordLastModifiedDate = Now();
            // Status 1 reads as Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// This runs before the record is saved, so the foreign-key column matches the navigation
        /// object that was set in memory.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // The link column is refreshed from the related record only if that record was loaded
            // or assigned and is not null. If it was never touched, or was set to null,
            // LinkToSalesCorrespHistory keeps its current value. For example, assigning a
            // SalesCorrespHistory whose RecordId is 42 writes 42 here before saving.
            if (__FetchedSalesCorrespHistory == true && __SalesCorrespHistory != null)
            {
                // The RecordId is read when the save runs, not when the related record is
                // assigned. If the related record's RecordId changes after it was attached, its
                // latest id is still the one written here.
                LinkToSalesCorrespHistory = __SalesCorrespHistory.RecordId;
            }
        }
        
        /// <summary>
        /// This replaces any existing RecordId. Calling it on a record already saved gives it a new
        /// identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // NewId is inherited, and this method only stores what it returns, so any rule about
            // uniqueness comes from NewId and not from here.
            RecordId = NewId();
        }
        
        /// <summary>
        /// Returns a builder bound to this record. Nothing is copied until Into or AsPayrollHistory
        /// is called.
        /// </summary>
        public PayrollHistoryCopyRecordRequest CopyRecord()
        {
            // The builder keeps a reference to this record, not a snapshot. Fields changed on the
            // source after CopyRecord but before Into are copied with their new values.
            return new PayrollHistoryCopyRecordRequest(this);
        }

        /// <summary>
        /// EmployeeReference is one of four properties marked OperaRequired; the other three are
        /// RecordCreationDate, RecordLastModifiedDate and RecordStatus.
        /// </summary>
        [Column("wh_ref")]
        [Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Each underscore-prefixed alias is unmapped and marked obsolete as an error, so any use
        /// of the raw column name fails to compile and points to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _wh_ref { get; set; }

        /// <summary>
        /// TaxYear is stored as a string, not a number, and has no Range check.
        /// </summary>
        [Column("wh_year")]
        [Display(Name = "Tax Year")]
        public virtual string TaxYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual string _wh_year { get; set; }

        /// <summary>
        /// Period is a string too. Any ordering on it is textual unless the stored values are
        /// padded: for example, "10" sorts before "9" as text.
        /// </summary>
        [Column("wh_period")]
        [Display(Name = "Period")]
        public virtual string Period { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period' instead.", true)]
        public virtual string _wh_period { get; set; }

        /// <summary>
        /// The Range bounds are parsed as decimals and checked inclusively, from -999999999 up to
        /// 9999999999, so 10000000000 and -1000000000 both fall outside. Most decimal columns here
        /// use this same pair of bounds. NumberPeriodsPaidFor, P32Week and the three AE codes use
        /// -9 to 99 instead. The attribute does not block an assignment; it only matters to code
        /// that runs DataAnnotations validation.
        /// </summary>
        [Column("wh_sspr")]
        [Display(Name = "SSP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Ssp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Ssp' instead.", true)]
        public virtual decimal _wh_sspr { get; set; }

        /// <summary>
        /// Smp and SmpableEarnings are independent columns, and nothing in this class checks one
        /// against the other.
        /// </summary>
        [Column("wh_smp")]
        [Display(Name = "SMP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Smp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Smp' instead.", true)]
        public virtual decimal _wh_smp { get; set; }

        /// <summary>
        /// Like the other amounts, TotalPay is set only by SetDefaultValues or by a caller. Nothing
        /// in this class derives it from the other amounts.
        /// </summary>
        [Column("wh_totpay")]
        [Display(Name = "Total Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalPay' instead.", true)]
        public virtual decimal _wh_totpay { get; set; }

        /// <summary>
        /// AccrHolPay is the first field Into copies, because the copy lines follow the
        /// alphabetical order of the Fields enum.
        /// </summary>
        [Column("wh_tothol")]
        [Display(Name = "Accr.Hol Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AccrHolPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AccrHolPay' instead.", true)]
        public virtual decimal _wh_tothol { get; set; }

        /// <summary>
        /// Each amount is a plain auto-property, so assigning one has no side effect. In
        /// particular, it does not touch RecordLastModifiedDate or any to-date column.
        /// </summary>
        [Column("wh_txb")]
        [Display(Name = "Taxable Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxablePay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxablePay' instead.", true)]
        public virtual decimal _wh_txb { get; set; }

        [Column("wh_tax")]
        [Display(Name = "Tax")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Tax { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Tax' instead.", true)]
        public virtual decimal _wh_tax { get; set; }

        [Column("wh_net")]
        [Display(Name = "Net Pay")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetPay { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NetPay' instead.", true)]
        public virtual decimal _wh_net { get; set; }

        /// <summary>
        /// Employer and employee NI are kept in separate columns, wh_erni and wh_eeni, and
        /// CopyRecord selects them through separate Fields members.
        /// </summary>
        [Column("wh_erni")]
        [Display(Name = "ERS NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployersNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployersNi' instead.", true)]
        public virtual decimal _wh_erni { get; set; }

        [Column("wh_eeni")]
        [Display(Name = "EES NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesNi' instead.", true)]
        public virtual decimal _wh_eeni { get; set; }

        [Column("wh_cnoni")]
        [Display(Name = "C/O NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ContractedOutNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ContractedOutNi' instead.", true)]
        public virtual decimal _wh_cnoni { get; set; }

        [Column("wh_nien")]
        [Display(Name = "ERN NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsNi' instead.", true)]
        public virtual decimal _wh_nien { get; set; }

        [Column("wh_nieco")]
        [Display(Name = "ERN C/O NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsContractedOutNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsContractedOutNi' instead.", true)]
        public virtual decimal _wh_nieco { get; set; }

        [Column("wh_compee")]
        [Display(Name = "EES COMP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesComp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesComp' instead.", true)]
        public virtual decimal _wh_compee { get; set; }

        [Column("wh_comper")]
        [Display(Name = "ERS COMP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployersComp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployersComp' instead.", true)]
        public virtual decimal _wh_comper { get; set; }

        [Column("wh_pen")]
        [Display(Name = "Pension")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Pension { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Pension' instead.", true)]
        public virtual decimal _wh_pen { get; set; }

        [Column("wh_penbl")]
        [Display(Name = "Pensionable")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Pensionable { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Pensionable' instead.", true)]
        public virtual decimal _wh_penbl { get; set; }

        [Column("wh_amdtxcd")]
        [Display(Name = "Tax Code")]
        public virtual string TaxCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxCode' instead.", true)]
        public virtual string _wh_amdtxcd { get; set; }

        [Column("wh_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wh_memo { get; set; }

        /// <summary>
        /// TextMemo and Memo are separate columns (wh_txtrep and wh_memo) that share the display
        /// label "Memo", so the label alone does not tell them apart.
        /// </summary>
        [Column("wh_txtrep")]
        [Display(Name = "Memo")]
        public virtual string TextMemo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TextMemo' instead.", true)]
        public virtual string _wh_txtrep { get; set; }

        /// <summary>
        /// SetDefaultValues does not set BinaryReportFlag, so a new record keeps the bool default
        /// false. The same holds for DirectorFlag, TaxCodeChangedThisPeriod,
        /// NiAdjustedThisPayPeriod, PrevGroupIndicator and PayAfterLeave.
        /// </summary>
        [Column("wh_binrep")]
        [Display(Name = "Binary report flag")]
        public virtual bool BinaryReportFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BinaryReportFlag' instead.", true)]
        public virtual bool _wh_binrep { get; set; }

        /// <summary>
        /// NiCode and NiAdjNiCode are separate columns with no link kept between them here.
        /// Selecting one in CopyRecord does not copy the other unless both are named.
        /// </summary>
        [Column("wh_nicde")]
        [Display(Name = "NI Code")]
        public virtual string NiCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiCode' instead.", true)]
        public virtual string _wh_nicde { get; set; }

        [Column("wh_ktax")]
        [Display(Name = "Tax Not Deducted")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxNotDeducted { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxNotDeducted' instead.", true)]
        public virtual decimal _wh_ktax { get; set; }

        [Column("wh_group")]
        [Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wh_group { get; set; }

        [Column("wh_nirb")]
        [Display(Name = "ERS NI Rebate")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployersNiRebate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployersNiRebate' instead.", true)]
        public virtual decimal _wh_nirb { get; set; }

        [Column("wh_nirbe")]
        [Display(Name = "EES NI Rebate")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesNiRebate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesNiRebate' instead.", true)]
        public virtual decimal _wh_nirbe { get; set; }

        [Column("wh_wftc")]
        [Display(Name = "Tax Credit")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxCredit { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxCredit' instead.", true)]
        public virtual decimal _wh_wftc { get; set; }

        /// <summary>
        /// StudentLoan holds this record's amount. StudentLoanToDateThisPeriod, mapped to
        /// wh_slcfwd, holds a separate to-date value, and neither is derived from the other here.
        /// </summary>
        [Column("wh_sloan")]
        [Display(Name = "Student Loan")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StudentLoan { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoan' instead.", true)]
        public virtual decimal _wh_sloan { get; set; }

        [Column("wh_nirber")]
        [Display(Name = "EEs NI Refund")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesNiRefund { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesNiRefund' instead.", true)]
        public virtual decimal _wh_nirber { get; set; }

        [Column("wh_holpaya")]
        [Display(Name = "Pay for Hol Pay Av")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PayForHolPayAv { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayForHolPayAv' instead.", true)]
        public virtual decimal _wh_holpaya { get; set; }

        [Column("wh_holpayh")]
        [Display(Name = "Hrs for Hol Pay Av")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal HrsForHolPayAv { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HrsForHolPayAv' instead.", true)]
        public virtual decimal _wh_holpayh { get; set; }

        /// <summary>
        /// This count uses the narrower -9 to 99 range. SetDefaultValues leaves it at 0, so a
        /// defaulted record reports zero periods paid for, and a value of 100 would fail the range
        /// check.
        /// </summary>
        [Column("wh_prpdf")]
        [Display(Name = "No. Periods Paid For")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberPeriodsPaidFor { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberPeriodsPaidFor' instead.", true)]
        public virtual decimal _wh_prpdf { get; set; }

        /// <summary>
        /// This date is nullable, so an unknown pay date is null rather than DateTime.MinValue.
        /// SetDefaultValues leaves it null.
        /// </summary>
        [Column("wh_paydt")]
        [Display(Name = "Pay Date for Period")]
        public virtual DateTime? PayDateForPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayDateForPeriod' instead.", true)]
        public virtual DateTime? _wh_paydt { get; set; }

        [Column("wh_sspearn")]
        [Display(Name = "SSP'able Earnings")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspableEarnings { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SspableEarnings' instead.", true)]
        public virtual decimal _wh_sspearn { get; set; }

        [Column("wh_smpearn")]
        [Display(Name = "SMP'able Earnings")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpableEarnings { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SmpableEarnings' instead.", true)]
        public virtual decimal _wh_smpearn { get; set; }

        /// <summary>
        /// This is the raw code that PayFrequencyEnum and PayFrequencyDisplayText read. Blank, "2",
        /// "4", "M" and "W" have meanings there. Any other value reads as Unknown, including a
        /// lower-case "m", because the comparisons are case-sensitive.
        /// </summary>
        [Column("wh_payfreq")]
        [Display(Name = "Pay Frequency")]
        public virtual string PayFrequency { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual string _wh_payfreq { get; set; }

        /// <summary>
        /// ActualPayDate and PayDateForPeriod are separate nullable columns, and neither is filled
        /// from the other in this class.
        /// </summary>
        [Column("wh_actpydt")]
        [Display(Name = "Actual Pay Date")]
        public virtual DateTime? ActualPayDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ActualPayDate' instead.", true)]
        public virtual DateTime? _wh_actpydt { get; set; }

        [Column("wh_sppbrth")]
        [Display(Name = "SPP Birth TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppBirthThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppBirthThisPeriod' instead.", true)]
        public virtual decimal _wh_sppbrth { get; set; }

        [Column("wh_sppadop")]
        [Display(Name = "SPP Adoption TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppAdoptionThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppAdoptionThisPeriod' instead.", true)]
        public virtual decimal _wh_sppadop { get; set; }

        [Column("wh_sap")]
        [Display(Name = "SAP TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SapThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SapThisPeriod' instead.", true)]
        public virtual decimal _wh_sap { get; set; }

        /// <summary>
        /// P32Week has the same -9 to 99 range as NumberPeriodsPaidFor. SetDefaultValues does not
        /// set it, so it starts at 0.
        /// </summary>
        [Column("wh_p32week")]
        [Display(Name = "P32 Week")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal P32Week { get; set; }

        [NotMapped]
        [Obsolete("Use property 'P32Week' instead.", true)]
        public virtual decimal _wh_p32week { get; set; }

        /// <summary>
        /// The to-date columns are stored values, and this class does not sum the this-period
        /// amounts into them.
        /// </summary>
        [Column("wh_nier")]
        [Display(Name = "Employers NI To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployersNiToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployersNiToDate' instead.", true)]
        public virtual decimal _wh_nier { get; set; }

        [Column("wh_niee")]
        [Display(Name = "Employees NI To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesNiToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesNiToDate' instead.", true)]
        public virtual decimal _wh_niee { get; set; }

        [Column("wh_nicout")]
        [Display(Name = "Employees C/O NI To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmployeesContractedOutNiToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployeesContractedOutNiToDate' instead.", true)]
        public virtual decimal _wh_nicout { get; set; }

        [Column("wh_niern")]
        [Display(Name = "NI'able Earnings To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiableEarningsToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiableEarningsToDate' instead.", true)]
        public virtual decimal _wh_niern { get; set; }

        [Column("wh_nicoe")]
        [Display(Name = "NI'able C/O Earnings To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiableContractedOutEarningsToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiableContractedOutEarningsToDate' instead.", true)]
        public virtual decimal _wh_nicoe { get; set; }

        [Column("wh_dirflg")]
        [Display(Name = "Director Flag")]
        public virtual bool DirectorFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DirectorFlag' instead.", true)]
        public virtual bool _wh_dirflg { get; set; }

        /// <summary>
        /// The earnings band columns (to LEL, THR, UEL and UAP) are stored amounts, with no
        /// ordering check between them in this class.
        /// </summary>
        [Column("wh_tolel")]
        [Display(Name = "Earnings TP 'To LEL'")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsThisPeriodToLel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsThisPeriodToLel' instead.", true)]
        public virtual decimal _wh_tolel { get; set; }

        [Column("wh_toet")]
        [Display(Name = "Earnings TP 'To THR'")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsThisPeriodToThr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsThisPeriodToThr' instead.", true)]
        public virtual decimal _wh_toet { get; set; }

        [Column("wh_touel")]
        [Display(Name = "Earnings TP 'To UEL'")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsThisPeriodToUel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsThisPeriodToUel' instead.", true)]
        public virtual decimal _wh_touel { get; set; }

        [Column("wh_paytd")]
        [Display(Name = "Total Pay To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalPayToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalPayToDate' instead.", true)]
        public virtual decimal _wh_paytd { get; set; }

        [Column("wh_frpaytd")]
        [Display(Name = "Total Free Pay To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalFreePayToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalFreePayToDate' instead.", true)]
        public virtual decimal _wh_frpaytd { get; set; }

        [Column("wh_adpaytd")]
        [Display(Name = "Total Additional Pay To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalAdditionalPayToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalAdditionalPayToDate' instead.", true)]
        public virtual decimal _wh_adpaytd { get; set; }

        [Column("wh_taxtd")]
        [Display(Name = "Total Tax Due To-Date")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalTaxDueToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TotalTaxDueToDate' instead.", true)]
        public virtual decimal _wh_taxtd { get; set; }

        [Column("wh_ktaxdue")]
        [Display(Name = "Tax Due This Period")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxDueThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxDueThisPeriod' instead.", true)]
        public virtual decimal _wh_ktaxdue { get; set; }

        [Column("wh_klimit")]
        [Display(Name = "Tax Regulatory Limit TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxRegulatoryLimitThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxRegulatoryLimitThisPeriod' instead.", true)]
        public virtual decimal _wh_klimit { get; set; }

        [Column("wh_taxchg")]
        [Display(Name = "Tax Code Changed This-Period")]
        public virtual bool TaxCodeChangedThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxCodeChangedThisPeriod' instead.", true)]
        public virtual bool _wh_taxchg { get; set; }

        /// <summary>
        /// SconApplicableForPayPeriod and NiAdjScon are plain strings with no mapping, and both
        /// start empty after SetDefaultValues.
        /// </summary>
        [Column("wh_scon")]
        [Display(Name = "SCON Applicable For Pay Period")]
        public virtual string SconApplicableForPayPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SconApplicableForPayPeriod' instead.", true)]
        public virtual string _wh_scon { get; set; }

        /// <summary>
        /// This flag and the NiAdj columns that follow are independent, so setting the flag neither
        /// clears nor fills them.
        /// </summary>
        [Column("wh_niadj")]
        [Display(Name = "NI Adjusted This Pay Period")]
        public virtual bool NiAdjustedThisPayPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjustedThisPayPeriod' instead.", true)]
        public virtual bool _wh_niadj { get; set; }

        [Column("wh_ajnicde")]
        [Display(Name = "'NI Adj' NI Code")]
        public virtual string NiAdjNiCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjNiCode' instead.", true)]
        public virtual string _wh_ajnicde { get; set; }

        [Column("wh_ajtolel")]
        [Display(Name = "'NI Adj' Earn's to LEL TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiAdjEarnsToLelThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjEarnsToLelThisPeriod' instead.", true)]
        public virtual decimal _wh_ajtolel { get; set; }

        [Column("wh_ajtoet")]
        [Display(Name = "'NI Adj' Earn's to THR TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiAdjEarnsToThrThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjEarnsToThrThisPeriod' instead.", true)]
        public virtual decimal _wh_ajtoet { get; set; }

        [Column("wh_ajtouel")]
        [Display(Name = "'NI Adj' Earn's to UEL TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiAdjEarnsToUelThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjEarnsToUelThisPeriod' instead.", true)]
        public virtual decimal _wh_ajtouel { get; set; }

        [Column("wh_ajeeni")]
        [Display(Name = "'NI Adj' EE's NI TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiAdjEesNiThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjEesNiThisPeriod' instead.", true)]
        public virtual decimal _wh_ajeeni { get; set; }

        [Column("wh_ajerni")]
        [Display(Name = "'NI Adj' ER's NI TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiAdjErsNiThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjErsNiThisPeriod' instead.", true)]
        public virtual decimal _wh_ajerni { get; set; }

        [Column("wh_ajcnoni")]
        [Display(Name = "'NI Adj' EE's C/O NI TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiAdjEesContractedOutNiThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjEesContractedOutNiThisPeriod' instead.", true)]
        public virtual decimal _wh_ajcnoni { get; set; }

        [Column("wh_ajscon")]
        [Display(Name = "'NI Adj' SCON")]
        public virtual string NiAdjScon { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjScon' instead.", true)]
        public virtual string _wh_ajscon { get; set; }

        [Column("wh_ajeeadj")]
        [Display(Name = "Adj. for EE's NI TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdjustmentForEesNiThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdjustmentForEesNiThisPeriod' instead.", true)]
        public virtual decimal _wh_ajeeadj { get; set; }

        [Column("wh_ajeradj")]
        [Display(Name = "Adj. for ER's NI TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdjustmentForErsNiThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AdjustmentForErsNiThisPeriod' instead.", true)]
        public virtual decimal _wh_ajeradj { get; set; }

        /// <summary>
        /// This is the raw flag that WeekMonth1FlagEnum and WeekMonth1FlagDisplayText read. Blank,
        /// "N" and "Y" are the recognised codes, compared after trimming and case-sensitively.
        /// </summary>
        [Column("wh_wk1flg")]
        [Display(Name = "Week/Month 1 Flag")]
        public virtual string WeekMonth1Flag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WeekMonth1Flag' instead.", true)]
        public virtual string _wh_wk1flg { get; set; }

        [Column("wh_touap")]
        [Display(Name = "Earnings TP To UAP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsThisPeriodToUap { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsThisPeriodToUap' instead.", true)]
        public virtual decimal _wh_touap { get; set; }

        [Column("wh_ajtouap")]
        [Display(Name = "NI Adj' Earn's to UAP TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiAdjEarnsToUapThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiAdjEarnsToUapThisPeriod' instead.", true)]
        public virtual decimal _wh_ajtouap { get; set; }

        [Column("wh_oldgrp")]
        [Display(Name = "Prev Group Ind")]
        public virtual bool PrevGroupIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrevGroupIndicator' instead.", true)]
        public virtual bool _wh_oldgrp { get; set; }

        [Column("wh_asppbrt")]
        [Display(Name = "ASPP/ShPP Birth TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AsppShppBirthThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AsppShppBirthThisPeriod' instead.", true)]
        public virtual decimal _wh_asppbrt { get; set; }

        [Column("wh_asppado")]
        [Display(Name = "ASPP/ShPP Adopt TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AsppShppAdoptThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AsppShppAdoptThisPeriod' instead.", true)]
        public virtual decimal _wh_asppado { get; set; }

        /// <summary>
        /// The -9 to 99 range admits values that the enum reads as Unknown, such as 0 or 6, so
        /// passing validation does not mean the code has a meaning.
        /// </summary>
        [Column("wh_aecat")]
        [Display(Name = "AE Cat. TP")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AeCategoryThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AeCategoryThisPeriod' instead.", true)]
        public virtual decimal _wh_aecat { get; set; }

        /// <summary>
        /// Codes 0 to 13 have meanings in AeStatusThisPeriodEnum. Codes 14 to 99 pass the range
        /// check, yet they read as Unknown and show an empty label.
        /// </summary>
        [Column("wh_aestat")]
        [Display(Name = "AE Status TP")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AeStatusThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AeStatusThisPeriod' instead.", true)]
        public virtual decimal _wh_aestat { get; set; }

        /// <summary>
        /// Codes 1 to 4 have meanings. A value of 0, which the parameterless constructor leaves,
        /// reads as Unknown and shows an empty label.
        /// </summary>
        [Column("wh_aepptyp")]
        [Display(Name = "AE Postpone. Type")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AePostponeType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AePostponeType' instead.", true)]
        public virtual decimal _wh_aepptyp { get; set; }

        [Column("wh_aern")]
        [Display(Name = "AE Earn. TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AeEarningsThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AeEarningsThisPeriod' instead.", true)]
        public virtual decimal _wh_aern { get; set; }

        [Column("wh_pyntxni")]
        [Display(Name = "Pay No Tax or NI")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PayNoTaxOrNi { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayNoTaxOrNi' instead.", true)]
        public virtual decimal _wh_pyntxni { get; set; }

        [Column("wh_nonstnt")]
        [Display(Name = "Non-Stat Ded")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NonStatDed { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NonStatDed' instead.", true)]
        public virtual decimal _wh_nonstnt { get; set; }

        [Column("wh_pyaftst")]
        [Display(Name = "Pay After Stat Ded")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PayAfterStatDed { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayAfterStatDed' instead.", true)]
        public virtual decimal _wh_pyaftst { get; set; }

        [Column("wh_bft")]
        [Display(Name = "Benf. Taxed")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BenfTaxed { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BenfTaxed' instead.", true)]
        public virtual decimal _wh_bft { get; set; }

        [Column("wh_nnpn")]
        [Display(Name = "Not Net Pay Pen")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotNetPayPen { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotNetPayPen' instead.", true)]
        public virtual decimal _wh_nnpn { get; set; }

        [Column("wh_nintx")]
        [Display(Name = "NI Only Items")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiOnlyItems { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiOnlyItems' instead.", true)]
        public virtual decimal _wh_nintx { get; set; }

        [Column("wh_pyaftlv")]
        [Display(Name = "Pay After Leave")]
        public virtual bool PayAfterLeave { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayAfterLeave' instead.", true)]
        public virtual bool _wh_pyaftlv { get; set; }

        [Column("wh_pssimg")]
        [Display(Name = "PSS Payslip Image File Name")]
        public virtual string PssPayslipImageFileName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PssPayslipImageFileName' instead.", true)]
        public virtual string _wh_pssimg { get; set; }

        [Column("wh_pssdate")]
        [Display(Name = "PSS Image Date")]
        public virtual DateTime? PssImageDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PssImageDate' instead.", true)]
        public virtual DateTime? _wh_pssdate { get; set; }

        /// <summary>
        /// PssImageTime is a string column kept apart from PssImageDate, so the image's date and
        /// time are not combined into one DateTime here.
        /// </summary>
        [Column("wh_psstime")]
        [Display(Name = "PSS Image Time")]
        public virtual string PssImageTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PssImageTime' instead.", true)]
        public virtual string _wh_psstime { get; set; }

        /// <summary>
        /// Like datecreated, datemodified and state, the pwxid column has no wh_ prefix.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxUniqueId' instead.", true)]
        public virtual string _pwxid { get; set; }

        [Column("wh_salspen")]
        [Display(Name = "Sal. Sac. Pension")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalSacPension { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalSacPension' instead.", true)]
        public virtual decimal _wh_salspen { get; set; }

        [Column("wh_salsoth")]
        [Display(Name = "Sal. Sac. Other")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalSacOther { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalSacOther' instead.", true)]
        public virtual decimal _wh_salsoth { get; set; }

        /// <summary>
        /// This holds the RecordId of the linked correspondence record, and 0 by default. PreSave
        /// overwrites it from the loaded or assigned SalesCorrespHistory.
        /// </summary>
        [Column("wh_ep_pubid")]
        [Display(Name = "Link to zpubhist table")]
        public virtual int LinkToSalesCorrespHistory { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LinkToSalesCorrespHistory' instead.", true)]
        public virtual int _wh_ep_pubid { get; set; }

        /// <summary>
        /// EmailPayslipDate is nullable, and SetDefaultValues does not set it, so a new record
        /// starts with null here.
        /// </summary>
        [Column("wh_ep_date")]
        [Display(Name = "E-mail Payslip Date")]
        public virtual DateTime? EmailPayslipDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmailPayslipDate' instead.", true)]
        public virtual DateTime? _wh_ep_date { get; set; }

        /// <summary>
        /// The property names differ in case: PostGradLoan here, but PostgradLoanToDateThisPeriod
        /// for the to-date column. Fields members must use each name exactly as it stands.
        /// </summary>
        [Column("wh_ploan")]
        [Display(Name = "Post Grad Loan")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostGradLoan { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostGradLoan' instead.", true)]
        public virtual decimal _wh_ploan { get; set; }

        [Column("wh_spbp")]
        [Display(Name = "SPBP TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpbpThisPeriod' instead.", true)]
        public virtual decimal _wh_spbp { get; set; }

        [Column("wh_class1a")]
        [Display(Name = "Class 1A NIC TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Class1aNicThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Class1aNicThisPeriod' instead.", true)]
        public virtual decimal _wh_class1a { get; set; }

        [Column("wh_grosstd")]
        [Display(Name = "Gross pay TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GrossPayToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GrossPayToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_grosstd { get; set; }

        [Column("wh_totchrt")]
        [Display(Name = "Charity paid TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CharityPaidToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CharityPaidToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totchrt { get; set; }

        [Column("wh_totsspr")]
        [Display(Name = "SSP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SspToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SspToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totsspr { get; set; }

        [Column("wh_totsmp")]
        [Display(Name = "SMP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SmpToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SmpToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totsmp { get; set; }

        [Column("wh_totsppb")]
        [Display(Name = "SPP birth TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppBirthToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppBirthToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totsppb { get; set; }

        [Column("wh_totsppa")]
        [Display(Name = "SPP adopt TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SppAdoptToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppAdoptToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totsppa { get; set; }

        [Column("wh_totsap")]
        [Display(Name = "SAP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SapToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SapToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totsap { get; set; }

        [Column("wh_totaspb")]
        [Display(Name = "ShPP Birth TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShppBirthToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ShppBirthToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totaspb { get; set; }

        [Column("wh_totaspa")]
        [Display(Name = "ShPP Adopt TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShppAdoptToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ShppAdoptToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totaspa { get; set; }

        [Column("wh_totspbp")]
        [Display(Name = "SPBP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpbpToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totspbp { get; set; }

        [Column("wh_totpenl")]
        [Display(Name = "Pensionable pay TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PensionablePayToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionablePayToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totpenl { get; set; }

        [Column("wh_totpens")]
        [Display(Name = "Net pay pen TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetPayPenToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NetPayPenToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totpens { get; set; }

        [Column("wh_totnnpn")]
        [Display(Name = "Not net pay pen TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NotNetPayPenToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NotNetPayPenToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totnnpn { get; set; }

        [Column("wh_totbft")]
        [Display(Name = "Benf. taxed TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BenfTaxedToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BenfTaxedToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totbft { get; set; }

        [Column("wh_slcfwd")]
        [Display(Name = "Student loan TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StudentLoanToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StudentLoanToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_slcfwd { get; set; }

        [Column("wh_plcfwd")]
        [Display(Name = "Postgrad. loan TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostgradLoanToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostgradLoanToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_plcfwd { get; set; }

        [Column("wh_totcl1a")]
        [Display(Name = "Class 1A TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Class1aToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Class1aToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totcl1a { get; set; }

        [Column("wh_totlee")]
        [Display(Name = "Ern up to LEL TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToLelToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsUpToLelToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totlee { get; set; }

        [Column("wh_toteee")]
        [Display(Name = "Ern up to THR TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToThrToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsUpToThrToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_toteee { get; set; }

        [Column("wh_totuee")]
        [Display(Name = "Ern up to UEL TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EarningsUpToUelToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsUpToUelToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totuee { get; set; }

        /// <summary>
        /// Column names do not always follow the property names: wh_snlp maps to SncpThisPeriod and
        /// wh_totsnlp to SncpToDateThisPeriod. Look up a column by its Column attribute, not by its
        /// letters.
        /// </summary>
        [Column("wh_snlp")]
        [Display(Name = "SNCP TP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SncpThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SncpThisPeriod' instead.", true)]
        public virtual decimal _wh_snlp { get; set; }

        [Column("wh_totsnlp")]
        [Display(Name = "SNCP TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SncpToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SncpToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totsnlp { get; set; }

        [Column("wh_spbpni")]
        [Display(Name = "SPBP NI PD")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpNiPd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpbpNiPd' instead.", true)]
        public virtual decimal _wh_spbpni { get; set; }

        [Column("wh_totspni")]
        [Display(Name = "SPBP NI TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SpbpNiToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpbpNiToDateThisPeriod' instead.", true)]
        public virtual decimal _wh_totspni { get; set; }

        /// <summary>
        /// This date is not nullable, so a record built with the parameterless constructor and
        /// never defaulted holds DateTime.MinValue here. Fields has no member for it, so Into does
        /// not copy it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Fields has no member for this date either, so a copied record keeps its own modified
        /// date, not the source's.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// RecordStatus is a short, unlike the decimal codes above, and RecordStatusType is the
        /// member that maps it to named states.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// PayrollOption has no Column attribute and no loading code here. Unlike
        /// SalesCorrespHistory, nothing in this class fetches, caches or assigns it.
        /// </summary>
        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }

        /// <summary>
        /// Employee is a plain virtual property, like PayrollOption. PreSave writes no key from it;
        /// SalesCorrespHistory is the only relation whose link column PreSave refreshes.
        /// </summary>
        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

        /// <summary>
        /// When this virtual key has a value, the SalesCorrespHistory getter skips its own lookup.
        /// </summary>
        [Column("_fk_company_whist_zpubhist_salescorresphistory_id")]
        [Display(Name = "Foreign key field for zpubhist to whist - SalesCorrespHistory to PayrollHistories")]
        public virtual int? _VirtualForeignKeyForfkcompanywhistzpubhistsalescorresphistoryid { get; set; }

        /// <summary>
        /// This alias has a double underscore, and its Obsolete message points to the
        /// single-underscore virtual key property above it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanywhistzpubhistsalescorresphistoryid' instead.", true)]
        public virtual int? __fk_company_whist_zpubhist_salescorresphistory_id { get; set; }

        /// <summary>
        /// The backing fields are private, so this getter and setter are the only way in from
        /// outside. PreSave reads the same fields to refresh the link column.
        /// </summary>
        [Display(Name = "Corresp. History")]
        public virtual SalesCorrespHistory SalesCorrespHistory
        {
            get
            {
                // The store is queried only on the first read, and only while the virtual foreign
                // key is empty and nothing is cached or assigned. Once the virtual key has a
                // value, this getter never queries and returns whatever the field holds, which is
                // null unless a value was assigned through the setter.
                if (__FetchedSalesCorrespHistory == false && _VirtualForeignKeyForfkcompanywhistzpubhistsalescorresphistoryid.HasValue == false && __SalesCorrespHistory == null)
                {
                    // A lazy read needs the owning CompanyDatabase. An entity built with the
                    // parameterless constructor and never given a ParentContext throws here on its
                    // first read.
                    var parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        // This throws the base Exception type, so a caller cannot catch this case
                        // by a narrower type. A ParentContext of some other type never gets here,
                        // because the cast above throws InvalidCastException first.
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matching needs more than LinkToSalesCorrespHistory equal to the RecordId.
                    // The module code must be "W" and the module function 3, so a record with the
                    // same id but other module values is not returned. FirstOrDefault returns null
                    // when nothing matches.
                    __SalesCorrespHistory = parentContext.SalesCorrespHistories.FirstOrDefault(p => p.RecordId == LinkToSalesCorrespHistory && p.ModuleCode == "W" && p.ModuleFunction == 3M);
                    // The fetched flag is set even when the lookup found nothing, so a null result
                    // is cached and the query is not repeated for this instance.
                    __FetchedSalesCorrespHistory = true;
                }
                // Later reads return the cached object, or the cached null from a lookup that
                // found nothing, without touching the store. Changing LinkToSalesCorrespHistory
                // afterwards does not trigger a new lookup.
                return __SalesCorrespHistory;
            }
            set
            {
                // Assigning marks the relation as fetched, so the getter will not overwrite the
                // value with a database read. Assigning null also stops any later lookup.
                __FetchedSalesCorrespHistory = true;
                // Assigning does not change LinkToSalesCorrespHistory straight away; that column
                // follows only when PreSave runs. For example, after assigning a record whose
                // RecordId is 17, LinkToSalesCorrespHistory still shows its old value until the
                // save.
                __SalesCorrespHistory = value;
            }
        }

        /// <summary>
        /// This is derived from RecordStatus and is not stored as its own column.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Stored codes are 1 for Active, 2 for Deleted and 3 for Transaction. Any other value
            // reads as UnknownType.
            get
            {
                short active = 1;
                short deleted = 2;
                short transaction = 3;
                // A RecordStatus of 0, which the parameterless constructor leaves, reads as
                // UnknownType. SetDefaultValues writes 1, so a defaulted record reads as Active.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was, so reading the property back may not return the value
            // assigned.
            set
            {
                // For example, assigning Transaction to a record whose status is 3 leaves it at 3,
                // so it still reads as Transaction. Assigning UnknownType to a record whose status
                // is 1 leaves it Active.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// NotMapped keeps this enum out of the table. The stored value is still the PayFrequency
        /// string, and this property only translates it.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Pay Frequency")]
        public PayrollHistoryPayFrequencyEnums PayFrequencyEnum
        {
            // Each comparison trims again, so one read can trim the value up to five times. The
            // order of the checks does not matter, because the five codes are distinct.
            get
            {
                // PayFrequency must not be null, because Trim is called on it. Padding is ignored,
                // so "M " reads as Monthly. Blank means NotPaid, and any other code reads as
                // Unknown.
                if (PayFrequency.Trim() == "") return PayrollHistoryPayFrequencyEnums.NotPaid;
                else if (PayFrequency.Trim() == "2") return PayrollHistoryPayFrequencyEnums.TwoWeekly;
                else if (PayFrequency.Trim() == "4") return PayrollHistoryPayFrequencyEnums.FourWeekly;
                else if (PayFrequency.Trim() == "M") return PayrollHistoryPayFrequencyEnums.Monthly;
                else if (PayFrequency.Trim() == "W") return PayrollHistoryPayFrequencyEnums.Weekly;
                else return PayrollHistoryPayFrequencyEnums.Unknown;
            }
            // The setter writes the bare code with no padding, so a round trip through the enum
            // normalises the stored value. For example, "M " reads as Monthly and is written back
            // as "M".
            set
            {
                // Assigning Unknown matches no case and leaves PayFrequency unchanged.
                switch (value)
                {
                    case PayrollHistoryPayFrequencyEnums.NotPaid:
                        // NotPaid writes an empty string, which the getter reads back as NotPaid.
                        // No case in this setter writes null.
                        PayFrequency = "";
                        break;
                    case PayrollHistoryPayFrequencyEnums.TwoWeekly:
                        PayFrequency = "2";
                        break;
                    case PayrollHistoryPayFrequencyEnums.FourWeekly:
                        PayFrequency = "4";
                        break;
                    case PayrollHistoryPayFrequencyEnums.Monthly:
                        PayFrequency = "M";
                        break;
                    case PayrollHistoryPayFrequencyEnums.Weekly:
                        PayFrequency = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// This property has only a getter, so it cannot be assigned. Unlike PayFrequencyEnum, it
        /// has no NotMapped attribute.
        /// </summary>
        [Computed]
        [Display(Name = "Pay Frequency")]
        public virtual string PayFrequencyDisplayText
        {
            // The codes here and those in PayFrequencyEnum's getter and setter are listed
            // separately, so a new code has to be added in all three places to read and write
            // consistently.
            get
            {
                // An unrecognised code gives an empty label, not an error. Like the enum getter,
                // this needs a non-null PayFrequency.
                if (PayFrequency.Trim() == "") return "Not Paid";
                else if (PayFrequency.Trim() == "2") return "2-Weekly";
                else if (PayFrequency.Trim() == "4") return "4-Weekly";
                else if (PayFrequency.Trim() == "M") return "Monthly";
                else if (PayFrequency.Trim() == "W") return "Weekly";
                else return "";
            }
        }

        [Computed]
        [NotMapped]
        [Display(Name = "Week/Month 1 Flag")]
        public PayrollHistoryWeekMonth1FlagEnums WeekMonth1FlagEnum
        {
            // The comparison after Trim is case-sensitive, so a stored "y" reads as Unknown and
            // shows an empty label.
            get
            {
                // Blank and "N" are both "no", but they map to separate members (no and No). This
                // lets a round trip through the enum keep the stored code exactly. A null flag
                // throws on Trim.
                if (WeekMonth1Flag.Trim() == "") return PayrollHistoryWeekMonth1FlagEnums.no;
                else if (WeekMonth1Flag.Trim() == "N") return PayrollHistoryWeekMonth1FlagEnums.No;
                else if (WeekMonth1Flag.Trim() == "Y") return PayrollHistoryWeekMonth1FlagEnums.Yes;
                else return PayrollHistoryWeekMonth1FlagEnums.Unknown;
            }
            set
            {
                // Assigning Unknown leaves WeekMonth1Flag unchanged.
                switch (value)
                {
                    case PayrollHistoryWeekMonth1FlagEnums.no:
                        WeekMonth1Flag = "";
                        break;
                    case PayrollHistoryWeekMonth1FlagEnums.No:
                        // No stores the single unpadded letter "N", so a stored "N " becomes "N"
                        // after a round trip through the enum.
                        WeekMonth1Flag = "N";
                        break;
                    case PayrollHistoryWeekMonth1FlagEnums.Yes:
                        WeekMonth1Flag = "Y";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Week/Month 1 Flag")]
        public virtual string WeekMonth1FlagDisplayText
        {
            get
            {
                // Blank and "N" show the same text "No", so the label alone cannot tell which code
                // is stored.
                if (WeekMonth1Flag.Trim() == "") return "No";
                else if (WeekMonth1Flag.Trim() == "N") return "No";
                else if (WeekMonth1Flag.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// AeCategoryThisPeriod is a decimal, so this mapping compares numbers rather than trimmed
        /// strings and cannot fail on null the way the string mappings can.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "AE Cat. TP")]
        public PayrollHistoryAeCategoryThisPeriodEnums AeCategoryThisPeriodEnum
        {
            get
            {
                // The comparison is on decimal values, so 1.0 and 1 both match. Fractional or
                // out-of-list values read as Unknown. Codes run from 1 to 5, with 1 meaning None,
                // which is also the default set in SetDefaultValues.
                if (AeCategoryThisPeriod == 1M) return PayrollHistoryAeCategoryThisPeriodEnums.None;
                else if (AeCategoryThisPeriod == 2M) return PayrollHistoryAeCategoryThisPeriodEnums.EJ;
                else if (AeCategoryThisPeriod == 3M) return PayrollHistoryAeCategoryThisPeriodEnums.NEJ;
                else if (AeCategoryThisPeriod == 4M) return PayrollHistoryAeCategoryThisPeriodEnums.EW;
                else if (AeCategoryThisPeriod == 5M) return PayrollHistoryAeCategoryThisPeriodEnums.NA;
                else return PayrollHistoryAeCategoryThisPeriodEnums.Unknown;
            }
            set
            {
                // Assigning Unknown leaves AeCategoryThisPeriod unchanged.
                switch (value)
                {
                    case PayrollHistoryAeCategoryThisPeriodEnums.None:
                        AeCategoryThisPeriod = 1M;
                        break;
                    case PayrollHistoryAeCategoryThisPeriodEnums.EJ:
                        AeCategoryThisPeriod = 2M;
                        break;
                    case PayrollHistoryAeCategoryThisPeriodEnums.NEJ:
                        AeCategoryThisPeriod = 3M;
                        break;
                    case PayrollHistoryAeCategoryThisPeriodEnums.EW:
                        AeCategoryThisPeriod = 4M;
                        break;
                    case PayrollHistoryAeCategoryThisPeriodEnums.NA:
                        AeCategoryThisPeriod = 5M;
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "AE Cat. TP")]
        public virtual string AeCategoryThisPeriodDisplayText
        {
            get
            {
                // The labels match the enum member names except for code 5, whose member is NA and
                // whose label is "Not Applicable". Values outside 1 to 5 give an empty label.
                if (AeCategoryThisPeriod == 1M) return "None";
                else if (AeCategoryThisPeriod == 2M) return "EJ";
                else if (AeCategoryThisPeriod == 3M) return "NEJ";
                else if (AeCategoryThisPeriod == 4M) return "EW";
                else if (AeCategoryThisPeriod == 5M) return "Not Applicable";
                else return "";
            }
        }

        /// <summary>
        /// The getter uses fifteen members: none and None for 0 and 1, twelve named statuses for 2
        /// to 13, and Unknown for anything else.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "AE Status TP")]
        public PayrollHistoryAeStatusThisPeriodEnums AeStatusThisPeriodEnum
        {
            get
            {
                // Both 0 and 1 mean no status, but they map to separate members (none and None),
                // so each stored code survives a round trip. The default set in SetDefaultValues
                // is 1.
                if (AeStatusThisPeriod == 0M) return PayrollHistoryAeStatusThisPeriodEnums.none;
                else if (AeStatusThisPeriod == 1M) return PayrollHistoryAeStatusThisPeriodEnums.None;
                else if (AeStatusThisPeriod == 2M) return PayrollHistoryAeStatusThisPeriodEnums.AutoEnrolled;
                else if (AeStatusThisPeriod == 3M) return PayrollHistoryAeStatusThisPeriodEnums.Postponed;
                else if (AeStatusThisPeriod == 4M) return PayrollHistoryAeStatusThisPeriodEnums.OptedIn;
                else if (AeStatusThisPeriod == 5M) return PayrollHistoryAeStatusThisPeriodEnums.OptedOut;
                else if (AeStatusThisPeriod == 6M) return PayrollHistoryAeStatusThisPeriodEnums.Joined;
                else if (AeStatusThisPeriod == 7M) return PayrollHistoryAeStatusThisPeriodEnums.Ceased;
                else if (AeStatusThisPeriod == 8M) return PayrollHistoryAeStatusThisPeriodEnums.AlreadyInQs;
                else if (AeStatusThisPeriod == 9M) return PayrollHistoryAeStatusThisPeriodEnums.DbHybrid;
                else if (AeStatusThisPeriod == 10M) return PayrollHistoryAeStatusThisPeriodEnums.NA;
                else if (AeStatusThisPeriod == 11M) return PayrollHistoryAeStatusThisPeriodEnums.ImmedAssess;
                else if (AeStatusThisPeriod == 12M) return PayrollHistoryAeStatusThisPeriodEnums.CyclAssess;
                else if (AeStatusThisPeriod == 13M) return PayrollHistoryAeStatusThisPeriodEnums.ReEnrolled;
                else return PayrollHistoryAeStatusThisPeriodEnums.Unknown;
            }
            set
            {
                // Assigning Unknown leaves AeStatusThisPeriod unchanged.
                switch (value)
                {
                    case PayrollHistoryAeStatusThisPeriodEnums.none:
                        // none writes 0, not 1. Assigning none to a defaulted record therefore
                        // changes the stored code from 1 to 0, while the label stays "None".
                        AeStatusThisPeriod = 0M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.None:
                        AeStatusThisPeriod = 1M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.AutoEnrolled:
                        AeStatusThisPeriod = 2M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.Postponed:
                        AeStatusThisPeriod = 3M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.OptedIn:
                        AeStatusThisPeriod = 4M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.OptedOut:
                        AeStatusThisPeriod = 5M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.Joined:
                        AeStatusThisPeriod = 6M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.Ceased:
                        AeStatusThisPeriod = 7M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.AlreadyInQs:
                        AeStatusThisPeriod = 8M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.DbHybrid:
                        AeStatusThisPeriod = 9M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.NA:
                        AeStatusThisPeriod = 10M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.ImmedAssess:
                        AeStatusThisPeriod = 11M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.CyclAssess:
                        AeStatusThisPeriod = 12M;
                        break;
                    case PayrollHistoryAeStatusThisPeriodEnums.ReEnrolled:
                        // 13 is the highest status code with a meaning, and no case in this setter
                        // writes a higher value.
                        AeStatusThisPeriod = 13M;
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "AE Status TP")]
        public virtual string AeStatusThisPeriodDisplayText
        {
            get
            {
                // Codes 0 and 1 both show "None". Codes above 13 or fractional values give an
                // empty label.
                if (AeStatusThisPeriod == 0M) return "None";
                else if (AeStatusThisPeriod == 1M) return "None";
                else if (AeStatusThisPeriod == 2M) return "Auto-Enrolled";
                else if (AeStatusThisPeriod == 3M) return "Postponed";
                else if (AeStatusThisPeriod == 4M) return "Opted-In";
                else if (AeStatusThisPeriod == 5M) return "Opted-Out";
                else if (AeStatusThisPeriod == 6M) return "Joined";
                else if (AeStatusThisPeriod == 7M) return "Ceased";
                else if (AeStatusThisPeriod == 8M) return "Already in QS";
                else if (AeStatusThisPeriod == 9M) return "DB/Hybrid";
                else if (AeStatusThisPeriod == 10M) return "Not Applicable";
                else if (AeStatusThisPeriod == 11M) return "Immed. Assess";
                else if (AeStatusThisPeriod == 12M) return "Cycl. Assess";
                else if (AeStatusThisPeriod == 13M) return "Re-Enrolled";
                else return "";
            }
        }

        [Computed]
        [NotMapped]
        [Display(Name = "AE Postpone. Type")]
        public PayrollHistoryAePostponeTypeEnums AePostponeTypeEnum
        {
            get
            {
                // Codes run from 1 to 4, with 1 meaning not applicable, which is the value
                // SetDefaultValues writes.
                if (AePostponeType == 1M) return PayrollHistoryAePostponeTypeEnums.NA;
                else if (AePostponeType == 2M) return PayrollHistoryAePostponeTypeEnums.Staging;
                else if (AePostponeType == 3M) return PayrollHistoryAePostponeTypeEnums.Starter;
                else if (AePostponeType == 4M) return PayrollHistoryAePostponeTypeEnums.EJ;
                else return PayrollHistoryAePostponeTypeEnums.Unknown;
            }
            set
            {
                // Assigning Unknown leaves AePostponeType unchanged.
                switch (value)
                {
                    case PayrollHistoryAePostponeTypeEnums.NA:
                        AePostponeType = 1M;
                        break;
                    case PayrollHistoryAePostponeTypeEnums.Staging:
                        AePostponeType = 2M;
                        break;
                    case PayrollHistoryAePostponeTypeEnums.Starter:
                        AePostponeType = 3M;
                        break;
                    case PayrollHistoryAePostponeTypeEnums.EJ:
                        // EJ here writes 4, but the category enum's EJ member writes 2. The same
                        // member name stands for different codes in the two columns.
                        AePostponeType = 4M;
                        break;
                }
            }
        }

        /// <summary>
        /// The labels mirror the member names of AePostponeTypeEnum except for code 1, whose member
        /// is NA and whose label is "Not Applicable".
        /// </summary>
        [Computed]
        [Display(Name = "AE Postpone. Type")]
        public virtual string AePostponeTypeDisplayText
        {
            get
            {
                // Any value outside 1 to 4 gives an empty label.
                if (AePostponeType == 1M) return "Not Applicable";
                else if (AePostponeType == 2M) return "Staging";
                else if (AePostponeType == 3M) return "Starter";
                else if (AePostponeType == 4M) return "EJ";
                else return "";
            }
        }
        
        /// <summary>
        /// Fluent builder that copies chosen fields from ParentEntity into another PayrollHistory.
        /// With no WithFields call, every field listed in Fields is copied except those excluded.
        /// </summary>
        public class PayrollHistoryCopyRecordRequest
        {
            /// <summary>
            /// This is the source record. The target is always the argument passed to Into.
            /// </summary>
            private PayrollHistory ParentEntity { get; set; }
            /// <summary>
            /// Nothing in this class reads or writes TemplateSalesAccount.
            /// </summary>
            private PayrollHistory TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty rather than null, so Into can call Count and Contains without
            /// a null check. Duplicates in either list do no harm, because Into tests only
            /// membership.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// A null entity is stored without a check. The failure comes later, as a
            /// NullReferenceException, when Into reads the first selected field or AsPayrollHistory
            /// reads ParentContext.
            /// </summary>
            public PayrollHistoryCopyRecordRequest(PayrollHistory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list and does not add to it. Calling WithFields(A)
            /// and then WithFields(B) copies only B. The first argument is required, so the list is
            /// never empty after this call.
            /// </summary>
            public PayrollHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Passing an explicit null as the params array makes fields null, and then ToList
                // throws ArgumentNullException. Calling WithFields(Fields.Tax) alone gives an
                // empty array and a list of one item.
                IncludedFields = fields.ToList();
                // The first argument is appended after the rest, so the list order differs from
                // the call order. That does not matter, because Into tests only membership.
                IncludedFields.Add(field);
                // Returning this lets calls chain, for example
                // CopyRecord().WithFields(Fields.Tax).Into(other).
                return this;
            }

            /// <summary>
            /// Each call replaces the exclude list and does not add to it. Calling ExceptFields(A)
            /// and then ExceptFields(B) excludes only B.
            /// </summary>
            public PayrollHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // The same params rule applies as in WithFields: an explicit null array makes
                // ToList throw ArgumentNullException.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                // ExceptFields and WithFields may be called in either order, because Into reads
                // both lists only when it runs.
                return this;
            } 

            /// <summary>
            /// A field is copied only if it is not excluded and either no include list was given or
            /// the list names it. Exclusion wins when a field is in both lists. For example,
            /// WithFields(Tax, NetPay).ExceptFields(Tax) copies only NetPay.
            /// </summary>
            public void Into(PayrollHistory template)
            {
                // With IncludedFields empty and ExcludedFields holding Tax, AccrHolPay is copied:
                // it is not excluded, and an empty include list admits every field. With
                // WithFields(Fields.Tax).ExceptFields(Fields.Tax), the include list is not empty,
                // yet each field is either excluded or not included, so nothing at all is copied.
                if (ExcludedFields.Contains(Fields.AccrHolPay) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccrHolPay) == true)) template.AccrHolPay = ParentEntity.AccrHolPay;
                // A null target throws NullReferenceException at the first field the lists allow.
                // A call that selects no field never touches template.
                if (ExcludedFields.Contains(Fields.ActualPayDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualPayDate) == true)) template.ActualPayDate = ParentEntity.ActualPayDate;
                if (ExcludedFields.Contains(Fields.AdjustmentForEesNiThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentForEesNiThisPeriod) == true)) template.AdjustmentForEesNiThisPeriod = ParentEntity.AdjustmentForEesNiThisPeriod;
                if (ExcludedFields.Contains(Fields.AdjustmentForErsNiThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdjustmentForErsNiThisPeriod) == true)) template.AdjustmentForErsNiThisPeriod = ParentEntity.AdjustmentForErsNiThisPeriod;
                // AE codes are copied as raw decimals, so a source code of 1.0 stays 1.0 in the
                // target and still reads as None.
                if (ExcludedFields.Contains(Fields.AeCategoryThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AeCategoryThisPeriod) == true)) template.AeCategoryThisPeriod = ParentEntity.AeCategoryThisPeriod;
                if (ExcludedFields.Contains(Fields.AeEarningsThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AeEarningsThisPeriod) == true)) template.AeEarningsThisPeriod = ParentEntity.AeEarningsThisPeriod;
                if (ExcludedFields.Contains(Fields.AePostponeType) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AePostponeType) == true)) template.AePostponeType = ParentEntity.AePostponeType;
                if (ExcludedFields.Contains(Fields.AeStatusThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AeStatusThisPeriod) == true)) template.AeStatusThisPeriod = ParentEntity.AeStatusThisPeriod;
                if (ExcludedFields.Contains(Fields.AsppShppAdoptThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AsppShppAdoptThisPeriod) == true)) template.AsppShppAdoptThisPeriod = ParentEntity.AsppShppAdoptThisPeriod;
                if (ExcludedFields.Contains(Fields.AsppShppBirthThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AsppShppBirthThisPeriod) == true)) template.AsppShppBirthThisPeriod = ParentEntity.AsppShppBirthThisPeriod;
                if (ExcludedFields.Contains(Fields.BenfTaxed) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BenfTaxed) == true)) template.BenfTaxed = ParentEntity.BenfTaxed;
                if (ExcludedFields.Contains(Fields.BenfTaxedToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BenfTaxedToDateThisPeriod) == true)) template.BenfTaxedToDateThisPeriod = ParentEntity.BenfTaxedToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.BinaryReportFlag) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinaryReportFlag) == true)) template.BinaryReportFlag = ParentEntity.BinaryReportFlag;
                if (ExcludedFields.Contains(Fields.CharityPaidToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CharityPaidToDateThisPeriod) == true)) template.CharityPaidToDateThisPeriod = ParentEntity.CharityPaidToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.Class1aNicThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aNicThisPeriod) == true)) template.Class1aNicThisPeriod = ParentEntity.Class1aNicThisPeriod;
                if (ExcludedFields.Contains(Fields.Class1aToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aToDateThisPeriod) == true)) template.Class1aToDateThisPeriod = ParentEntity.Class1aToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.ContractedOutNi) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractedOutNi) == true)) template.ContractedOutNi = ParentEntity.ContractedOutNi;
                if (ExcludedFields.Contains(Fields.DirectorFlag) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectorFlag) == true)) template.DirectorFlag = ParentEntity.DirectorFlag;
                if (ExcludedFields.Contains(Fields.EarningsContractedOutNi) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsContractedOutNi) == true)) template.EarningsContractedOutNi = ParentEntity.EarningsContractedOutNi;
                if (ExcludedFields.Contains(Fields.EarningsNi) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsNi) == true)) template.EarningsNi = ParentEntity.EarningsNi;
                if (ExcludedFields.Contains(Fields.EarningsThisPeriodToLel) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsThisPeriodToLel) == true)) template.EarningsThisPeriodToLel = ParentEntity.EarningsThisPeriodToLel;
                if (ExcludedFields.Contains(Fields.EarningsThisPeriodToThr) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsThisPeriodToThr) == true)) template.EarningsThisPeriodToThr = ParentEntity.EarningsThisPeriodToThr;
                if (ExcludedFields.Contains(Fields.EarningsThisPeriodToUap) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsThisPeriodToUap) == true)) template.EarningsThisPeriodToUap = ParentEntity.EarningsThisPeriodToUap;
                if (ExcludedFields.Contains(Fields.EarningsThisPeriodToUel) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsThisPeriodToUel) == true)) template.EarningsThisPeriodToUel = ParentEntity.EarningsThisPeriodToUel;
                if (ExcludedFields.Contains(Fields.EarningsUpToLelToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToLelToDateThisPeriod) == true)) template.EarningsUpToLelToDateThisPeriod = ParentEntity.EarningsUpToLelToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.EarningsUpToThrToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToThrToDateThisPeriod) == true)) template.EarningsUpToThrToDateThisPeriod = ParentEntity.EarningsUpToThrToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.EarningsUpToUelToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToUelToDateThisPeriod) == true)) template.EarningsUpToUelToDateThisPeriod = ParentEntity.EarningsUpToUelToDateThisPeriod;
                // A null source date is copied as well, which clears any date the target had,
                // unless the field is excluded.
                if (ExcludedFields.Contains(Fields.EmailPayslipDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailPayslipDate) == true)) template.EmailPayslipDate = ParentEntity.EmailPayslipDate;
                // EmployeeReference, TaxYear and Period are copied like any other field, so an
                // unfiltered copy carries the same three values as the source.
                if (ExcludedFields.Contains(Fields.EmployeeReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference) == true)) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (ExcludedFields.Contains(Fields.EmployeesComp) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesComp) == true)) template.EmployeesComp = ParentEntity.EmployeesComp;
                if (ExcludedFields.Contains(Fields.EmployeesContractedOutNiToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesContractedOutNiToDate) == true)) template.EmployeesContractedOutNiToDate = ParentEntity.EmployeesContractedOutNiToDate;
                if (ExcludedFields.Contains(Fields.EmployeesNi) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesNi) == true)) template.EmployeesNi = ParentEntity.EmployeesNi;
                if (ExcludedFields.Contains(Fields.EmployeesNiRebate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesNiRebate) == true)) template.EmployeesNiRebate = ParentEntity.EmployeesNiRebate;
                if (ExcludedFields.Contains(Fields.EmployeesNiRefund) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesNiRefund) == true)) template.EmployeesNiRefund = ParentEntity.EmployeesNiRefund;
                if (ExcludedFields.Contains(Fields.EmployeesNiToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesNiToDate) == true)) template.EmployeesNiToDate = ParentEntity.EmployeesNiToDate;
                if (ExcludedFields.Contains(Fields.EmployersComp) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersComp) == true)) template.EmployersComp = ParentEntity.EmployersComp;
                if (ExcludedFields.Contains(Fields.EmployersNi) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersNi) == true)) template.EmployersNi = ParentEntity.EmployersNi;
                if (ExcludedFields.Contains(Fields.EmployersNiRebate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersNiRebate) == true)) template.EmployersNiRebate = ParentEntity.EmployersNiRebate;
                if (ExcludedFields.Contains(Fields.EmployersNiToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersNiToDate) == true)) template.EmployersNiToDate = ParentEntity.EmployersNiToDate;
                if (ExcludedFields.Contains(Fields.GrossPayToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GrossPayToDateThisPeriod) == true)) template.GrossPayToDateThisPeriod = ParentEntity.GrossPayToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.HrsForHolPayAv) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HrsForHolPayAv) == true)) template.HrsForHolPayAv = ParentEntity.HrsForHolPayAv;
                // Only the link column is copied, not the cached SalesCorrespHistory object. On
                // the target, a later lazy read looks up the related record by this copied value,
                // as long as the target has a context and has not fetched it yet.
                if (ExcludedFields.Contains(Fields.LinkToSalesCorrespHistory) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LinkToSalesCorrespHistory) == true)) template.LinkToSalesCorrespHistory = ParentEntity.LinkToSalesCorrespHistory;
                // Strings are copied by reference. Because .NET strings are immutable, a later
                // change to the source's Memo replaces the source's reference and does not affect
                // the target.
                if (ExcludedFields.Contains(Fields.Memo) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo) == true)) template.Memo = ParentEntity.Memo;
                if (ExcludedFields.Contains(Fields.NetPay) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetPay) == true)) template.NetPay = ParentEntity.NetPay;
                if (ExcludedFields.Contains(Fields.NetPayPenToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NetPayPenToDateThisPeriod) == true)) template.NetPayPenToDateThisPeriod = ParentEntity.NetPayPenToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.NiableContractedOutEarningsToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiableContractedOutEarningsToDate) == true)) template.NiableContractedOutEarningsToDate = ParentEntity.NiableContractedOutEarningsToDate;
                if (ExcludedFields.Contains(Fields.NiableEarningsToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiableEarningsToDate) == true)) template.NiableEarningsToDate = ParentEntity.NiableEarningsToDate;
                if (ExcludedFields.Contains(Fields.NiAdjEarnsToLelThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjEarnsToLelThisPeriod) == true)) template.NiAdjEarnsToLelThisPeriod = ParentEntity.NiAdjEarnsToLelThisPeriod;
                if (ExcludedFields.Contains(Fields.NiAdjEarnsToThrThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjEarnsToThrThisPeriod) == true)) template.NiAdjEarnsToThrThisPeriod = ParentEntity.NiAdjEarnsToThrThisPeriod;
                if (ExcludedFields.Contains(Fields.NiAdjEarnsToUapThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjEarnsToUapThisPeriod) == true)) template.NiAdjEarnsToUapThisPeriod = ParentEntity.NiAdjEarnsToUapThisPeriod;
                if (ExcludedFields.Contains(Fields.NiAdjEarnsToUelThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjEarnsToUelThisPeriod) == true)) template.NiAdjEarnsToUelThisPeriod = ParentEntity.NiAdjEarnsToUelThisPeriod;
                if (ExcludedFields.Contains(Fields.NiAdjEesContractedOutNiThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjEesContractedOutNiThisPeriod) == true)) template.NiAdjEesContractedOutNiThisPeriod = ParentEntity.NiAdjEesContractedOutNiThisPeriod;
                if (ExcludedFields.Contains(Fields.NiAdjEesNiThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjEesNiThisPeriod) == true)) template.NiAdjEesNiThisPeriod = ParentEntity.NiAdjEesNiThisPeriod;
                if (ExcludedFields.Contains(Fields.NiAdjErsNiThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjErsNiThisPeriod) == true)) template.NiAdjErsNiThisPeriod = ParentEntity.NiAdjErsNiThisPeriod;
                if (ExcludedFields.Contains(Fields.NiAdjNiCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjNiCode) == true)) template.NiAdjNiCode = ParentEntity.NiAdjNiCode;
                if (ExcludedFields.Contains(Fields.NiAdjScon) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjScon) == true)) template.NiAdjScon = ParentEntity.NiAdjScon;
                if (ExcludedFields.Contains(Fields.NiAdjustedThisPayPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjustedThisPayPeriod) == true)) template.NiAdjustedThisPayPeriod = ParentEntity.NiAdjustedThisPayPeriod;
                if (ExcludedFields.Contains(Fields.NiCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiCode) == true)) template.NiCode = ParentEntity.NiCode;
                if (ExcludedFields.Contains(Fields.NiOnlyItems) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiOnlyItems) == true)) template.NiOnlyItems = ParentEntity.NiOnlyItems;
                if (ExcludedFields.Contains(Fields.NonStatDed) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NonStatDed) == true)) template.NonStatDed = ParentEntity.NonStatDed;
                if (ExcludedFields.Contains(Fields.NotNetPayPen) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotNetPayPen) == true)) template.NotNetPayPen = ParentEntity.NotNetPayPen;
                if (ExcludedFields.Contains(Fields.NotNetPayPenToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotNetPayPenToDateThisPeriod) == true)) template.NotNetPayPenToDateThisPeriod = ParentEntity.NotNetPayPenToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.NumberPeriodsPaidFor) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberPeriodsPaidFor) == true)) template.NumberPeriodsPaidFor = ParentEntity.NumberPeriodsPaidFor;
                if (ExcludedFields.Contains(Fields.P32Week) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P32Week) == true)) template.P32Week = ParentEntity.P32Week;
                if (ExcludedFields.Contains(Fields.PayAfterLeave) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayAfterLeave) == true)) template.PayAfterLeave = ParentEntity.PayAfterLeave;
                if (ExcludedFields.Contains(Fields.PayAfterStatDed) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayAfterStatDed) == true)) template.PayAfterStatDed = ParentEntity.PayAfterStatDed;
                if (ExcludedFields.Contains(Fields.PayDateForPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayDateForPeriod) == true)) template.PayDateForPeriod = ParentEntity.PayDateForPeriod;
                if (ExcludedFields.Contains(Fields.PayForHolPayAv) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayForHolPayAv) == true)) template.PayForHolPayAv = ParentEntity.PayForHolPayAv;
                // The raw code is copied as stored, padding included, so a source holding "M "
                // gives a target holding "M ". A round trip through PayFrequencyEnum would write
                // "M" instead.
                if (ExcludedFields.Contains(Fields.PayFrequency) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayFrequency) == true)) template.PayFrequency = ParentEntity.PayFrequency;
                if (ExcludedFields.Contains(Fields.PayNoTaxOrNi) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayNoTaxOrNi) == true)) template.PayNoTaxOrNi = ParentEntity.PayNoTaxOrNi;
                if (ExcludedFields.Contains(Fields.PayrollGroupCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode) == true)) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (ExcludedFields.Contains(Fields.Pension) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Pension) == true)) template.Pension = ParentEntity.Pension;
                if (ExcludedFields.Contains(Fields.Pensionable) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Pensionable) == true)) template.Pensionable = ParentEntity.Pensionable;
                if (ExcludedFields.Contains(Fields.PensionablePayToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionablePayToDateThisPeriod) == true)) template.PensionablePayToDateThisPeriod = ParentEntity.PensionablePayToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.Period) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period) == true)) template.Period = ParentEntity.Period;
                if (ExcludedFields.Contains(Fields.PostGradLoan) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostGradLoan) == true)) template.PostGradLoan = ParentEntity.PostGradLoan;
                if (ExcludedFields.Contains(Fields.PostgradLoanToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostgradLoanToDateThisPeriod) == true)) template.PostgradLoanToDateThisPeriod = ParentEntity.PostgradLoanToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.PrevGroupIndicator) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrevGroupIndicator) == true)) template.PrevGroupIndicator = ParentEntity.PrevGroupIndicator;
                if (ExcludedFields.Contains(Fields.PssImageDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssImageDate) == true)) template.PssImageDate = ParentEntity.PssImageDate;
                if (ExcludedFields.Contains(Fields.PssImageTime) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssImageTime) == true)) template.PssImageTime = ParentEntity.PssImageTime;
                if (ExcludedFields.Contains(Fields.PssPayslipImageFileName) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssPayslipImageFileName) == true)) template.PssPayslipImageFileName = ParentEntity.PssPayslipImageFileName;
                if (ExcludedFields.Contains(Fields.PwxUniqueId) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId) == true)) template.PwxUniqueId = ParentEntity.PwxUniqueId;
                // Copying RecordStatus means a copy of a deleted source (2) also reads as Deleted,
                // unless RecordStatus is excluded.
                if (ExcludedFields.Contains(Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus) == true)) template.RecordStatus = ParentEntity.RecordStatus;
                if (ExcludedFields.Contains(Fields.SalSacOther) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalSacOther) == true)) template.SalSacOther = ParentEntity.SalSacOther;
                if (ExcludedFields.Contains(Fields.SalSacPension) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalSacPension) == true)) template.SalSacPension = ParentEntity.SalSacPension;
                if (ExcludedFields.Contains(Fields.SapThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SapThisPeriod) == true)) template.SapThisPeriod = ParentEntity.SapThisPeriod;
                if (ExcludedFields.Contains(Fields.SapToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SapToDateThisPeriod) == true)) template.SapToDateThisPeriod = ParentEntity.SapToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.SconApplicableForPayPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SconApplicableForPayPeriod) == true)) template.SconApplicableForPayPeriod = ParentEntity.SconApplicableForPayPeriod;
                if (ExcludedFields.Contains(Fields.ShppAdoptToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppAdoptToDateThisPeriod) == true)) template.ShppAdoptToDateThisPeriod = ParentEntity.ShppAdoptToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.ShppBirthToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppBirthToDateThisPeriod) == true)) template.ShppBirthToDateThisPeriod = ParentEntity.ShppBirthToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.Smp) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Smp) == true)) template.Smp = ParentEntity.Smp;
                if (ExcludedFields.Contains(Fields.SmpableEarnings) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpableEarnings) == true)) template.SmpableEarnings = ParentEntity.SmpableEarnings;
                if (ExcludedFields.Contains(Fields.SmpToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmpToDateThisPeriod) == true)) template.SmpToDateThisPeriod = ParentEntity.SmpToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.SncpThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SncpThisPeriod) == true)) template.SncpThisPeriod = ParentEntity.SncpThisPeriod;
                if (ExcludedFields.Contains(Fields.SncpToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SncpToDateThisPeriod) == true)) template.SncpToDateThisPeriod = ParentEntity.SncpToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.SpbpNiPd) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpNiPd) == true)) template.SpbpNiPd = ParentEntity.SpbpNiPd;
                if (ExcludedFields.Contains(Fields.SpbpNiToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpNiToDateThisPeriod) == true)) template.SpbpNiToDateThisPeriod = ParentEntity.SpbpNiToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.SpbpThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpThisPeriod) == true)) template.SpbpThisPeriod = ParentEntity.SpbpThisPeriod;
                if (ExcludedFields.Contains(Fields.SpbpToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpToDateThisPeriod) == true)) template.SpbpToDateThisPeriod = ParentEntity.SpbpToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.SppAdoptionThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppAdoptionThisPeriod) == true)) template.SppAdoptionThisPeriod = ParentEntity.SppAdoptionThisPeriod;
                if (ExcludedFields.Contains(Fields.SppAdoptToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppAdoptToDateThisPeriod) == true)) template.SppAdoptToDateThisPeriod = ParentEntity.SppAdoptToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.SppBirthThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppBirthThisPeriod) == true)) template.SppBirthThisPeriod = ParentEntity.SppBirthThisPeriod;
                if (ExcludedFields.Contains(Fields.SppBirthToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppBirthToDateThisPeriod) == true)) template.SppBirthToDateThisPeriod = ParentEntity.SppBirthToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.Ssp) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp) == true)) template.Ssp = ParentEntity.Ssp;
                if (ExcludedFields.Contains(Fields.SspableEarnings) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspableEarnings) == true)) template.SspableEarnings = ParentEntity.SspableEarnings;
                if (ExcludedFields.Contains(Fields.SspToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspToDateThisPeriod) == true)) template.SspToDateThisPeriod = ParentEntity.SspToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.StudentLoan) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoan) == true)) template.StudentLoan = ParentEntity.StudentLoan;
                if (ExcludedFields.Contains(Fields.StudentLoanToDateThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanToDateThisPeriod) == true)) template.StudentLoanToDateThisPeriod = ParentEntity.StudentLoanToDateThisPeriod;
                if (ExcludedFields.Contains(Fields.Tax) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Tax) == true)) template.Tax = ParentEntity.Tax;
                if (ExcludedFields.Contains(Fields.TaxablePay) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxablePay) == true)) template.TaxablePay = ParentEntity.TaxablePay;
                if (ExcludedFields.Contains(Fields.TaxCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCode) == true)) template.TaxCode = ParentEntity.TaxCode;
                if (ExcludedFields.Contains(Fields.TaxCodeChangedThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCodeChangedThisPeriod) == true)) template.TaxCodeChangedThisPeriod = ParentEntity.TaxCodeChangedThisPeriod;
                if (ExcludedFields.Contains(Fields.TaxCredit) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCredit) == true)) template.TaxCredit = ParentEntity.TaxCredit;
                if (ExcludedFields.Contains(Fields.TaxDueThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxDueThisPeriod) == true)) template.TaxDueThisPeriod = ParentEntity.TaxDueThisPeriod;
                if (ExcludedFields.Contains(Fields.TaxNotDeducted) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxNotDeducted) == true)) template.TaxNotDeducted = ParentEntity.TaxNotDeducted;
                if (ExcludedFields.Contains(Fields.TaxRegulatoryLimitThisPeriod) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxRegulatoryLimitThisPeriod) == true)) template.TaxRegulatoryLimitThisPeriod = ParentEntity.TaxRegulatoryLimitThisPeriod;
                if (ExcludedFields.Contains(Fields.TaxYear) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxYear) == true)) template.TaxYear = ParentEntity.TaxYear;
                if (ExcludedFields.Contains(Fields.TextMemo) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TextMemo) == true)) template.TextMemo = ParentEntity.TextMemo;
                if (ExcludedFields.Contains(Fields.TotalAdditionalPayToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalAdditionalPayToDate) == true)) template.TotalAdditionalPayToDate = ParentEntity.TotalAdditionalPayToDate;
                if (ExcludedFields.Contains(Fields.TotalFreePayToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalFreePayToDate) == true)) template.TotalFreePayToDate = ParentEntity.TotalFreePayToDate;
                if (ExcludedFields.Contains(Fields.TotalPay) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalPay) == true)) template.TotalPay = ParentEntity.TotalPay;
                if (ExcludedFields.Contains(Fields.TotalPayToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalPayToDate) == true)) template.TotalPayToDate = ParentEntity.TotalPayToDate;
                if (ExcludedFields.Contains(Fields.TotalTaxDueToDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalTaxDueToDate) == true)) template.TotalTaxDueToDate = ParentEntity.TotalTaxDueToDate;
                // This is the last copy line. No line exists for RecordId, the two record dates or
                // the navigation properties, so those keep the target's own values.
                if (ExcludedFields.Contains(Fields.WeekMonth1Flag) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeekMonth1Flag) == true)) template.WeekMonth1Flag = ParentEntity.WeekMonth1Flag;
            }

            /// <summary>
            /// With a parent context, the target comes from GetNewPayrollHistory(false, true) on
            /// that context. Without one, the parameterless constructor is used, which sets no
            /// defaults and no RecordId. Either way, fields left out by WithFields or ExceptFields
            /// keep whatever value that creation gave them.
            /// </summary>
            public PayrollHistory AsPayrollHistory()
            {
                // The test is on the source's ParentContext, so the new record comes from the same
                // context as the source. The cast throws InvalidCastException if that context is
                // not a CompanyDatabase.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollHistory(false, true) : new PayrollHistory();
                // Into runs after creation, so the copied values overwrite whatever the creation
                // step set. For example, WithFields(Fields.Tax).AsPayrollHistory() on a source
                // with no context gives a record whose Tax matches the source but whose
                // PayFrequency is null, so reading PayFrequencyEnum on it throws
                // NullReferenceException.
                Into(template);
                // This method does not save the record; it only sets values in memory.
                return template;
            }
        }
        
        /// <summary>
        /// The names must match the properties that Into copies one by one. A new member here does
        /// nothing unless a matching line is added to Into, and the reverse is also true.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members take implicit values starting at 0 for AccrHolPay and ending at 123 for
            /// WeekMonth1Flag, 124 in all, matching the 124 copy lines in Into. Into refers to
            /// members by name, so its behaviour does not depend on these numbers.
            /// </summary>
            AccrHolPay, 
            ActualPayDate, 
            AdjustmentForEesNiThisPeriod, 
            AdjustmentForErsNiThisPeriod, 
            AeCategoryThisPeriod, 
            AeEarningsThisPeriod, 
            AePostponeType, 
            AeStatusThisPeriod, 
            AsppShppAdoptThisPeriod, 
            AsppShppBirthThisPeriod, 
            BenfTaxed, 
            BenfTaxedToDateThisPeriod, 
            BinaryReportFlag, 
            CharityPaidToDateThisPeriod, 
            Class1aNicThisPeriod, 
            Class1aToDateThisPeriod, 
            ContractedOutNi, 
            DirectorFlag, 
            EarningsContractedOutNi, 
            EarningsNi, 
            EarningsThisPeriodToLel, 
            EarningsThisPeriodToThr, 
            EarningsThisPeriodToUap, 
            EarningsThisPeriodToUel, 
            EarningsUpToLelToDateThisPeriod, 
            EarningsUpToThrToDateThisPeriod, 
            EarningsUpToUelToDateThisPeriod, 
            EmailPayslipDate, 
            EmployeeReference, 
            EmployeesComp, 
            EmployeesContractedOutNiToDate, 
            EmployeesNi, 
            EmployeesNiRebate, 
            EmployeesNiRefund, 
            EmployeesNiToDate, 
            EmployersComp, 
            EmployersNi, 
            EmployersNiRebate, 
            EmployersNiToDate, 
            GrossPayToDateThisPeriod, 
            HrsForHolPayAv, 
            /// <summary>
            /// Selecting LinkToSalesCorrespHistory copies only the link value. There is no member
            /// for SalesCorrespHistory itself or for the virtual foreign key.
            /// </summary>
            LinkToSalesCorrespHistory, 
            Memo, 
            NetPay, 
            NetPayPenToDateThisPeriod, 
            NiableContractedOutEarningsToDate, 
            NiableEarningsToDate, 
            NiAdjEarnsToLelThisPeriod, 
            NiAdjEarnsToThrThisPeriod, 
            NiAdjEarnsToUapThisPeriod, 
            NiAdjEarnsToUelThisPeriod, 
            NiAdjEesContractedOutNiThisPeriod, 
            NiAdjEesNiThisPeriod, 
            NiAdjErsNiThisPeriod, 
            NiAdjNiCode, 
            NiAdjScon, 
            NiAdjustedThisPayPeriod, 
            NiCode, 
            NiOnlyItems, 
            NonStatDed, 
            NotNetPayPen, 
            NotNetPayPenToDateThisPeriod, 
            NumberPeriodsPaidFor, 
            P32Week, 
            PayAfterLeave, 
            PayAfterStatDed, 
            PayDateForPeriod, 
            PayForHolPayAv, 
            PayFrequency, 
            PayNoTaxOrNi, 
            PayrollGroupCode, 
            Pension, 
            Pensionable, 
            PensionablePayToDateThisPeriod, 
            Period, 
            PostGradLoan, 
            PostgradLoanToDateThisPeriod, 
            PrevGroupIndicator, 
            PssImageDate, 
            PssImageTime, 
            PssPayslipImageFileName, 
            /// <summary>
            /// An empty include list copies PwxUniqueId like any other member, and
            /// ExceptFields(Fields.PwxUniqueId) keeps the target's own id.
            /// </summary>
            PwxUniqueId, 
            RecordStatus, 
            SalSacOther, 
            SalSacPension, 
            SapThisPeriod, 
            SapToDateThisPeriod, 
            SconApplicableForPayPeriod, 
            ShppAdoptToDateThisPeriod, 
            ShppBirthToDateThisPeriod, 
            Smp, 
            SmpableEarnings, 
            SmpToDateThisPeriod, 
            SncpThisPeriod, 
            SncpToDateThisPeriod, 
            SpbpNiPd, 
            SpbpNiToDateThisPeriod, 
            SpbpThisPeriod, 
            SpbpToDateThisPeriod, 
            SppAdoptionThisPeriod, 
            SppAdoptToDateThisPeriod, 
            SppBirthThisPeriod, 
            SppBirthToDateThisPeriod, 
            Ssp, 
            SspableEarnings, 
            SspToDateThisPeriod, 
            StudentLoan, 
            StudentLoanToDateThisPeriod, 
            Tax, 
            TaxablePay, 
            TaxCode, 
            TaxCodeChangedThisPeriod, 
            TaxCredit, 
            TaxDueThisPeriod, 
            TaxNotDeducted, 
            TaxRegulatoryLimitThisPeriod, 
            TaxYear, 
            TextMemo, 
            TotalAdditionalPayToDate, 
            TotalFreePayToDate, 
            TotalPay, 
            TotalPayToDate, 
            TotalTaxDueToDate, 
            /// <summary>
            /// C# allows the trailing comma after the last member, so a new member can be appended
            /// without editing this line.
            /// </summary>
            WeekMonth1Flag, 
        }
    }
}
