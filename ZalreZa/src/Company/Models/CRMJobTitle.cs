/*
 * Maps a job title row, keyed by its string code, to an EF Core entity that also carries a
 * collection of related CRMContact entities. The properties are virtual auto-properties bound to
 * columns by attribute, with Display names equal to the property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// PrimaryKey and [Key] both name JobTitleCode and must stay in step if the key changes.
    /// </summary>
    [Table("dmjobt")]
    [PrimaryKey(nameof(JobTitleCode))]
    public class CRMJobTitle
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId
        {
            get;
            set;
        }

        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Being the key, the code must be non-null and unique within a context; the id column is
        /// mapped only as data.
        /// </summary>
        [Column("code")]
        [Display(Name = "JobTitleCode")]
        [Key]
        public virtual string JobTitleCode
        {
            get;
            set;
        }

        [Column("descript")]
        [Display(Name = "JobTitleDescription")]
        public virtual string JobTitleDescription
        {
            get;
            set;
        }

        /// <summary>
        /// No initialiser, so it is null on a new instance until EF Core populates it or a caller
        /// assigns one.
        /// </summary>
        public virtual ICollection<CRMContact> CRMContacts
        {
            get;
            set;
        }
    }
}
