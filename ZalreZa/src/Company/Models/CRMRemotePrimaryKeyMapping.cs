/*
 * Maps a row that pairs a table name and a key name with two nullable integer keys, one labelled
 * as the server's and one as the local side, to an EF Core entity keyed by its id column. The
 * class only stores these values; no member converts one key into the other.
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
    [Table("dmkeymap")]
    [PrimaryKey(nameof(RecordId))]
    public class CRMRemotePrimaryKeyMapping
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
        /// TableName and PrimaryKeyName carry no constraint here. Only RecordId identifies a row,
        /// and duplicate mappings are not rejected by the model.
        /// </summary>
        [Column("tablename")]
        [Display(Name = "TableName")]
        public virtual string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// Both key columns are nullable and independent, so a row may hold one side without the
        /// other. A query such as Where(m =&gt; m.PrimaryKeyOnServer == x) with an int x never
        /// matches rows where that column is NULL.
        /// </summary>
        [Column("remotekey")]
        [Display(Name = "PrimaryKeyOnServer")]
        public virtual int? PrimaryKeyOnServer
        {
            get;
            set;
        }

        [Column("localkey")]
        [Display(Name = "PrimaryKeyOnLocal")]
        public virtual int? PrimaryKeyOnLocal
        {
            get;
            set;
        }

        [Column("keyname")]
        [Display(Name = "PrimaryKeyName")]
        public virtual string PrimaryKeyName
        {
            get;
            set;
        }
    }
}
