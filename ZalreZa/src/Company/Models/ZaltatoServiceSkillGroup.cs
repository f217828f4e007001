/*
 * Maps the dmskills table, a code-and-description lookup with the same shape as the dmservtype
 * entity, to an EF Core entity keyed by the integer id column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmskills")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
    public class ZaltatoServiceSkillGroup
    {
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

        /// <summary>
        /// RecordStatus is a 16-bit integer, so it maps to a small integer column. A NULL stored
        /// there cannot be read into this non-nullable property.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        [Column("code")]
        [Display(Name="dmskillsCode")]
        public virtual String dmskillsCode { get; set; }

        [Column("descript")]
        [Display(Name="dmskillsDescription")]
        public virtual String dmskillsDescription { get; set; }
    }
}
