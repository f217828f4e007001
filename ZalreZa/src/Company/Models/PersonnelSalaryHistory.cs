using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Provides access to 'hsltrn' table
    /// </summary>
    [Table("hsltrn")]
    [PrimaryKey("RecordId")]
    public class PersonnelSalaryHistory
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
        [Column("hl_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; } // hl_ref

        /// <summary>
        /// Group code (search mask: hg)
        /// </summary>
        [Column("hl_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; } // hl_group

        /// <summary>
        /// Date effective from
        /// </summary>
        [Column("hl_fdate")]
        [Display(Name = "DateEffective")]
        public virtual DateTime? DateEffective { get; set; } // hl_fdate

        /// <summary>
        /// Old salary value
        /// </summary>
        [Column("hl_oldsal")]
        [Display(Name = "OldSalary")]
        public virtual decimal? OldSalary { get; set; } // hl_oldsal

        /// <summary>
        /// Current salary
        /// </summary>
        [Column("hl_salary")]
        [Display(Name = "Salary")]
        public virtual decimal? Salary { get; set; } // hl_salary

        /// <summary>
        /// Reason for change
        /// </summary>
        [Column("hl_reason")]
        [Display(Name = "ReasonCodeText")]
        public virtual string ReasonCodeText { get; set; } // hl_reason

        /// <summary>
        /// ? Memo
        /// </summary>
        [Column("hl_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; } // hl_memo

        /// <summary>
        /// Future review awaiting date
        /// </summary>
        [Column("hl_review")]
        [Display(Name = "NextReviewDate")]
        public virtual DateTime? NextReviewDate { get; set; } // hl_review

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
        /// Unique Id for the pwxTransferLink.pwx.config.xml file. Must not be blank. Each value must be unique to the database type, though each file may contain the same value.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; } // pwxid

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Parent InnerJoin_hsltrn_hsctrl pointed by [hsltrn].([hl_group]) (Partially navigates to PayrollOptionsField.GroupCode)
        /// </summary>
        public virtual PayrollOption PayrollOption { get; set; }

        /// <summary>
        /// Parent InnerJoin_hsltrn_hlmas pointed by [hsltrn].([hl_ref]) (Partially navigates to PayrollEmployeeField.Reference)
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }

        #endregion
    }
}
