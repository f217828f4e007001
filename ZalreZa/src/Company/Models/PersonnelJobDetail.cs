/*
 * Maps the hjhtrn table to an Entity Framework Core entity keyed by the integer id column; each
 * row holds job details for an employee over a FromDate to ToDate range. It stores the employee,
 * payroll group, department and job codes as strings, with supervisor, contract, hours, holiday,
 * review and notice values and two sets of audit fields. The PayrollDepartment, PayrollOption,
 * PersonnelJobsFile and Employee navigations give the related rows as objects once loaded. Apart
 * from RecordId, RecordCreationDate, RecordLastModifiedDate and RecordStatus, every column is a
 * string or nullable, so partly filled rows can still be read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hjhtrn")]
    [PrimaryKey("RecordId")]
    public class PersonnelJobDetail
    {
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        
        
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        
        
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        
        /// <summary>
        /// The employee code kept in hj_ref. The Employee navigation at the end is its loaded
        /// object form.
        /// </summary>
        [Column("hj_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        
        
        [Column("hj_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        
        
        /// <summary>
        /// Both ends of the range are nullable and set independently, so either one may be absent.
        /// </summary>
        [Column("hj_fdate")]
        [Display(Name = "FromDate")]
        public virtual DateTime? FromDate { get; set; }
        
        
        [Column("hj_tdate")]
        [Display(Name = "ToDate")]
        public virtual DateTime? ToDate { get; set; }
        
        
        [Column("hj_dept")]
        [Display(Name = "PayrollDepartmentCode")]
        public virtual string PayrollDepartmentCode { get; set; }
        
        
        /// <summary>
        /// The supervisor is stored two ways: a reference code in hj_supref and a separate string
        /// in hj_superv. Each is set on its own.
        /// </summary>
        [Column("hj_supref")]
        [Display(Name = "SupervisorReference")]
        public virtual string SupervisorReference { get; set; }
        
        
        [Column("hj_superv")]
        [Display(Name = "Supervisor")]
        public virtual string Supervisor { get; set; }
        
        
        /// <summary>
        /// Nullable flags, so each may be true, false or null. This class does not fix which of the
        /// two states true stands for.
        /// </summary>
        [Column("hj_prmtmp")]
        [Display(Name = "PermamentTemporary")]
        public virtual bool? PermamentTemporary { get; set; }
        
        
        [Column("hj_fulprt")]
        [Display(Name = "FullPartTime")]
        public virtual bool? FullPartTime { get; set; }
        
        
        /// <summary>
        /// Decimal amounts hold the standard hours, the annual holiday and, further down, the daily
        /// rate. Each is null where its column holds no value.
        /// </summary>
        [Column("hj_hours")]
        [Display(Name = "StandardHours")]
        public virtual decimal? StandardHours { get; set; }
        
        
        [Column("hj_holent")]
        [Display(Name = "AnnualHoliday")]
        public virtual decimal? AnnualHoliday { get; set; }
        
        
        /// <summary>
        /// The review dates are nullable. LastReviewDate and NextReviewDate are separate columns
        /// with no link between them in this class.
        /// </summary>
        [Column("hj_lstrev")]
        [Display(Name = "LastReviewDate")]
        public virtual DateTime? LastReviewDate { get; set; }
        
        
        [Column("hj_reviewr")]
        [Display(Name = "Reviewer")]
        public virtual string Reviewer { get; set; }
        
        
        /// <summary>
        /// The notice values are strings, so any period they describe is kept as text, not as a
        /// number.
        /// </summary>
        [Column("hj_noticer")]
        [Display(Name = "NoticeEmployer")]
        public virtual string NoticeEmployer { get; set; }
        
        
        [Column("hj_noticee")]
        [Display(Name = "NoticeEmployee")]
        public virtual string NoticeEmployee { get; set; }
        
        
        [Column("hj_memo")]
        [Display(Name = "ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; }
        
        
        [Column("hj_nextrev")]
        [Display(Name = "NextReviewDate")]
        public virtual DateTime? NextReviewDate { get; set; }
        
        
        [Column("hj_drate")]
        [Display(Name = "DailyRate")]
        public virtual decimal? DailyRate { get; set; }
        
        
        /// <summary>
        /// The string code kept in hj_jcode.
        /// </summary>
        [Column("hj_jcode")]
        [Display(Name = "JobNumber")]
        public virtual string JobNumber { get; set; }
        
        
        [Column("hj_contrac")]
        [Display(Name = "ContractDetails")]
        public virtual string ContractDetails { get; set; }
        
        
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
        /// Maps pwxid as a plain string, as the other classes here that carry that column do.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }
        
        
        /// <summary>
        /// Virtual navigations with no initializer. Each stays null until EF Core loads it, by
        /// Include or lazy-loading proxies, or until code assigns it.
        /// </summary>
        public virtual PayrollDepartment PayrollDepartment { get; set; }
        
        
        public virtual PayrollOption PayrollOption { get; set; }
        
        
        public virtual PersonnelJobsFile PersonnelJobsFile { get; set; }
        
        
        /// <summary>
        /// Typed PayrollEmployee, the same type that PersonnelDisciplineRecord and
        /// PersonnelEmployeePattern use for their Employee navigation.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }
        
        
    } // End class PersonnelJobDetail

} // End namespace
