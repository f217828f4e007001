/*
 * Maps rows of the seqnotif table to an EF Core entity describing a notification message: when it
 * starts, how it repeats, how long it shows and any lockout. Scheduling values are stored raw,
 * with dates, times and units kept in separate columns. This class holds those values without
 * combining or checking them. Three text properties read companion display columns that sit beside
 * the coded fields they describe.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.SystemData.Models {

    [Table("seqnotif")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemNotification
    {

        /// <summary>
        /// Both this [Key] and the class-level [PrimaryKey] name RecordId, so keep them in step if
        /// the key changes. By EF Core convention an int key is store-generated on insert.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set; }

        /// <summary>
        /// These dates are non-nullable DateTime, so a NULL in datecreated or datemodified cannot
        /// be read into them, unlike the nullable dates further down.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate {get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate {get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set; }

        [Column("mh_id")]
        [Display(Name="UniqueId")]
        public virtual string UniqueId {get; set; }

        [Column("mh_sysid")]
        [Display(Name="SystemId")]
        public virtual string SystemId {get; set; }

        [Column("mh_coid")]
        [Display(Name="CompanyIds")]
        public virtual string CompanyIds {get; set; }

        [Column("mh_active")]
        [Display(Name="Active")]
        public virtual bool? Active {get; set; }

        /// <summary>
        /// StartDate holds only the date. The time sits as text in StartTime, and nothing here
        /// merges or parses the two.
        /// </summary>
        [Column("mh_stdate")]
        [Display(Name="StartDate")]
        public virtual DateTime? StartDate {get; set; }

        [Column("mh_sttime")]
        [Display(Name="StartTime")]
        public virtual string StartTime {get; set; }

        [Column("mh_title")]
        [Display(Name="Title")]
        public virtual string Title {get; set; }

        [Column("mh_mess")]
        [Display(Name="MesageText")]
        public virtual string MesageText {get; set; }

        [Column("mh_shutd")]
        [Display(Name="ShutdownMessage")]
        public virtual bool? ShutdownMessage {get; set; }

        [Column("mh_repeat")]
        [Display(Name="RepeatType")]
        public virtual Decimal? RepeatType {get; set; }

        /// <summary>
        /// Read from a column of this exact name like any other mapping. It sits beside RepeatType,
        /// but nothing in this class derives one from the other.
        /// </summary>
        [Column("_Calculation_enumdisplay_seqnotif_RepeatTypeDisplayText")]
        [Display(Name="RepeatTypeDisplayText")]
        public virtual String RepeatTypeDisplayText { get; set; }

        [Column("mh_recur")]
        [Display(Name="RecurPeriod")]
        public virtual Decimal? RecurPeriod {get; set; }

        /// <summary>
        /// LockOutTime is a bare number; its unit is the separate LockoutDurationUnits code, so
        /// read the two together.
        /// </summary>
        [Column("mh_lockout")]
        [Display(Name="LockOutTime")]
        public virtual Decimal? LockOutTime {get; set; }

        [Column("mh_days")]
        [Display(Name="RecurDays")]
        public virtual string RecurDays {get; set; }

        [Column("mh_shunit")]
        [Display(Name="ShowForUnits")]
        public virtual string ShowForUnits {get; set; }

        [Column("_Calculation_enumdisplay_seqnotif_ShowForUnitsDisplayText")]
        [Display(Name="ShowForUnitsDisplayText")]
        public virtual String ShowForUnitsDisplayText { get; set; }

        /// <summary>
        /// ShowForDuration likewise takes its unit from ShowForUnits. A null in either leaves the
        /// duration undefined.
        /// </summary>
        [Column("mh_shtime")]
        [Display(Name="ShowForDuration")]
        public virtual Decimal? ShowForDuration {get; set; }

        /// <summary>
        /// LastUpdateDate and LastUpdateTime repeat the split used for StartDate: a nullable date
        /// plus the time as text.
        /// </summary>
        [Column("mh_lupdate")]
        [Display(Name="LastUpdateDate")]
        public virtual DateTime? LastUpdateDate {get; set; }

        [Column("mh_luptime")]
        [Display(Name="LastUpdateTime")]
        public virtual string LastUpdateTime {get; set; }

        [Column("mh_creator")]
        [Display(Name="ProcessCreated")]
        public virtual string ProcessCreated {get; set; }

        [Column("mh_lckunit")]
        [Display(Name="LockoutDurationUnits")]
        public virtual string LockoutDurationUnits {get; set; }

        [Column("_Calculation_enumdisplay_seqnotif_LockoutDurationUnitsDisplayText")]
        [Display(Name="LockoutDurationUnitsDisplayText")]
        public virtual String LockoutDurationUnitsDisplayText { get; set; }

        [Column("mh_kill")]
        [Display(Name="TerminateOpera")]
        public virtual bool? TerminateOpera {get; set; }

        [Column("mh_origin")]
        [Display(Name="Origin")]
        public virtual string Origin {get; set; }

    }
}
