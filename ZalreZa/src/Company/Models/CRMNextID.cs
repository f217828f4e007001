/*
 * Maps a row pairing a table name with a nullable integer to an EF Core entity keyed by the
 * integer id column. The class holds data only; it neither reads nor changes NextId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmid")]
    [PrimaryKey(nameof(RecordId))]
    public class CRMNextID
    {
        /// <summary>
        /// An int key, which EF Core by convention treats as generated by the store on insert
        /// unless configured otherwise.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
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
        /// No uniqueness is declared on TableName, so the model allows several rows for one name.
        /// </summary>
        [Column("tablename")]
        [Display(Name = "TableName")]
        public virtual string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so arithmetic such as NextId + 1 yields null rather than 1 when no value is
        /// stored; callers must handle that case.
        /// </summary>
        [Column("nextid")]
        [Display(Name = "NextId")]
        public virtual int? NextId
        {
            get;
            set;
        }
    }
}
