/*
 * Maps each row of the habtrn table to an Entity Framework Core entity so it can be queried and
 * saved. The class holds no logic, only column-mapped scalar properties and navigation properties.
 * Every member is virtual, which lets EF Core proxies override them for lazy loading or change
 * tracking when those features are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level PrimaryKey and the Key attribute on RecordId both name RecordId, so keep the
    /// two in agreement if the key ever changes.
    /// </summary>
    [Table("habtrn")]
    [PrimaryKey("RecordId")]
    public class PersonnelAbsenceRecord
    {
        /// <summary>
        /// By EF Core convention a single int key is treated as generated on add, so new records
        /// are normally inserted with RecordId left at zero.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// RecordCreationDate and RecordLastModifiedDate are non-nullable, so a null in datecreated
        /// or datemodified fails materialisation. They are separate from the nullable sq_ audit
        /// columns below, and nothing here keeps the two sets in step.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("hb_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        [Column("hb_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        [Column("hb_code")]
        [Display(Name = "AbsenceCode")]
        public virtual string AbsenceCode { get; set; }
        /// <summary>
        /// FromDate, ToDate and NumberOfDays are stored independently. The class neither derives
        /// the day count from the dates nor checks that ToDate is not before FromDate.
        /// </summary>
        [Column("hb_fdate")]
        [Display(Name = "FromDate")]
        public virtual DateTime? FromDate { get; set; }
        [Column("hb_tdate")]
        [Display(Name = "ToDate")]
        public virtual DateTime? ToDate { get; set; }
        [Column("hb_days")]
        [Display(Name = "NumberOfDays")]
        public virtual decimal? NumberOfDays { get; set; }
        [Column("hb_notify")]
        [Display(Name = "Notification")]
        public virtual string Notification { get; set; }
        [Column("hb_method")]
        [Display(Name = "Method")]
        public virtual string Method { get; set; }
        [Column("hb_certif")]
        [Display(Name = "Certified")]
        public virtual bool? Certified { get; set; }
        [Column("hb_expdte")]
        [Display(Name = "ExpiryDate")]
        public virtual DateTime? ExpiryDate { get; set; }
        [Column("hb_reason")]
        [Display(Name = "ReasonCode")]
        public virtual string ReasonCode { get; set; }
        [Column("hb_edesc")]
        [Display(Name = "ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; }
        [Column("hb_cost")]
        [Display(Name = "CostOfAbsence")]
        public virtual decimal? CostOfAbsence { get; set; }
        [Column("hb_fhalf")]
        [Display(Name = "HalfDayIsFirst")]
        public virtual bool? HalfDayIsFirst { get; set; }
        [Column("hb_units")]
        [Display(Name = "AbsenceHrsMins")]
        public virtual decimal? AbsenceHrsMins { get; set; }
        /// <summary>
        /// Creation and amendment are each split into a DateTime? date column and a string time
        /// column, so the full moment exists only when calling code combines them. No time format
        /// is enforced here.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; }
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; }
        /// <summary>
        /// The Ssp and Piw fields are plain stored nullable columns with no calculation behind
        /// them. Running totals such as SspPaidInPiwToDate change only when a caller writes them.
        /// </summary>
        [Column("hb_sspspc")]
        [Display(Name = "SspSpecCirc")]
        public virtual decimal? SspSpecCirc { get; set; }
        [Column("hb_spcdt")]
        [Display(Name = "SspSpecCircDate")]
        public virtual DateTime? SspSpecCircDate { get; set; }
        [Column("hb_spccmnt")]
        [Display(Name = "SspSpecCircCmnt")]
        public virtual string SspSpecCircCmnt { get; set; }
        [Column("hb_piwind")]
        [Display(Name = "SspPiw")]
        public virtual decimal? SspPiw { get; set; }
        [Column("hb_tssppd")]
        [Display(Name = "SspPaidInPiwToDate")]
        public virtual decimal? SspPaidInPiwToDate { get; set; }
        [Column("hb_lssppd")]
        [Display(Name = "SspPaidInPiwToDateThisPeriod")]
        public virtual decimal? SspPaidInPiwToDateThisPeriod { get; set; }
        [Column("hb_qdays")]
        [Display(Name = "SspQdsInPiw")]
        public virtual decimal? SspQdsInPiw { get; set; }
        [Column("hb_avgern")]
        [Display(Name = "SspAvgEarnings")]
        public virtual decimal? SspAvgEarnings { get; set; }
        [Column("hb_oavgern")]
        [Display(Name = "OvrSspAvgEarn")]
        public virtual decimal? OvrSspAvgEarn { get; set; }
        [Column("hb_rpstdt")]
        [Display(Name = "SspRelevantPeriodStartDate")]
        public virtual DateTime? SspRelevantPeriodStartDate { get; set; }
        [Column("hb_rpendt")]
        [Display(Name = "SspRelevantPeriodEndDate")]
        public virtual DateTime? SspRelevantPeriodEndDate { get; set; }
        [Column("hb_tosppd")]
        [Display(Name = "OverallPiwSspToDate")]
        public virtual decimal? OverallPiwSspToDate { get; set; }
        [Column("hb_losppd")]
        [Display(Name = "OverallPiwSspToDateThisPeriod")]
        public virtual decimal? OverallPiwSspToDateThisPeriod { get; set; }
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }

        /// <summary>
        /// No foreign key attribute is given for these navigations, so how each one joins is
        /// settled by EF Core model configuration or convention rather than by this class. They
        /// stay null unless loaded through Include, lazy loading or relationship fix-up.
        /// </summary>
        public virtual PayrollOption PayrollOption { get; set; }
        public virtual PersonnelAbsenceReason Reason { get; set; }
        public virtual PayrollEmployee Employee { get; set; }
        /// <summary>
        /// The collection has no initializer, so it is null on a newly constructed record until EF
        /// Core populates it or the caller assigns one.
        /// </summary>
        public virtual ICollection<PayrollSspEmpDailyDetail> PayrollSspEmpDailyDetails { get; set; }
    }
}
