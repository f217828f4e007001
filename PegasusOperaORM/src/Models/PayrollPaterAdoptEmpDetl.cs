/*
 * Maps one row of the wespp table to an Entity Framework entity. Each mapped property is bound to
 * a column, and its Range or required attribute is checked only when DataAnnotations validation
 * runs. Entity Framework builds records with the parameterless constructor, while callers use the
 * three-argument one, which attaches the context, fills defaults and assigns an id.
 * RecordStatusType reads and writes the short state column as an enum. CopyRecord returns a
 * builder that holds the source by reference; WithFields and ExceptFields set its filters, and
 * Into or AsPayrollPaterAdoptEmpDetl then copies the chosen values onto a target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using DelegateDecompiler;


using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Core;

using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    // Primary Opera 3 db table: wespp
    [Table("wespp")]
    public class PayrollPaterAdoptEmpDetl : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// The table name is repeated here, in GetDatabaseTableName and in the Table attribute. All
        /// three must stay the same.
        /// </summary>
        public override string GetTableName()
        {
            // The literal is returned as it stands rather than read from the Table attribute, so
            // changing the attribute alone does not change what this method gives back. Because
            // this overrides the base member, code that holds the record only as a CoreModelClass
            // still gets this table's name.
            return "wespp";
        }

        /// <summary>
        /// Static form of GetTableName, for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static members cannot be overridden. A call made through a base-class reference
            // therefore never reaches this method, and code that has an instance gets the table
            // name through GetTableName instead.
            return "wespp";
        }

        /// <summary>
        /// Used by Entity Framework when it materialises rows and by stand-alone copies. It leaves
        /// every property at the type's default, with null strings and DateTime.MinValue dates.
        /// </summary>
        public PayrollPaterAdoptEmpDetl() {}

        /// <summary>
        /// The order matters. ParentContext is set first so that the default and id steps can rely
        /// on it. Defaults are applied before the id is assigned.
        /// </summary>
        public PayrollPaterAdoptEmpDetl(
          CompanyDatabase parentContext, bool setDefaultValues,
          bool setRecordNewId)
        {
            // parentContext may be null. The record then counts as stand-alone, and a later
            // AsPayrollPaterAdoptEmpDetl call on it takes the parameterless-constructor branch
            // instead of the context's creation method.
            this.ParentContext = parentContext;
            // With setDefaultValues false, every string column stays null, both required dates
            // stay at DateTime.MinValue and RecordStatus stays at 0. RecordStatusType reads 0 as
            // UnknownType rather than Active.
            if (setDefaultValues) this.SetDefaultValues();
            // The two flags are independent, so a caller can assign an id without defaults or
            // defaults without an id. With setRecordNewId false, RecordId keeps the value the base
            // type starts it with.
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Gives the text columns "" instead of null, stamps both datecreated and datemodified with
        /// Now(), and marks the record active (state 1). These are the three required date and
        /// status columns plus the text fields. Numeric, boolean and nullable date fields keep the
        /// type's defaults: 0, false and null. RecordCreationDate and RecordLastModifiedDate are
        /// filled from two separate Now() calls, so the two values can differ slightly.
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns are blanked one at a time. A text property added to the class but not
            // listed here will start as null on new records, while every listed one starts as "".
            this.EmployeeReference = "";
            this.PayrollGroupCode = "";
            this.SpecialCircumstancesComment = "";
            this.Memo = "";
            // The creation time text is blanked even though RecordCreationDate is stamped below. A
            // new record therefore has a creation date in datecreated but an empty creation time
            // until something else fills it.
            this.RecordCreationTime = "";
            // Both user-id columns start empty. Nothing in this method records which user created
            // or amended the row.
            this.CreationUserId = "";
            this.RecordAmendmentTime = "";
            this.AmendmentUserId = "";
            // The three partner columns are blanked like the other text fields, so a new record
            // carries empty partner names and an empty NINO instead of nulls.
            this.PartnersForenameShpp = "";
            this.PartnersSurnameShpp = "";
            this.PartnersNinoShpp = "";
            // datecreated and datemodified are non-nullable and marked OperaRequired, so they are
            // filled here. CreationDate (sq_crdate) is a different, nullable column and is left
            // null.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the value that RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing RecordId. Calling this on a record that is already stored gives it
        /// a new identity.
        /// </summary>
        public void SetNewRecordId()
        {
            // Only the three-argument constructor calls this on its own, and only when its
            // setRecordNewId flag is true. Records built by the parameterless constructor, or
            // filled from the database, keep whatever RecordId they already hold.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy request with this record as the source. Nothing is copied until Into or
        /// AsPayrollPaterAdoptEmpDetl is called.
        /// </summary>
        public PayrollPaterAdoptEmpDetlCopyRecordRequest CopyRecord()
        {
            // Each call builds an independent request with its own empty include and exclude
            // lists. Filters set on one request never affect another request taken from the same
            // record.
            return new PayrollPaterAdoptEmpDetlCopyRecordRequest(this);
        }

        /// <summary>
        /// Required. An empty or missing employee reference fails OperaRequired validation, and
        /// SetDefaultValues sets it to "", so a new record must have it assigned before it is
        /// saved.
        /// </summary>
        [Column("wpp_ref")]
        [Display(Name = "Employee Ref.")]
        [OperaRequired(ErrorMessage = "Employee Ref. must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        virtual public string EmployeeReference { get; set; }

        /// <summary>
        /// Each column also has a legacy name kept as an unmapped property. Entity Framework
        /// ignores it, and the Obsolete error flag turns any use of it into a compile error, so
        /// callers are sent to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        virtual public string _wpp_ref { get; set; }

        /// <summary>
        /// No required attribute is declared, so an empty group code passes validation.
        /// SetDefaultValues gives it "" and the copy request copies it unless it is excluded.
        /// </summary>
        [Column("wpp_group")]
        [Display(Name = "Group Code")]
        virtual public string PayrollGroupCode { get; set; }

        /// <summary>
        /// Like every legacy alias, this auto-property has its own backing field and never mirrors
        /// PayrollGroupCode. Reflection over all public properties still finds it, holding only its
        /// default value.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        virtual public string _wpp_group { get; set; }

        /// <summary>
        /// Nullable date columns like this one start as null on a new record because
        /// SetDefaultValues leaves them alone. When copied, a null here overwrites a target's real
        /// date just as a real date would.
        /// </summary>
        [Column("wpp_ewcdt")]
        [Display(Name = "EWC/Match-Date")]
        virtual public DateTime? EwcMatchDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EwcMatchDate' instead.", true)]
        virtual public DateTime? _wpp_ewcdt { get; set; }

        /// <summary>
        /// No rule here ties this date to DobActPlaceDate or EwcMatchDate. Each nullable date is
        /// validated, stored and copied on its own, so any order between them is left to the
        /// caller.
        /// </summary>
        [Column("wpp_bduedt")]
        [Display(Name = "Due/Exp.-Place. Date")]
        virtual public DateTime? DueExpPlaceDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DueExpPlaceDate' instead.", true)]
        virtual public DateTime? _wpp_bduedt { get; set; }

        [Column("wpp_babydt")]
        [Display(Name = "DOB/Act.-Place. Date")]
        virtual public DateTime? DobActPlaceDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DobActPlaceDate' instead.", true)]
        virtual public DateTime? _wpp_babydt { get; set; }

        /// <summary>
        /// Although the name speaks of a week, the column is a nullable DateTime. It holds one date
        /// value, not a count of weeks.
        /// </summary>
        [Column("wpp_qwdt")]
        [Display(Name = "Qual./Match. Week")]
        virtual public DateTime? QualMatchWeek { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QualMatchWeek' instead.", true)]
        virtual public DateTime? _wpp_qwdt { get; set; }

        /// <summary>
        /// IntendedLeaveDate and ActualLeaveDate are separate columns. Filling ActualLeaveDate
        /// neither clears nor replaces the intended date.
        /// </summary>
        [Column("wpp_intldt")]
        [Display(Name = "Intended Leave Date")]
        virtual public DateTime? IntendedLeaveDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'IntendedLeaveDate' instead.", true)]
        virtual public DateTime? _wpp_intldt { get; set; }

        /// <summary>
        /// Boolean columns start false on every new record because SetDefaultValues leaves them
        /// alone. A false value therefore may mean only that nothing was set yet.
        /// </summary>
        [Column("wpp_eelvr")]
        [Display(Name = "Started Leave Flag")]
        virtual public bool StartedLeaveFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StartedLeaveFlag' instead.", true)]
        virtual public bool _wpp_eelvr { get; set; }

        [Column("wpp_actldt")]
        [Display(Name = "Actual Leave Date")]
        virtual public DateTime? ActualLeaveDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ActualLeaveDate' instead.", true)]
        virtual public DateTime? _wpp_actldt { get; set; }

        /// <summary>
        /// The week 1 pay-period start and end pair with SppWk2PpStart and SppWk2PpEnd further
        /// down. The class does not check that any end date falls after its start.
        /// </summary>
        [Column("wpp_ppstdt")]
        [Display(Name = "SPP Wk1 PP Start")]
        virtual public DateTime? SppWk1PpStart { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppWk1PpStart' instead.", true)]
        virtual public DateTime? _wpp_ppstdt { get; set; }

        [Column("wpp_ppendt")]
        [Display(Name = "SPP Wk1 PP End")]
        virtual public DateTime? SppWk1PpEnd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppWk1PpEnd' instead.", true)]
        virtual public DateTime? _wpp_ppendt { get; set; }

        [Column("wpp_pprtdt")]
        [Display(Name = "Return to Work Date after leav")]
        virtual public DateTime? ReturnToWorkDateAfterLeav { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReturnToWorkDateAfterLeav' instead.", true)]
        virtual public DateTime? _wpp_pprtdt { get; set; }

        [Column("wpp_declr")]
        [Display(Name = "Declaration Received Flag")]
        virtual public bool DeclarationReceivedFlag { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DeclarationReceivedFlag' instead.", true)]
        virtual public bool _wpp_declr { get; set; }

        /// <summary>
        /// Range limits are checked only when DataAnnotations validation runs, not on assignment.
        /// The bounds are inclusive, so -9 and 99 pass while 100 and -10 fail.
        /// </summary>
        [Column("wpp_trdwks")]
        [Display(Name = "No. of Weeks in Trade Dispute")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NumberOfWeeksInTradeDispute { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfWeeksInTradeDispute' instead.", true)]
        virtual public decimal _wpp_trdwks { get; set; }

        /// <summary>
        /// Range checks only compare the value against the bounds, so fractions pass. For example,
        /// 12.5 is accepted here because it lies between -9 and 99, even though the field counts
        /// weeks.
        /// </summary>
        [Column("wpp_wrkwks")]
        [Display(Name = "No. of Wks Worked during leave")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NumberOfWeeksWorkedDuringLeave { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfWeeksWorkedDuringLeave' instead.", true)]
        virtual public decimal _wpp_wrkwks { get; set; }

        /// <summary>
        /// Inclusive bounds of -999999999999 to 9999999999999. The top limit has one more digit
        /// than the bottom, so 9999999999999 passes while -1000000000000 fails.
        /// </summary>
        [Column("wpp_cavern")]
        [Display(Name = "Calc. Average Weekly Earnings")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal CalcAverageWeeklyEarnings { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CalcAverageWeeklyEarnings' instead.", true)]
        virtual public decimal _wpp_cavern { get; set; }

        /// <summary>
        /// Validated on its own, apart from CalcAverageWeeklyEarnings. Nothing in this class
        /// chooses between the calculated and the overridden figure, or copies one into the other.
        /// </summary>
        [Column("wpp_oavern")]
        [Display(Name = "Overridden  Avge. Weekly Earn.")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal OverriddenAvgeWeeklyEarnings { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OverriddenAvgeWeeklyEarnings' instead.", true)]
        virtual public decimal _wpp_oavern { get; set; }

        /// <summary>
        /// The Higher and Lower groups each keep current, previous and total values as separate
        /// columns. No property here derives the total from the others, so a caller that changes
        /// one must keep the rest in step itself.
        /// </summary>
        [Column("wpp_ppwks")]
        [Display(Name = "Higher Wks Total")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal HigherWeeksTotal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HigherWeeksTotal' instead.", true)]
        virtual public decimal _wpp_ppwks { get; set; }

        /// <summary>
        /// Values down to -9 are accepted, so a stored count of -3 passes these attributes like any
        /// other value in the -9..99 range.
        /// </summary>
        [Column("wpp_appwks")]
        [Display(Name = "Disallowed Leave Weeks")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal DisallowedLeaveWeeks { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisallowedLeaveWeeks' instead.", true)]
        virtual public decimal _wpp_appwks { get; set; }

        [Column("wpp_ppwkc")]
        [Display(Name = "Higher Wks Current")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal HigherWeeksCurrent { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HigherWeeksCurrent' instead.", true)]
        virtual public decimal _wpp_ppwkc { get; set; }

        /// <summary>
        /// Amount fields allow -999999999 up to 9999999999 inclusive. Again the upper bound is one
        /// digit longer than the lower.
        /// </summary>
        [Column("wpp_amc")]
        [Display(Name = "Higher Amt Current")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal HigherAmountCurrent { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HigherAmountCurrent' instead.", true)]
        virtual public decimal _wpp_amc { get; set; }

        [Column("wpp_ppwkp")]
        [Display(Name = "Higher Wks Previous")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal HigherWeeksPrevious { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HigherWeeksPrevious' instead.", true)]
        virtual public decimal _wpp_ppwkp { get; set; }

        /// <summary>
        /// Uses the amount-sized range of -999999999 to 9999999999 inclusive. For example,
        /// 1234567.89 passes, while -1000000000 is one below the lower bound and fails.
        /// </summary>
        [Column("wpp_amp")]
        [Display(Name = "Higher Amt Previous")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal HigherAmountPrevious { get; set; }

        [NotMapped]
        [Obsolete("Use property 'HigherAmountPrevious' instead.", true)]
        virtual public decimal _wpp_amp { get; set; }

        /// <summary>
        /// The to-date and remaining counts are stored separately. Nothing in this class keeps
        /// WeeksPaidToDate and WeeksRemainingToDate consistent with each other or with any total.
        /// </summary>
        [Column("wpp_twkspd")]
        [Display(Name = "Weeks Paid TD")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal WeeksPaidToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WeeksPaidToDate' instead.", true)]
        virtual public decimal _wpp_twkspd { get; set; }

        /// <summary>
        /// The this-period figure has the same -9..99 limit as the to-date figure. Validation never
        /// checks that it is the smaller of the two.
        /// </summary>
        [Column("wpp_lwkspd")]
        [Display(Name = "Weeks Paid TDTP")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal WeeksPaidToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WeeksPaidToDateThisPeriod' instead.", true)]
        virtual public decimal _wpp_lwkspd { get; set; }

        [Column("wpp_twksrm")]
        [Display(Name = "Weeks Remaining TD")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal WeeksRemainingToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WeeksRemainingToDate' instead.", true)]
        virtual public decimal _wpp_twksrm { get; set; }

        [Column("wpp_lwksrm")]
        [Display(Name = "Weeks Remaining TDTP")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal WeeksRemainingToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WeeksRemainingToDateThisPeriod' instead.", true)]
        virtual public decimal _wpp_lwksrm { get; set; }

        /// <summary>
        /// Money fields use decimal, so a value such as 150.25 is held exactly instead of being
        /// rounded to the nearest binary fraction as a double would be.
        /// </summary>
        [Column("wpp_tspppd")]
        [Display(Name = "Amount Paid TD")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal AmountPaidToDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmountPaidToDate' instead.", true)]
        virtual public decimal _wpp_tspppd { get; set; }

        /// <summary>
        /// Its range matches AmountPaidToDate. The two are independent columns with no derived
        /// link, so updating one leaves the other as it was.
        /// </summary>
        [Column("wpp_lspppd")]
        [Display(Name = "Paid TDTP")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PaidToDateThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaidToDateThisPeriod' instead.", true)]
        virtual public decimal _wpp_lspppd { get; set; }

        /// <summary>
        /// Held as a decimal in the small -9..99 range. The class gives no meaning to particular
        /// codes and does not link the value to SpecialCircumstancesDate or the comment field.
        /// </summary>
        [Column("wpp_specin")]
        [Display(Name = "Special Circumstances Ind.")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal SpecialCircumstancesIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpecialCircumstancesIndicator' instead.", true)]
        virtual public decimal _wpp_specin { get; set; }

        /// <summary>
        /// Nullable and left null by SetDefaultValues. A record can therefore carry a special
        /// circumstances indicator with no date beside it.
        /// </summary>
        [Column("wpp_specdt")]
        [Display(Name = "Special Circumstances Date")]
        virtual public DateTime? SpecialCircumstancesDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpecialCircumstancesDate' instead.", true)]
        virtual public DateTime? _wpp_specdt { get; set; }

        /// <summary>
        /// Set to "" by SetDefaultValues and not marked required, so the comment may stay empty
        /// through validation.
        /// </summary>
        [Column("wpp_spcmt")]
        [Display(Name = "Special Circumstances Comment")]
        virtual public string SpecialCircumstancesComment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SpecialCircumstancesComment' instead.", true)]
        virtual public string _wpp_spcmt { get; set; }

        /// <summary>
        /// A plain bool column that defaults to false. Nothing in this class sets it from the dates
        /// or amounts on the record.
        /// </summary>
        [Column("wpp_entspp")]
        [Display(Name = "Entitled to Payment")]
        virtual public bool EntitledToPayment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EntitledToPayment' instead.", true)]
        virtual public bool _wpp_entspp { get; set; }

        /// <summary>
        /// A separate bool column from the short state column. Setting RecordStatusType does not
        /// change it, and setting it does not change RecordStatus.
        /// </summary>
        [Column("wpp_active")]
        [Display(Name = "Record Active")]
        virtual public bool RecordActive { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordActive' instead.", true)]
        virtual public bool _wpp_active { get; set; }

        /// <summary>
        /// No StringLength or MaxLength attribute is declared, so validation here does not check
        /// the memo's length.
        /// </summary>
        [Column("wpp_memo")]
        [Display(Name = "Memo")]
        virtual public string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        virtual public string _wpp_memo { get; set; }

        /// <summary>
        /// The start and end of the relevant period are independent nullable columns. Nothing here
        /// checks that the end falls after the start.
        /// </summary>
        [Column("wpp_rpstdt")]
        [Display(Name = "Relevant Period Start Date")]
        virtual public DateTime? RelevantPeriodStartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RelevantPeriodStartDate' instead.", true)]
        virtual public DateTime? _wpp_rpstdt { get; set; }

        [Column("wpp_rpendt")]
        [Display(Name = "Relevant Period End Date")]
        virtual public DateTime? RelevantPeriodEndDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RelevantPeriodEndDate' instead.", true)]
        virtual public DateTime? _wpp_rpendt { get; set; }

        /// <summary>
        /// The latest and earliest leave start dates (the earliest comes further down) are both
        /// nullable. No check keeps the earliest date before the latest.
        /// </summary>
        [Column("wpp_ltppdt")]
        [Display(Name = "Latest Leave Start Date")]
        virtual public DateTime? LatestLeaveStartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LatestLeaveStartDate' instead.", true)]
        virtual public DateTime? _wpp_ltppdt { get; set; }

        /// <summary>
        /// The digits inside the name are kept as they stand. Like the other dates, this one is
        /// nullable and starts as null on a new record.
        /// </summary>
        [Column("wpp_ltcndt")]
        [Display(Name = "Latest 26-week start date")]
        virtual public DateTime? Latest26weekStartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Latest26weekStartDate' instead.", true)]
        virtual public DateTime? _wpp_ltcndt { get; set; }

        /// <summary>
        /// This field allows a wider range than most week counts: -99 to 999 inclusive, so 150 is
        /// valid here but would fail on a -9..99 field.
        /// </summary>
        [Column("wpp_wksadj")]
        [Display(Name = "Weeks to adjust leave by")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal WeeksToAdjustLeaveBy { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WeeksToAdjustLeaveBy' instead.", true)]
        virtual public decimal _wpp_wksadj { get; set; }

        /// <summary>
        /// Relevant periods 1 to 8 repeat the same four columns: a period number and a periods-paid
        /// count in the -9..99 range, a nullable payment date and a pay amount in the amount range.
        /// A change to one period's attributes needs repeating across all eight. Any new column
        /// also needs a member in Fields and a block in Into, and for text, a line in
        /// SetDefaultValues.
        /// </summary>
        [Column("wpp_1prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 1")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod1' instead.", true)]
        virtual public decimal _wpp_1prd { get; set; }

        [Column("wpp_1prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 1")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod1' instead.", true)]
        virtual public decimal _wpp_1prpdf { get; set; }

        /// <summary>
        /// Payment dates stay null on new records. A period that has a number and pay but no date
        /// still passes every check declared here.
        /// </summary>
        [Column("wpp_1pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 1")]
        virtual public DateTime? PaymentDateRelevantPeriod1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod1' instead.", true)]
        virtual public DateTime? _wpp_1pmtdt { get; set; }

        /// <summary>
        /// The pay figure for each period takes the -999999999 to 9999999999 range, not the tighter
        /// -9..99 range of the period number beside it.
        /// </summary>
        [Column("wpp_1pay")]
        [Display(Name = "NIable Pay Relevant Prd. 1")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod1' instead.", true)]
        virtual public decimal _wpp_1pay { get; set; }

        [Column("wpp_2prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 2")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod2' instead.", true)]
        virtual public decimal _wpp_2prd { get; set; }

        [Column("wpp_2prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 2")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod2' instead.", true)]
        virtual public decimal _wpp_2prpdf { get; set; }

        [Column("wpp_2pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 2")]
        virtual public DateTime? PaymentDateRelevantPeriod2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod2' instead.", true)]
        virtual public DateTime? _wpp_2pmtdt { get; set; }

        [Column("wpp_2pay")]
        [Display(Name = "NIable Pay Relevant Prd. 2")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod2' instead.", true)]
        virtual public decimal _wpp_2pay { get; set; }

        [Column("wpp_3prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 3")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod3' instead.", true)]
        virtual public decimal _wpp_3prd { get; set; }

        [Column("wpp_3prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 3")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod3' instead.", true)]
        virtual public decimal _wpp_3prpdf { get; set; }

        [Column("wpp_3pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 3")]
        virtual public DateTime? PaymentDateRelevantPeriod3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod3' instead.", true)]
        virtual public DateTime? _wpp_3pmtdt { get; set; }

        [Column("wpp_3pay")]
        [Display(Name = "NIable Pay Relevant Prd. 3")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod3' instead.", true)]
        virtual public decimal _wpp_3pay { get; set; }

        [Column("wpp_4prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 4")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod4' instead.", true)]
        virtual public decimal _wpp_4prd { get; set; }

        [Column("wpp_4prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 4")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod4' instead.", true)]
        virtual public decimal _wpp_4prpdf { get; set; }

        [Column("wpp_4pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 4")]
        virtual public DateTime? PaymentDateRelevantPeriod4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod4' instead.", true)]
        virtual public DateTime? _wpp_4pmtdt { get; set; }

        [Column("wpp_4pay")]
        [Display(Name = "NIable Pay Relevant Prd. 4")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod4' instead.", true)]
        virtual public decimal _wpp_4pay { get; set; }

        [Column("wpp_5prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 5")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod5' instead.", true)]
        virtual public decimal _wpp_5prd { get; set; }

        [Column("wpp_5prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 5")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod5' instead.", true)]
        virtual public decimal _wpp_5prpdf { get; set; }

        [Column("wpp_5pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 5")]
        virtual public DateTime? PaymentDateRelevantPeriod5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod5' instead.", true)]
        virtual public DateTime? _wpp_5pmtdt { get; set; }

        [Column("wpp_5pay")]
        [Display(Name = "NIable Pay Relevant Prd. 5")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod5' instead.", true)]
        virtual public decimal _wpp_5pay { get; set; }

        [Column("wpp_6prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 6")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod6' instead.", true)]
        virtual public decimal _wpp_6prd { get; set; }

        [Column("wpp_6prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 6")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod6' instead.", true)]
        virtual public decimal _wpp_6prpdf { get; set; }

        [Column("wpp_6pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 6")]
        virtual public DateTime? PaymentDateRelevantPeriod6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod6' instead.", true)]
        virtual public DateTime? _wpp_6pmtdt { get; set; }

        [Column("wpp_6pay")]
        [Display(Name = "NIable Pay Relevant Prd. 6")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod6' instead.", true)]
        virtual public decimal _wpp_6pay { get; set; }

        [Column("wpp_7prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 7")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod7' instead.", true)]
        virtual public decimal _wpp_7prd { get; set; }

        [Column("wpp_7prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 7")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod7' instead.", true)]
        virtual public decimal _wpp_7prpdf { get; set; }

        [Column("wpp_7pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 7")]
        virtual public DateTime? PaymentDateRelevantPeriod7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod7' instead.", true)]
        virtual public DateTime? _wpp_7pmtdt { get; set; }

        [Column("wpp_7pay")]
        [Display(Name = "NIable Pay Relevant Prd. 7")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod7' instead.", true)]
        virtual public decimal _wpp_7pay { get; set; }

        /// <summary>
        /// Period 8 ends the repeated set; no ninth group of period columns is declared.
        /// </summary>
        [Column("wpp_8prd")]
        [Display(Name = "Prd. No. for Relevant Prd. 8")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PeriodNumberForRelevantPeriod8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumberForRelevantPeriod8' instead.", true)]
        virtual public decimal _wpp_8prd { get; set; }

        [Column("wpp_8prpdf")]
        [Display(Name = "Prds. Paid for Relevant Prd. 8")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PrdsPaidForRelevantPeriod8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrdsPaidForRelevantPeriod8' instead.", true)]
        virtual public decimal _wpp_8prpdf { get; set; }

        [Column("wpp_8pmtdt")]
        [Display(Name = "Payment Date Relevant Prd. 8")]
        virtual public DateTime? PaymentDateRelevantPeriod8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PaymentDateRelevantPeriod8' instead.", true)]
        virtual public DateTime? _wpp_8pmtdt { get; set; }

        [Column("wpp_8pay")]
        [Display(Name = "NIable Pay Relevant Prd. 8")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NiablePayRelevantPeriod8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiablePayRelevantPeriod8' instead.", true)]
        virtual public decimal _wpp_8pay { get; set; }

        /// <summary>
        /// sq_crdate is nullable and separate from the required datecreated column
        /// (RecordCreationDate). Setting one does not set the other.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Record Creation Date")]
        virtual public DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        virtual public DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// Time is held as text, separately from the date column. SetDefaultValues sets it to "".
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Record Creation Time")]
        virtual public string RecordCreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationTime' instead.", true)]
        virtual public string _sq_crtime { get; set; }

        /// <summary>
        /// Set to "" by SetDefaultValues and copied by default, so a copy carries the source's
        /// creation user unless CreationUserId is excluded.
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User ID")]
        virtual public string CreationUserId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUserId' instead.", true)]
        virtual public string _sq_cruser { get; set; }

        /// <summary>
        /// A nullable amendment date, separate from the required datemodified column behind
        /// RecordLastModifiedDate. New records leave it null.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Record Amendment Date")]
        virtual public DateTime? RecordAmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordAmendmentDate' instead.", true)]
        virtual public DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Time text for the amendment, kept apart from its date like the creation time. New
        /// records get "".
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Record Amendment Time")]
        virtual public string RecordAmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordAmendmentTime' instead.", true)]
        virtual public string _sq_amtime { get; set; }

        /// <summary>
        /// Pairs with CreationUserId. Both are plain strings, and nothing in this class fills them
        /// with a current user.
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User ID")]
        virtual public string AmendmentUserId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUserId' instead.", true)]
        virtual public string _sq_amuser { get; set; }

        /// <summary>
        /// Although named a type, this is a decimal in the -9..99 range with no enum mapping,
        /// unlike RecordStatus. The class gives no meaning to its values.
        /// </summary>
        [Column("wpp_type")]
        [Display(Name = "Record Type")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal RecordType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordType' instead.", true)]
        virtual public decimal _wpp_type { get; set; }

        [Column("wpp_erppdt")]
        [Display(Name = "Earliest Leave Start Date")]
        virtual public DateTime? EarliestLeaveStartDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarliestLeaveStartDate' instead.", true)]
        virtual public DateTime? _wpp_erppdt { get; set; }

        /// <summary>
        /// The brought-forward and carried-forward split-day counts use the -9..99 range, while the
        /// paid-to-date split-day counts below allow -99..999.
        /// </summary>
        [Column("wpp_tdaybf")]
        [Display(Name = "No. of Split Days Brought Fwd")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NumberOfSplitDaysBroughtFwd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfSplitDaysBroughtFwd' instead.", true)]
        virtual public decimal _wpp_tdaybf { get; set; }

        [Column("wpp_ldaycf")]
        [Display(Name = "No. of Split Days Carried Fwd")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NumberOfSplitDaysCarriedFwd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfSplitDaysCarriedFwd' instead.", true)]
        virtual public decimal _wpp_ldaycf { get; set; }

        /// <summary>
        /// Like WeeksToAdjustLeaveBy, this allows -99 to 999, so day counts above 99 pass
        /// validation.
        /// </summary>
        [Column("wpp_tdaypd")]
        [Display(Name = "No. of Split Days Pd To Dte")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NumberOfSplitDaysPdToDte { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfSplitDaysPdToDte' instead.", true)]
        virtual public decimal _wpp_tdaypd { get; set; }

        /// <summary>
        /// The this-period split-day count shares the -99..999 range of its to-date partner, so 250
        /// passes for both.
        /// </summary>
        [Column("wpp_ldaypd")]
        [Display(Name = "No. of Split Days Pd To Dte tp")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal NumberOfSplitDaysPdToDteThisPeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfSplitDaysPdToDteThisPeriod' instead.", true)]
        virtual public decimal _wpp_ldaypd { get; set; }

        [Column("wpp_othst")]
        [Display(Name = "Actual MPP/APP Start")]
        virtual public DateTime? ActualMppAppStart { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ActualMppAppStart' instead.", true)]
        virtual public DateTime? _wpp_othst { get; set; }

        [Column("wpp_othen")]
        [Display(Name = "Actual MPP/APP End")]
        virtual public DateTime? ActualMppAppEnd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ActualMppAppEnd' instead.", true)]
        virtual public DateTime? _wpp_othen { get; set; }

        /// <summary>
        /// A week limit in the -9..99 range. For example, 100 fails validation here, although
        /// WeeksToAdjustLeaveBy would accept it.
        /// </summary>
        [Column("wpp_othwks")]
        [Display(Name = "Max. MPP/APP weeks")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal MaxMppAppWeeks { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MaxMppAppWeeks' instead.", true)]
        virtual public decimal _wpp_othwks { get; set; }

        [Column("wpp_othrtw")]
        [Display(Name = "Orig. Return to Work")]
        virtual public DateTime? OrigReturnToWork { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrigReturnToWork' instead.", true)]
        virtual public DateTime? _wpp_othrtw { get; set; }

        /// <summary>
        /// The partner name fields have no required or length attribute, so an empty forename
        /// passes validation.
        /// </summary>
        [Column("wpp_ptfor")]
        [Display(Name = "Partner's Forename (ShPP)")]
        virtual public string PartnersForenameShpp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PartnersForenameShpp' instead.", true)]
        virtual public string _wpp_ptfor { get; set; }

        [Column("wpp_ptsur")]
        [Display(Name = "Partner's Surname (ShPP)")]
        virtual public string PartnersSurnameShpp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PartnersSurnameShpp' instead.", true)]
        virtual public string _wpp_ptsur { get; set; }

        /// <summary>
        /// Plain text with no format or length attribute, so validation here does not check its
        /// shape. SetDefaultValues sets it to "".
        /// </summary>
        [Column("wpp_ptnino")]
        [Display(Name = "Partner's NINO (ShPP)")]
        virtual public string PartnersNinoShpp { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PartnersNinoShpp' instead.", true)]
        virtual public string _wpp_ptnino { get; set; }

        /// <summary>
        /// Despite the "weeks" name, this carries the amount-sized range of -999999999 to
        /// 9999999999, unlike HigherWeeksCurrent, which is limited to -9..99.
        /// </summary>
        [Column("wpp_lowwkc")]
        [Display(Name = "Lower Wks Current")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal LowerWeeksCurrent { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LowerWeeksCurrent' instead.", true)]
        virtual public decimal _wpp_lowwkc { get; set; }

        /// <summary>
        /// Like LowerWeeksCurrent, the previous value takes the amount-sized range. For example,
        /// 5000 passes here but would fail HigherWeeksPrevious, which is limited to -9..99.
        /// </summary>
        [Column("wpp_lowwkp")]
        [Display(Name = "Lower Wks Previous")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal LowerWeeksPrevious { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LowerWeeksPrevious' instead.", true)]
        virtual public decimal _wpp_lowwkp { get; set; }

        /// <summary>
        /// The Lower amount fields share the -999999999 to 9999999999 range of the Higher amount
        /// fields.
        /// </summary>
        [Column("wpp_lowamc")]
        [Display(Name = "Lower Amt Current")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal LowerAmountCurrent { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LowerAmountCurrent' instead.", true)]
        virtual public decimal _wpp_lowamc { get; set; }

        [Column("wpp_lowamp")]
        [Display(Name = "Lower Amt Previous")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal LowerAmountPrevious { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LowerAmountPrevious' instead.", true)]
        virtual public decimal _wpp_lowamp { get; set; }

        /// <summary>
        /// Unlike LowerWeeksCurrent and LowerWeeksPrevious, the total keeps the -9..99 range. A
        /// current value of 150 passes, while a total of 150 fails.
        /// </summary>
        [Column("wpp_lowwkt")]
        [Display(Name = "Lower Wks Total")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal LowerWeeksTotal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LowerWeeksTotal' instead.", true)]
        virtual public decimal _wpp_lowwkt { get; set; }

        [Column("wpp_2wkldt")]
        [Display(Name = "SPP Wk2 Leave Date")]
        virtual public DateTime? SppWk2LeaveDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppWk2LeaveDate' instead.", true)]
        virtual public DateTime? _wpp_2wkldt { get; set; }

        [Column("wpp_ppstd2")]
        [Display(Name = "SPP Wk2 PP Start")]
        virtual public DateTime? SppWk2PpStart { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppWk2PpStart' instead.", true)]
        virtual public DateTime? _wpp_ppstd2 { get; set; }

        [Column("wpp_ppndd2")]
        [Display(Name = "SPP Wk2 PP End")]
        virtual public DateTime? SppWk2PpEnd { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SppWk2PpEnd' instead.", true)]
        virtual public DateTime? _wpp_ppndd2 { get; set; }

        /// <summary>
        /// A bool flag that defaults to false on new records, like the other flags.
        /// </summary>
        [Column("wpp_ncwspp")]
        [Display(Name = "NCW SPP Indicator")]
        virtual public bool NcwSppIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NcwSppIndicator' instead.", true)]
        virtual public bool _wpp_ncwspp { get; set; }

        /// <summary>
        /// Non-nullable and required. A record built with the parameterless constructor holds
        /// DateTime.MinValue here until a value is assigned.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        virtual public DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        virtual public DateTime _datecreated { get; set; }

        /// <summary>
        /// Stamped only by SetDefaultValues in this class. Into never copies it, so a copied record
        /// keeps its own modified date, and nothing here refreshes it when other fields change.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        virtual public DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        virtual public DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as a short. Write it through RecordStatusType when possible so that only the
        /// recognised codes are used.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        virtual public short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        virtual public short _state { get; set; }

        /// <summary>
        /// Navigation property with no foreign-key attribute shown here. It is not copied by the
        /// copy request.
        /// </summary>
        [Display(Name = "Employee")]
        virtual public PayrollEmployee Employee { get; set; }

        /// <summary>
        /// Maps the stored state code to an enum and is not a database column. Codes 1, 2 and 3
        /// read as Active, Deleted and Transaction, and any other stored value reads as
        /// UnknownType. Filtering on this property inside a LINQ-to-Entities query depends on the
        /// Computed attribute being expanded, because the property has no column of its own.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // A record built by the parameterless constructor holds 0 in RecordStatus. That
            // matches none of the codes, so reading this property gives UnknownType until the
            // state is set.
            get
            {
                // These codes must match the values written in the setter below and in
                // SetDefaultValues, which stores 1 for a new record.
                const short ACTIVE = 1;
                const short DELETED = 2;
                const short TRANSACTION = 3;

                // Each test is a plain equality on the short value. A stored 4 or -1 falls through
                // all three tests.
                if (this.RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == TRANSACTION)
                    return RecordStatusTypes.Transaction;

                // Reached for every stored value outside 1 to 3, including the 0 of a record that
                // never had defaults applied.
                return RecordStatusTypes.UnknownType;
            }
            // For example, setting Transaction on a record that holds 1 leaves it reading Active.
            // Reading the property back can therefore differ from what was written.
            set
            {
                // Setting Active stores 1 and setting Deleted stores 2. Any other enum value
                // leaves RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes the same code that SetDefaultValues stores, so a record set
                        // Active here matches a newly defaulted one.
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Only the state column changes. RecordActive and every other column are
                        // left as they were, so marking a record Deleted does not clear its active
                        // flag.
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Fluent builder returned by CopyRecord. Call WithFields and/or ExceptFields, then either
        /// Into to fill an existing record or AsPayrollPaterAdoptEmpDetl to get a new one.
        /// </summary>
        public class PayrollPaterAdoptEmpDetlCopyRecordRequest
        {
            /// <summary>
            /// Set once by the constructor and read by Into and AsPayrollPaterAdoptEmpDetl. Being
            /// private, it cannot be replaced from outside the request.
            /// </summary>
            private PayrollPaterAdoptEmpDetl ParentEntity { get; set; }
            private PayrollPaterAdoptEmpDetl TemplateSalesAccount { get; set; }

            /// <summary>
            /// The include list starts empty, which Into reads as "copy every field". The exclude
            /// list starts empty, which excludes nothing.
            /// </summary>
            private List<PayrollPaterAdoptEmpDetl.Fields> IncludedFields { get; set; } = new List<PayrollPaterAdoptEmpDetl.Fields>();
            private List<PayrollPaterAdoptEmpDetl.Fields> ExcludedFields { get; set; } = new List<PayrollPaterAdoptEmpDetl.Fields>();

            /// <summary>
            /// The source record is held by reference, not as a snapshot. Values are read from it
            /// only when Into runs, so changes made to the source before then are picked up.
            /// </summary>
            public PayrollPaterAdoptEmpDetlCopyRecordRequest(PayrollPaterAdoptEmpDetl entity)
            {
                // No null check is made here. A null entity is accepted and fails only later: in
                // Into at the first field that passes the filter, or in AsPayrollPaterAdoptEmpDetl
                // at the ParentContext test.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The params part may be left empty, so WithFields(Memo) is valid on its own. Naming
            /// the same field twice only adds a duplicate entry, which does no harm because Into
            /// tests membership with Contains. An explicit null array makes ToList throw
            /// ArgumentNullException before the old list is replaced.
            /// </summary>
            public PayrollPaterAdoptEmpDetlCopyRecordRequest WithFields(PayrollPaterAdoptEmpDetl.Fields field,
              params PayrollPaterAdoptEmpDetl.Fields[] fields)
            {
                // Each call replaces the previous include list instead of adding to it, so only
                // the last WithFields call counts. The required first parameter means the list can
                // never be empty after a call, so an include filter cannot be cleared this way.
                this.IncludedFields = fields.ToList();
                // The required field is appended after the params values, so the list order
                // differs from the call order. Into only tests membership, so the order has no
                // effect.
                this.IncludedFields.Add(field);
                // Returning the same request lets calls chain. For example,
                // CopyRecord().WithFields(Memo, RecordType).ExceptFields(RecordType).Into(target)
                // sets only Memo on target.
                return this;
            }

            /// <summary>
            /// Same signature and null behaviour as WithFields. ExceptFields(Memo, Memo) is
            /// accepted and simply excludes Memo.
            /// </summary>
            public PayrollPaterAdoptEmpDetlCopyRecordRequest ExceptFields(PayrollPaterAdoptEmpDetl.Fields field,
              params PayrollPaterAdoptEmpDetl.Fields[] fields)
            {
                // Each call replaces the previous exclude list in the same way, so only the last
                // ExceptFields call counts.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                // Returns the same request, so ExceptFields may come before or after WithFields.
                // Into reads both lists only when it runs.
                return this;
            }

            /// <summary>
            /// Copies the chosen fields from the source record onto the given record and overwrites
            /// what was there. Only fields named in the Fields enum are copied. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate, ParentContext and the Employee
            /// navigation property are not touched, so the target keeps its own identity and its
            /// own datecreated and datemodified stamps. A null target throws on the first field
            /// that gets copied.
            /// </summary>
            public void Into(PayrollPaterAdoptEmpDetl template)
            {
                // Every field is copied under the same rule. An excluded field is never copied,
                // even if it is also included. If no fields are included, every field that is not
                // excluded is copied. Otherwise only the included fields are copied. For example,
                // WithFields(Memo) with ExceptFields(Memo) copies nothing, while
                // ExceptFields(Memo) on its own copies every field listed here except Memo.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ActualLeaveDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ActualLeaveDate)))
                    template.ActualLeaveDate = this.ParentEntity.ActualLeaveDate;

                // A null date on the source overwrites a real date on the target. The test looks
                // only at the two lists, never at the value being copied.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ActualMppAppEnd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ActualMppAppEnd)))
                    template.ActualMppAppEnd = this.ParentEntity.ActualMppAppEnd;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ActualMppAppStart) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ActualMppAppStart)))
                    template.ActualMppAppStart = this.ParentEntity.ActualMppAppStart;

                // Audit columns such as the amendment user are copied like data columns. A copy
                // reports the source's amendment details until they are excluded or changed.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.AmendmentUserId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.AmendmentUserId)))
                    template.AmendmentUserId = this.ParentEntity.AmendmentUserId;

                // Decimals are copied without range checks. An out-of-range value on the source
                // stays out of range on the target and is reported only when validation runs on
                // the target.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.AmountPaidToDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.AmountPaidToDate)))
                    template.AmountPaidToDate = this.ParentEntity.AmountPaidToDate;

                // When an include list is present, CalcAverageWeeklyEarnings is copied only if it
                // is named. Naming it does not bring OverriddenAvgeWeeklyEarnings along.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.CalcAverageWeeklyEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.CalcAverageWeeklyEarnings)))
                    template.CalcAverageWeeklyEarnings = this.ParentEntity.CalcAverageWeeklyEarnings;

                // CreationDate here is the nullable sq_crdate column, which the copy does move.
                // The required datecreated stamp stays with the target.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.CreationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.CreationDate)))
                    template.CreationDate = this.ParentEntity.CreationDate;

                // CreationUserId is copied by default. Without ExceptFields(CreationUserId), a
                // copy names the source's creator.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.CreationUserId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.CreationUserId)))
                    template.CreationUserId = this.ParentEntity.CreationUserId;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DeclarationReceivedFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DeclarationReceivedFlag)))
                    template.DeclarationReceivedFlag = this.ParentEntity.DeclarationReceivedFlag;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DisallowedLeaveWeeks) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DisallowedLeaveWeeks)))
                    template.DisallowedLeaveWeeks = this.ParentEntity.DisallowedLeaveWeeks;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DobActPlaceDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DobActPlaceDate)))
                    template.DobActPlaceDate = this.ParentEntity.DobActPlaceDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DueExpPlaceDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.DueExpPlaceDate)))
                    template.DueExpPlaceDate = this.ParentEntity.DueExpPlaceDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EarliestLeaveStartDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EarliestLeaveStartDate)))
                    template.EarliestLeaveStartDate = this.ParentEntity.EarliestLeaveStartDate;

                // EmployeeReference is copied by default. Exclude it when the copy is meant for
                // another employee.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EmployeeReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EmployeeReference)))
                    template.EmployeeReference = this.ParentEntity.EmployeeReference;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EntitledToPayment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EntitledToPayment)))
                    template.EntitledToPayment = this.ParentEntity.EntitledToPayment;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EwcMatchDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.EwcMatchDate)))
                    template.EwcMatchDate = this.ParentEntity.EwcMatchDate;

                // The Higher amount and week figures are separate members of Fields, so each must
                // be named on its own in WithFields. No group member covers them all.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherAmountCurrent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherAmountCurrent)))
                    template.HigherAmountCurrent = this.ParentEntity.HigherAmountCurrent;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherAmountPrevious) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherAmountPrevious)))
                    template.HigherAmountPrevious = this.ParentEntity.HigherAmountPrevious;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherWeeksCurrent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherWeeksCurrent)))
                    template.HigherWeeksCurrent = this.ParentEntity.HigherWeeksCurrent;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherWeeksPrevious) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherWeeksPrevious)))
                    template.HigherWeeksPrevious = this.ParentEntity.HigherWeeksPrevious;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherWeeksTotal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.HigherWeeksTotal)))
                    template.HigherWeeksTotal = this.ParentEntity.HigherWeeksTotal;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.IntendedLeaveDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.IntendedLeaveDate)))
                    template.IntendedLeaveDate = this.ParentEntity.IntendedLeaveDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.Latest26weekStartDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.Latest26weekStartDate)))
                    template.Latest26weekStartDate = this.ParentEntity.Latest26weekStartDate;

                // The blocks follow the alphabetical order of the enum names. Each block is
                // independent of the others, so their order has no effect on the result.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LatestLeaveStartDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LatestLeaveStartDate)))
                    template.LatestLeaveStartDate = this.ParentEntity.LatestLeaveStartDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerAmountCurrent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerAmountCurrent)))
                    template.LowerAmountCurrent = this.ParentEntity.LowerAmountCurrent;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerAmountPrevious) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerAmountPrevious)))
                    template.LowerAmountPrevious = this.ParentEntity.LowerAmountPrevious;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerWeeksCurrent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerWeeksCurrent)))
                    template.LowerWeeksCurrent = this.ParentEntity.LowerWeeksCurrent;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerWeeksPrevious) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerWeeksPrevious)))
                    template.LowerWeeksPrevious = this.ParentEntity.LowerWeeksPrevious;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerWeeksTotal) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.LowerWeeksTotal)))
                    template.LowerWeeksTotal = this.ParentEntity.LowerWeeksTotal;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.MaxMppAppWeeks) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.MaxMppAppWeeks)))
                    template.MaxMppAppWeeks = this.ParentEntity.MaxMppAppWeeks;

                // Strings are copied by reference. Because .NET strings are immutable, a later
                // change to the source's Memo assigns a new string and never alters the target's.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.Memo)))
                    template.Memo = this.ParentEntity.Memo;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NcwSppIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NcwSppIndicator)))
                    template.NcwSppIndicator = this.ParentEntity.NcwSppIndicator;

                // Each relevant period is filtered field by field. To copy only period 1,
                // WithFields must name NiablePayRelevantPeriod1, PaymentDateRelevantPeriod1,
                // PeriodNumberForRelevantPeriod1 and PrdsPaidForRelevantPeriod1.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod1)))
                    template.NiablePayRelevantPeriod1 = this.ParentEntity.NiablePayRelevantPeriod1;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod2)))
                    template.NiablePayRelevantPeriod2 = this.ParentEntity.NiablePayRelevantPeriod2;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod3)))
                    template.NiablePayRelevantPeriod3 = this.ParentEntity.NiablePayRelevantPeriod3;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod4)))
                    template.NiablePayRelevantPeriod4 = this.ParentEntity.NiablePayRelevantPeriod4;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod5)))
                    template.NiablePayRelevantPeriod5 = this.ParentEntity.NiablePayRelevantPeriod5;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod6)))
                    template.NiablePayRelevantPeriod6 = this.ParentEntity.NiablePayRelevantPeriod6;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod7)))
                    template.NiablePayRelevantPeriod7 = this.ParentEntity.NiablePayRelevantPeriod7;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NiablePayRelevantPeriod8)))
                    template.NiablePayRelevantPeriod8 = this.ParentEntity.NiablePayRelevantPeriod8;

                // Split-day counts are copied by value, so the target's counts become the
                // source's, whatever the target held before.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysBroughtFwd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysBroughtFwd)))
                    template.NumberOfSplitDaysBroughtFwd = this.ParentEntity.NumberOfSplitDaysBroughtFwd;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysCarriedFwd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysCarriedFwd)))
                    template.NumberOfSplitDaysCarriedFwd = this.ParentEntity.NumberOfSplitDaysCarriedFwd;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysPdToDte) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysPdToDte)))
                    template.NumberOfSplitDaysPdToDte = this.ParentEntity.NumberOfSplitDaysPdToDte;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysPdToDteThisPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfSplitDaysPdToDteThisPeriod)))
                    template.NumberOfSplitDaysPdToDteThisPeriod = this.ParentEntity.NumberOfSplitDaysPdToDteThisPeriod;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfWeeksInTradeDispute) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfWeeksInTradeDispute)))
                    template.NumberOfWeeksInTradeDispute = this.ParentEntity.NumberOfWeeksInTradeDispute;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfWeeksWorkedDuringLeave) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.NumberOfWeeksWorkedDuringLeave)))
                    template.NumberOfWeeksWorkedDuringLeave = this.ParentEntity.NumberOfWeeksWorkedDuringLeave;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.OrigReturnToWork) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.OrigReturnToWork)))
                    template.OrigReturnToWork = this.ParentEntity.OrigReturnToWork;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.OverriddenAvgeWeeklyEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.OverriddenAvgeWeeklyEarnings)))
                    template.OverriddenAvgeWeeklyEarnings = this.ParentEntity.OverriddenAvgeWeeklyEarnings;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaidToDateThisPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaidToDateThisPeriod)))
                    template.PaidToDateThisPeriod = this.ParentEntity.PaidToDateThisPeriod;

                // The three partner fields are filtered independently.
                // ExceptFields(PartnersNinoShpp) on its own still copies the forename and the
                // surname.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PartnersForenameShpp) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PartnersForenameShpp)))
                    template.PartnersForenameShpp = this.ParentEntity.PartnersForenameShpp;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PartnersNinoShpp) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PartnersNinoShpp)))
                    template.PartnersNinoShpp = this.ParentEntity.PartnersNinoShpp;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PartnersSurnameShpp) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PartnersSurnameShpp)))
                    template.PartnersSurnameShpp = this.ParentEntity.PartnersSurnameShpp;

                // The payment dates for the eight periods fall in number order within the
                // alphabetical run, because the digit is the last character of each name.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod1)))
                    template.PaymentDateRelevantPeriod1 = this.ParentEntity.PaymentDateRelevantPeriod1;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod2)))
                    template.PaymentDateRelevantPeriod2 = this.ParentEntity.PaymentDateRelevantPeriod2;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod3)))
                    template.PaymentDateRelevantPeriod3 = this.ParentEntity.PaymentDateRelevantPeriod3;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod4)))
                    template.PaymentDateRelevantPeriod4 = this.ParentEntity.PaymentDateRelevantPeriod4;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod5)))
                    template.PaymentDateRelevantPeriod5 = this.ParentEntity.PaymentDateRelevantPeriod5;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod6)))
                    template.PaymentDateRelevantPeriod6 = this.ParentEntity.PaymentDateRelevantPeriod6;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod7)))
                    template.PaymentDateRelevantPeriod7 = this.ParentEntity.PaymentDateRelevantPeriod7;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PaymentDateRelevantPeriod8)))
                    template.PaymentDateRelevantPeriod8 = this.ParentEntity.PaymentDateRelevantPeriod8;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PayrollGroupCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = this.ParentEntity.PayrollGroupCode;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod1)))
                    template.PeriodNumberForRelevantPeriod1 = this.ParentEntity.PeriodNumberForRelevantPeriod1;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod2)))
                    template.PeriodNumberForRelevantPeriod2 = this.ParentEntity.PeriodNumberForRelevantPeriod2;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod3)))
                    template.PeriodNumberForRelevantPeriod3 = this.ParentEntity.PeriodNumberForRelevantPeriod3;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod4)))
                    template.PeriodNumberForRelevantPeriod4 = this.ParentEntity.PeriodNumberForRelevantPeriod4;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod5)))
                    template.PeriodNumberForRelevantPeriod5 = this.ParentEntity.PeriodNumberForRelevantPeriod5;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod6)))
                    template.PeriodNumberForRelevantPeriod6 = this.ParentEntity.PeriodNumberForRelevantPeriod6;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod7)))
                    template.PeriodNumberForRelevantPeriod7 = this.ParentEntity.PeriodNumberForRelevantPeriod7;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PeriodNumberForRelevantPeriod8)))
                    template.PeriodNumberForRelevantPeriod8 = this.ParentEntity.PeriodNumberForRelevantPeriod8;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod1)))
                    template.PrdsPaidForRelevantPeriod1 = this.ParentEntity.PrdsPaidForRelevantPeriod1;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod2)))
                    template.PrdsPaidForRelevantPeriod2 = this.ParentEntity.PrdsPaidForRelevantPeriod2;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod3)))
                    template.PrdsPaidForRelevantPeriod3 = this.ParentEntity.PrdsPaidForRelevantPeriod3;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod4)))
                    template.PrdsPaidForRelevantPeriod4 = this.ParentEntity.PrdsPaidForRelevantPeriod4;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod5)))
                    template.PrdsPaidForRelevantPeriod5 = this.ParentEntity.PrdsPaidForRelevantPeriod5;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod6) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod6)))
                    template.PrdsPaidForRelevantPeriod6 = this.ParentEntity.PrdsPaidForRelevantPeriod6;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod7) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod7)))
                    template.PrdsPaidForRelevantPeriod7 = this.ParentEntity.PrdsPaidForRelevantPeriod7;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod8) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.PrdsPaidForRelevantPeriod8)))
                    template.PrdsPaidForRelevantPeriod8 = this.ParentEntity.PrdsPaidForRelevantPeriod8;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.QualMatchWeek) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.QualMatchWeek)))
                    template.QualMatchWeek = this.ParentEntity.QualMatchWeek;

                // RecordActive and RecordStatus are filtered separately. Excluding RecordStatus
                // still copies the active flag unless RecordActive is excluded too.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordActive) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordActive)))
                    template.RecordActive = this.ParentEntity.RecordActive;

                // The amendment date and time columns are copied, unlike RecordLastModifiedDate,
                // which Into leaves alone.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordAmendmentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordAmendmentDate)))
                    template.RecordAmendmentDate = this.ParentEntity.RecordAmendmentDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordAmendmentTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordAmendmentTime)))
                    template.RecordAmendmentTime = this.ParentEntity.RecordAmendmentTime;

                // RecordCreationTime is copied but RecordCreationDate is not. By default, a target
                // therefore pairs its own datecreated with the source's creation time text.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordCreationTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordCreationTime)))
                    template.RecordCreationTime = this.ParentEntity.RecordCreationTime;

                // Copying RecordStatus moves the source's active or deleted state onto the target.
                // Exclude it to keep the target's own state.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RecordType)))
                    template.RecordType = this.ParentEntity.RecordType;

                // The end date comes before the start date here only because the blocks follow
                // alphabetical order. Each is tested on its own.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RelevantPeriodEndDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RelevantPeriodEndDate)))
                    template.RelevantPeriodEndDate = this.ParentEntity.RelevantPeriodEndDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RelevantPeriodStartDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.RelevantPeriodStartDate)))
                    template.RelevantPeriodStartDate = this.ParentEntity.RelevantPeriodStartDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ReturnToWorkDateAfterLeav) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.ReturnToWorkDateAfterLeav)))
                    template.ReturnToWorkDateAfterLeav = this.ParentEntity.ReturnToWorkDateAfterLeav;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SpecialCircumstancesComment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SpecialCircumstancesComment)))
                    template.SpecialCircumstancesComment = this.ParentEntity.SpecialCircumstancesComment;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SpecialCircumstancesDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SpecialCircumstancesDate)))
                    template.SpecialCircumstancesDate = this.ParentEntity.SpecialCircumstancesDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SpecialCircumstancesIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SpecialCircumstancesIndicator)))
                    template.SpecialCircumstancesIndicator = this.ParentEntity.SpecialCircumstancesIndicator;

                // The week 1 and week 2 start and end dates are separate members of Fields. A copy
                // can move the week 1 dates while excluding the week 2 ones.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk1PpEnd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk1PpEnd)))
                    template.SppWk1PpEnd = this.ParentEntity.SppWk1PpEnd;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk1PpStart) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk1PpStart)))
                    template.SppWk1PpStart = this.ParentEntity.SppWk1PpStart;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk2LeaveDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk2LeaveDate)))
                    template.SppWk2LeaveDate = this.ParentEntity.SppWk2LeaveDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk2PpEnd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk2PpEnd)))
                    template.SppWk2PpEnd = this.ParentEntity.SppWk2PpEnd;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk2PpStart) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.SppWk2PpStart)))
                    template.SppWk2PpStart = this.ParentEntity.SppWk2PpStart;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.StartedLeaveFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.StartedLeaveFlag)))
                    template.StartedLeaveFlag = this.ParentEntity.StartedLeaveFlag;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksPaidToDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksPaidToDate)))
                    template.WeeksPaidToDate = this.ParentEntity.WeeksPaidToDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksPaidToDateThisPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksPaidToDateThisPeriod)))
                    template.WeeksPaidToDateThisPeriod = this.ParentEntity.WeeksPaidToDateThisPeriod;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksRemainingToDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksRemainingToDate)))
                    template.WeeksRemainingToDate = this.ParentEntity.WeeksRemainingToDate;

                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksRemainingToDateThisPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksRemainingToDateThisPeriod)))
                    template.WeeksRemainingToDateThisPeriod = this.ParentEntity.WeeksRemainingToDateThisPeriod;

                // This is the last assignment. Into then returns without validating, saving or
                // stamping RecordLastModifiedDate on the target.
                if (!this.ExcludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksToAdjustLeaveBy) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollPaterAdoptEmpDetl.Fields.WeeksToAdjustLeaveBy)))
                    template.WeeksToAdjustLeaveBy = this.ParentEntity.WeeksToAdjustLeaveBy;
            }

            /// <summary>
            /// Builds a new record and copies the chosen fields into it. When the source record
            /// belongs to a database context, the new record comes from that context's factory
            /// method. Otherwise it is created with the parameterless constructor, so
            /// SetDefaultValues is not run and no new id is set. In that case any string field that
            /// is not copied stays null rather than "", and any required date stays at
            /// DateTime.MinValue.
            /// </summary>
            public PayrollPaterAdoptEmpDetl AsPayrollPaterAdoptEmpDetl()
            {
                // Both branches below assign this variable before it is used, which satisfies the
                // compiler's definite-assignment check without an initial value. If ParentContext
                // holds an object that is not a CompanyDatabase, the cast below throws
                // InvalidCastException.
                PayrollPaterAdoptEmpDetl templatePayrollPaterAdoptEmpDetl;

                // The context's own creation method is used here so that a copy made inside a
                // context gets whatever set-up that context applies to new records.
                if (this.ParentEntity.ParentContext != null) //Use factory settings
                  templatePayrollPaterAdoptEmpDetl = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollPaterAdoptEmpDetl(false, true);
                else //Stand-alone
                  templatePayrollPaterAdoptEmpDetl = new PayrollPaterAdoptEmpDetl();

                // Fields are copied after the target has been created, so copied values overwrite
                // anything the factory assigned.
                this.Into(templatePayrollPaterAdoptEmpDetl);

                // The returned record is the one Into has just filled. This method saves nothing
                // itself, so the caller decides whether and when the record is stored.
                return templatePayrollPaterAdoptEmpDetl;
            }
        }

        // Use this enum for 'CopyRecord' functionality instead of property names
        public enum Fields
        {
          /// <summary>
          /// Values run from 0 in the alphabetical order of the names. Each number is written out,
          /// so moving a line renumbers nothing, but a newly added name needs a number chosen by
          /// hand. Into tests these values with Contains, so a cast number outside the list matches
          /// no block. For example, WithFields((Fields)200) makes the include list non-empty and so
          /// copies nothing.
          /// </summary>
          ActualLeaveDate = 0,
          ActualMppAppEnd = 1,
          ActualMppAppStart = 2,
          AmendmentUserId = 3,
          AmountPaidToDate = 4,
          CalcAverageWeeklyEarnings = 5,
          /// <summary>
          /// Refers to the nullable sq_crdate column. No member exists for datecreated,
          /// datemodified or RecordId, so those can never be included or excluded.
          /// </summary>
          CreationDate = 6,
          CreationUserId = 7,
          DeclarationReceivedFlag = 8,
          DisallowedLeaveWeeks = 9,
          DobActPlaceDate = 10,
          DueExpPlaceDate = 11,
          EarliestLeaveStartDate = 12,
          /// <summary>
          /// Listing EmployeeReference in ExceptFields lets a copy keep the target's own employee
          /// reference.
          /// </summary>
          EmployeeReference = 13,
          EntitledToPayment = 14,
          EwcMatchDate = 15,
          HigherAmountCurrent = 16,
          HigherAmountPrevious = 17,
          HigherWeeksCurrent = 18,
          HigherWeeksPrevious = 19,
          HigherWeeksTotal = 20,
          IntendedLeaveDate = 21,
          Latest26weekStartDate = 22,
          LatestLeaveStartDate = 23,
          LowerAmountCurrent = 24,
          LowerAmountPrevious = 25,
          LowerWeeksCurrent = 26,
          LowerWeeksPrevious = 27,
          LowerWeeksTotal = 28,
          MaxMppAppWeeks = 29,
          Memo = 30,
          NcwSppIndicator = 31,
          NiablePayRelevantPeriod1 = 32,
          NiablePayRelevantPeriod2 = 33,
          NiablePayRelevantPeriod3 = 34,
          NiablePayRelevantPeriod4 = 35,
          NiablePayRelevantPeriod5 = 36,
          NiablePayRelevantPeriod6 = 37,
          NiablePayRelevantPeriod7 = 38,
          NiablePayRelevantPeriod8 = 39,
          NumberOfSplitDaysBroughtFwd = 40,
          NumberOfSplitDaysCarriedFwd = 41,
          NumberOfSplitDaysPdToDte = 42,
          NumberOfSplitDaysPdToDteThisPeriod = 43,
          NumberOfWeeksInTradeDispute = 44,
          NumberOfWeeksWorkedDuringLeave = 45,
          OrigReturnToWork = 46,
          OverriddenAvgeWeeklyEarnings = 47,
          PaidToDateThisPeriod = 48,
          PartnersForenameShpp = 49,
          PartnersNinoShpp = 50,
          PartnersSurnameShpp = 51,
          PaymentDateRelevantPeriod1 = 52,
          PaymentDateRelevantPeriod2 = 53,
          PaymentDateRelevantPeriod3 = 54,
          PaymentDateRelevantPeriod4 = 55,
          PaymentDateRelevantPeriod5 = 56,
          PaymentDateRelevantPeriod6 = 57,
          PaymentDateRelevantPeriod7 = 58,
          PaymentDateRelevantPeriod8 = 59,
          PayrollGroupCode = 60,
          PeriodNumberForRelevantPeriod1 = 61,
          PeriodNumberForRelevantPeriod2 = 62,
          PeriodNumberForRelevantPeriod3 = 63,
          PeriodNumberForRelevantPeriod4 = 64,
          PeriodNumberForRelevantPeriod5 = 65,
          PeriodNumberForRelevantPeriod6 = 66,
          PeriodNumberForRelevantPeriod7 = 67,
          PeriodNumberForRelevantPeriod8 = 68,
          PrdsPaidForRelevantPeriod1 = 69,
          PrdsPaidForRelevantPeriod2 = 70,
          PrdsPaidForRelevantPeriod3 = 71,
          PrdsPaidForRelevantPeriod4 = 72,
          PrdsPaidForRelevantPeriod5 = 73,
          PrdsPaidForRelevantPeriod6 = 74,
          PrdsPaidForRelevantPeriod7 = 75,
          PrdsPaidForRelevantPeriod8 = 76,
          QualMatchWeek = 77,
          RecordActive = 78,
          RecordAmendmentDate = 79,
          RecordAmendmentTime = 80,
          RecordCreationTime = 81,
          /// <summary>
          /// Stands for the short state column. RecordStatusType has no member of its own, because
          /// it is derived from this column.
          /// </summary>
          RecordStatus = 82,
          RecordType = 83,
          RelevantPeriodEndDate = 84,
          RelevantPeriodStartDate = 85,
          ReturnToWorkDateAfterLeav = 86,
          SpecialCircumstancesComment = 87,
          SpecialCircumstancesDate = 88,
          SpecialCircumstancesIndicator = 89,
          SppWk1PpEnd = 90,
          SppWk1PpStart = 91,
          SppWk2LeaveDate = 92,
          SppWk2PpEnd = 93,
          SppWk2PpStart = 94,
          StartedLeaveFlag = 95,
          WeeksPaidToDate = 96,
          WeeksPaidToDateThisPeriod = 97,
          WeeksRemainingToDate = 98,
          WeeksRemainingToDateThisPeriod = 99,
          /// <summary>
          /// The highest value, 100. A member added after it would take 101.
          /// </summary>
          WeeksToAdjustLeaveBy = 100
        }
    }
}
