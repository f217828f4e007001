using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The entity maps to the table "wepen" through the Table attribute, so the C# class name never
    /// reaches SQL. Renaming the class is harmless, but renaming the table string repoints every
    /// query. Both PrimaryKey and Key name RecordId, so any change to the key must update both
    /// attributes together or the model will disagree with itself. Every member is virtual, which
    /// lets Entity Framework Core proxies override them; keep new members virtual to stay
    /// consistent.
    /// </summary>
    [Table("wepen")]
    [PrimaryKey("RecordId")]
    public class PayrollEmpPensionDetail
    {
        /// <summary>
        /// Maps to the "id" column and is the sole key. It is a non-nullable int, so a new unsaved
        /// entity carries 0 until the database supplies a value. Code that tells new rows from
        /// stored ones by this field must treat 0 as "not yet saved".
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// Date of creation
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// Last date amended
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// Normal, recycled or deleted detail
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Employee's reference
        /// </summary>
        [Column("wep_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string? EmployeeReference { get; set; }
        /// <summary>
        /// Payroll Group
        /// </summary>
        [Column("wep_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string? PayrollGroupCode { get; set; }
        /// <summary>
        /// Pension Scheme code
        /// </summary>
        [Column("wep_code")]
        [Display(Name = "PensionSchemeCode")]
        public virtual string? PensionSchemeCode { get; set; }
        /// <summary>
        /// Salary Conversion date
        /// </summary>
        [Column("wep_scon")]
        [Display(Name = "Scon")]
        public virtual string? Scon { get; set; }
        /// <summary>
        /// Employer Contribution amount
        /// </summary>
        [Column("wep_erct")]
        [Display(Name = "EmployerCont")]
        public virtual decimal? EmployerCont { get; set; }
        /// <summary>
        /// Employer Contribution - amount or rate
        /// </summary>
        [Column("wep_erper")]
        [Display(Name = "EmployerContValueOrPerc")]
        public virtual decimal? EmployerContValueOrPerc { get; set; }
        /// <summary>
        /// The column name marks this as a calculated display value for EmployerContValueOrPerc,
        /// not an independent setting. It pairs with the decimal above it, which holds the raw
        /// amount-or-rate code. Setting this text does not change that decimal, so code that edits
        /// the contribution basis should change EmployerContValueOrPerc.
        /// </summary>
        [Column("_Calculation_enumdisplay_wepen_EmployerContValueOrPercDisplayText")]
        [Display(Name = "EmployerContValueOrPercDisplayText")]
        public virtual string? EmployerContValueOrPercDisplayText { get; set; }
        /// <summary>
        /// Employee Contribution amount
        /// </summary>
        [Column("wep_eect")]
        [Display(Name = "EmployeeCont")]
        public virtual decimal? EmployeeCont { get; set; }
        /// <summary>
        /// Employee Contribution - amount or rate
        /// </summary>
        [Column("wep_eeper")]
        [Display(Name = "EmployeeContValueOrPerc")]
        public virtual decimal? EmployeeContValueOrPerc { get; set; }
        /// <summary>
        /// Display text for EmployeeContValueOrPerc, following the same pattern as the employer
        /// field. The decimal holds the code and this string only shows it. The two are not kept in
        /// step by anything in this class, so after changing the decimal, read the row back to see
        /// the matching text.
        /// </summary>
        [Column("_Calculation_enumdisplay_wepen_EmployeeContValueOrPercDisplayText")]
        [Display(Name = "EmployeeContValueOrPercDisplayText")]
        public virtual string? EmployeeContValueOrPercDisplayText { get; set; }
        /// <summary>
        /// Employee AVC amount
        /// </summary>
        [Column("wep_eeavc")]
        [Display(Name = "EmployeeAvc")]
        public virtual decimal? EmployeeAvc { get; set; }
        /// <summary>
        /// Employee AVC - amount or rate
        /// </summary>
        [Column("wep_avcper")]
        [Display(Name = "EmployeeAvcValueOrPerc")]
        public virtual decimal? EmployeeAvcValueOrPerc { get; set; }
        /// <summary>
        /// Display text for EmployeeAvcValueOrPerc, matching the employer and employee contribution
        /// pairs above. A new amount-or-rate field should add the same
        /// "_Calculation_enumdisplay_wepen_" column, so that all display texts stay found under one
        /// naming rule.
        /// </summary>
        [Column("_Calculation_enumdisplay_wepen_EmployeeAvcValueOrPercDisplayText")]
        [Display(Name = "EmployeeAvcValueOrPercDisplayText")]
        public virtual string? EmployeeAvcValueOrPercDisplayText { get; set; }
        /// <summary>
        /// Employee Scheme Reference
        /// </summary>
        [Column("wep_pnref")]
        [Display(Name = "EmployeeSchemeReference")]
        public virtual string? EmployeeSchemeReference { get; set; }
        /// <summary>
        /// Date joined the payroll scheme
        /// </summary>
        [Column("wep_jndt")]
        [Display(Name = "DateJoined")]
        public virtual DateTime? DateJoined { get; set; }
        /// <summary>
        /// Date left the payroll scheme
        /// </summary>
        [Column("wep_lfdt")]
        [Display(Name = "DateLeft")]
        public virtual DateTime? DateLeft { get; set; }
        /// <summary>
        /// Employee's Contribution calculated on Net of Tax
        /// </summary>
        [Column("wep_eebtax")]
        [Display(Name = "EmployeeContNetTax")]
        public virtual bool? EmployeeContNetTax { get; set; }
        /// <summary>
        /// Employer Contributions - to date this tax year
        /// </summary>
        [Column("wep_ter")]
        [Display(Name = "EmployerContToDate")]
        public virtual decimal? EmployerContToDate { get; set; }
        /// <summary>
        /// Employee contributions - to date this tax year
        /// </summary>
        [Column("wep_tee")]
        [Display(Name = "EmployeeContToDate")]
        public virtual decimal? EmployeeContToDate { get; set; }
        /// <summary>
        /// Minimum earnings employee's contributions - to year date this tax year
        /// </summary>
        [Column("wep_teemc")]
        [Display(Name = "EmployeeMinCompToDate")]
        public virtual decimal? EmployeeMinCompToDate { get; set; }
        /// <summary>
        /// Minimum earnings employer's contributions - to year date this tax year
        /// </summary>
        [Column("wep_termc")]
        [Display(Name = "EmployerMinCompToDate")]
        public virtual decimal? EmployerMinCompToDate { get; set; }
        /// <summary>
        /// Employee's AVC - to year date this tax year
        /// </summary>
        [Column("wep_tavc")]
        [Display(Name = "EmployeeAvcToDate")]
        public virtual decimal? EmployeeAvcToDate { get; set; }
        /// <summary>
        /// Employer Contributions - to date this period
        /// </summary>
        [Column("wep_ler")]
        [Display(Name = "EmployerContToDateThisPeriod")]
        public virtual decimal? EmployerContToDateThisPeriod { get; set; }
        /// <summary>
        /// Employee contributions - to date this period
        /// </summary>
        [Column("wep_lee")]
        [Display(Name = "EmployeeContToDateThisPeriod")]
        public virtual decimal? EmployeeContToDateThisPeriod { get; set; }
        /// <summary>
        /// Minimum earnings employee's contributions - to date this period
        /// </summary>
        [Column("wep_leemc")]
        [Display(Name = "EmployeeMinCompToDateThisPeriod")]
        public virtual decimal? EmployeeMinCompToDateThisPeriod { get; set; }
        /// <summary>
        /// Minimum earnings employer's contributions - to date this period
        /// </summary>
        [Column("wep_lermc")]
        [Display(Name = "EmployerMinCompToDateThisPeriod")]
        public virtual decimal? EmployerMinCompToDateThisPeriod { get; set; }
        /// <summary>
        /// Employee's AVC - to date this perid
        /// </summary>
        [Column("wep_lavc")]
        [Display(Name = "EmployeeAvcToDateThisPeriod")]
        public virtual decimal? EmployeeAvcToDateThisPeriod { get; set; }
        /// <summary>
        /// Employer Contributions - to date last tax year
        /// </summary>
        [Column("wep_tser")]
        [Display(Name = "EmployerLastToDate")]
        public virtual decimal? EmployerLastToDate { get; set; }
        /// <summary>
        /// Employee contributions - to date last year
        /// </summary>
        [Column("wep_tsee")]
        [Display(Name = "EmployeeLastToDate")]
        public virtual decimal? EmployeeLastToDate { get; set; }
        /// <summary>
        /// Minimum earnings employee's contributions - to year date last tax year
        /// </summary>
        [Column("wep_tseemc")]
        [Display(Name = "EmployeeCompLastToDate")]
        public virtual decimal? EmployeeCompLastToDate { get; set; }
        /// <summary>
        /// Minimum earnings employer's contributions - to year date last year
        /// </summary>
        [Column("wep_tsermc")]
        [Display(Name = "EmployerCompLastToDate")]
        public virtual decimal? EmployerCompLastToDate { get; set; }
        /// <summary>
        /// Employee's AVC - to year date last year
        /// </summary>
        [Column("wep_tsavc")]
        [Display(Name = "EmployeeAvcLastToDate")]
        public virtual decimal? EmployeeAvcLastToDate { get; set; }
        /// <summary>
        /// Employer Contributions - to date last period
        /// </summary>
        [Column("wep_lser")]
        [Display(Name = "EmployerLastToDateThisPeriod")]
        public virtual decimal? EmployerLastToDateThisPeriod { get; set; }
        /// <summary>
        /// Employee contributions - to date last period
        /// </summary>
        [Column("wep_lsee")]
        [Display(Name = "EmployeeLastToDateThisPeriod")]
        public virtual decimal? EmployeeLastToDateThisPeriod { get; set; }
        /// <summary>
        /// Minimum earnings employee's contributions - to date last period
        /// </summary>
        [Column("wep_lseemc")]
        [Display(Name = "EmployeeCompLastToDateThisPeriod")]
        public virtual decimal? EmployeeCompLastToDateThisPeriod { get; set; }
        /// <summary>
        /// Minimum earnings employer's contributions - to date last period
        /// </summary>
        [Column("wep_lsermc")]
        [Display(Name = "EmployerCompLastToDateThisPeriod")]
        public virtual decimal? EmployerCompLastToDateThisPeriod { get; set; }
        /// <summary>
        /// Employee's AVC - to date last period
        /// </summary>
        [Column("wep_lsavc")]
        [Display(Name = "EmployeeAvcLastToDateThisPeriod")]
        public virtual decimal? EmployeeAvcLastToDateThisPeriod { get; set; }
        /// <summary>
        /// Is the scheme inactive having been 'left'
        /// </summary>
        [Column("wep_inactv")]
        [Display(Name = "SchemeInactive")]
        public virtual bool? SchemeInactive { get; set; }
        /// <summary>
        /// Memo about scheme
        /// </summary>
        [Column("wep_memo")]
        [Display(Name = "Memo")]
        public virtual string? Memo { get; set; }
        /// <summary>
        /// Date created
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        /// <summary>
        /// Time created
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string? CreationTime { get; set; }
        /// <summary>
        /// User who created the record. It sits beside CreationDate and CreationTime, which are
        /// stored in separate columns. The time is a string rather than part of the DateTime, so
        /// the full creation moment needs both fields read together.
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string? CreationUser { get; set; }
        /// <summary>
        /// Date of the last amendment. It is separate from RecordLastModifiedDate, which maps to
        /// its own "datemodified" column; the two are not tied together here. Updating one does not
        /// update the other.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }
        /// <summary>
        /// Time of the last amendment, held as a string in its own column, like CreationTime. It
        /// does not sort or compare as a time value, so ordering by the latest amendment must
        /// combine it with AmendmentDate.
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string? AmendmentTime { get; set; }
        /// <summary>
        /// User who made the last amendment. It is nullable, like CreationUser, so records may have
        /// no recorded user, and code that displays or filters on it must allow for null.
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string? AmendmentUser { get; set; }
        /// <summary>
        /// Employer's Contribution calculated on Net of Tax
        /// </summary>
        [Column("wep_erbtax")]
        [Display(Name = "EmployerContNetTax")]
        public virtual bool? EmployerContNetTax { get; set; }
        /// <summary>
        /// Pensionable pay to date this tax year
        /// </summary>
        [Column("wep_tpenb")]
        [Display(Name = "PensionablePayToDate")]
        public virtual decimal? PensionablePayToDate { get; set; }
        /// <summary>
        /// Pensionable pay to date this period
        /// </summary>
        [Column("wep_lpenb")]
        [Display(Name = "PensionablePayToDateThisPeriod")]
        public virtual decimal? PensionablePayToDateThisPeriod { get; set; }
        /// <summary>
        /// Pensionable pay to date last tax year
        /// </summary>
        [Column("wep_tspenb")]
        [Display(Name = "PensionPayLastToDate")]
        public virtual decimal? PensionPayLastToDate { get; set; }
        /// <summary>
        /// Pensionable pay to date last period
        /// </summary>
        [Column("wep_lspenb")]
        [Display(Name = "PensionPayLastToDateThisPeriod")]
        public virtual decimal? PensionPayLastToDateThisPeriod { get; set; }
        /// <summary>
        /// Reason reported to OPAS for a change in contribution behaviour
        /// </summary>
        [Column("wep_rsn")]
        [Display(Name = "ContributionReason")]
        public virtual decimal? ContributionReason { get; set; }
        /// <summary>
        /// Contribution behaviour change reason range
        /// </summary>
        /// <remarks>
        /// Dataset: lockuptable.dbf
        /// FieldName: XIQTA72
        /// Select Query to get the range available:
        /// <code>
        /// DECLARE @Result NVARCHAR(MAX)
        ///  EXECUTE spGetLookupListResult
        ///     @fileName = 'lockuptable.dbf',
        ///     @fieldName = 'XIQTA72',
        ///     @ForLookups = 0,
        ///     @DisplayCode = 0,
        ///     @Sorting = NULL,
        ///  @Result = @Result OUTPUT
        /// SELECT @Result
        /// </code>
        /// </remarks>
        [Column("_Calculation_enumdisplay_wepen_ContributionReasonDisplayText")]
        [Display(Name = "ContributionReasonDisplayText")]
        public virtual string? ContributionReasonDisplayText { get; set; }
        /// <summary>
        /// Reason date reported to OPAS fot a change in change contribution behaviour
        /// </summary>
        [Column("wep_rsndt")]
        [Display(Name = "ReasonDate")]
        public virtual DateTime? ReasonDate { get; set; }
        /// <summary>
        /// Reason overriden by agent
        /// </summary>
        [Column("wep_ovrsn")]
        [Display(Name = "OverrideReason")]
        public virtual bool? OverrideReason { get; set; }
        /// <summary>
        /// Current Pension Group used by the employee to calculate pension - will indicate auto enrolment status. 1-5 OPAS or a,c,t,m,s employer deem AE
        /// </summary>
        [Column("wep_cpgp")]
        [Display(Name = "CurrentPensionGroupCode")]
        public virtual string? CurrentPensionGroupCode { get; set; }
        /// <summary>
        /// Current Pension Payment Source - blank = non pensionable, 0 = NON_PRP pension group OPAS or N - employer deem AE
        /// </summary>
        [Column("wep_cpps")]
        [Display(Name = "CurrentPensionPaymentSourceCode")]
        public virtual string? CurrentPensionPaymentSourceCode { get; set; }
        /// <summary>
        /// Previous Pension Group for reconciliation
        /// </summary>
        [Column("wep_prpgp")]
        [Display(Name = "PreviousPensionGroupCode")]
        public virtual string? PreviousPensionGroupCode { get; set; }
        /// <summary>
        /// Previous Pesion Payment Source  for reconciliation
        /// </summary>
        [Column("wep_prpps")]
        [Display(Name = "PreviousPensionPaymentSourceCode")]
        public virtual string? PreviousPensionPaymentSourceCode { get; set; }
        /// <summary>
        /// Old Pension Group
        /// </summary>
        [Column("wep_opgp")]
        [Display(Name = "OldPensionGroupCode")]
        public virtual string? OldPensionGroupCode { get; set; }
        /// <summary>
        /// Old Pension Payment Source
        /// </summary>
        [Column("wep_opps")]
        [Display(Name = "OldPensionPaymentSourceCode")]
        public virtual string? OldPensionPaymentSourceCode { get; set; }
        /// <summary>
        /// Previous Employer Contribution to cater for rate changes (applied to Enhanced pension groups)
        /// </summary>
        [Column("wep_prer")]
        [Display(Name = "PreviousEmployerContrib")]
        public virtual decimal? PreviousEmployerContrib { get; set; }
        /// <summary>
        /// Previous Employee Contribution to cater for rate changes
        /// </summary>
        [Column("wep_pree")]
        [Display(Name = "PreviousEmployeeContrib")]
        public virtual decimal? PreviousEmployeeContrib { get; set; }
        /// <summary>
        /// Previous Pensionable Pay from Reconciliation
        /// </summary>
        [Column("wep_prpenb")]
        [Display(Name = "PreviousPenablePay")]
        public virtual decimal? PreviousPenablePay { get; set; }
        /// <summary>
        /// contributions holding in from intervals which will be put into LAST_PERIOD_COLUMN
        /// </summary>
        [Column("wep_lphold")]
        [Display(Name = "HoldOntoContLastperiod")]
        public virtual decimal? HoldOntoContLastperiod { get; set; }
        /// <summary>
        /// Hold onto cont lastperiod yesorno range
        /// </summary>
        /// <remarks>
        /// Dataset: lockuptable.dbf
        /// FieldName: XIZIA38
        /// Select Query to get the range available:
        /// <code>
        /// DECLARE @Result NVARCHAR(MAX)
        ///  EXECUTE spGetLookupListResult
        ///     @fileName = 'lockuptable.dbf',
        ///     @fieldName = 'XIZIA38',
        ///     @ForLookups = 0,
        ///     @DisplayCode = 0,
        ///     @Sorting = NULL,
        ///  @Result = @Result OUTPUT
        /// SELECT @Result
        /// </code>
        /// </remarks>
        [Column("_Calculation_enumdisplay_wepen_HoldOntoContLastperiodDisplayText")]
        [Display(Name = "HoldOntoContLastperiodDisplayText")]
        public virtual string? HoldOntoContLastperiodDisplayText { get; set; }
        /// <summary>
        /// contributions holding in from intervals which will be put into THIS_PERIOD_COLUMN
        /// </summary>
        [Column("wep_tphold")]
        [Display(Name = "HoldOntoContThisPeriod")]
        public virtual decimal? HoldOntoContThisPeriod { get; set; }
        /// <summary>
        /// Hold onto cont thisperiod yesorno range
        /// </summary>
        /// <remarks>
        /// Dataset: lockuptable.dbf
        /// FieldName: XIZIA38
        /// Select Query to get the range available:
        /// <code>
        /// DECLARE @Result NVARCHAR(MAX)
        ///  EXECUTE spGetLookupListResult
        ///     @fileName = 'lockuptable.dbf',
        ///     @fieldName = 'XIZIA38',
        ///     @ForLookups = 0,
        ///     @DisplayCode = 0,
        ///     @Sorting = NULL,
        ///  @Result = @Result OUTPUT
        /// SELECT @Result
        /// </code>
        /// </remarks>
        [Column("_Calculation_enumdisplay_wepen_HoldOntoContThisPeriodDisplayText")]
        [Display(Name = "HoldOntoContThisPeriodDisplayText")]
        public virtual string? HoldOntoContThisPeriodDisplayText { get; set; }
        /// <summary>
        /// Employee has overseas NINO
        /// </summary>
        [Column("wep_ovsni")]
        [Display(Name = "OverseasNino")]
        public virtual bool? OverseasNino { get; set; }
        /// <summary>
        /// Date of change in contribution amount
        /// </summary>
        [Column("wep_nchgdt")]
        [Display(Name = "DateChanged")]
        public virtual DateTime? DateChanged { get; set; }
        /// <summary>
        /// Flag for salary sacrifice. Like the other bool? flags in this class, null is a third
        /// state distinct from false. Conditions should test for == true, not negate the value, so
        /// a null row is not counted as set.
        /// </summary>
        [Column("wep_salsac")]
        [Display(Name = "SalarySacrifice")]
        public virtual bool? SalarySacrifice { get; set; }
        /// <summary>
        /// Employee's Earnings to date for reporting
        /// </summary>
        [Column("wep_tearn")]
        [Display(Name = "EarningsToDate")]
        public virtual decimal? EarningsToDate { get; set; }
        /// <summary>
        /// Employee's Earnings to THIS period for reporting
        /// </summary>
        [Column("wep_learn")]
        [Display(Name = "EarningsToDateThisPeriod")]
        public virtual decimal? EarningsToDateThisPeriod { get; set; }
        /// <summary>
        /// Employee's Earnings to LAST year for reporting
        /// </summary>
        [Column("wep_tsearn")]
        [Display(Name = "EarningsLastToDate")]
        public virtual decimal? EarningsLastToDate { get; set; }
        /// <summary>
        /// Employee's Earnings to LAST period for reporting
        /// </summary>
        [Column("wep_lsearn")]
        [Display(Name = "EarningsLastToDateThisPeriod")]
        public virtual decimal? EarningsLastToDateThisPeriod { get; set; }
        /// <summary>
        /// Pwx Property Exchange Id
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string? PwxUniqueId { get; set; }
        /// <summary>
        /// Employees overriden employer pension pay - allowing override of entry in wepen.wep_erpp
        /// </summary>
        [Column("wep_overpp")]
        [Display(Name = "OvrEmployerPensionPay")]
        public virtual bool? OvrEmployerPensionPay { get; set; }
        /// <summary>
        /// Employees employer pension pay this period  for reporting
        /// </summary>
        [Column("wep_erpp")]
        [Display(Name = "EmployerPensionPayThisPeriod")]
        public virtual decimal? EmployerPensionPayThisPeriod { get; set; }
        /// <summary>
        /// Employees employer pension pay to date for reporting
        /// </summary>
        [Column("wep_tserpp")]
        [Display(Name = "EmployerPensionPayToDate")]
        public virtual decimal? EmployerPensionPayToDate { get; set; }
        /// <summary>
        /// Employees employer pension pay to date last period for reporting
        /// </summary>
        [Column("wep_lserpp")]
        [Display(Name = "EmployerPensionPayToDateThisPeriod")]
        public virtual decimal? EmployerPensionPayToDateThisPeriod { get; set; }
        /// <summary>
        /// Marks the AVC as calculated on net of tax, matching EmployeeContNetTax and
        /// EmployerContNetTax for the other two contribution kinds. Each of the three contribution
        /// kinds has its own flag, and they are independent of one another.
        /// </summary>
        [Column("wep_avbtax")]
        [Display(Name = "AvcNetTax")]
        public virtual bool? AvcNetTax { get; set; }
        /// <summary>
        /// Contributions taken off hold this period
        /// </summary>
        [Column("wep_offhtp")]
        [Display(Name = "TakenOffHoldThisPeriod")]
        public virtual bool? TakenOffHoldThisPeriod { get; set; }

        /// <summary>
        /// This is a required navigation to the scheme. It is declared non-nullable, and "= null!"
        /// only silences the compiler's nullable warning. The property still holds null until
        /// Entity Framework Core loads or assigns it, so reading it without an Include, or before
        /// loading, can throw.
        /// </summary>
        public virtual PayrollPayPensionScheme PensionScheme { get; set; } = null!;
        /// <summary>
        /// Optional navigation for the group in CurrentPensionGroupCode. It stays null when the
        /// code is blank or when the relationship is not loaded, so callers must check for null.
        /// </summary>
        public virtual PayrollPensionGroup? CurrentPensionGroup { get; set; }
        /// <summary>
        /// Optional navigation for the source in CurrentPensionPaymentSourceCode. A blank code,
        /// which the field's own comment calls non-pensionable, leaves this null.
        /// </summary>
        public virtual PayrollPensionPaySource? CurrentPensionPaymentSource { get; set; }
        /// <summary>
        /// Optional navigation to the employee. It can be null even when EmployeeReference is set
        /// if the relationship was not included in the query.
        /// </summary>
        public virtual PayrollEmployee? Employee { get; set; }

        /// <summary>
        /// Held contributions for this membership. The constructor does not assign a collection, so
        /// this stays null unless Entity Framework Core loads it or the caller sets it. Adding
        /// items to a new entity needs a collection assigned first.
        /// </summary>
        public virtual ICollection<PayrollEmpPenHeldContrib> PayrollEmpPenHeldContribs { get; set; }

        /// <summary>
        /// An empty parameterless constructor that Entity Framework Core can use for materialising
        /// rows. No defaults are set here, so every nullable field starts null and the non-nullable
        /// ones start at their type defaults.
        /// </summary>
        public PayrollEmpPensionDetail()
        {
        }
    }
}
