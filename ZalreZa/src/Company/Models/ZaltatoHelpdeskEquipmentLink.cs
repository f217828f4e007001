/*
 * Maps a link row tying four nullable integer ids to a text value to an EF Core entity keyed by
 * its own id column. The ids are plain values with no navigation properties. Related rows are
 * therefore never loaded with this entity, and any join must be written in the query itself.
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
    [Table("dmhelpeq")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoHelpdeskEquipmentLink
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
        /// The Display names repeat these property names as they stand, so any metadata built from
        /// them shows exactly these names.
        /// </summary>
        [Column("helpeqid")]
        [Display(Name = "dmhelpeqItem")]
        public virtual int? dmhelpeqItem
        {
            get;
            set;
        }

        [Column("helpid")]
        [Display(Name = "dmhelpeqHelpdeskId")]
        public virtual int? dmhelpeqHelpdeskId
        {
            get;
            set;
        }

        /// <summary>
        /// All four ids are int?, so a link row can omit any of them. Nothing in this class checks
        /// that a referenced row exists.
        /// </summary>
        [Column("eregid")]
        [Display(Name = "dmhelpeqEquipmentId")]
        public virtual int? dmhelpeqEquipmentId
        {
            get;
            set;
        }

        [Column("estrucid")]
        [Display(Name = "ComponentId")]
        public virtual int? ComponentId
        {
            get;
            set;
        }

        /// <summary>
        /// A string rather than a flag; no length limit or set of allowed values is declared for it
        /// here.
        /// </summary>
        [Column("servicekit")]
        [Display(Name = "ServiceKitRequired")]
        public virtual string ServiceKitRequired
        {
            get;
            set;
        }
    }
}
