using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Provides access to 'htrtrn' table
    /// </summary>
    [Table("htrtrn")]
    [PrimaryKey("RecordId")]
    public class PersonnelTrainingRecord
    {
        #region Column Mappings

        /// <summary>
        /// Unique record id (range: 100,000 thru 2,147,483,647)
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; } // id (Primary key)

        /// <summary>
        /// The date and time at which the current record was created (format dd/mm/yyyy hh:mm:ss)
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; } // datecreated

        /// <summary>
        /// The date and time at which the current record was last modified (format dd/mm/yyyy hh:mm:ss)
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; } // datemodified

        /// <summary>
        /// This field indicates the current status of the record, thus enabling it to be effectively managed. A value of '0' represents an 'active' record with no kind of restrictions, while values '1' thru '16' indicate a number of progressively more restricted states, ending with '16', in which access to the record is totally forbidden (range: 0 thru 32,767)
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; } // state

        /// <summary>
        /// Employee reference (search mask: hr)
        /// </summary>
        [Column("hn_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; } // hn_ref

        /// <summary>
        /// Group code (search mask: hg)
        /// </summary>
        [Column("hn_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; } // hn_group

        /// <summary>
        /// Training code (search mask: ht)
        /// </summary>
        [Column("hn_code")]
        [Display(Name = "TrainingCode")]
        public virtual string TrainingCode { get; set; } // hn_code

        /// <summary>
        /// ? From Date
        /// </summary>
        [Column("hn_fdate")]
        [Display(Name = "FromDate")]
        public virtual DateTime? FromDate { get; set; } // hn_fdate

        /// <summary>
        /// ? To Date
        /// </summary>
        [Column("hn_tdate")]
        [Display(Name = "ToDate")]
        public virtual DateTime? ToDate { get; set; } // hn_tdate

        /// <summary>
        /// Number of days in training (could be decimal; add 0.5 for half days)
        /// </summary>
        [Column("hn_days")]
        [Display(Name = "NumberOfDays")]
        public virtual decimal? NumberOfDays { get; set; } // hn_days

        /// <summary>
        /// ? Supplier Reference
        /// </summary>
        [Column("hn_suppl")]
        [Display(Name = "Supplier")]
        public virtual string Supplier { get; set; } // hn_suppl

        /// <summary>
        /// Location
        /// </summary>
        [Column("hn_venue")]
        [Display(Name = "Venue")]
        public virtual string Venue { get; set; } // hn_venue

        /// <summary>
        /// Wages
        /// </summary>
        [Column("hn_ecosts")]
        [Display(Name = "EmployeeCosts")]
        public virtual decimal? EmployeeCosts { get; set; } // hn_ecosts

        /// <summary>
        /// Course costs
        /// </summary>
        [Column("hn_ccosts")]
        [Display(Name = "CourseCosts")]
        public virtual decimal? CourseCosts { get; set; } // hn_ccosts

        /// <summary>
        /// Stored in column hn_memo but exposed under the names ExtendedDescription and Display
        /// "ExtendedDescription". This class has no property named Memo, so queries and clients
        /// that want the memo text must use ExtendedDescription. The Column attribute alone keeps
        /// the link to hn_memo, and renaming or dropping it would point Entity Framework at a
        /// column that does not exist. The field is free text with no length or Required attribute
        /// and may be null. It plays no part in the key (RecordId) or in the joins to Training,
        /// PayrollOption and Employee, which use hn_code, hn_group and hn_ref.
        /// </summary>
        [Column("hn_memo")]
        [Display(Name = "ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; } // hn_memo

        /// <summary>
        /// ? Result etc.
        /// </summary>
        [Column("hn_result")]
        [Display(Name = "ResultEtc")]
        public virtual string ResultEtc { get; set; } // hn_result

        /// <summary>
        /// Half day on the first day (default is last day)
        /// </summary>
        [Column("hn_fhalf")]
        [Display(Name = "HalfDayIsFirst")]
        public virtual bool? HalfDayIsFirst { get; set; } // hn_fhalf

        /// <summary>
        /// Date of entry generation
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; } // sq_crdate

        /// <summary>
        /// Time of entry generation
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; } // sq_crtime

        /// <summary>
        /// User who generated entry
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; } // sq_cruser

        /// <summary>
        /// Date of last amendment
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; } // sq_amdate

        /// <summary>
        /// Time of last amendment
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; } // sq_amtime

        /// <summary>
        /// User who made last amendment
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; } // sq_amuser

        /// <summary>
        /// ? new due date for training
        /// </summary>
        [Column("hn_review")]
        [Display(Name = "ReviewDate")]
        public virtual DateTime? ReviewDate { get; set; } // hn_review

        /// <summary>
        /// Unique Id for the pwxTransferLink.pwx.config.xml file. Must not be blank. Each value must be unique to the database type, though each file may contain the same value.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; } // pwxid

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Parent InnerJoin_htrtrn_htrain pointed by [htrtrn].([hn_code]) (Partially navigates to HtrainField.TrainingCode)
        /// </summary>
        public virtual PersonnelTraining Training { get; set; }

        /// <summary>
        /// Parent InnerJoin_htrtrn_hsctrl pointed by [htrtrn].([hn_group]) (Partially navigates to PayrollOptionsField.GroupCode)
        /// </summary>
        public virtual PayrollOption PayrollOption { get; set; }

        /// <summary>
        /// Parent InnerJoin_htrtrn_hlmas pointed by [htrtrn].([hn_ref]) (Partially navigates to PayrollEmployeeField.Reference)
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }

        #endregion
    }
}
