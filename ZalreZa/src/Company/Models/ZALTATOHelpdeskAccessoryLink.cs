/*
 * Maps the dmcallxs table to ZALTATOHelpdeskAccessoryLink, an EF Core entity keyed by the integer
 * id column. Each row records an accessory code and a serial number against a helpdesk id and an
 * item id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("dmcallxs")]
    [PrimaryKey(nameof(RecordId))]
    
    public class ZALTATOHelpdeskAccessoryLink
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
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
        /// <summary>
        /// The item and helpdesk ids are nullable plain integers with no navigation properties.
        /// Related rows must therefore be joined explicitly in queries, and a link row may exist
        /// with either id unset.
        /// </summary>
        [Column("callxsid")]
        [Display(Name = "dmcallxsItem")]
        public virtual int? dmcallxsItem {get; set;}
        [Column("helpid")]
        [Display(Name = "dmcallxsHelpdeskId")]
        public virtual int? dmcallxsHelpdeskId {get; set;}
        [Column("xscode")]
        [Display(Name = "AccessoryCode")]
        public virtual string AccessoryCode {get; set;}
        [Column("serialno")]
        [Display(Name = "dmcallxsSerialNumber")]
        public virtual string dmcallxsSerialNumber {get; set;}

        
    }
}
