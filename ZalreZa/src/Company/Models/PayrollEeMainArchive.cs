/*
 * Maps each row of the "wenarc" table to one EF Core entity, keyed by employee reference and
 * archive tax year, holding that year's payroll totals, flags, dates and codes. Each property is
 * bound to its database column by its Column attribute, so the property names can differ freely
 * from the column names. Many values come in pairs, where a second property mapped to a "_rev"
 * column holds a revised value beside the original. The class only holds data: it computes, checks
 * and links nothing, so any rule between paired or related values is kept by the code that reads
 * or writes rows. The navigation properties at the end connect a row to related entities when EF
 * Core loads them.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The composite key is declared here, and its order matters: EmployeeReference is the first
    /// key part and TaxYearOfArchive the second. A lookup such as Find on a DbSet of this type must
    /// pass the key values in that order, reference first and then year. Neither key part may be
    /// null on a tracked entity. Two instances with the same reference and year are the same entity
    /// to the change tracker, so attaching both in one context fails. RecordId is not part of this
    /// key, even though its column is named "id".
    /// </summary>
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(PayrollEeMainArchive.EmployeeReference), nameof(PayrollEeMainArchive.TaxYearOfArchive))]
    [Table("wenarc")]
    public  class PayrollEeMainArchive
    {
        #region
        /// <summary>
        /// RecordId is a plain non-nullable int outside the key, so EF Core does not generate it by
        /// convention. Unless the model configures it otherwise, an insert sends whatever value the
        /// instance holds, which is 0 when nothing has been assigned.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// Both record timestamps are non-nullable DateTime, so a NULL in either column cannot be
        /// materialized into them. An instance that never sets them writes DateTime.MinValue.
        /// Nothing in this class updates them on save, so they change only when code assigns them.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// RecordStatus is stored as a short, and the class gives its values no meaning.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        #endregion

        //Mapped columns
        [Key]
        [Column("wna_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// PayrollGroup is a plain nullable string. It is separate from GroupAtEoy further down,
        /// and setting one does not change the other.
        /// </summary>
        [Column("wna_group")]
        [Display(Name = "PayrollGroup")]
        public virtual string PayrollGroup { get; set; }
        /// <summary>
        /// This key part is a string, so years are matched as stored text and not as numbers.
        /// TaxYearRevised is a nullable decimal, so comparing the two needs an explicit conversion.
        /// </summary>
        [Key]
        [Column("wna_year")]
        [Display(Name = "TaxYearOfArchive")]
        public virtual string TaxYearOfArchive { get; set; }
        /// <summary>
        /// PayFrequency holds the raw stored code. The display text for it is a separate property
        /// with its own column.
        /// </summary>
        [Column("wna_payfrq")]
        [Display(Name = "PayFrequency")]
        public virtual string PayFrequency { get; set; }
        /// <summary>
        /// Each "DisplayText" property is mapped to its own column like any other string. Nothing
        /// in this class derives it from the code it accompanies. For example, assigning
        /// PayFrequency leaves PayFrequencyDisplayText unchanged until the row is reloaded or the
        /// text is set directly.
        /// </summary>
        [Column("_Calculation_enumdisplay_wenarc_PayFrequencyDisplayText")]
        [Display(Name = "PayFrequencyDisplayText")]
        public virtual string PayFrequencyDisplayText { get; set; }
        /// <summary>
        /// Nullable bools have three states, true, false and null. A check like "if (RecordRevised
        /// == true)" treats null the same as false. "RecordRevised != false" treats null as true,
        /// so code must choose how null is handled.
        /// </summary>
        [Column("wna_recrv")]
        [Display(Name = "RecordRevised")]
        public virtual bool? RecordRevised { get; set; }
        /// <summary>
        /// TaxYearRevised is held as a nullable decimal, unlike the string TaxYearOfArchive.
        /// </summary>
        [Column("wna_yearrv")]
        [Display(Name = "TaxYearRevised")]
        public virtual decimal? TaxYearRevised { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_TaxYearRevisedDisplayText")]
        [Display(Name = "TaxYearRevisedDisplayText")]
        public virtual string TaxYearRevisedDisplayText { get; set; }
        [Column("wna_nicde")]
        [Display(Name = "NiCategory")]
        public virtual string NiCategory { get; set; }
        /// <summary>
        /// StartDate is nullable, so an unset start is stored as NULL and not as DateTime.MinValue,
        /// unlike the record timestamps above.
        /// </summary>
        [Column("wna_startdt")]
        [Display(Name = "StartDate")]
        public virtual DateTime? StartDate { get; set; }
        /// <summary>
        /// These starter statuses are nullable decimals. The class attaches no meaning to their
        /// values.
        /// </summary>
        [Column("wna_p45sprv")]
        [Display(Name = "PreviousEmpP45Status")]
        public virtual decimal? PreviousEmpP45Status { get; set; }
        [Column("wna_p46sprv")]
        [Display(Name = "P46StarterDecStatus")]
        public virtual decimal? P46StarterDecStatus { get; set; }
        [Column("wna_rcntbrv")]
        [Display(Name = "StarterRecBereaved")]
        public virtual bool? StarterRecBereaved { get; set; }
        [Column("wna_annpen")]
        [Display(Name = "StarterAnnPension")]
        public virtual decimal? StarterAnnPension { get; set; }
        [Column("wna_eeacom")]
        [Display(Name = "StarterEeaOrCommon")]
        public virtual bool? StarterEeaOrCommon { get; set; }
        [Column("wna_epm6")]
        [Display(Name = "StarterEpm6")]
        public virtual bool? StarterEpm6 { get; set; }
        /// <summary>
        /// Each original and "Revised" pair is stored in two independent columns. Setting
        /// LeaveDateRevised does not change LeaveDate, and the reverse also holds. Code that needs
        /// a combined value must choose between them itself.
        /// </summary>
        [Column("wna_leavdt")]
        [Display(Name = "LeaveDate")]
        public virtual DateTime? LeaveDate { get; set; }
        [Column("wna_leavdt_rev")]
        [Display(Name = "LeaveDateRevised")]
        public virtual DateTime? LeaveDateRevised { get; set; }
        [Column("wna_lvr")]
        [Display(Name = "LeaverStatus")]
        public virtual string LeaverStatus { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_LeaverStatusDisplayText")]
        [Display(Name = "LeaverStatusDisplayText")]
        public virtual string LeaverStatusDisplayText { get; set; }
        /// <summary>
        /// LeaverStatus and its revised value are both raw strings, and each has its own
        /// display-text column.
        /// </summary>
        [Column("wna_lvr_rev")]
        [Display(Name = "LeaverStatusRevised")]
        public virtual string LeaverStatusRevised { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_LeaverStatusRevisedDisplayText")]
        [Display(Name = "LeaverStatusRevisedDisplayText")]
        public virtual string LeaverStatusRevisedDisplayText { get; set; }
        /// <summary>
        /// Leaver periods are nullable decimals, so a period number can arrive with a fractional
        /// part. The class does not round or restrict them.
        /// </summary>
        [Column("wna_lvrpd")]
        [Display(Name = "LeaverPeriod")]
        public virtual decimal? LeaverPeriod { get; set; }
        [Column("wna_lvrpd_rev")]
        [Display(Name = "LeaverPeriodRevised")]
        public virtual decimal? LeaverPeriodRevised { get; set; }
        [Column("wna_pyaftlv")]
        [Display(Name = "PaymAfterLeaving")]
        public virtual bool? PaymAfterLeaving { get; set; }
        [Column("wna_pyaftlv_rev")]
        [Display(Name = "PaymAfterLeavingRevised")]
        public virtual bool? PaymAfterLeavingRevised { get; set; }
        /// <summary>
        /// The Director flags and the DirectorStatus strings below are separate columns. Nothing
        /// here keeps a true Director flag consistent with a non-empty DirectorStatus.
        /// </summary>
        [Column("wna_dir")]
        [Display(Name = "Director")]
        public virtual bool? Director { get; set; }
        [Column("wna_dir_rev")]
        [Display(Name = "DirectorRevised")]
        public virtual bool? DirectorRevised { get; set; }
        [Column("wna_dirctr")]
        [Display(Name = "DirectorStatus")]
        public virtual string DirectorStatus { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_DirectorStatusDisplayText")]
        [Display(Name = "DirectorStatusDisplayText")]
        public virtual String DirectorStatusDisplayText { get; set; }
        [Column("wna_dirctr_rev")]
        [Display(Name = "DirectorStatusRevised")]
        public virtual String DirectorStatusRevised { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_DirectorStatusRevisedDisplayText")]
        [Display(Name = "DirectorStatusRevisedDisplayText")]
        public virtual String DirectorStatusRevisedDisplayText { get; set; }
        [Column("wna_dirdtap")]
        [Display(Name = "DirDateOfAppoint")]
        public virtual DateTime? DirDateOfAppoint { get; set; }
        [Column("wna_dirdtap_rev")]
        [Display(Name = "DirDateOfAppointRevised")]
        public virtual DateTime? DirDateOfAppointRevised { get; set; }
        /// <summary>
        /// Director start periods are nullable decimals, and each revised value sits in its own
        /// column.
        /// </summary>
        [Column("wna_dirstpd")]
        [Display(Name = "DirStartPeriod")]
        public virtual decimal? DirStartPeriod { get; set; }
        [Column("wna_dirstpd_rev")]
        [Display(Name = "DirStartPeriodRevised")]
        public virtual decimal? DirStartPeriodRevised { get; set; }
        /// <summary>
        /// Tax codes are kept as free strings with no length or format check in this class.
        /// </summary>
        [Column("wna_taxcde")]
        [Display(Name = "TaxCode")]
        public virtual string TaxCode { get; set; }
        [Column("wna_taxcde_rev")]
        [Display(Name = "TaxCodeRevised")]
        public virtual string TaxCodeRevised { get; set; }
        /// <summary>
        /// Week1Month1 holds a stored code string. Its meaning for display comes from the separate
        /// display-text columns.
        /// </summary>
        [Column("wna_wk1flg")]
        [Display(Name = "Week1Month1")]
        public virtual string Week1Month1 { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_Week1Month1DisplayText")]
        [Display(Name = "Week1Month1DisplayText")]
        public virtual string Week1Month1DisplayText { get; set; }
        [Column("wna_wk1flg_rev")]
        [Display(Name = "Week1Month1Revised")]
        public virtual string Week1Month1Revised { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_Week1Month1RevisedDisplayText")]
        [Display(Name = "Week1Month1RevisedDisplayText")]
        public virtual string Week1Month1RevisedDisplayText { get; set; }
        /// <summary>
        /// TaxStatus pairs with display columns whose names mention a different term. Only the
        /// Column attribute strings must match the database, so renaming a property here does not
        /// change the mapping.
        /// </summary>
        [Column("wna_stcde")]
        [Display(Name = "TaxStatus")]
        public virtual string TaxStatus { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_ScottishCodePrefixDisplayText")]
        [Display(Name = "ScottishCodePrefixDisplayText")]
        public virtual string ScottishCodePrefixDisplayText { get; set; }
        [Column("wna_stcde_rev")]
        [Display(Name = "TaxStatusRevised")]
        public virtual string TaxStatusRevised { get; set; }
        [Column("_Calculation_enumdisplay_wenarc_ScottishCodePrefixRevisedDisplayText")]
        [Display(Name = "ScottishCodePrefixRevisedDisplayText")]
        public virtual string ScottishCodePrefixRevisedDisplayText { get; set; }
        /// <summary>
        /// HoursWorked and its revised value are nullable decimals. Neither is checked against any
        /// range here.
        /// </summary>
        [Column("wna_hrswrk")]
        [Display(Name = "HoursWorked")]
        public virtual decimal? HoursWorked { get; set; }
        [Column("wna_hrswrk_rev")]
        [Display(Name = "HoursWorkedRevised")]
        public virtual decimal? HoursWorkedRevised { get; set; }
        /// <summary>
        /// NiAdjustedThisTaxYear has no revised partner, unlike most of the flags that follow.
        /// </summary>
        [Column("wna_niadj")]
        [Display(Name = "NiAdjustedThisTaxYear")]
        public virtual bool? NiAdjustedThisTaxYear { get; set; }
        /// <summary>
        /// The to-date totals are nullable decimals, and null is distinct from zero. C# lifted
        /// arithmetic returns null if either operand is null. For example, 10.50m +
        /// EmployerNiToDateThisPeriod gives null when the column is NULL. Sums across rows or
        /// fields therefore need "?? 0m" wherever a zero is intended.
        /// </summary>
        [Column("wna_tnier")]
        [Display(Name = "EmployerNiToDateThisPeriod")]
        public virtual decimal? EmployerNiToDateThisPeriod { get; set; }
        [Column("wna_tniee")]
        [Display(Name = "EmployeeNiToDateThisPeriod")]
        public virtual decimal? EmployeeNiToDateThisPeriod { get; set; }
        [Column("wna_tniern")]
        [Display(Name = "NiableEarningsToDateThisPeriod")]
        public virtual decimal? NiableEarningsToDateThisPeriod { get; set; }
        /// <summary>
        /// Previous-employment taxable pay and tax paid each have an original and a revised column.
        /// The class does not total or compare them.
        /// </summary>
        [Column("wna_grsprv")]
        [Display(Name = "PreviousEmpTaxblPay")]
        public virtual decimal? PreviousEmpTaxblPay { get; set; }
        [Column("wna_grsprv_rev")]
        [Display(Name = "PreviousEmpTaxblPayRevised")]
        public virtual decimal? PreviousEmpTaxblPayRevised { get; set; }
        [Column("wna_taxprv")]
        [Display(Name = "PreviousEmpTaxPaid")]
        public virtual decimal? PreviousEmpTaxPaid { get; set; }
        [Column("wna_taxprv_rev")]
        [Display(Name = "PreviousEmpTaxPaidRevised")]
        public virtual decimal? PreviousEmpTaxPaidRevised { get; set; }
        /// <summary>
        /// Taxable pay to date has a revised partner, but gross pay to date does not, so the two
        /// cannot be revised together through this class.
        /// </summary>
        [Column("wna_tgrspay")]
        [Display(Name = "TaxblePyToDateThisPeriod")]
        public virtual decimal? TaxblePyToDateThisPeriod { get; set; }
        [Column("wna_tgrspay_rev")]
        [Display(Name = "TaxblePyToDateThisPeriodRevised")]
        public virtual decimal? TaxblePyToDateThisPeriodRevised { get; set; }
        [Column("wna_tottax")]
        [Display(Name = "TaxPaidToDateThisPeriod")]
        public virtual decimal? TaxPaidToDateThisPeriod { get; set; }
        [Column("wna_tottax_rev")]
        [Display(Name = "TaxPaidToDateThisPeriodRevised")]
        public virtual decimal? TaxPaidToDateThisPeriodRevised { get; set; }
        [Column("wna_grosstd")]
        [Display(Name = "GrossPayToDateThisPeriod")]
        public virtual decimal? GrossPayToDateThisPeriod { get; set; }
        /// <summary>
        /// The SSP and absence day counts are decimals, so half days and other fractions can be
        /// stored as they are.
        /// </summary>
        [Column("wna_totsspd")]
        [Display(Name = "SspDaysToDateThisPeriod")]
        public virtual decimal? SspDaysToDateThisPeriod { get; set; }
        [Column("wna_totabs")]
        [Display(Name = "AbsenceDaysToDateThisPeriod")]
        public virtual decimal? AbsenceDaysToDateThisPeriod { get; set; }
        /// <summary>
        /// HolidayIndicator is a raw string, and TotalHolidayDays beside it is a separate nullable
        /// decimal.
        /// </summary>
        [Column("wna_holidtp")]
        [Display(Name = "HolidayIndicator")]
        public virtual String HolidayIndicator { get; set; }
        [Column("wna_tothol")]
        [Display(Name = "TotalHolidayDays")]
        public virtual decimal? TotalHolidayDays { get; set; }
        [Column("wna_totchrt")]
        [Display(Name = "CharityPaidToDateThisPeriod")]
        public virtual decimal? CharityPaidToDateThisPeriod { get; set; }
        [Column("wna_totsspr")]
        [Display(Name = "SspToDateThisPeriod")]
        public virtual decimal? SspToDateThisPeriod { get; set; }
        /// <summary>
        /// The statutory payment totals from here to the pension fields follow the same pattern.
        /// Each has a to-date column and, for most of them, a separate revised column. Nothing sums
        /// them into a single figure.
        /// </summary>
        [Column("wna_totsmp")]
        [Display(Name = "SmpToDateThisPeriod")]
        public virtual decimal? SmpToDateThisPeriod { get; set; }
        [Column("wna_totsmp_rev")]
        [Display(Name = "SmpToDateThisPeriodRevised")]
        public virtual decimal? SmpToDateThisPeriodRevised { get; set; }
        [Column("wna_sppbrth")]
        [Display(Name = "SppBirthToDateThisPeriod")]
        public virtual decimal? SppBirthToDateThisPeriod { get; set; }
        [Column("wna_sppbrth_rev")]
        [Display(Name = "SppBirthToDateThisPeriodRevised")]
        public virtual decimal? SppBirthToDateThisPeriodRevised { get; set; }
        [Column("wna_sppadop")]
        [Display(Name = "SppAdoptToDateThisPeriod")]
        public virtual decimal? SppAdoptToDateThisPeriod { get; set; }
        [Column("wna_sppadop_rev")]
        [Display(Name = "SppAdoptToDateThisPeriodRevised")]
        public virtual decimal? SppAdoptToDateThisPeriodRevised { get; set; }
        [Column("wna_sap")]
        [Display(Name = "SapToDateThisPeriod")]
        public virtual decimal? SapToDateThisPeriod { get; set; }
        [Column("wna_sap_rev")]
        [Display(Name = "SapToDateThisPeriodRevised")]
        public virtual decimal? SapToDateThisPeriodRevised { get; set; }
        [Column("wna_asppbrt")]
        [Display(Name = "ShppBirthToDateThisPeriod")]
        public virtual decimal? ShppBirthToDateThisPeriod { get; set; }
        [Column("wna_asppbrt_rev")]
        [Display(Name = "ShppBirthToDateThisPeriodRevised")]
        public virtual decimal? ShppBirthToDateThisPeriodRevised { get; set; }
        [Column("wna_asppado")]
        [Display(Name = "ShppAdoptToDateThisPeriod")]
        public virtual decimal? ShppAdoptToDateThisPeriod { get; set; }
        [Column("wna_asppado_rev")]
        [Display(Name = "ShppAdoptToDateThisPeriodRevised")]
        public virtual decimal? ShppAdoptToDateThisPeriodRevised { get; set; }
        [Column("wna_spbp")]
        [Display(Name = "SpbpToDateThisPeriod")]
        public virtual decimal? SpbpToDateThisPeriod { get; set; }
        [Column("wna_spbp_rev")]
        [Display(Name = "SpbpToDateThisPeriodRevised")]
        public virtual decimal? SpbpToDateThisPeriodRevised { get; set; }
        /// <summary>
        /// Pensionable pay and the net-pay and non-net-pay pension totals are independent nullable
        /// columns. A total of pension contributions needs each one coalesced from null first.
        /// </summary>
        [Column("wna_totpenl")]
        [Display(Name = "PensionablePayToDateThisPeriod")]
        public virtual decimal? PensionablePayToDateThisPeriod { get; set; }
        [Column("wna_totpenl_rev")]
        [Display(Name = "PensionablePayToDateThisPeriodRevised")]
        public virtual decimal? PensionablePayToDateThisPeriodRevised { get; set; }
        [Column("wna_totpens")]
        [Display(Name = "NetPayPenToDateThisPeriod")]
        public virtual decimal? NetPayPenToDateThisPeriod { get; set; }
        [Column("wna_totpens_rev")]
        [Display(Name = "NetPayPenToDateThisPeriodRevised")]
        public virtual decimal? NetPayPenToDateThisPeriodRevised { get; set; }
        [Column("wna_totnnpn")]
        [Display(Name = "NotNetPayPenToDateThisPeriod")]
        public virtual decimal? NotNetPayPenToDateThisPeriod { get; set; }
        [Column("wna_totnnpn_rev")]
        [Display(Name = "NotNetPayPenToDateThisPeriodRevised")]
        public virtual decimal? NotNetPayPenToDateThisPeriodRevised { get; set; }
        [Column("wna_totbft")]
        [Display(Name = "BenfTaxedToDateThisPeriod")]
        public virtual decimal? BenfTaxedToDateThisPeriod { get; set; }
        [Column("wna_totbft_rev")]
        [Display(Name = "BenfTaxedToDateThisPeriodRevised")]
        public virtual decimal? BenfTaxedToDateThisPeriodRevised { get; set; }
        /// <summary>
        /// Each student loan plan has its own nullable flag. Nothing here prevents more than one
        /// plan flag being true on the same row.
        /// </summary>
        [Column("wna_slflag")]
        [Display(Name = "StudentLoanPlan1")]
        public virtual bool? StudentLoanPlan1 { get; set; }
        [Column("wna_slflag_rev")]
        [Display(Name = "StudentLoanPlan1Revised")]
        public virtual bool? StudentLoanPlan1Revised { get; set; }
        [Column("wna_slflag2")]
        [Display(Name = "StudentLoanPlan2")]
        public virtual bool? StudentLoanPlan2 { get; set; }
        [Column("wna_slflag2_rev")]
        [Display(Name = "StudentLoanPlan2Revised")]
        public virtual bool? StudentLoanPlan2Revised { get; set; }
        /// <summary>
        /// StudentLoanToDateThisPeriod is one total shared by all the plan flags above. The class
        /// does not split it by plan.
        /// </summary>
        [Column("wna_slcfwd")]
        [Display(Name = "StudentLoanToDateThisPeriod")]
        public virtual decimal? StudentLoanToDateThisPeriod { get; set; }
        [Column("wna_slcfwd_rev")]
        [Display(Name = "StudentLoanToDateThisPeriodRevised")]
        public virtual decimal? StudentLoanToDateThisPeriodRevised { get; set; }
        [Column("wna_plflag")]
        [Display(Name = "PostgradLoan")]
        public virtual bool? PostgradLoan { get; set; }
        [Column("wna_plflag_rev")]
        [Display(Name = "PostgradLoanRevised")]
        public virtual bool? PostgradLoanRevised { get; set; }
        /// <summary>
        /// The postgraduate loan total is held apart from the student loan total, with its own
        /// revised column.
        /// </summary>
        [Column("wna_plcfwd")]
        [Display(Name = "PostgradLoanToDateThisPeriod")]
        public virtual decimal? PostgradLoanToDateThisPeriod { get; set; }
        [Column("wna_plcfwd_rev")]
        [Display(Name = "PostgradLoanToDateThisPeriodRevised")]
        public virtual decimal? PostgradLoanToDateThisPeriodRevised { get; set; }
        /// <summary>
        /// The pension flags below each have an original and a revised column, and none of them
        /// depends on another here.
        /// </summary>
        [Column("wna_flexpen")]
        [Display(Name = "FlexPension")]
        public virtual bool? FlexPension { get; set; }
        [Column("wna_flexpen_rev")]
        [Display(Name = "FlexPensionRevised")]
        public virtual bool? FlexPensionRevised { get; set; }
        [Column("wna_pendb")]
        [Display(Name = "PensionDeathBenf")]
        public virtual bool? PensionDeathBenf { get; set; }
        [Column("wna_pendb_rev")]
        [Display(Name = "PensionDeathBenfRevised")]
        public virtual bool? PensionDeathBenfRevised { get; set; }
        [Column("wna_pensih")]
        [Display(Name = "PensionIllHealth")]
        public virtual bool? PensionIllHealth { get; set; }
        [Column("wna_pensih_rev")]
        [Display(Name = "PensionIllHealthRevised")]
        public virtual bool? PensionIllHealthRevised { get; set; }
        /// <summary>
        /// These two flexible-payment amounts exist only as revised columns. The class has no
        /// unrevised property for either.
        /// </summary>
        [Column("wna_sihtxb_rev")]
        [Display(Name = "FlexTaxablePaymentRevised")]
        public virtual decimal? FlexTaxablePaymentRevised { get; set; }
        [Column("wna_sihntx_rev")]
        [Display(Name = "FlexNonTaxPaymentRevised")]
        public virtual decimal? FlexNonTaxPaymentRevised { get; set; }
        /// <summary>
        /// The Class 1A total and its revised value follow the same to-date pattern as the other
        /// totals.
        /// </summary>
        [Column("wna_class1a")]
        [Display(Name = "Class1aToDateThisPeriod")]
        public virtual decimal? Class1aToDateThisPeriod { get; set; }
        [Column("wna_class1a_rev")]
        [Display(Name = "Class1aToDateThisPeriodRevised")]
        public virtual decimal? Class1aToDateThisPeriodRevised { get; set; }
        /// <summary>
        /// The four trivial-commutation fields also exist only in revised form. The flag and the
        /// three amounts are not tied together by any check.
        /// </summary>
        [Column("wna_trivc_rev")]
        [Display(Name = "TrivCommPensionRevised")]
        public virtual bool? TrivCommPensionRevised { get; set; }
        [Column("wna_trvcma_rev")]
        [Display(Name = "TrivCommARevised")]
        public virtual decimal? TrivCommARevised { get; set; }
        [Column("wna_trvcmb_rev")]
        [Display(Name = "TrivCommBRevised")]
        public virtual decimal? TrivCommBRevised { get; set; }
        [Column("wna_trvcmc_rev")]
        [Display(Name = "TrivCommCRevised")]
        public virtual decimal? TrivCommCRevised { get; set; }
        /// <summary>
        /// The irregular payment, pension payment, occupational pension and off-payroll flags each
        /// come as an original and revised pair.
        /// </summary>
        [Column("wna_irregpy")]
        [Display(Name = "IrregularPayment")]
        public virtual bool? IrregularPayment { get; set; }
        [Column("wna_irregpy_rev")]
        [Display(Name = "IrregularPaymentRevised")]
        public virtual bool? IrregularPaymentRevised { get; set; }
        [Column("wna_pynoni")]
        [Display(Name = "PensionPaymentNonInd")]
        public virtual bool? PensionPaymentNonInd { get; set; }
        [Column("wna_pynoni_rev")]
        [Display(Name = "PensionPaymentNonIndRevised")]
        public virtual bool? PensionPaymentNonIndRevised { get; set; }
        [Column("wna_occpen")]
        [Display(Name = "OccPensionOrAnn")]
        public virtual bool? OccPensionOrAnn { get; set; }
        [Column("wna_occpen_rev")]
        [Display(Name = "OccPensionOrAnnRevised")]
        public virtual bool? OccPensionOrAnnRevised { get; set; }
        [Column("wna_offpay")]
        [Display(Name = "OffPayrollWorker")]
        public virtual bool? OffPayrollWorker { get; set; }
        [Column("wna_offpay_rev")]
        [Display(Name = "OffPayrollWorkerRevised")]
        public virtual bool? OffPayrollWorkerRevised { get; set; }
        /// <summary>
        /// The end-of-year cost code is a string, while the end-of-year profile below is a nullable
        /// decimal.
        /// </summary>
        [Column("wna_cstcde")]
        [Display(Name = "DeptCcAsAtEoy")]
        public virtual String DeptCcAsAtEoy { get; set; }
        [Column("wna_prof")]
        [Display(Name = "ProfileAsAtEoy")]
        public virtual decimal? ProfileAsAtEoy { get; set; }
        /// <summary>
        /// Creation and amendment moments are split across a nullable date column and a separate
        /// string time column. A full timestamp needs both, and the time text has to be parsed in
        /// whatever format the column stores.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual String TimeCreated { get; set; }
        /// <summary>
        /// The creating and amending users are stored as plain strings. The class never fills them
        /// in.
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual String UserCreated { get; set; }
        [Column("sq_amdate")]
        [Display(Name = "DateLastAmended")]
        public virtual DateTime? DateLastAmended { get; set; }
        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmended")]
        public virtual String TimeLastAmended { get; set; }
        [Column("sq_amuser")]
        [Display(Name = "UserLastAmended")]
        public virtual String UserLastAmended { get; set; }
        /// <summary>
        /// Plan 4 flags sit after the audit columns. Property order in the class has no effect on
        /// the mapping, because each property binds by its Column attribute.
        /// </summary>
        [Column("wna_slflag4")]
        [Display(Name = "StudentLoanPlan4")]
        public virtual bool? StudentLoanPlan4 { get; set; }
        [Column("wna_slflag4_rev")]
        [Display(Name = "StudentLoanPlan4Revised")]
        public virtual bool? StudentLoanPlan4Revised { get; set; }
        /// <summary>
        /// GroupAtEoy is kept separately from PayrollGroup. A row can hold different values in the
        /// two.
        /// </summary>
        [Column("wna_eoygrp")]
        [Display(Name = "GroupAtEoy")]
        public virtual String GroupAtEoy { get; set; }
        /// <summary>
        /// The relief and apprentice flags have no revised partners.
        /// </summary>
        [Column("wna_freep")]
        [Display(Name = "FreeportRelief")]
        public virtual bool? FreeportRelief { get; set; }
        [Column("wna_aprn")]
        [Display(Name = "Apprentice")]
        public virtual bool? Apprentice { get; set; }
        /// <summary>
        /// VeteranFirstDay is a nullable date. NULL means no date is recorded.
        /// </summary>
        [Column("wna_vt1st")]
        [Display(Name = "VeteranFirstDay")]
        public virtual DateTime? VeteranFirstDay { get; set; }
        [Column("wna_izenr")]
        [Display(Name = "IzenrRelief")]
        public virtual bool? IzenrRelief { get; set; }
        /// <summary>
        /// The lump-sum pairs use a "Revision" suffix instead of "Revised", but still map to "_rev"
        /// columns. Code that finds revised properties by the "Revised" name suffix would miss
        /// them.
        /// </summary>
        [Column("wna_pcels")]
        [Display(Name = "PensionCommLumpSum")]
        public virtual bool? PensionCommLumpSum { get; set; }
        [Column("wna_pcels_rev")]
        [Display(Name = "PensionCommLumpSumRevision")]
        public virtual bool? PensionCommLumpSumRevision { get; set; }
        [Column("wna_sals")]
        [Display(Name = "StandAloneLumpSum")]
        public virtual bool? StandAloneLumpSum { get; set; }
        [Column("wna_sals_rev")]
        [Display(Name = "StandAloneLumpSumRevision")]
        public virtual bool? StandAloneLumpSumRevision { get; set; }
        /// <summary>
        /// This to-date total maps to a column whose name shares little with the property name, so
        /// the mapping rests only on the attribute string.
        /// </summary>
        [Column("wna_snlp")]
        [Display(Name = "SncpToDateThisPeriod")]
        public virtual decimal? SncpToDateThisPeriod { get; set; }
        [Column("wna_snlp_rev")]
        [Display(Name = "SncpToDateThisPeriodRevised")]
        public virtual decimal? SncpToDateThisPeriodRevised { get; set; }



        //Backreferences
        #region

        public virtual PayrollEmployee PayrollEmployee { get; set; }
        /// <summary>
        /// This collection is not initialized, so it stays null until EF Core fills it, for example
        /// through Include or enabled lazy loading, or until code assigns it. Adding to it on a new
        /// instance needs a collection to be assigned first.
        /// </summary>
        public virtual ICollection<PayrollEeNiArchive> PayrollEeNiArchives { get; set; }
        /// <summary>
        /// The reference navigations are null until loaded. Being virtual lets lazy-loading proxies
        /// override them when proxies are enabled. No foreign-key attribute is declared on them, so
        /// the linking columns come from EF Core conventions or model configuration.
        /// </summary>
        public virtual PayrollProfile PayrollProfile { get; set; }

        #endregion
    }
}
