/*
 * Maps the hdttrn table, where each row is one discipline entry for an employee, to an Entity
 * Framework Core entity keyed by the integer id column. The string columns EmployeeReference,
 * PayrollGroupCode and DisciplineCode hold the codes of related rows. The Discipline,
 * PayrollOption and Employee navigations expose those related rows as objects once they are
 * loaded. A date, a review date, a completion flag, a memo and two sets of audit fields complete
 * the row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hdttrn")]
    [PrimaryKey("RecordId")]
    public class PersonnelDisciplineRecord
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
        /// The employee code as stored in hp_ref. The Employee navigation below is its loaded
        /// object form, and no attribute in this class links the two.
        /// </summary>
        [Column("hp_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        
        
        [Column("hp_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        
        
        /// <summary>
        /// Holds the same kind of value as PersonnelDiscipline.DisciplineCode, which is that
        /// entity's key.
        /// </summary>
        [Column("hp_code")]
        [Display(Name = "DisciplineCode")]
        public virtual string DisciplineCode { get; set; }
        
        
        /// <summary>
        /// Both this date and ReviewDate are nullable, so an entry may lack either one.
        /// </summary>
        [Column("hp_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        
        
        [Column("hp_rdate")]
        [Display(Name = "ReviewDate")]
        public virtual DateTime? ReviewDate { get; set; }
        
        
        /// <summary>
        /// Nullable flag, so besides true and false it can read null where hp_complet holds no
        /// value.
        /// </summary>
        [Column("hp_complet")]
        [Display(Name = "Completed")]
        public virtual bool? Completed { get; set; }
        
        
        [Column("hp_memo")]
        [Display(Name = "ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; }
        
        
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
        /// These navigations are virtual and have no initializer. Each stays null until EF Core
        /// loads it, through Include or lazy-loading proxies, or until code assigns it.
        /// </summary>
        public virtual PersonnelDiscipline Discipline { get; set; }
        
        
        public virtual PayrollOption PayrollOption { get; set; }
        
        
        public virtual PayrollEmployee Employee { get; set; }
        
        
    } // End class PersonnelDisciplineRecord

} // End namespace
