/*
 * Maps the dmservtype table, a plain code-and-description lookup, to an EF Core entity keyed by
 * the integer id column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmservtype")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
    public class ZaltatoContractType
    {
        /// <summary>
        /// RecordId is named both by [Key] and by the class-level PrimaryKey string. Renaming the
        /// property means updating that string too, or EF Core fails when it builds the model.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual Int32 RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        [Column("code")]
        [Display(Name="dmservtypeCode")]
        public virtual String dmservtypeCode { get; set; }

        [Column("descript")]
        [Display(Name="dmservtypeDescription")]
        public virtual String dmservtypeDescription { get; set; }
    }
}
