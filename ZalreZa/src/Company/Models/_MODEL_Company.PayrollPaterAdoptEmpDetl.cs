using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.OData.ModelBuilder;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
// ReSharper disable InconsistentNaming

namespace ZalreZa.OData.Company.Models;

[Table("wespp")]
[PrimaryKey(propertyName: "RecordId")]
public class PayrollPaterAdoptEmpDetl
{
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("id"), Display(Name = "RecordId"), Key]
    public virtual int RecordId { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("datecreated"), Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("state"), Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ref"), Display(Name = "EmployeeReference")]
    public virtual string? EmployeeReference { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_group"), Display(Name = "PayrollGroupCode")]
    public virtual string? PayrollGroupCode { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ewcdt"), Display(Name = "EwcMatchDate")]
    public virtual DateTime? EwcMatchDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_bduedt"), Display(Name = "DueExpPlaceDate")]
    public virtual DateTime? DueExpPlaceDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_babydt"), Display(Name = "DobActPlaceDate")]
    public virtual DateTime? DobActPlaceDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_qwdt"), Display(Name = "QualMatchWeek")]
    public virtual DateTime? QualMatchWeek { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_intldt"), Display(Name = "IntendedLeaveDate")]
    public virtual DateTime? IntendedLeaveDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_eelvr"), Display(Name = "StartedLeaveFlag")]
    public virtual bool? StartedLeaveFlag { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_actldt"), Display(Name = "ActualLeaveDate")]
    public virtual DateTime? ActualLeaveDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ppstdt"), Display(Name = "SppWk1PpStart")]
    public virtual DateTime? SppWk1PpStart { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ppendt"), Display(Name = "SppWk1PpEnd")]
    public virtual DateTime? SppWk1PpEnd { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_pprtdt"), Display(Name = "ReturnToWorkDateAfterLeav")]
    public virtual DateTime? ReturnToWorkDateAfterLeav { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_declr"), Display(Name = "DeclarationReceivedFlag")]
    public virtual bool? DeclarationReceivedFlag { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_trdwks"), Display(Name = "NumberOfWeeksInTradeDispute")]
    public virtual decimal? NumberOfWeeksInTradeDispute { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_wrkwks"), Display(Name = "NumberOfWeeksWorkedDuringLeave")]
    public virtual decimal? NumberOfWeeksWorkedDuringLeave { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_cavern"), Display(Name = "CalcAverageWeeklyEarnings")]
    public virtual decimal? CalcAverageWeeklyEarnings { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_oavern"), Display(Name = "OverriddenAvgeWeeklyEarnings")]
    public virtual decimal? OverriddenAvgeWeeklyEarnings { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ppwks"), Display(Name = "HigherWeeksTotal")]
    public virtual decimal? HigherWeeksTotal { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_appwks"), Display(Name = "DisallowedLeaveWeeks")]
    public virtual decimal? DisallowedLeaveWeeks { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ppwkc"), Display(Name = "HigherWeeksCurrent")]
    public virtual decimal? HigherWeeksCurrent { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_amc"), Display(Name = "HigherAmountCurrent")]
    public virtual decimal? HigherAmountCurrent { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ppwkp"), Display(Name = "HigherWeeksPrevious")]
    public virtual decimal? HigherWeeksPrevious { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_amp"), Display(Name = "HigherAmountPrevious")]
    public virtual decimal? HigherAmountPrevious { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_twkspd"), Display(Name = "WeeksPaidToDate")]
    public virtual decimal? WeeksPaidToDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lwkspd"), Display(Name = "WeeksPaidToDateThisPeriod")]
    public virtual decimal? WeeksPaidToDateThisPeriod { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_twksrm"), Display(Name = "WeeksRemainingToDate")]
    public virtual decimal? WeeksRemainingToDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lwksrm"), Display(Name = "WeeksRemainingToDateThisPeriod")]
    public virtual decimal? WeeksRemainingToDateThisPeriod { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_tspppd"), Display(Name = "AmountPaidToDate")]
    public virtual decimal? AmountPaidToDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lspppd"), Display(Name = "PaidToDateThisPeriod")]
    public virtual decimal? PaidToDateThisPeriod { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_specin"), Display(Name = "SpecialCircumstancesIndicator")]
    public virtual decimal? SpecialCircumstancesIndicator { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_specdt"), Display(Name = "SpecialCircumstancesDate")]
    public virtual DateTime? SpecialCircumstancesDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_spcmt"), Display(Name = "SpecialCircumstancesComment")]
    public virtual string? SpecialCircumstancesComment { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_entspp"), Display(Name = "EntitledToPayment")]
    public virtual bool? EntitledToPayment { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_active"), Display(Name = "RecordActive")]
    public virtual bool? RecordActive { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_memo"), Display(Name = "Memo")]
    public virtual string? Memo { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_rpstdt"), Display(Name = "RelevantPeriodStartDate")]
    public virtual DateTime? RelevantPeriodStartDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_rpendt"), Display(Name = "RelevantPeriodEndDate")]
    public virtual DateTime? RelevantPeriodEndDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ltppdt"), Display(Name = "LatestLeaveStartDate")]
    public virtual DateTime? LatestLeaveStartDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ltcndt"), Display(Name = "Latest26weekStartDate")]
    public virtual DateTime? Latest26weekStartDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_wksadj"), Display(Name = "WeeksToAdjustLeaveBy")]
    public virtual decimal? WeeksToAdjustLeaveBy { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_1prd"), Display(Name = "PeriodNumberForRelevantPeriod1")]
    public virtual decimal? PeriodNumberForRelevantPeriod1 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_1prpdf"), Display(Name = "PrdsPaidForRelevantPeriod1")]
    public virtual decimal? PrdsPaidForRelevantPeriod1 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_1pmtdt"), Display(Name = "PaymentDateRelevantPeriod1")]
    public virtual DateTime? PaymentDateRelevantPeriod1 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_1pay"), Display(Name = "NiablePayRelevantPeriod1")]
    public virtual decimal? NiablePayRelevantPeriod1 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_2prd"), Display(Name = "PeriodNumberForRelevantPeriod2")]
    public virtual decimal? PeriodNumberForRelevantPeriod2 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_2prpdf"), Display(Name = "PrdsPaidForRelevantPeriod2")]
    public virtual decimal? PrdsPaidForRelevantPeriod2 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_2pmtdt"), Display(Name = "PaymentDateRelevantPeriod2")]
    public virtual DateTime? PaymentDateRelevantPeriod2 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_2pay"), Display(Name = "NiablePayRelevantPeriod2")]
    public virtual decimal? NiablePayRelevantPeriod2 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_3prd"), Display(Name = "PeriodNumberForRelevantPeriod3")]
    public virtual decimal? PeriodNumberForRelevantPeriod3 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_3prpdf"), Display(Name = "PrdsPaidForRelevantPeriod3")]
    public virtual decimal? PrdsPaidForRelevantPeriod3 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_3pmtdt"), Display(Name = "PaymentDateRelevantPeriod3")]
    public virtual DateTime? PaymentDateRelevantPeriod3 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_3pay"), Display(Name = "NiablePayRelevantPeriod3")]
    public virtual decimal? NiablePayRelevantPeriod3 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_4prd"), Display(Name = "PeriodNumberForRelevantPeriod4")]
    public virtual decimal? PeriodNumberForRelevantPeriod4 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_4prpdf"), Display(Name = "PrdsPaidForRelevantPeriod4")]
    public virtual decimal? PrdsPaidForRelevantPeriod4 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_4pmtdt"), Display(Name = "PaymentDateRelevantPeriod4")]
    public virtual DateTime? PaymentDateRelevantPeriod4 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_4pay"), Display(Name = "NiablePayRelevantPeriod4")]
    public virtual decimal? NiablePayRelevantPeriod4 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_5prd"), Display(Name = "PeriodNumberForRelevantPeriod5")]
    public virtual decimal? PeriodNumberForRelevantPeriod5 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_5prpdf"), Display(Name = "PrdsPaidForRelevantPeriod5")]
    public virtual decimal? PrdsPaidForRelevantPeriod5 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_5pmtdt"), Display(Name = "PaymentDateRelevantPeriod5")]
    public virtual DateTime? PaymentDateRelevantPeriod5 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_5pay"), Display(Name = "NiablePayRelevantPeriod5")]
    public virtual decimal? NiablePayRelevantPeriod5 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_6prd"), Display(Name = "PeriodNumberForRelevantPeriod6")]
    public virtual decimal? PeriodNumberForRelevantPeriod6 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_6prpdf"), Display(Name = "PrdsPaidForRelevantPeriod6")]
    public virtual decimal? PrdsPaidForRelevantPeriod6 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_6pmtdt"), Display(Name = "PaymentDateRelevantPeriod6")]
    public virtual DateTime? PaymentDateRelevantPeriod6 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_6pay"), Display(Name = "NiablePayRelevantPeriod6")]
    public virtual decimal? NiablePayRelevantPeriod6 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_7prd"), Display(Name = "PeriodNumberForRelevantPeriod7")]
    public virtual decimal? PeriodNumberForRelevantPeriod7 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_7prpdf"), Display(Name = "PrdsPaidForRelevantPeriod7")]
    public virtual decimal? PrdsPaidForRelevantPeriod7 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_7pmtdt"), Display(Name = "PaymentDateRelevantPeriod7")]
    public virtual DateTime? PaymentDateRelevantPeriod7 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_7pay"), Display(Name = "NiablePayRelevantPeriod7")]
    public virtual decimal? NiablePayRelevantPeriod7 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_8prd"), Display(Name = "PeriodNumberForRelevantPeriod8")]
    public virtual decimal? PeriodNumberForRelevantPeriod8 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_8prpdf"), Display(Name = "PrdsPaidForRelevantPeriod8")]
    public virtual decimal? PrdsPaidForRelevantPeriod8 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_8pmtdt"), Display(Name = "PaymentDateRelevantPeriod8")]
    public virtual DateTime? PaymentDateRelevantPeriod8 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_8pay"), Display(Name = "NiablePayRelevantPeriod8")]
    public virtual decimal? NiablePayRelevantPeriod8 { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("sq_crdate"), Display(Name = "CreationDate")]
    public virtual DateTime? CreationDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("sq_crtime"), Display(Name = "RecordCreationTime")]
    public virtual string? RecordCreationTime { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("sq_cruser"), Display(Name = "CreationUserId")]
    public virtual string? CreationUserId { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("sq_amdate"), Display(Name = "RecordAmendmentDate")]
    public virtual DateTime? RecordAmendmentDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("sq_amtime"), Display(Name = "RecordAmendmentTime")]
    public virtual string? RecordAmendmentTime { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("sq_amuser"), Display(Name = "AmendmentUserId")]
    public virtual string? AmendmentUserId { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_type"), Display(Name = "RecordType")]
    public virtual decimal? RecordType { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_erppdt"), Display(Name = "EarliestLeaveStartDate")]
    public virtual DateTime? EarliestLeaveStartDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_tdaybf"), Display(Name = "NumberOfSplitDaysBroughtFwd")]
    public virtual decimal? NumberOfSplitDaysBroughtFwd { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ldaycf"), Display(Name = "NumberOfSplitDaysCarriedFwd")]
    public virtual decimal? NumberOfSplitDaysCarriedFwd { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_tdaypd"), Display(Name = "NumberOfSplitDaysPdToDte")]
    public virtual decimal? NumberOfSplitDaysPdToDte { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ldaypd"), Display(Name = "NumberOfSplitDaysPdToDteThisPeriod")]
    public virtual decimal? NumberOfSplitDaysPdToDteThisPeriod { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_othst"), Display(Name = "ActualMppAppStart")]
    public virtual DateTime? ActualMppAppStart { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_othen"), Display(Name = "ActualMppAppEnd")]
    public virtual DateTime? ActualMppAppEnd { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_othwks"), Display(Name = "MaxMppAppWeeks")]
    public virtual decimal? MaxMppAppWeeks { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_othrtw"), Display(Name = "OrigReturnToWork")]
    public virtual DateTime? OrigReturnToWork { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ptfor"), Display(Name = "PartnersForenameShpp")]
    public virtual string? PartnersForenameShpp { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ptsur"), Display(Name = "PartnersSurnameShpp")]
    public virtual string? PartnersSurnameShpp { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ptnino"), Display(Name = "PartnersNinoShpp")]
    public virtual string? PartnersNinoShpp { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lowwkc"), Display(Name = "LowerWeeksCurrent")]
    public virtual decimal? LowerWeeksCurrent { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lowwkp"), Display(Name = "LowerWeeksPrevious")]
    public virtual decimal? LowerWeeksPrevious { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lowamc"), Display(Name = "LowerAmountCurrent")]
    public virtual decimal? LowerAmountCurrent { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lowamp"), Display(Name = "LowerAmountPrevious")]
    public virtual decimal? LowerAmountPrevious { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_lowwkt"), Display(Name = "LowerWeeksTotal")]
    public virtual decimal? LowerWeeksTotal { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_2wkldt"), Display(Name = "SppWk2LeaveDate")]
    public virtual DateTime? SppWk2LeaveDate { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ppstd2"), Display(Name = "SppWk2PpStart")]
    public virtual DateTime? SppWk2PpStart { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ppndd2"), Display(Name = "SppWk2PpEnd")]
    public virtual DateTime? SppWk2PpEnd { get; set; }
    /// <summary>
    /// Maps to the actual database colum and is followed by pretty name for UI
    /// </summary>
    [Column("wpp_ncwspp"), Display(Name = "NcwSppIndicator")]
    public virtual bool? NcwSppIndicator { get; set; }
    /// <summary>
    /// This navigation has no Column, ForeignKey or key property declared in this class, so Entity
    /// Framework Core ties it to the employee through model configuration or convention. It stays
    /// null unless it is loaded, for example by Include, an OData $expand or lazy loading. A null
    /// here therefore does not mean the record has no employee.
    /// </summary>
    public virtual PayrollEmployee? Employee { get; set; }
}
