/*
 * Maps a row carrying an import-type string, plus the standard id, creation, modification and
 * state columns, to an EF Core entity keyed by the id column. The class holds data only; no member
 * acquires, checks or releases anything.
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
    [Table("dmimplock")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoImporterLock
    {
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

        /// <summary>
        /// A short with no declared range; an unset value is written as 0.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here makes ImportType unique or required, so the model allows several rows with
        /// the same type, or a row with none.
        /// </summary>
        [Column("importtype")]
        [Display(Name = "ImportType")]
        public virtual string ImportType
        {
            get;
            set;
        }
    }
}
