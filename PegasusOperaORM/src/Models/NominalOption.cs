/*
 * Maps one row of the nparm table onto a NominalOption entity and lets its values be copied onto
 * other NominalOption instances. Each mapped property carries its column name and a display label,
 * and many numeric ones also carry an allowed range. Each is followed by a NotMapped twin named
 * after the raw column and marked obsolete as an error, so code that still uses the column names
 * fails to compile. The three-argument constructor attaches the owning CompanyDatabase and can
 * then fill defaults and a fresh record id. A copy starts from CopyRecord, is narrowed by
 * WithFields or ExceptFields, and ends with Into, which writes onto a given instance, or
 * AsNominalOption, which first creates the target. The Fields enum names exactly the properties
 * Into copies, one enum member per copy line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Entity class for NominalOption
    /// </summary>
    [Table("nparm")]
    public class NominalOption : CoreModelClass
    {
        /// <summary>
        /// Returns the name of the mapped table (if the entity class is annotated with 'Table' attribute, this will map to the table specified, otherwise the 'DbSet' for this entity.
        /// </summary>
        public override string GetTableName()
        {
            // Returns the same literal used by the Table attribute and by GetDatabaseTableName.
            // All three must be changed together, or callers of these methods and the entity
            // mapping would name different tables.
            return "nparm";
        }

        /// <summary>
        /// Static method that returns the name of the mapped table (if the entity class is annotated with 'Table' attribute, this will map to the table specified.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static, so the table name can be read without an instance. It repeats the literal
            // from GetTableName and the Table attribute.
            return "nparm";
        }

        /// <summary>
        /// Default public constructor
        /// </summary>
        public NominalOption()
        {
        }

        /// <summary>
        /// Optional public methods to initiailise the entity and/or set default values for the properties
        /// </summary>
        public NominalOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Assigned before the optional steps, so the context is already in place when
            // SetDefaultValues and SetNewRecordId run. AsNominalOption later reads this same
            // property to decide how a copy target is created.
            ParentContext = parentContext;

            // With setDefaultValues false, the string columns stay null rather than empty, and the
            // two timestamps and RecordStatus keep their C# type defaults.
            if (setDefaultValues)
                SetDefaultValues();

            // The two flags are independent of each other. Passing false skips the NewId call,
            // leaving RecordId unassigned by this class.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Initialise this instance with default values for fields that represent a default database value (timestamps as opposed to C# date/time values).
        /// </summary>
        public void SetDefaultValues()
        {
            // Only the string columns and the three audit columns are set here. Decimal, bool and
            // nullable date properties keep their type defaults (0, false, null). For example,
            // Periods stays 0, which lies outside its declared range of 1 to 24 until a caller
            // assigns it, so validating a freshly defaulted instance would report that field.
            Budgets = "";
            NextDocument = "";
            DebtorsControlAccountCode = "";
            CreditorControlAccountCode = "";
            DebtorsSuspAccountCode = "";
            CreditorsSuspAccountCode = "";
            ProfitAndLossAccountCode = "";
            ConsolidationAccountCode = "";
            ConsSuspenseAccountCode = "";
            GoodsInAccountCode = "";
            GoodsOutAccountCode = "";
            StockAccountCode = "";
            BomWipMoveAccountCode = "";
            BomWipAccountCode = "";
            StockSuspensePAndL = "";
            StockSuspenseBS = "";
            TransfersIn = "";
            TransfersOut = "";
            LandedCostInAccountCode = "";
            LandedCostOutAccountCode = "";
            StockLandedCostAccountCode = "";
            LandedCostSuspPLAccountCode = "";
            LandedCostSuspBsAccountCode = "";
            // These are the two date columns marked OperaRequired. Both are filled from the base
            // class Now() helper rather than left unset.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the code that RecordStatusType reads back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Initialise this instance with a new GUID value in the 'RecordId' property.
        /// </summary>
        public void SetNewRecordId()
        {
            // NewId comes from the base class. The constructor calls this when setRecordNewId is
            // true, and it can also be called on an instance built with the parameterless
            // constructor, which sets nothing itself.
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy with this instance as the source. Nothing is read until Into or
        /// AsNominalOption runs, so any change made to this instance before then is what gets
        /// copied.
        /// </summary>
        public NominalOptionCopyRecordRequest CopyRecord()
        {
            return new NominalOptionCopyRecordRequest(this);
        }

        /// <summary>
        /// String column. SetDefaultValues sets it to an empty string, as it does for every string
        /// column in this class.
        /// </summary>
        [Column("np_budgets")]
        [Display(Name = "Budgets")]
        public virtual string Budgets { get; set; }

        /// <summary>
        /// NotMapped keeps this twin out of the table mapping. Obsolete with error set to true
        /// turns any use of it into a compile error that names the mapped property to use instead.
        /// The same pattern repeats after every mapped property below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Budgets' instead.", true)]
        public virtual string _np_budgets { get; set; }

        /// <summary>
        /// Range is a data-annotation rule that is checked only when validation runs, not on
        /// assignment, so any decimal can be stored in the meantime. The upper bound of 24 matches
        /// the 24 date columns Period01 to Period24.
        /// </summary>
        [Column("np_periods")]
        [Display(Name = "Periods")]
        [Range(typeof(decimal), "1", "24", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Periods { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Periods' instead.", true)]
        public virtual decimal _np_periods { get; set; }

        /// <summary>
        /// Accepts -9 to 99 when validated. The check does not depend on the Periods value.
        /// </summary>
        [Column("np_perno")]
        [Display(Name = "Period Number")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodNumber' instead.", true)]
        public virtual decimal _np_perno { get; set; }

        /// <summary>
        /// Validated to -999 through 9999. Because the type is decimal, the Range check does not
        /// reject fractions, so a value such as 1.5 passes it.
        /// </summary>
        [Column("np_year")]
        [Display(Name = "Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Year { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Year' instead.", true)]
        public virtual decimal _np_year { get; set; }

        /// <summary>
        /// Decimal with a validated range of -9999999 to 99999999. SetDefaultValues leaves it at 0,
        /// which is inside that range.
        /// </summary>
        [Column("np_nexjrnl")]
        [Display(Name = "Next Journal")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NextJournal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NextJournal' instead.", true)]
        public virtual decimal _np_nexjrnl { get; set; }

        /// <summary>
        /// A string column, unlike the decimal NextJournal. It is defaulted to empty.
        /// </summary>
        [Column("np_nexdoc")]
        [Display(Name = "Next Document")]
        public virtual string NextDocument { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NextDocument' instead.", true)]
        public virtual string _np_nexdoc { get; set; }

        /// <summary>
        /// Account code columns like this one are plain strings with no length or format attribute.
        /// This class's validation therefore accepts any string for them, including the empty
        /// default.
        /// </summary>
        [Column("np_dca")]
        [Display(Name = "Debtors Control A/C")]
        public virtual string DebtorsControlAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DebtorsControlAccountCode' instead.", true)]
        public virtual string _np_dca { get; set; }

        /// <summary>
        /// Same pattern as the debtors code above: string column, empty after SetDefaultValues,
        /// copied by Into unless excluded.
        /// </summary>
        [Column("np_cca")]
        [Display(Name = "Creditor Control A/C")]
        public virtual string CreditorControlAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreditorControlAccountCode' instead.", true)]
        public virtual string _np_cca { get; set; }

        [Column("np_dsa")]
        [Display(Name = "Debtors Susp. A/C")]
        public virtual string DebtorsSuspAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DebtorsSuspAccountCode' instead.", true)]
        public virtual string _np_dsa { get; set; }

        [Column("np_csa")]
        [Display(Name = "Creditors Susp. A/C")]
        public virtual string CreditorsSuspAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreditorsSuspAccountCode' instead.", true)]
        public virtual string _np_csa { get; set; }

        /// <summary>
        /// Plain string account code like its neighbours. The ampersand appears only in the display
        /// label, not in the column name.
        /// </summary>
        [Column("np_pla")]
        [Display(Name = "Profit & Loss A/C")]
        public virtual string ProfitAndLossAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProfitAndLossAccountCode' instead.", true)]
        public virtual string _np_pla { get; set; }

        [Column("np_consol")]
        [Display(Name = "Consolidation A/C")]
        public virtual string ConsolidationAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ConsolidationAccountCode' instead.", true)]
        public virtual string _np_consol { get; set; }

        /// <summary>
        /// The period date columns are nullable, so an unset period reads as null. SetDefaultValues
        /// does not touch any of them, and neither does the constructor.
        /// </summary>
        [Column("np_per1")]
        [Display(Name = "Period 01")]
        public virtual DateTime? Period01 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period01' instead.", true)]
        public virtual DateTime? _np_per1 { get; set; }

        [Column("np_per2")]
        [Display(Name = "Period 02")]
        public virtual DateTime? Period02 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period02' instead.", true)]
        public virtual DateTime? _np_per2 { get; set; }

        [Column("np_per3")]
        [Display(Name = "Period 03")]
        public virtual DateTime? Period03 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period03' instead.", true)]
        public virtual DateTime? _np_per3 { get; set; }

        [Column("np_per4")]
        [Display(Name = "Period 04")]
        public virtual DateTime? Period04 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period04' instead.", true)]
        public virtual DateTime? _np_per4 { get; set; }

        [Column("np_per5")]
        [Display(Name = "Period 05")]
        public virtual DateTime? Period05 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period05' instead.", true)]
        public virtual DateTime? _np_per5 { get; set; }

        [Column("np_per6")]
        [Display(Name = "Period 06")]
        public virtual DateTime? Period06 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period06' instead.", true)]
        public virtual DateTime? _np_per6 { get; set; }

        [Column("np_per7")]
        [Display(Name = "Period 07")]
        public virtual DateTime? Period07 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period07' instead.", true)]
        public virtual DateTime? _np_per7 { get; set; }

        [Column("np_per8")]
        [Display(Name = "Period 08")]
        public virtual DateTime? Period08 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period08' instead.", true)]
        public virtual DateTime? _np_per8 { get; set; }

        [Column("np_per9")]
        [Display(Name = "Period 09")]
        public virtual DateTime? Period09 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period09' instead.", true)]
        public virtual DateTime? _np_per9 { get; set; }

        [Column("np_per10")]
        [Display(Name = "Period 10")]
        public virtual DateTime? Period10 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period10' instead.", true)]
        public virtual DateTime? _np_per10 { get; set; }

        [Column("np_per11")]
        [Display(Name = "Period 11")]
        public virtual DateTime? Period11 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period11' instead.", true)]
        public virtual DateTime? _np_per11 { get; set; }

        [Column("np_per12")]
        [Display(Name = "Period 12")]
        public virtual DateTime? Period12 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period12' instead.", true)]
        public virtual DateTime? _np_per12 { get; set; }

        [Column("np_per13")]
        [Display(Name = "Period 13")]
        public virtual DateTime? Period13 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period13' instead.", true)]
        public virtual DateTime? _np_per13 { get; set; }

        /// <summary>
        /// Validated to 0 through 9. Zero is inside the range, so the default left by
        /// SetDefaultValues passes.
        /// </summary>
        [Column("np_retain")]
        [Display(Name = "Retention Years")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RetentionYears { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RetentionYears' instead.", true)]
        public virtual decimal _np_retain { get; set; }

        /// <summary>
        /// Same 0 to 9 range as RetentionYears, checked independently of it.
        /// </summary>
        [Column("np_keepimg")]
        [Display(Name = "Journal Image Retain")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalImageRetain { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JournalImageRetain' instead.", true)]
        public virtual decimal _np_keepimg { get; set; }

        /// <summary>
        /// Uses the -9 to 99 range also applied to PeriodNumber.
        /// </summary>
        [Column("np_keepimp")]
        [Display(Name = "Journal Image Period")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalImagePeriod { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JournalImagePeriod' instead.", true)]
        public virtual decimal _np_keepimp { get; set; }

        /// <summary>
        /// Bool column. It stays false after SetDefaultValues, as do the other flags in this class.
        /// </summary>
        [Column("np_imgsumm")]
        [Display(Name = "Transf Image Summary")]
        public virtual bool TransfImageSummary { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransfImageSummary' instead.", true)]
        public virtual bool _np_imgsumm { get; set; }

        /// <summary>
        /// Nullable date, left null by SetDefaultValues, and copied by Into like the period dates.
        /// </summary>
        [Column("np_eoy")]
        [Display(Name = "End Of Year")]
        public virtual DateTime? EndOfYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EndOfYear' instead.", true)]
        public virtual DateTime? _np_eoy { get; set; }

        /// <summary>
        /// Declared between EndOfYear and Period14 but copied in alphabetical position by Into.
        /// Declaration order affects neither copying nor mapping, which go by property name and the
        /// Column attribute.
        /// </summary>
        [Column("np_consa")]
        [Display(Name = "Cons. Suspense A/C")]
        public virtual string ConsSuspenseAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ConsSuspenseAccountCode' instead.", true)]
        public virtual string _np_consa { get; set; }

        /// <summary>
        /// Period14 to Period24 continue the Period01 to Period13 sequence after other columns.
        /// Together they give the 24 slots allowed by the Periods range.
        /// </summary>
        [Column("np_per14")]
        [Display(Name = "Period 14")]
        public virtual DateTime? Period14 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period14' instead.", true)]
        public virtual DateTime? _np_per14 { get; set; }

        [Column("np_per15")]
        [Display(Name = "Period 15")]
        public virtual DateTime? Period15 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period15' instead.", true)]
        public virtual DateTime? _np_per15 { get; set; }

        [Column("np_per16")]
        [Display(Name = "Period 16")]
        public virtual DateTime? Period16 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period16' instead.", true)]
        public virtual DateTime? _np_per16 { get; set; }

        [Column("np_per17")]
        [Display(Name = "Period 17")]
        public virtual DateTime? Period17 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period17' instead.", true)]
        public virtual DateTime? _np_per17 { get; set; }

        [Column("np_per18")]
        [Display(Name = "Period 18")]
        public virtual DateTime? Period18 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period18' instead.", true)]
        public virtual DateTime? _np_per18 { get; set; }

        [Column("np_per19")]
        [Display(Name = "Period 19")]
        public virtual DateTime? Period19 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period19' instead.", true)]
        public virtual DateTime? _np_per19 { get; set; }

        [Column("np_per20")]
        [Display(Name = "Period 20")]
        public virtual DateTime? Period20 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period20' instead.", true)]
        public virtual DateTime? _np_per20 { get; set; }

        [Column("np_per21")]
        [Display(Name = "Period 21")]
        public virtual DateTime? Period21 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period21' instead.", true)]
        public virtual DateTime? _np_per21 { get; set; }

        [Column("np_per22")]
        [Display(Name = "Period 22")]
        public virtual DateTime? Period22 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period22' instead.", true)]
        public virtual DateTime? _np_per22 { get; set; }

        [Column("np_per23")]
        [Display(Name = "Period 23")]
        public virtual DateTime? Period23 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period23' instead.", true)]
        public virtual DateTime? _np_per23 { get; set; }

        [Column("np_per24")]
        [Display(Name = "Period 24")]
        public virtual DateTime? Period24 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period24' instead.", true)]
        public virtual DateTime? _np_per24 { get; set; }

        /// <summary>
        /// One of three summary flags for project, job and CC. Each defaults to false and can be
        /// included in or excluded from a copy on its own.
        /// </summary>
        [Column("np_summprj")]
        [Display(Name = "Allow Summ Project")]
        public virtual bool AllowSummProject { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AllowSummProject' instead.", true)]
        public virtual bool _np_summprj { get; set; }

        [Column("np_summjob")]
        [Display(Name = "Allow Summ Job")]
        public virtual bool AllowSummJob { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AllowSummJob' instead.", true)]
        public virtual bool _np_summjob { get; set; }

        [Column("np_summcc")]
        [Display(Name = "Allow Summ CC")]
        public virtual bool AllowSummCc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AllowSummCc' instead.", true)]
        public virtual bool _np_summcc { get; set; }

        /// <summary>
        /// Start of the stock-related account codes. All are strings, defaulted to empty.
        /// </summary>
        [Column("np_stgdia")]
        [Display(Name = "Goods In A/C")]
        public virtual string GoodsInAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GoodsInAccountCode' instead.", true)]
        public virtual string _np_stgdia { get; set; }

        [Column("np_stgdoa")]
        [Display(Name = "Goods Out A/C")]
        public virtual string GoodsOutAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GoodsOutAccountCode' instead.", true)]
        public virtual string _np_stgdoa { get; set; }

        [Column("np_stocka")]
        [Display(Name = "Stock A/C")]
        public virtual string StockAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockAccountCode' instead.", true)]
        public virtual string _np_stocka { get; set; }

        [Column("np_bomwima")]
        [Display(Name = "BOM WIP Move A/C")]
        public virtual string BomWipMoveAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BomWipMoveAccountCode' instead.", true)]
        public virtual string _np_bomwima { get; set; }

        [Column("np_bomwia")]
        [Display(Name = "BOM WIP A/C")]
        public virtual string BomWipAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BomWipAccountCode' instead.", true)]
        public virtual string _np_bomwia { get; set; }

        [Column("np_stsusp")]
        [Display(Name = "Stock Suspense (P + L)")]
        public virtual string StockSuspensePAndL { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockSuspensePAndL' instead.", true)]
        public virtual string _np_stsusp { get; set; }

        [Column("np_stsusb")]
        [Display(Name = "Stock Suspense (B S)")]
        public virtual string StockSuspenseBS { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockSuspenseBS' instead.", true)]
        public virtual string _np_stsusb { get; set; }

        [Column("np_sttrin")]
        [Display(Name = "Transfers In")]
        public virtual string TransfersIn { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransfersIn' instead.", true)]
        public virtual string _np_sttrin { get; set; }

        [Column("np_sttrout")]
        [Display(Name = "Transfers Out")]
        public virtual string TransfersOut { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransfersOut' instead.", true)]
        public virtual string _np_sttrout { get; set; }

        /// <summary>
        /// Widest range in the class, -999999999 to 9999999999. The upper bound exceeds
        /// Int32.MaxValue (2147483647), so converting a large value to int can overflow.
        /// </summary>
        [Column("np_peid")]
        [Display(Name = "Period End Transaction ID")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodEndTransactionId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PeriodEndTransactionId' instead.", true)]
        public virtual decimal _np_peid { get; set; }

        /// <summary>
        /// Bool flag, false unless set.
        /// </summary>
        [Column("np_opawarn")]
        [Display(Name = "Warn if Posting Non Current")]
        public virtual bool WarnIfPostingNonCurrent { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WarnIfPostingNonCurrent' instead.", true)]
        public virtual bool _np_opawarn { get; set; }

        /// <summary>
        /// Landed cost account codes, like the other string columns, are set to empty by
        /// SetDefaultValues and copied by Into.
        /// </summary>
        [Column("np_lcin")]
        [Display(Name = "LC In A/C")]
        public virtual string LandedCostInAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LandedCostInAccountCode' instead.", true)]
        public virtual string _np_lcin { get; set; }

        [Column("np_lcout")]
        [Display(Name = "LC Out A/C")]
        public virtual string LandedCostOutAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LandedCostOutAccountCode' instead.", true)]
        public virtual string _np_lcout { get; set; }

        [Column("np_lcst")]
        [Display(Name = "Stock LC A/C")]
        public virtual string StockLandedCostAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockLandedCostAccountCode' instead.", true)]
        public virtual string _np_lcst { get; set; }

        [Column("np_lcsusp")]
        [Display(Name = "LC Susp. P+L A/C")]
        public virtual string LandedCostSuspPLAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LandedCostSuspPLAccountCode' instead.", true)]
        public virtual string _np_lcsusp { get; set; }

        [Column("np_lcsusb")]
        [Display(Name = "LC Susp. BS A/C")]
        public virtual string LandedCostSuspBsAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LandedCostSuspBsAccountCode' instead.", true)]
        public virtual string _np_lcsusb { get; set; }

        /// <summary>
        /// Has no Fields member, so Into never copies it. A copy keeps the creation date its target
        /// already had.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Also absent from Fields, so Into leaves the target's modification date as it was.
        /// Nothing in this class updates it when other properties change.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw status code behind RecordStatusType. Into copies it, so a copy of a record whose
        /// code is 2 is also code 2 unless RecordStatus is excluded.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// NotMapped, so it is derived from RecordStatus on each read and never stored itself.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local codes matching what SetDefaultValues and the setter write: 1 for Active, 2
                // for Deleted, 3 for Transaction.
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // Any other code reads as UnknownType. For example, 0 on an instance never given
                // defaults, or 4, both give UnknownType.
                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Writes through to RecordStatus, so the change reaches the stored column.
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged, so reading back returns whatever the old code maps to.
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
        /// Holds a source entity and two field filters. Each Into call reads the source's current
        /// values, so one request can be applied to several targets.
        /// </summary>
        public class NominalOptionCopyRecordRequest
        {
            /// <summary>
            /// The source that values are read from, set once by the constructor.
            /// </summary>
            private NominalOption ParentEntity { get; set; }
            private NominalOption TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. Into treats that as copying every field, with nothing
            /// excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// CopyRecord passes its own instance here. A null entity would make Into throw when it
            /// reads the first field that passes the filters.
            /// </summary>
            public NominalOptionCopyRecordRequest(NominalOption entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces, rather than extends, any earlier inclusion list, so a second WithFields
            /// call discards the first. field is appended after the params values: WithFields(Year,
            /// Periods) yields [Periods, Year]. The required first parameter keeps this list from
            /// being empty, which Into would read as all fields.
            /// </summary>
            public NominalOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                // Returning the same request lets calls chain into ExceptFields, Into or
                // AsNominalOption.
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusion list in the same way. Into checks exclusion first, so
            /// a field named in both lists is skipped.
            /// </summary>
            public NominalOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each line copies one property when it is not excluded and either the inclusion list
            /// is empty or contains it. For example, WithFields(Year, Periods).ExceptFields(Year)
            /// copies only Periods, while ExceptFields(RecordStatus) alone copies the other 61.
            /// Values overwrite the target, and template must be non-null once any field passes.
            /// </summary>
            public void Into(NominalOption template)
            {
                // Lines follow the alphabetical order of Fields. A new column needs both an enum
                // member and a line here, or it is never copied.
                if (!ExcludedFields.Contains(Fields.AllowSummCc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowSummCc))) template.AllowSummCc = ParentEntity.AllowSummCc;
                if (!ExcludedFields.Contains(Fields.AllowSummJob) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowSummJob))) template.AllowSummJob = ParentEntity.AllowSummJob;
                if (!ExcludedFields.Contains(Fields.AllowSummProject) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowSummProject))) template.AllowSummProject = ParentEntity.AllowSummProject;
                if (!ExcludedFields.Contains(Fields.BomWipAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BomWipAccountCode))) template.BomWipAccountCode = ParentEntity.BomWipAccountCode;
                if (!ExcludedFields.Contains(Fields.BomWipMoveAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BomWipMoveAccountCode))) template.BomWipMoveAccountCode = ParentEntity.BomWipMoveAccountCode;
                if (!ExcludedFields.Contains(Fields.Budgets) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Budgets))) template.Budgets = ParentEntity.Budgets;
                if (!ExcludedFields.Contains(Fields.ConsolidationAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsolidationAccountCode))) template.ConsolidationAccountCode = ParentEntity.ConsolidationAccountCode;
                if (!ExcludedFields.Contains(Fields.ConsSuspenseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ConsSuspenseAccountCode))) template.ConsSuspenseAccountCode = ParentEntity.ConsSuspenseAccountCode;
                if (!ExcludedFields.Contains(Fields.CreditorControlAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditorControlAccountCode))) template.CreditorControlAccountCode = ParentEntity.CreditorControlAccountCode;
                if (!ExcludedFields.Contains(Fields.CreditorsSuspAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditorsSuspAccountCode))) template.CreditorsSuspAccountCode = ParentEntity.CreditorsSuspAccountCode;
                if (!ExcludedFields.Contains(Fields.DebtorsControlAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebtorsControlAccountCode))) template.DebtorsControlAccountCode = ParentEntity.DebtorsControlAccountCode;
                if (!ExcludedFields.Contains(Fields.DebtorsSuspAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebtorsSuspAccountCode))) template.DebtorsSuspAccountCode = ParentEntity.DebtorsSuspAccountCode;
                if (!ExcludedFields.Contains(Fields.EndOfYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EndOfYear))) template.EndOfYear = ParentEntity.EndOfYear;
                if (!ExcludedFields.Contains(Fields.GoodsInAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsInAccountCode))) template.GoodsInAccountCode = ParentEntity.GoodsInAccountCode;
                if (!ExcludedFields.Contains(Fields.GoodsOutAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsOutAccountCode))) template.GoodsOutAccountCode = ParentEntity.GoodsOutAccountCode;
                if (!ExcludedFields.Contains(Fields.JournalImagePeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalImagePeriod))) template.JournalImagePeriod = ParentEntity.JournalImagePeriod;
                if (!ExcludedFields.Contains(Fields.JournalImageRetain) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalImageRetain))) template.JournalImageRetain = ParentEntity.JournalImageRetain;
                if (!ExcludedFields.Contains(Fields.LandedCostInAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCostInAccountCode))) template.LandedCostInAccountCode = ParentEntity.LandedCostInAccountCode;
                if (!ExcludedFields.Contains(Fields.LandedCostOutAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCostOutAccountCode))) template.LandedCostOutAccountCode = ParentEntity.LandedCostOutAccountCode;
                if (!ExcludedFields.Contains(Fields.LandedCostSuspBsAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCostSuspBsAccountCode))) template.LandedCostSuspBsAccountCode = ParentEntity.LandedCostSuspBsAccountCode;
                if (!ExcludedFields.Contains(Fields.LandedCostSuspPLAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCostSuspPLAccountCode))) template.LandedCostSuspPLAccountCode = ParentEntity.LandedCostSuspPLAccountCode;
                if (!ExcludedFields.Contains(Fields.NextDocument) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextDocument))) template.NextDocument = ParentEntity.NextDocument;
                if (!ExcludedFields.Contains(Fields.NextJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextJournal))) template.NextJournal = ParentEntity.NextJournal;
                if (!ExcludedFields.Contains(Fields.Period01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period01))) template.Period01 = ParentEntity.Period01;
                if (!ExcludedFields.Contains(Fields.Period02) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period02))) template.Period02 = ParentEntity.Period02;
                if (!ExcludedFields.Contains(Fields.Period03) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period03))) template.Period03 = ParentEntity.Period03;
                if (!ExcludedFields.Contains(Fields.Period04) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period04))) template.Period04 = ParentEntity.Period04;
                if (!ExcludedFields.Contains(Fields.Period05) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period05))) template.Period05 = ParentEntity.Period05;
                if (!ExcludedFields.Contains(Fields.Period06) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period06))) template.Period06 = ParentEntity.Period06;
                if (!ExcludedFields.Contains(Fields.Period07) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period07))) template.Period07 = ParentEntity.Period07;
                if (!ExcludedFields.Contains(Fields.Period08) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period08))) template.Period08 = ParentEntity.Period08;
                if (!ExcludedFields.Contains(Fields.Period09) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period09))) template.Period09 = ParentEntity.Period09;
                if (!ExcludedFields.Contains(Fields.Period10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period10))) template.Period10 = ParentEntity.Period10;
                if (!ExcludedFields.Contains(Fields.Period11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period11))) template.Period11 = ParentEntity.Period11;
                if (!ExcludedFields.Contains(Fields.Period12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period12))) template.Period12 = ParentEntity.Period12;
                if (!ExcludedFields.Contains(Fields.Period13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period13))) template.Period13 = ParentEntity.Period13;
                if (!ExcludedFields.Contains(Fields.Period14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period14))) template.Period14 = ParentEntity.Period14;
                if (!ExcludedFields.Contains(Fields.Period15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period15))) template.Period15 = ParentEntity.Period15;
                if (!ExcludedFields.Contains(Fields.Period16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period16))) template.Period16 = ParentEntity.Period16;
                if (!ExcludedFields.Contains(Fields.Period17) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period17))) template.Period17 = ParentEntity.Period17;
                if (!ExcludedFields.Contains(Fields.Period18) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period18))) template.Period18 = ParentEntity.Period18;
                if (!ExcludedFields.Contains(Fields.Period19) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period19))) template.Period19 = ParentEntity.Period19;
                if (!ExcludedFields.Contains(Fields.Period20) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period20))) template.Period20 = ParentEntity.Period20;
                if (!ExcludedFields.Contains(Fields.Period21) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period21))) template.Period21 = ParentEntity.Period21;
                if (!ExcludedFields.Contains(Fields.Period22) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period22))) template.Period22 = ParentEntity.Period22;
                if (!ExcludedFields.Contains(Fields.Period23) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period23))) template.Period23 = ParentEntity.Period23;
                if (!ExcludedFields.Contains(Fields.Period24) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period24))) template.Period24 = ParentEntity.Period24;
                if (!ExcludedFields.Contains(Fields.PeriodEndTransactionId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodEndTransactionId))) template.PeriodEndTransactionId = ParentEntity.PeriodEndTransactionId;
                if (!ExcludedFields.Contains(Fields.PeriodNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodNumber))) template.PeriodNumber = ParentEntity.PeriodNumber;
                if (!ExcludedFields.Contains(Fields.Periods) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Periods))) template.Periods = ParentEntity.Periods;
                if (!ExcludedFields.Contains(Fields.ProfitAndLossAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProfitAndLossAccountCode))) template.ProfitAndLossAccountCode = ParentEntity.ProfitAndLossAccountCode;
                // RecordStatus is copied like any other field, unlike the creation and
                // modification dates.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RetentionYears) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RetentionYears))) template.RetentionYears = ParentEntity.RetentionYears;
                if (!ExcludedFields.Contains(Fields.StockAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockAccountCode))) template.StockAccountCode = ParentEntity.StockAccountCode;
                if (!ExcludedFields.Contains(Fields.StockLandedCostAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockLandedCostAccountCode))) template.StockLandedCostAccountCode = ParentEntity.StockLandedCostAccountCode;
                if (!ExcludedFields.Contains(Fields.StockSuspenseBS) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockSuspenseBS))) template.StockSuspenseBS = ParentEntity.StockSuspenseBS;
                if (!ExcludedFields.Contains(Fields.StockSuspensePAndL) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockSuspensePAndL))) template.StockSuspensePAndL = ParentEntity.StockSuspensePAndL;
                if (!ExcludedFields.Contains(Fields.TransfersIn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransfersIn))) template.TransfersIn = ParentEntity.TransfersIn;
                if (!ExcludedFields.Contains(Fields.TransfersOut) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransfersOut))) template.TransfersOut = ParentEntity.TransfersOut;
                if (!ExcludedFields.Contains(Fields.TransfImageSummary) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransfImageSummary))) template.TransfImageSummary = ParentEntity.TransfImageSummary;
                if (!ExcludedFields.Contains(Fields.WarnIfPostingNonCurrent) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarnIfPostingNonCurrent))) template.WarnIfPostingNonCurrent = ParentEntity.WarnIfPostingNonCurrent;
                if (!ExcludedFields.Contains(Fields.Year) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Year))) template.Year = ParentEntity.Year;
            }

            /// <summary>
            /// Creates the target and then copies into it. Every field left out of the copy keeps
            /// the value the new instance started with.
            /// </summary>
            public NominalOption AsNominalOption()
            {
                // When ParentContext is set it must be a CompanyDatabase, or the cast throws
                // InvalidCastException, and the context's GetNewNominalOption is called with false
                // and true. With no context, a bare NominalOption is made whose strings stay null
                // and whose timestamps and status stay at type defaults.
                var result = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalOption(false, true) : new NominalOption();
                Into(result);

                // The returned instance is separate from the source. Its properties are strings or
                // value types, so later edits to one object do not show in the other.
                return result;
            }
        }

        /// <summary>
        /// Names the 62 copyable properties in alphabetical order. Values after AllowSummCc = 0 are
        /// implicit, so inserting a member renumbers every later one, which matters wherever the
        /// numbers are stored or compared.
        /// </summary>
        public enum Fields
        {
            AllowSummCc = 0,
            AllowSummJob,
            AllowSummProject,
            BomWipAccountCode,
            BomWipMoveAccountCode,
            Budgets,
            ConsolidationAccountCode,
            ConsSuspenseAccountCode,
            CreditorControlAccountCode,
            CreditorsSuspAccountCode,
            DebtorsControlAccountCode,
            DebtorsSuspAccountCode,
            EndOfYear,
            GoodsInAccountCode,
            GoodsOutAccountCode,
            JournalImagePeriod,
            JournalImageRetain,
            LandedCostInAccountCode,
            LandedCostOutAccountCode,
            LandedCostSuspBsAccountCode,
            LandedCostSuspPLAccountCode,
            NextDocument,
            NextJournal,
            /// <summary>
            /// Period01 to Period24 are declared consecutively, so their numeric values run in
            /// order from this member.
            /// </summary>
            Period01,
            Period02,
            Period03,
            Period04,
            Period05,
            Period06,
            Period07,
            Period08,
            Period09,
            Period10,
            Period11,
            Period12,
            Period13,
            Period14,
            Period15,
            Period16,
            Period17,
            Period18,
            Period19,
            Period20,
            Period21,
            Period22,
            Period23,
            Period24,
            PeriodEndTransactionId,
            PeriodNumber,
            Periods,
            ProfitAndLossAccountCode,
            /// <summary>
            /// RecordStatus is copyable, but the creation and modification date properties have no
            /// member here.
            /// </summary>
            RecordStatus,
            RetentionYears,
            StockAccountCode,
            StockLandedCostAccountCode,
            StockSuspenseBS,
            StockSuspensePAndL,
            TransfersIn,
            TransfersOut,
            TransfImageSummary,
            WarnIfPostingNonCurrent,
            /// <summary>
            /// Last member. There are no entries for the record id or the audit dates, so Into has
            /// no line for them.
            /// </summary>
            Year
        }
    }
}
