/*
 * Maps one row of the ftrex table to an entity that holds a fixed-asset transaction: its Org and
 * Dif depreciation values, disposal and revaluation values, and nominal account codes. The
 * parameterized constructor can fill defaults and a new record id. Computed properties turn the
 * stored status number, type letter and depreciation method numbers into enums and display text,
 * and turn the enums back. CopyRecord starts a fluent request. Its include and exclude lists, set
 * by WithFields and ExceptFields, decide which columns Into copies onto another instance.
 * AsFixedAssetsTransactionsExtra first creates that instance, through the database context when
 * the source has one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using DelegateDecompiler;

    /// <summary>
    /// The table name in this attribute must match the literal returned by both GetTableName and
    /// GetDatabaseTableName, because all three name the same table independently.
    /// </summary>
    [Table("ftrex")]
    public class FixedAssetsTransactionsExtra : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base class hook that reports the table name. It returns the
        /// same literal as the [Table] attribute and the static method, so a rename must change all
        /// three.
        /// </summary>
        public override string GetTableName()
        {
            return "ftrex";
        }

        /// <summary>
        /// Static twin of GetTableName, for callers that need the table name without an instance.
        /// It returns the identical literal.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ftrex";
        }

        /// <summary>
        /// Leaves every property at its CLR default. Strings are null, decimals are 0, bools are
        /// false, and both record dates are default(DateTime). RecordStatus is 0, which
        /// RecordStatusType reads back as UnknownType, and no ParentContext is set.
        /// AsFixedAssetsTransactionsExtra uses this constructor for copies whose source has no
        /// context.
        /// </summary>
        public FixedAssetsTransactionsExtra()
        {
        }

        /// <summary>
        /// setDefaultValues and setRecordNewId act independently. Passing (ctx, false, true) gives
        /// an entity that has a context and a new RecordId but null strings and a zero
        /// RecordStatus. Passing (ctx, true, false) gives defaults with RecordId left as the base
        /// class leaves it.
        /// </summary>
        public FixedAssetsTransactionsExtra(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored whatever the flags are. AsFixedAssetsTransactionsExtra later
            // checks it to decide whether copies are created through CompanyDatabase or with the
            // bare constructor.
            ParentContext = parentContext;

            // SetDefaultValues never touches RecordId and SetNewRecordId touches nothing else, so
            // swapping these two steps would not change the outcome.
            if(setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Replaces null in every mapped string column with an empty string and stamps both record
        /// dates. It also marks the record Active (RecordStatus 1). Decimal and bool columns keep
        /// their CLR defaults (0 and false), and the nullable dates DispInvDate and OrgStartDepr
        /// stay null. An empty TypeCode reads back as TypeEnum Unknown and as empty TypeDisplayText
        /// until a type is assigned.
        /// </summary>
        public void SetDefaultValues()
        {
            this.AssetCode = "";
            this.SubAssetCode = "";
            this.TypeCode = "";
            this.SoldTo = "";
            this.DifDispAdjAccountCode = "";
            this.DifDeprThisPeriodAccountCode = "";
            this.DifNominalLedgerCostAccountCode = "";
            this.DifAccmDeprAccountCode = "";
            this.OrgCategory = "";
            this.OrgOrigCostAccountCode = "";
            this.OrgDeprToDateAccountCode = "";
            this.OrgDispAdjAccountCode = "";
            this.DifCategory = "";
            this.DisposalType = "";
            this.DispInvNumber = "";
            this.SalesAccountCode = "";
            this.Authority = "";
            // The creation and modification stamps come from two separate Now() calls rather than
            // one shared value.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 is the value the RecordStatusType getter reads as Active, and the setter
            // writes 1 for Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any RecordId already present with a value from the inherited NewId. Calling
        /// it on a loaded record gives that object a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a request that holds a reference to this entity, not a snapshot of it. Values
        /// are read only when Into or AsFixedAssetsTransactionsExtra runs, so changes made to this
        /// entity between CopyRecord and those calls are what get copied.
        /// </summary>
        public FixedAssetsTransactionsExtraCopyRecordRequest CopyRecord()
        {
            return new FixedAssetsTransactionsExtraCopyRecordRequest(this);
        }

        /// <summary>
        /// Each column has a mapped property whose [Column] gives the ftrex column name and whose
        /// [Display] gives a label, followed by a shadow property named after the raw column.
        /// </summary>
        [Column("fr_asset")]
        [Display(Name = "Asset")]
        public virtual string AssetCode { get; set; }
        /// <summary>
        /// The shadow property is [NotMapped] and marked Obsolete with error set to true, so any
        /// code that references it fails to compile. It stores nothing and points callers to the
        /// mapped property named in the message.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AssetCode' instead.", true)]
        public virtual string _fr_asset { get; set; }

        [Column("fr_sub")]
        [Display(Name = "Sub Asset")]
        public virtual string SubAssetCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SubAssetCode' instead.", true)]
        public virtual string _fr_sub { get; set; }

        [Column("fr_type")]
        [Display(Name = "Type")]
        public virtual string TypeCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TypeCode' instead.", true)]
        public virtual string _fr_type { get; set; }

        /// <summary>
        /// The Range bounds are parsed as decimals, so validation that honours DataAnnotations
        /// rejects a period of 100 or -10 with the shared message. Fractional values such as 12.5
        /// still pass the check.
        /// </summary>
        [Column("fr_period")]
        [Display(Name = "Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PeriodNumber' instead.", true)]
        public virtual decimal _fr_period { get; set; }

        /// <summary>
        /// Year accepts -999 through 9999. Like every decimal column here, it is 0 after either
        /// constructor because SetDefaultValues sets no numbers.
        /// </summary>
        [Column("fr_year")]
        [Display(Name = "Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Year { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Year' instead.", true)]
        public virtual decimal _fr_year { get; set; }

        /// <summary>
        /// DispNumber is bounded to -9999999 through 99999999. Into copies it like any other listed
        /// field.
        /// </summary>
        [Column("fr_dispno")]
        [Display(Name = "Disp Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DispNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DispNumber' instead.", true)]
        public virtual decimal _fr_dispno { get; set; }

        [Column("fr_dspname")]
        [Display(Name = "Sold To")]
        public virtual string SoldTo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SoldTo' instead.", true)]
        public virtual string _fr_dspname { get; set; }

        /// <summary>
        /// Monetary-style columns in this class share the bounds -999999999999 to 9999999999999.
        /// The decimal type holds these bounds with room to spare, so the Range check is the only
        /// limit applied here.
        /// </summary>
        [Column("fr_revalue")]
        [Display(Name = "Revalue Amount TD")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RevalueAmountToDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RevalueAmountToDate' instead.", true)]
        public virtual decimal _fr_revalue { get; set; }

        /// <summary>
        /// Bool columns are not touched by SetDefaultValues, so they start false from both
        /// constructors.
        /// </summary>
        [Column("fr_backdat")]
        [Display(Name = "Back Date Override")]
        public virtual bool BackDateOverride { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BackDateOverride' instead.", true)]
        public virtual bool _fr_backdat { get; set; }

        [Column("fr_pstjrnl")]
        [Display(Name = "Post Nominal Journal")]
        public virtual bool PostNominalJournal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PostNominalJournal' instead.", true)]
        public virtual bool _fr_pstjrnl { get; set; }

        /// <summary>
        /// Properties whose names start with Dif map to fd_ columns, while the Org and plain
        /// properties map to fr_ columns. For example fr_nlca and fd_nlca are two distinct columns
        /// behind OrgOrigCostAccountCode and DifNominalLedgerCostAccountCode.
        /// </summary>
        [Column("fd_depfull")]
        [Display(Name = "Dif Full Period Depr")]
        public virtual bool DifFullPeriodDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifFullPeriodDepr' instead.", true)]
        public virtual bool _fd_depfull { get; set; }

        /// <summary>
        /// Account code columns are plain strings with no length or format attribute here.
        /// SetDefaultValues sets them to empty strings.
        /// </summary>
        [Column("fd_nlda")]
        [Display(Name = "Dif Disp Adj A/C")]
        public virtual string DifDispAdjAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDispAdjAccountCode' instead.", true)]
        public virtual string _fd_nlda { get; set; }

        [Column("fd_nldp")]
        [Display(Name = "Dif Depr TP A/C")]
        public virtual string DifDeprThisPeriodAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDeprThisPeriodAccountCode' instead.", true)]
        public virtual string _fd_nldp { get; set; }

        [Column("fd_nlca")]
        [Display(Name = "Dif NL Cost A/C")]
        public virtual string DifNominalLedgerCostAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifNominalLedgerCostAccountCode' instead.", true)]
        public virtual string _fd_nlca { get; set; }

        [Column("fd_nldt")]
        [Display(Name = "Dif Accm Depr A/C")]
        public virtual string DifAccmDeprAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifAccmDeprAccountCode' instead.", true)]
        public virtual string _fd_nldt { get; set; }

        /// <summary>
        /// Life columns allow -999 through 9999. The Org and Dif variants are independent columns,
        /// and Into copies each under its own Fields member.
        /// </summary>
        [Column("fr_explife")]
        [Display(Name = "Org Expected Life")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgExpectedLife { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgExpectedLife' instead.", true)]
        public virtual decimal _fr_explife { get; set; }

        [Column("fr_remlife")]
        [Display(Name = "Org Remaining Life")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgRemainingLife { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgRemainingLife' instead.", true)]
        public virtual decimal _fr_remlife { get; set; }

        [Column("fr_dep1st")]
        [Display(Name = "Org 1st Period Depr")]
        public virtual bool OrgFirstPeriodDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgFirstPeriodDepr' instead.", true)]
        public virtual bool _fr_dep1st { get; set; }

        [Column("fr_deplst")]
        [Display(Name = "Org Disp Month Depr")]
        public virtual bool OrgDispMonthDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgDispMonthDepr' instead.", true)]
        public virtual bool _fr_deplst { get; set; }

        [Column("fr_catg")]
        [Display(Name = "Org Category")]
        public virtual string OrgCategory { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgCategory' instead.", true)]
        public virtual string _fr_catg { get; set; }

        [Column("fr_depfull")]
        [Display(Name = "Org Full Per Depr")]
        public virtual bool OrgFullPerDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgFullPerDepr' instead.", true)]
        public virtual bool _fr_depfull { get; set; }

        [Column("fr_nlca")]
        [Display(Name = "Org Orig Cost A/C")]
        public virtual string OrgOrigCostAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgOrigCostAccountCode' instead.", true)]
        public virtual string _fr_nlca { get; set; }

        [Column("fr_nldt")]
        [Display(Name = "Org Depr TD A/C")]
        public virtual string OrgDeprToDateAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgDeprToDateAccountCode' instead.", true)]
        public virtual string _fr_nldt { get; set; }

        [Column("fr_nlda")]
        [Display(Name = "Org Disp Adj A/C")]
        public virtual string OrgDispAdjAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgDispAdjAccountCode' instead.", true)]
        public virtual string _fr_nlda { get; set; }

        [Column("fr_nlalloc")]
        [Display(Name = "Update Alloc Nominal")]
        public virtual bool UpdateAllocNominal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UpdateAllocNominal' instead.", true)]
        public virtual bool _fr_nlalloc { get; set; }

        [Column("fd_catg")]
        [Display(Name = "Dif Category")]
        public virtual string DifCategory { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifCategory' instead.", true)]
        public virtual string _fd_catg { get; set; }

        /// <summary>
        /// The Range allows 0 to 9, but DifDeprMethodEnum and DifDeprMethodDisplayText only name 0
        /// to 5. A stored 7 passes validation yet reads back as Unknown with empty display text.
        /// </summary>
        [Column("fd_depmeth")]
        [Display(Name = "Dif Depr Method")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifDeprMethod { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDeprMethod' instead.", true)]
        public virtual decimal _fd_depmeth { get; set; }

        [Column("fd_explife")]
        [Display(Name = "Dif Expected Life")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifExpectedLife { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifExpectedLife' instead.", true)]
        public virtual decimal _fd_explife { get; set; }

        [Column("fr_inter")]
        [Display(Name = "Inter Group")]
        public virtual bool InterGroup { get; set; }
        [NotMapped]
        [Obsolete("Use property 'InterGroup' instead.", true)]
        public virtual bool _fr_inter { get; set; }

        /// <summary>
        /// Rates share the wide monetary bounds rather than a percentage range, so no limit such as
        /// 0 to 100 is applied here.
        /// </summary>
        [Column("fr_deprate")]
        [Display(Name = "Org Depr Rate")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgDeprRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgDeprRate' instead.", true)]
        public virtual decimal _fr_deprate { get; set; }

        [Column("fr_resdval")]
        [Display(Name = "Org Residual Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgResidualValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgResidualValue' instead.", true)]
        public virtual decimal _fr_resdval { get; set; }

        [Column("fr_curcost")]
        [Display(Name = "Org Current Cost")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgCurrentCost { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgCurrentCost' instead.", true)]
        public virtual decimal _fr_curcost { get; set; }

        [Column("fr_curnbv")]
        [Display(Name = "Org NBV Current")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgNbvCurrent { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgNbvCurrent' instead.", true)]
        public virtual decimal _fr_curnbv { get; set; }

        [Column("fr_insrval")]
        [Display(Name = "Org Insurance Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgInsuranceValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgInsuranceValue' instead.", true)]
        public virtual decimal _fr_insrval { get; set; }

        [Column("fr_proloss")]
        [Display(Name = "Profit or Loss Amnt")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ProfitOrLossAmnt { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ProfitOrLossAmnt' instead.", true)]
        public virtual decimal _fr_proloss { get; set; }

        [Column("fd_curcost")]
        [Display(Name = "Dif Current Cost")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifCurrentCost { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifCurrentCost' instead.", true)]
        public virtual decimal _fd_curcost { get; set; }

        [Column("fd_resdval")]
        [Display(Name = "Dif Resd Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifResdValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifResdValue' instead.", true)]
        public virtual decimal _fd_resdval { get; set; }

        [Column("fd_curnbv")]
        [Display(Name = "Dif NBV Current")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifNbvCurrent { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifNbvCurrent' instead.", true)]
        public virtual decimal _fd_curnbv { get; set; }

        [Column("fd_insrval")]
        [Display(Name = "Dif Insurance Val")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifInsuranceValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifInsuranceValue' instead.", true)]
        public virtual decimal _fd_insrval { get; set; }

        [Column("fd_deprate")]
        [Display(Name = "Dif Depr Rate")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifDeprRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDeprRate' instead.", true)]
        public virtual decimal _fd_deprate { get; set; }

        [Column("fd_deprtd")]
        [Display(Name = "Dif Depr TD")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifDeprToDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDeprToDate' instead.", true)]
        public virtual decimal _fd_deprtd { get; set; }

        [Column("fd_deprty")]
        [Display(Name = "Dif Depr TY")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifDeprThisYear { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDeprThisYear' instead.", true)]
        public virtual decimal _fd_deprty { get; set; }

        [Column("fd_remlife")]
        [Display(Name = "Dif Remaining Life")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifRemainingLife { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifRemainingLife' instead.", true)]
        public virtual decimal _fd_remlife { get; set; }

        [Column("fd_deprtp")]
        [Display(Name = "Dif Depr TP")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DifDeprThisPeriod { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDeprThisPeriod' instead.", true)]
        public virtual decimal _fd_deprtp { get; set; }

        [Column("fd_dep1st")]
        [Display(Name = "Dif First Per Depr")]
        public virtual bool DifFirstPerDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifFirstPerDepr' instead.", true)]
        public virtual bool _fd_dep1st { get; set; }

        /// <summary>
        /// DisposalType is a free string with no enum or display mapping in this class.
        /// SetDefaultValues gives it an empty string.
        /// </summary>
        [Column("fr_dsptype")]
        [Display(Name = "Disposal Type")]
        public virtual string DisposalType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DisposalType' instead.", true)]
        public virtual string _fr_dsptype { get; set; }

        [Column("fd_deplst")]
        [Display(Name = "Dif Disp Period Dep")]
        public virtual bool DifDispPeriodDep { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DifDispPeriodDep' instead.", true)]
        public virtual bool _fd_deplst { get; set; }

        [Column("fr_dspinv")]
        [Display(Name = "Disp Inv No.")]
        public virtual string DispInvNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DispInvNumber' instead.", true)]
        public virtual string _fr_dspinv { get; set; }

        /// <summary>
        /// Same 0 to 9 Range as DifDeprMethod, with the same gap. Values 6 to 9 are accepted but
        /// map to Unknown in OrgDeprMethodEnum and to empty text in OrgDeprMethodDisplayText.
        /// </summary>
        [Column("fr_depmeth")]
        [Display(Name = "Org Depr Method")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgDeprMethod { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgDeprMethod' instead.", true)]
        public virtual decimal _fr_depmeth { get; set; }

        /// <summary>
        /// Nullable date. Neither constructor nor SetDefaultValues assigns it, so it stays null
        /// until set, and Into copies null as well.
        /// </summary>
        [Column("fr_dspinvd")]
        [Display(Name = "Disp Inv Date")]
        public virtual DateTime? DispInvDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DispInvDate' instead.", true)]
        public virtual DateTime? _fr_dspinvd { get; set; }

        [Column("fr_orgqty")]
        [Display(Name = "Org Quantity")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgQuantity' instead.", true)]
        public virtual decimal _fr_orgqty { get; set; }

        [Column("fr_dspval")]
        [Display(Name = "Disposal Proceeds")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DisposalProceeds { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DisposalProceeds' instead.", true)]
        public virtual decimal _fr_dspval { get; set; }

        [Column("fr_dspdepr")]
        [Display(Name = "Depr. Disposal TD.")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprDisposalTd { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeprDisposalTd' instead.", true)]
        public virtual decimal _fr_dspdepr { get; set; }

        [Column("fr_dspacc")]
        [Display(Name = "Sales Account")]
        public virtual string SalesAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _fr_dspacc { get; set; }

        /// <summary>
        /// OrgStartDepr is nullable like DispInvDate and is left null by SetDefaultValues.
        /// </summary>
        [Column("fr_deprst")]
        [Display(Name = "Org Start Depr.")]
        public virtual DateTime? OrgStartDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgStartDepr' instead.", true)]
        public virtual DateTime? _fr_deprst { get; set; }

        /// <summary>
        /// Uses the same -9 to 99 bounds as PeriodNumber.
        /// </summary>
        [Column("fr_depper")]
        [Display(Name = "Org Period Depr.")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgPeriodDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgPeriodDepr' instead.", true)]
        public virtual decimal _fr_depper { get; set; }

        [Column("fr_depyear")]
        [Display(Name = "Org Year Depr.")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrgYearDepr { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OrgYearDepr' instead.", true)]
        public virtual decimal _fr_depyear { get; set; }

        /// <summary>
        /// Authority is the only string column listed under A other than AssetCode. It is defaulted
        /// to empty and copied like the rest.
        /// </summary>
        [Column("fr_author")]
        [Display(Name = "Authority")]
        public virtual string Authority { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Authority' instead.", true)]
        public virtual string _fr_author { get; set; }

        /// <summary>
        /// Marked required through OperaRequired with a date data type. SetDefaultValues fills it,
        /// but the parameterless constructor leaves it at default(DateTime). Into never copies it,
        /// because Fields has no member for it, so a copy keeps whatever its template had.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Required like RecordCreationDate and likewise left out of Fields. Copies keep the
        /// target's own modification stamp.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as Int16 and read through RecordStatusType. Unlike the two record dates it has a
        /// Fields member, so Into copies the source's status onto the target.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Translates RecordStatus to the enum and back. The getter knows three stored values and
        /// the setter writes only two of them.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The codes sit in local short variables, so each comparison is Int16 against
                // Int16 and the getter stays a chain of simple equality tests for [Computed]
                // expansion.
                short recordStatus_Active = 1;
                short recordStatus_Deleted = 2;
                short recordStatus_Transaction = 3;

                 // Any value other than 1, 2 or 3 reads as UnknownType. That includes the 0 left
                 // by the parameterless constructor.
                 if (RecordStatus ==recordStatus_Active)
                            return RecordStatusTypes.Active;
                 else if (RecordStatus ==recordStatus_Deleted)
                            return RecordStatusTypes.Deleted;
                 else if (RecordStatus ==recordStatus_Transaction)
                            return RecordStatusTypes.Transaction;
                 else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written. Assigning Transaction or
                // UnknownType leaves RecordStatus unchanged. For example, with RecordStatus 1,
                // setting Transaction and reading back still returns Active.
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
        /// Maps the one-letter TypeCode to an enum and back. The letter table here must match the
        /// one in TypeDisplayText.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Type")]
        public FixedAssetsTransactionsExtraTypeEnums TypeEnum
        {
            get
            {
                 // Comparisons are exact and case-sensitive, so "a", " A" or "AD" all read as
                 // Unknown, as do the empty string from SetDefaultValues and a null TypeCode.
                 if (TypeCode == "A") 
                            return FixedAssetsTransactionsExtraTypeEnums.Addition;
                 else if (TypeCode == "D") 
                            return FixedAssetsTransactionsExtraTypeEnums.DepreciationAllocation;
                 else if (TypeCode == "E") 
                            return FixedAssetsTransactionsExtraTypeEnums.DeprAllocationOnDisposedOrPrevYrAdj;
                 else if (TypeCode == "M") 
                            return FixedAssetsTransactionsExtraTypeEnums.Renumber;
                 else if (TypeCode == "O") 
                            return FixedAssetsTransactionsExtraTypeEnums.Override;
                 else if (TypeCode == "P") 
                            return FixedAssetsTransactionsExtraTypeEnums.PeriodDepreciation;
                 else if (TypeCode == "R") 
                            return FixedAssetsTransactionsExtraTypeEnums.Revalue;
                 else if (TypeCode == "S") 
                            return FixedAssetsTransactionsExtraTypeEnums.Disposal;
                 else if (TypeCode == "T") 
                            return FixedAssetsTransactionsExtraTypeEnums.Transfer;
                 else if (TypeCode == "Y") 
                            return FixedAssetsTransactionsExtraTypeEnums.PreviousYrAdj;
                 else
                    return FixedAssetsTransactionsExtraTypeEnums.Unknown;
            }
            set
            {
                // Only the ten named types are written. Assigning Unknown leaves TypeCode as it
                // was, so it does not clear an existing letter.
                switch(value)
                {
                    case FixedAssetsTransactionsExtraTypeEnums.Addition:
                        TypeCode = "A";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.DepreciationAllocation:
                        TypeCode = "D";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.DeprAllocationOnDisposedOrPrevYrAdj:
                        TypeCode = "E";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.Renumber:
                        TypeCode = "M";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.Override:
                        TypeCode = "O";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.PeriodDepreciation:
                        TypeCode = "P";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.Revalue:
                        TypeCode = "R";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.Disposal:
                        TypeCode = "S";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.Transfer:
                        TypeCode = "T";
                        break;
                    case FixedAssetsTransactionsExtraTypeEnums.PreviousYrAdj:
                        TypeCode = "Y";
                        break;
                }
            }

        }
        /// <summary>
        /// Read-only label for TypeCode. It uses the same ten letters as TypeEnum and returns an
        /// empty string for anything else, including null.
        /// </summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get 
            {
                 if (TypeCode == "A") 
                            return "Addition";
                 else if (TypeCode == "D") 
                            return "Depreciation Allocation";
                 else if (TypeCode == "E") 
                            return "Depr. Allocation on Disposed or Prev Year Adj";
                 else if (TypeCode == "M") 
                            return "Renumber";
                 else if (TypeCode == "O") 
                            return "Override";
                 else if (TypeCode == "P") 
                            return "Period Depreciation";
                 else if (TypeCode == "R") 
                            return "Revalue";
                 else if (TypeCode == "S") 
                            return "Disposal";
                 else if (TypeCode == "T") 
                            return "Transfer";
                 else if (TypeCode == "Y") 
                            return "Previous Year Adj";
                 else
                    return "";
            }
        }
        
        /// <summary>
        /// Maps the decimal DifDeprMethod to an enum and back. NotSet is 0 and the five named
        /// methods are 1 to 5.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Dif Depr Method")]
        public FixedAssetsTransactionsExtraDifDeprMethodEnums DifDeprMethodEnum
        {
            get
            {
                 // Comparing the decimal with int literals is by numeric value, so 3.0m matches
                 // ReducingBalance while 3.5m matches nothing and falls through to Unknown.
                 if (DifDeprMethod ==0) 
                            return FixedAssetsTransactionsExtraDifDeprMethodEnums.NotSet;
                 else if (DifDeprMethod ==1) 
                            return FixedAssetsTransactionsExtraDifDeprMethodEnums.StraightLinePercentage;
                 else if (DifDeprMethod ==2) 
                            return FixedAssetsTransactionsExtraDifDeprMethodEnums.StraightLineAmount;
                 else if (DifDeprMethod ==3) 
                            return FixedAssetsTransactionsExtraDifDeprMethodEnums.ReducingBalance;
                 else if (DifDeprMethod ==4) 
                            return FixedAssetsTransactionsExtraDifDeprMethodEnums.ImmediateWriteDown;
                 else if (DifDeprMethod ==5) 
                            return FixedAssetsTransactionsExtraDifDeprMethodEnums.ManualPerPeriod;
                 else
                    return FixedAssetsTransactionsExtraDifDeprMethodEnums.Unknown;
            }
            set
            {
                // Assigning Unknown writes nothing, so the stored number stays as it was.
                switch(value)
                {
                    case FixedAssetsTransactionsExtraDifDeprMethodEnums.NotSet:
                        DifDeprMethod = 0;
                        break;
                    case FixedAssetsTransactionsExtraDifDeprMethodEnums.StraightLinePercentage:
                        DifDeprMethod = 1;
                        break;
                    case FixedAssetsTransactionsExtraDifDeprMethodEnums.StraightLineAmount:
                        DifDeprMethod = 2;
                        break;
                    case FixedAssetsTransactionsExtraDifDeprMethodEnums.ReducingBalance:
                        DifDeprMethod = 3;
                        break;
                    case FixedAssetsTransactionsExtraDifDeprMethodEnums.ImmediateWriteDown:
                        DifDeprMethod = 4;
                        break;
                    case FixedAssetsTransactionsExtraDifDeprMethodEnums.ManualPerPeriod:
                        DifDeprMethod = 5;
                        break;
                }
            }

        }
        /// <summary>
        /// Text for DifDeprMethod using the same 0 to 5 table as DifDeprMethodEnum. Other values
        /// give an empty string, while 0 gives "Not set".
        /// </summary>
        [Computed]
        [Display(Name = "Dif Depr Method")]
        public virtual string DifDeprMethodDisplayText
        {
            get 
            {
                 if (DifDeprMethod ==0) 
                            return "Not set";
                 else if (DifDeprMethod ==1) 
                            return "Straight Line Percentage";
                 else if (DifDeprMethod ==2) 
                            return "Straight Line Amount";
                 else if (DifDeprMethod ==3) 
                            return "Reducing Balance";
                 else if (DifDeprMethod ==4) 
                            return "Immediate Write Down";
                 else if (DifDeprMethod ==5) 
                            return "Manual Per Period";
                 else
                    return "";
            }
        }
        
        /// <summary>
        /// Same mapping as DifDeprMethodEnum but over OrgDeprMethod. Changing one table without the
        /// other makes the Org and Dif columns decode differently.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Org Depr Method")]
        public FixedAssetsTransactionsExtraOrgDeprMethodEnums OrgDeprMethodEnum
        {
            get
            {
                 // 0 reads as NotSet, which is also what both constructors leave in OrgDeprMethod.
                 if (OrgDeprMethod ==0) 
                            return FixedAssetsTransactionsExtraOrgDeprMethodEnums.NotSet;
                 else if (OrgDeprMethod ==1) 
                            return FixedAssetsTransactionsExtraOrgDeprMethodEnums.StraightLinePercentage;
                 else if (OrgDeprMethod ==2) 
                            return FixedAssetsTransactionsExtraOrgDeprMethodEnums.StraightLineAmount;
                 else if (OrgDeprMethod ==3) 
                            return FixedAssetsTransactionsExtraOrgDeprMethodEnums.ReducingBalance;
                 else if (OrgDeprMethod ==4) 
                            return FixedAssetsTransactionsExtraOrgDeprMethodEnums.ImmediateWriteDown;
                 else if (OrgDeprMethod ==5) 
                            return FixedAssetsTransactionsExtraOrgDeprMethodEnums.ManualPerPeriod;
                 else
                    return FixedAssetsTransactionsExtraOrgDeprMethodEnums.Unknown;
            }
            set
            {
                // As with the Dif setter, Unknown is ignored and the stored value is kept.
                switch(value)
                {
                    case FixedAssetsTransactionsExtraOrgDeprMethodEnums.NotSet:
                        OrgDeprMethod = 0;
                        break;
                    case FixedAssetsTransactionsExtraOrgDeprMethodEnums.StraightLinePercentage:
                        OrgDeprMethod = 1;
                        break;
                    case FixedAssetsTransactionsExtraOrgDeprMethodEnums.StraightLineAmount:
                        OrgDeprMethod = 2;
                        break;
                    case FixedAssetsTransactionsExtraOrgDeprMethodEnums.ReducingBalance:
                        OrgDeprMethod = 3;
                        break;
                    case FixedAssetsTransactionsExtraOrgDeprMethodEnums.ImmediateWriteDown:
                        OrgDeprMethod = 4;
                        break;
                    case FixedAssetsTransactionsExtraOrgDeprMethodEnums.ManualPerPeriod:
                        OrgDeprMethod = 5;
                        break;
                }
            }

        }
        /// <summary>
        /// Display text for OrgDeprMethod, kept in step with OrgDeprMethodEnum. Unmapped values
        /// such as 6 give an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Org Depr Method")]
        public virtual string OrgDeprMethodDisplayText
        {
            get 
            {
                 if (OrgDeprMethod ==0) 
                            return "Not set";
                 else if (OrgDeprMethod ==1) 
                            return "Straight Line Percentage";
                 else if (OrgDeprMethod ==2) 
                            return "Straight Line Amount";
                 else if (OrgDeprMethod ==3) 
                            return "Reducing Balance";
                 else if (OrgDeprMethod ==4) 
                            return "Immediate Write Down";
                 else if (OrgDeprMethod ==5) 
                            return "Manual Per Period";
                 else
                    return "";
            }
        }
        
        /// <summary>
        /// Fluent copy request created by CopyRecord. Configure it with WithFields and/or
        /// ExceptFields, then call Into with an existing target or AsFixedAssetsTransactionsExtra
        /// for a new one. The lists stay on the request, so one request can be applied to several
        /// targets.
        /// </summary>
        public class FixedAssetsTransactionsExtraCopyRecordRequest
        {
            /// <summary>
            /// The source entity read by Into, held by reference from CopyRecord onward.
            /// </summary>
            FixedAssetsTransactionsExtra ParentEntity { get; set; }
            FixedAssetsTransactionsExtra TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no restriction, so every Fields member not excluded is copied.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusions override inclusions. A field in both lists is not copied.
            /// </summary>
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Stores the source only. No values are read here.
            /// </summary>
            public FixedAssetsTransactionsExtraCopyRecordRequest(FixedAssetsTransactionsExtra entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than adding to it.
            /// WithFields(AssetCode).WithFields(Year) ends up copying only Year. The separate first
            /// parameter guarantees the list is never empty after this call, and duplicates are
            /// harmless because only Contains is used.
            /// </summary>
            public FixedAssetsTransactionsExtraCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Like WithFields, it replaces the exclude list on each call.
            /// ExceptFields(SoldTo).ExceptFields(Year) excludes only Year, so SoldTo is copied
            /// again.
            /// </summary>
            public FixedAssetsTransactionsExtraCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each Fields member's property from ParentEntity onto the target when it is
            /// not excluded and the include list is empty or contains it. Fields that are skipped
            /// keep the target's own values. RecordId, both record dates and ParentContext have no
            /// Fields member and are never copied. The assignments are independent auto-property
            /// writes, so their order does not matter.
            /// </summary>
            public void Into(FixedAssetsTransactionsExtra template)
            {
                // Worked rule: after WithFields(AssetCode, Year).ExceptFields(Year), this line
                // copies AssetCode (included, not excluded) while the Year line at the end skips
                // it (excluded). With no lists at all, every line copies.
                if (!ExcludedFields.Contains(Fields.AssetCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssetCode))) template.AssetCode = ParentEntity.AssetCode;
                if (!ExcludedFields.Contains(Fields.Authority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Authority))) template.Authority = ParentEntity.Authority;
                if (!ExcludedFields.Contains(Fields.BackDateOverride) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BackDateOverride))) template.BackDateOverride = ParentEntity.BackDateOverride;
                if (!ExcludedFields.Contains(Fields.DeprDisposalTd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeprDisposalTd))) template.DeprDisposalTd = ParentEntity.DeprDisposalTd;
                if (!ExcludedFields.Contains(Fields.DifAccmDeprAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifAccmDeprAccountCode))) template.DifAccmDeprAccountCode = ParentEntity.DifAccmDeprAccountCode;
                if (!ExcludedFields.Contains(Fields.DifCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifCategory))) template.DifCategory = ParentEntity.DifCategory;
                if (!ExcludedFields.Contains(Fields.DifCurrentCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifCurrentCost))) template.DifCurrentCost = ParentEntity.DifCurrentCost;
                if (!ExcludedFields.Contains(Fields.DifDeprMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDeprMethod))) template.DifDeprMethod = ParentEntity.DifDeprMethod;
                if (!ExcludedFields.Contains(Fields.DifDeprRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDeprRate))) template.DifDeprRate = ParentEntity.DifDeprRate;
                if (!ExcludedFields.Contains(Fields.DifDeprThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDeprThisPeriod))) template.DifDeprThisPeriod = ParentEntity.DifDeprThisPeriod;
                if (!ExcludedFields.Contains(Fields.DifDeprThisPeriodAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDeprThisPeriodAccountCode))) template.DifDeprThisPeriodAccountCode = ParentEntity.DifDeprThisPeriodAccountCode;
                if (!ExcludedFields.Contains(Fields.DifDeprThisYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDeprThisYear))) template.DifDeprThisYear = ParentEntity.DifDeprThisYear;
                if (!ExcludedFields.Contains(Fields.DifDeprToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDeprToDate))) template.DifDeprToDate = ParentEntity.DifDeprToDate;
                if (!ExcludedFields.Contains(Fields.DifDispAdjAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDispAdjAccountCode))) template.DifDispAdjAccountCode = ParentEntity.DifDispAdjAccountCode;
                if (!ExcludedFields.Contains(Fields.DifDispPeriodDep) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifDispPeriodDep))) template.DifDispPeriodDep = ParentEntity.DifDispPeriodDep;
                if (!ExcludedFields.Contains(Fields.DifExpectedLife) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifExpectedLife))) template.DifExpectedLife = ParentEntity.DifExpectedLife;
                if (!ExcludedFields.Contains(Fields.DifFirstPerDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifFirstPerDepr))) template.DifFirstPerDepr = ParentEntity.DifFirstPerDepr;
                if (!ExcludedFields.Contains(Fields.DifFullPeriodDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifFullPeriodDepr))) template.DifFullPeriodDepr = ParentEntity.DifFullPeriodDepr;
                if (!ExcludedFields.Contains(Fields.DifInsuranceValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifInsuranceValue))) template.DifInsuranceValue = ParentEntity.DifInsuranceValue;
                if (!ExcludedFields.Contains(Fields.DifNbvCurrent) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifNbvCurrent))) template.DifNbvCurrent = ParentEntity.DifNbvCurrent;
                if (!ExcludedFields.Contains(Fields.DifNominalLedgerCostAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifNominalLedgerCostAccountCode))) template.DifNominalLedgerCostAccountCode = ParentEntity.DifNominalLedgerCostAccountCode;
                if (!ExcludedFields.Contains(Fields.DifRemainingLife) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifRemainingLife))) template.DifRemainingLife = ParentEntity.DifRemainingLife;
                if (!ExcludedFields.Contains(Fields.DifResdValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DifResdValue))) template.DifResdValue = ParentEntity.DifResdValue;
                if (!ExcludedFields.Contains(Fields.DispInvDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DispInvDate))) template.DispInvDate = ParentEntity.DispInvDate;
                if (!ExcludedFields.Contains(Fields.DispInvNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DispInvNumber))) template.DispInvNumber = ParentEntity.DispInvNumber;
                if (!ExcludedFields.Contains(Fields.DispNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DispNumber))) template.DispNumber = ParentEntity.DispNumber;
                if (!ExcludedFields.Contains(Fields.DisposalProceeds) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalProceeds))) template.DisposalProceeds = ParentEntity.DisposalProceeds;
                if (!ExcludedFields.Contains(Fields.DisposalType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisposalType))) template.DisposalType = ParentEntity.DisposalType;
                if (!ExcludedFields.Contains(Fields.InterGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InterGroup))) template.InterGroup = ParentEntity.InterGroup;
                if (!ExcludedFields.Contains(Fields.OrgCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgCategory))) template.OrgCategory = ParentEntity.OrgCategory;
                if (!ExcludedFields.Contains(Fields.OrgCurrentCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgCurrentCost))) template.OrgCurrentCost = ParentEntity.OrgCurrentCost;
                if (!ExcludedFields.Contains(Fields.OrgDeprMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgDeprMethod))) template.OrgDeprMethod = ParentEntity.OrgDeprMethod;
                if (!ExcludedFields.Contains(Fields.OrgDeprRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgDeprRate))) template.OrgDeprRate = ParentEntity.OrgDeprRate;
                if (!ExcludedFields.Contains(Fields.OrgDeprToDateAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgDeprToDateAccountCode))) template.OrgDeprToDateAccountCode = ParentEntity.OrgDeprToDateAccountCode;
                if (!ExcludedFields.Contains(Fields.OrgDispAdjAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgDispAdjAccountCode))) template.OrgDispAdjAccountCode = ParentEntity.OrgDispAdjAccountCode;
                if (!ExcludedFields.Contains(Fields.OrgDispMonthDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgDispMonthDepr))) template.OrgDispMonthDepr = ParentEntity.OrgDispMonthDepr;
                if (!ExcludedFields.Contains(Fields.OrgExpectedLife) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgExpectedLife))) template.OrgExpectedLife = ParentEntity.OrgExpectedLife;
                if (!ExcludedFields.Contains(Fields.OrgFirstPeriodDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgFirstPeriodDepr))) template.OrgFirstPeriodDepr = ParentEntity.OrgFirstPeriodDepr;
                if (!ExcludedFields.Contains(Fields.OrgFullPerDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgFullPerDepr))) template.OrgFullPerDepr = ParentEntity.OrgFullPerDepr;
                if (!ExcludedFields.Contains(Fields.OrgInsuranceValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgInsuranceValue))) template.OrgInsuranceValue = ParentEntity.OrgInsuranceValue;
                if (!ExcludedFields.Contains(Fields.OrgNbvCurrent) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgNbvCurrent))) template.OrgNbvCurrent = ParentEntity.OrgNbvCurrent;
                if (!ExcludedFields.Contains(Fields.OrgOrigCostAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgOrigCostAccountCode))) template.OrgOrigCostAccountCode = ParentEntity.OrgOrigCostAccountCode;
                if (!ExcludedFields.Contains(Fields.OrgPeriodDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgPeriodDepr))) template.OrgPeriodDepr = ParentEntity.OrgPeriodDepr;
                if (!ExcludedFields.Contains(Fields.OrgQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgQuantity))) template.OrgQuantity = ParentEntity.OrgQuantity;
                if (!ExcludedFields.Contains(Fields.OrgRemainingLife) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgRemainingLife))) template.OrgRemainingLife = ParentEntity.OrgRemainingLife;
                if (!ExcludedFields.Contains(Fields.OrgResidualValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgResidualValue))) template.OrgResidualValue = ParentEntity.OrgResidualValue;
                if (!ExcludedFields.Contains(Fields.OrgStartDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgStartDepr))) template.OrgStartDepr = ParentEntity.OrgStartDepr;
                if (!ExcludedFields.Contains(Fields.OrgYearDepr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrgYearDepr))) template.OrgYearDepr = ParentEntity.OrgYearDepr;
                if (!ExcludedFields.Contains(Fields.PeriodNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumber))) template.PeriodNumber = ParentEntity.PeriodNumber;
                if (!ExcludedFields.Contains(Fields.PostNominalJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostNominalJournal))) template.PostNominalJournal = ParentEntity.PostNominalJournal;
                if (!ExcludedFields.Contains(Fields.ProfitOrLossAmnt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProfitOrLossAmnt))) template.ProfitOrLossAmnt = ParentEntity.ProfitOrLossAmnt;
                // RecordStatus is copied even though the record dates are not, so copying a
                // Deleted source (2) marks the target Deleted as well.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RevalueAmountToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevalueAmountToDate))) template.RevalueAmountToDate = ParentEntity.RevalueAmountToDate;
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = ParentEntity.SalesAccountCode;
                if (!ExcludedFields.Contains(Fields.SoldTo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoldTo))) template.SoldTo = ParentEntity.SoldTo;
                if (!ExcludedFields.Contains(Fields.SubAssetCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubAssetCode))) template.SubAssetCode = ParentEntity.SubAssetCode;
                // Only the raw TypeCode letter is copied. TypeEnum and TypeDisplayText follow from
                // it automatically on the target.
                if (!ExcludedFields.Contains(Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeCode))) template.TypeCode = ParentEntity.TypeCode;
                if (!ExcludedFields.Contains(Fields.UpdateAllocNominal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateAllocNominal))) template.UpdateAllocNominal = ParentEntity.UpdateAllocNominal;
                // Each Fields member has exactly one line here. A new column needs both a Fields
                // member and a matching line, or it is silently left out of copies.
                if (!ExcludedFields.Contains(Fields.Year) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Year))) template.Year = ParentEntity.Year;
            }

            /// <summary>
            /// Creates a fresh target and runs Into on it. What the target holds beyond the copied
            /// fields depends on which branch creates it.
            /// </summary>
            public FixedAssetsTransactionsExtra AsFixedAssetsTransactionsExtra()
            {
                FixedAssetsTransactionsExtra template;

                // With a context, the new entity comes from
                // CompanyDatabase.GetNewFixedAssetsTransactionsExtra called with false and true.
                // Without one, the bare constructor is used, so any field the lists leave out
                // stays at its CLR default: null strings, zero numbers, and default(DateTime) for
                // the record dates.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsTransactionsExtra(false, true);
                else
                     template = new FixedAssetsTransactionsExtra();

                // Applies the same include and exclude rules as a direct Into call. The result is
                // a separate object from ParentEntity.
                this.Into(template);

                return template;
            }
        }

        /// <summary>
        /// Names the copyable columns for WithFields, ExceptFields and Into, alphabetically and
        /// matching the property names. Members take implicit values from 0 in declaration order,
        /// and the code here only tests them for membership in the lists.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The first member has the implicit value 0. Inserting a member shifts the numbers of
            /// every member after it.
            /// </summary>
            AssetCode,
            Authority,
            BackDateOverride,
            DeprDisposalTd,
            DifAccmDeprAccountCode,
            DifCategory,
            DifCurrentCost,
            DifDeprMethod,
            DifDeprRate,
            DifDeprThisPeriod,
            DifDeprThisPeriodAccountCode,
            DifDeprThisYear,
            DifDeprToDate,
            DifDispAdjAccountCode,
            DifDispPeriodDep,
            DifExpectedLife,
            DifFirstPerDepr,
            DifFullPeriodDepr,
            DifInsuranceValue,
            DifNbvCurrent,
            DifNominalLedgerCostAccountCode,
            DifRemainingLife,
            DifResdValue,
            DispInvDate,
            DispInvNumber,
            DispNumber,
            DisposalProceeds,
            DisposalType,
            InterGroup,
            OrgCategory,
            OrgCurrentCost,
            OrgDeprMethod,
            OrgDeprRate,
            OrgDeprToDateAccountCode,
            OrgDispAdjAccountCode,
            OrgDispMonthDepr,
            OrgExpectedLife,
            OrgFirstPeriodDepr,
            OrgFullPerDepr,
            OrgInsuranceValue,
            OrgNbvCurrent,
            OrgOrigCostAccountCode,
            OrgPeriodDepr,
            OrgQuantity,
            OrgRemainingLife,
            OrgResidualValue,
            OrgStartDepr,
            OrgYearDepr,
            PeriodNumber,
            PostNominalJournal,
            ProfitOrLossAmnt,
            RecordStatus,
            RevalueAmountToDate,
            SalesAccountCode,
            SoldTo,
            SubAssetCode,
            TypeCode,
            UpdateAllocNominal,
            Year
        }
    }

}
