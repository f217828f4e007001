/*
 * Maps the dmacttype table to CRMActivityType, an EF Core entity keyed by the string code column.
 * It holds the defaults and switches for an activity type: scheduling, costing and charging
 * options, default priority, duration, location, cost and charge, worksheet and stock flags, and
 * minute rounding. Most settings are nullable, so an unset column reads as null rather than zero
 * or false. The class holds data only and no member computes or checks a value, so any agreement
 * between related columns depends on the stored row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("dmacttype")]
    [PrimaryKey(nameof(ActivityTypeCode))]
    public class CRMActivityType
    {
        /// <summary>
        /// A plain mapped column; identity and key lookups go by ActivityTypeCode instead.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId {get; set;}
        /// <summary>
        /// The audit dates and RecordStatus are non-nullable, so a NULL in any of those columns
        /// makes EF Core fail when it materializes the row.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate {get; set;}
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate {get; set;}
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus {get; set;}
        [Column("code")]
        [Display(Name = "ActivityTypeCode")]
        [Key]
        public virtual string ActivityTypeCode {get; set;}
        [Column("descript")]
        [Display(Name = "ActivityTypeDescription")]
        public virtual string ActivityTypeDescription {get; set;}
        /// <summary>
        /// The option is held as a nullable decimal rather than an enum, so any numeric value in
        /// the column passes through unchecked.
        /// </summary>
        [Column("schdopt")]
        [Display(Name = "Schdopt")]
        public virtual decimal? Schdopt {get; set;}
        /// <summary>
        /// Read straight from its own column; nothing in this class derives it from Schdopt, so the
        /// text and the value match only if the stored data does.
        /// </summary>
        [Column("_Calculation_enumdisplay_dmacttype_SchedulingOptionDisplayText")]
        [Display(Name = "SchedulingOptionDisplayText")]
        public virtual string SchedulingOptionDisplayText {get; set;}
        [Column("activcolor")]
        [Display(Name = "ActivityColour")]
        public virtual decimal? ActivityColour {get; set;}
        [Column("priority")]
        [Display(Name = "DefaultPriority")]
        public virtual string DefaultPriority {get; set;}
        [Column("duration")]
        [Display(Name = "DefaultDuration")]
        public virtual decimal? DefaultDuration {get; set;}
        [Column("location")]
        [Display(Name = "DefaultLocation")]
        public virtual string DefaultLocation {get; set;}
        [Column("cost")]
        [Display(Name = "DefaultCost")]
        public virtual decimal? DefaultCost {get; set;}
        [Column("costopt")]
        [Display(Name = "CostingOption")]
        public virtual decimal? CostingOption {get; set;}
        /// <summary>
        /// Like the scheduling text, this string and CostingOption are two separately mapped
        /// columns with no code linking them.
        /// </summary>
        [Column("_Calculation_enumdisplay_dmacttype_CostingOptionDisplayText")]
        [Display(Name = "CostingOptionDisplayText")]
        public virtual string CostingOptionDisplayText {get; set;}
        /// <summary>
        /// Nullable flags such as this one have three states, so code that tests them must treat
        /// null apart from false, for example by comparing with == true.
        /// </summary>
        [Column("costover")]
        [Display(Name = "IsAllowCostOverride")]
        public virtual bool? IsAllowCostOverride {get; set;}
        [Column("chargeopt")]
        [Display(Name = "ChargingOption")]
        public virtual decimal? ChargingOption {get; set;}
        [Column("_Calculation_enumdisplay_dmacttype_ChargingOptionDisplayText")]
        [Display(Name = "ChargingOptionDisplayText")]
        public virtual string ChargingOptionDisplayText {get; set;}
        [Column("charge")]
        [Display(Name = "DefaultCharge")]
        public virtual decimal? DefaultCharge {get; set;}
        /// <summary>
        /// Stored as given; the class applies no uplift to DefaultCharge or DefaultCost, so any
        /// percentage arithmetic happens in the code that reads it.
        /// </summary>
        [Column("uplift")]
        [Display(Name = "PercentageUplift")]
        public virtual decimal? PercentageUplift {get; set;}
        [Column("callout")]
        [Display(Name = "IsSchedulingActivityType")]
        public virtual bool? IsSchedulingActivityType {get; set;}
        [Column("defownerid")]
        [Display(Name = "DefaultOwnerID")]
        public virtual int? DefaultOwnerID {get; set;}
        [Column("stockin")]
        [Display(Name = "IsStockMovementIn")]
        public virtual bool? IsStockMovementIn {get; set;}
        [Column("stockout")]
        [Display(Name = "IsStockMovementOut")]
        public virtual bool? IsStockMovementOut {get; set;}
        [Column("sanalysis")]
        [Display(Name = "SalesAnalysisCode")]
        public virtual string SalesAnalysisCode {get; set;}
        [Column("autoemail")]
        [Display(Name = "IsAutomaticEmailNotification")]
        public virtual bool? IsAutomaticEmailNotification {get; set;}
        [Column("showhist")]
        [Display(Name = "IsShowAsHistory")]
        public virtual bool? IsShowAsHistory {get; set;}
        [Column("schedrecur")]
        [Display(Name = "IsScheduleRecurringOnSave")]
        public virtual bool? IsScheduleRecurringOnSave {get; set;}
        /// <summary>
        /// IsInactive and Status map to two different columns, linactive and cinactive, and no code
        /// ties them together, so updating one leaves the other unchanged.
        /// </summary>
        [Column("linactive")]
        [Display(Name = "IsInactive")]
        public virtual bool? IsInactive {get; set;}
        [Column("wtime")]
        [Display(Name = "IsWorksheetTime")]
        public virtual bool? IsWorksheetTime {get; set;}
        [Column("wpart")]
        [Display(Name = "IsWorksheetPart")]
        public virtual bool? IsWorksheetPart {get; set;}
        [Column("wexp")]
        [Display(Name = "IsWorksheetExpense")]
        public virtual bool? IsWorksheetExpense {get; set;}
        [Column("wreq")]
        [Display(Name = "IsWorksheetRequest")]
        public virtual bool? IsWorksheetRequest {get; set;}
        [Column("chargeover")]
        [Display(Name = "IsChargeOverride")]
        public virtual bool? IsChargeOverride {get; set;}
        [Column("panalysis")]
        [Display(Name = "PurchaseAnalysisCode")]
        public virtual string PurchaseAnalysisCode {get; set;}
        [Column("wcons")]
        [Display(Name = "IsWorksheetConsumable")]
        public virtual bool? IsWorksheetConsumable {get; set;}
        [Column("cinactive")]
        [Display(Name = "Status")]
        public virtual string Status {get; set;}
        [Column("lcosting")]
        [Display(Name = "IsJobCostingAnalysis")]
        public virtual bool? IsJobCostingAnalysis {get; set;}
        [Column("stocktosop")]
        [Display(Name = "IsStockReferenceToSop")]
        public virtual bool? IsStockReferenceToSop {get; set;}
        /// <summary>
        /// The minimum and rounding minutes are plain nullable values; no charge is worked out from
        /// them in this class.
        /// </summary>
        [Column("minmins")]
        [Display(Name = "MinimumMinutesCharge")]
        public virtual decimal? MinimumMinutesCharge {get; set;}
        [Column("roundmins")]
        [Display(Name = "RoundToMinutesCharge")]
        public virtual decimal? RoundToMinutesCharge {get; set;}
        [Column("applydisc")]
        [Display(Name = "IsApplySopDiscounts")]
        public virtual bool? IsApplySopDiscounts {get; set;}

        
        
        /// <summary>
        /// Not initialised, so it can be null until EF Core loads or fixes up related activities;
        /// because the property is virtual, lazy-loading proxies can fill it on first access if
        /// that feature is on.
        /// </summary>
        public virtual ICollection<CRMActivity> CRMActivities  { get; set; }
    }
}
