/*
 * Maps a row pairing a table name with a value held as text to an EF Core entity keyed by its
 * integer id column. Apart from the standard creation, modification and state columns it has no
 * other data and no logic.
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
    [Table("dmhighkeys")]
    [PrimaryKey(nameof(RecordId))]
    public class CRMRemoteHighKeyValue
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

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here makes TableName unique or required, so several rows may share one name.
        /// </summary>
        [Column("tablename")]
        [Display(Name = "TableName")]
        public virtual string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a string, so ordering or comparing it in a query is textual: "9" sorts after
        /// "10". Numeric comparison needs the text parsed first.
        /// </summary>
        [Column("primarykey")]
        [Display(Name = "HighestPrimaryKeyValue")]
        public virtual string HighestPrimaryKeyValue
        {
            get;
            set;
        }
    }
}
