/*
 * Maps the hethnc lookup table of ethnic origin codes to an Entity Framework Core entity keyed by
 * the string EthnicOriginCode. Each code carries a description, a memo and two sets of audit
 * fields. It also exposes the PersonnelEmployee rows linked to it as a collection. The integer id
 * column is mapped as RecordId but is not the key, so identity and joins go through the code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hethnc")]
    [PrimaryKey("EthnicOriginCode")]
    public class PersonnelEthnic
    {
        /// <summary>
        /// EF Core tracks these entities by EthnicOriginCode, so this value plays no part in their
        /// identity.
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
        /// The class attribute and Key both name this property as the key. A null code, or a code
        /// repeated among tracked entities, cannot be tracked as a separate entity.
        /// </summary>
        [Column("he_code")]
        [Display(Name = "EthnicOriginCode")]
        [Key]
        public virtual string EthnicOriginCode { get; set; }
        
        
        [Column("he_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        
        
        [Column("he_memo")]
        [Display(Name = "EthnicMemo")]
        public virtual string EthnicMemo { get; set; }
        
        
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
        /// The employees linked to this code. It is null until loaded or assigned, since the
        /// property has no initializer.
        /// </summary>
        public virtual ICollection<PersonnelEmployee> PersonnelEmployees { get; set; }
        
    } // End class PersonnelEthnic

} // End namespace
