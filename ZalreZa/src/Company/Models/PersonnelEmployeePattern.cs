/*
 * Maps the hewpr table to an Entity Framework Core entity keyed by the integer id column. Each row
 * links an employee reference to a pattern code, with the date the pattern started. Besides the
 * two codes it carries a memo, a pwxid string and two sets of audit fields. The Pattern and
 * Employee navigations give the related PersonnelPatternHeader and PayrollEmployee objects once
 * loaded, while the code strings are what the row itself stores.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hewpr")]
    [PrimaryKey("RecordId")]
    public class PersonnelEmployeePattern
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
        /// The employee code as stored in hw_ref. The Employee navigation at the end is its loaded
        /// object form.
        /// </summary>
        [Column("hw_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        
        
        /// <summary>
        /// Nullable, so a row may link an employee to a pattern without a start date.
        /// </summary>
        [Column("hw_date")]
        [Display(Name = "DateStarted")]
        public virtual DateTime? DateStarted { get; set; }
        
        
        [Column("hw_code")]
        [Display(Name = "PatternCode")]
        public virtual string PatternCode { get; set; }
        
        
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
        /// This memo follows the audit columns in property order. Mapping goes by the Column names,
        /// not by the order the properties appear in.
        /// </summary>
        [Column("hw_memo")]
        [Display(Name = "ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; }
        
        
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }
        
        
        /// <summary>
        /// These virtual navigations stay null until EF Core loads them or code sets them.
        /// </summary>
        public virtual PersonnelPatternHeader Pattern { get; set; }
        
        
        public virtual PayrollEmployee Employee { get; set; }
        
        
    } // End class PersonnelEmployeePattern

} // End namespace
