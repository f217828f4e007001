/*
 * Maps the hdiscp table of discipline codes to an Entity Framework Core entity keyed by the string
 * DisciplineCode, not by the integer id column. Each code carries a description, a memo, two sets
 * of audit fields, and a collection of the PersonnelDisciplineRecord rows tied to it. RecordId is
 * an ordinary mapped column here, so EF Core identity and joins go through the code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hdiscp")]
    [PrimaryKey("DisciplineCode")]
    public class PersonnelDiscipline
    {
        /// <summary>
        /// Mapped but not the key. EF Core treats it as a plain column on this entity and uses it
        /// for no identity.
        /// </summary>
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
        /// Both the class attribute and Key name this property as the key. As a key it must be
        /// non-null, and two tracked entities cannot share the same code.
        /// </summary>
        [Column("hd_code")]
        [Display(Name = "DisciplineCode")]
        [Key]
        public virtual string DisciplineCode { get; set; }
        
        
        [Column("hd_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        
        
        /// <summary>
        /// Free text from hd_memo, kept separate from the Description in hd_desc.
        /// </summary>
        [Column("hd_memo")]
        [Display(Name = "DisciplineMemo")]
        public virtual string DisciplineMemo { get; set; }
        
        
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
        /// Pairs with PersonnelDisciplineRecord.Discipline, the only reference back to this type in
        /// that class. It is virtual so lazy-loading proxies can fill it. It is null until loaded
        /// or assigned, since it has no initializer.
        /// </summary>
        public virtual ICollection<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; }
        
    } // End class PersonnelDiscipline

} // End namespace
