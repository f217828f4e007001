/*
 * Maps the wcvrlett table to an EF Core entity for letter and email cover text tied to an employee
 * and a payroll group, keyed by the integer id column. Each row pairs a document-type code and a
 * letter-type code with display text read from separate columns. It stores the letter body
 * alongside an email subject and body, and records the date last used plus creation and update
 * audit fields. A navigation property reaches the employee.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [PrimaryKey("RecordId")]
    [Table("wcvrlett")]
    public class PayrollCoverLetterContent 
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
        [Column("wcl_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        [Column("wcl_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        [Column("wcl_doctyp")]
        [Display(Name = "DocumentType")]
        public virtual string DocumentType { get; set; }
        /// <summary>
        /// Read from its own column, not computed from DocumentType here, so setting DocumentType
        /// does not update it.
        /// </summary>
        [Column("_Calculation_enumdisplay_wcvrlett_DocumentTypeDisplayText")]
        [Display(Name = "DocumentTypeDisplayText")]
        public virtual string DocumentTypeDisplayText { get; set; }
        [Column("wcl_lettyp")]
        [Display(Name = "LetterType")]
        public virtual string LetterType { get; set; }
        [Column("_Calculation_enumdisplay_wcvrlett_LetterTypeDisplayText")]
        [Display(Name = "LetterTypeDisplayText")]
        public virtual string LetterTypeDisplayText { get; set; }
        /// <summary>
        /// No [MaxLength] or [StringLength] is declared, so the allowed size is whatever the
        /// database column defines.
        /// </summary>
        [Column("wcl_letter")]
        [Display(Name = "LetterContent")]
        public virtual string LetterContent { get; set; }
        [Column("wcl_emlcov")]
        [Display(Name = "EmailCoverContent")]
        public virtual string EmailCoverContent { get; set; }
        [Column("wcl_emlsub")]
        [Display(Name = "EmailCoverSubject")]
        public virtual string EmailCoverSubject { get; set; }
        [Column("wcl_lstusd")]
        [Display(Name = "DateLastUsed")]
        public virtual DateTime? DateLastUsed { get; set; }
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }
        /// <summary>
        /// These are the same sq_am columns that PayrollCompanyCarBenefit exposes as Amendment
        /// fields, named Update here. The time is again a separate string column.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "UpdateDate")]
        public virtual DateTime? UpdateDate { get; set; }
        [Column("sq_amtime")]
        [Display(Name = "UpdateTime")]
        public virtual string UpdateTime { get; set; }
        [Column("sq_amuser")]
        [Display(Name = "UpdateUser")]
        public virtual string UpdateUser { get; set; }

        /// <summary>
        /// The employee navigation has no declared foreign key; EmployeeReference is not linked to
        /// it by any attribute.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }   
    }
}
