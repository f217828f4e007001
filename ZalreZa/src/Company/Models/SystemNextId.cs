/*
 * Maps the nextid table to an EF Core entity keyed on RecordId. Each row pairs a nullable
 * Tablename string with a nullable integer Nextid, alongside the shared id, creation, modification
 * and state columns.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("nextid")]
    [PrimaryKey("RecordId")]
    public class SystemNextId
    {
        [Column("id")]
        [Display( Name = "RecordId" )]
        [Key]
        public virtual System.Int32 RecordId { get; set; }
        [Column("datecreated")]
        [Display( Name = "RecordCreationDate" )]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display( Name = "RecordLastModifiedDate" )]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display( Name = "RecordStatus" )]
        public virtual System.Int16 RecordStatus { get; set; }
        [Column("tablename")]
        [Display( Name = "Tablename" )]
        public virtual System.String? Tablename { get; set; }
        /// <summary>
        /// Nullable int, so a row can exist for a table name with no value stored here, and code
        /// that reads this property must handle null.
        /// </summary>
        [Column("nextid")]
        [Display( Name = "Nextid" )]
        public virtual System.Int32? Nextid { get; set; }
    
    }

}
