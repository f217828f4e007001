/*
 * Maps each row of the dmactres table to a CRMActivityResult entity for EF Core. The entity is
 * keyed by the string code column rather than the integer id, and it exposes the activities that
 * reference a result through a collection navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("dmactres")]
    [PrimaryKey(nameof(ResultCode))]
    
    public class CRMActivityResult
    {
        /// <summary>
        /// A plain mapped column, not the key, so Find and other key lookups go by ResultCode
        /// instead.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId {get; set;}
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate {get; set;}
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate {get; set;}
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus {get; set;}
        [Column("code")]
        [Display(Name = "ResultCode")]
        [Key]
        public virtual string ResultCode {get; set;}
        [Column("descript")]
        [Display(Name = "ResultDescription")]
        public virtual string ResultDescription {get; set;}
        [Column("formtype")]
        [Display(Name = "RecordType")]
        public virtual string RecordType {get; set;}

        
        
        /// <summary>
        /// Not initialised, so it can be null until EF Core loads related activities, for example
        /// with Include or, since the property is virtual, through lazy-loading proxies if they are
        /// turned on.
        /// </summary>
        public virtual ICollection<CRMActivity> CRMActivities  { get; set; }
    }
}
