using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Equipment types definition
    /// </summary>
    [Table("dmeqtype")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoEquipmentType
    {
        /// <summary>Serial</summary>
        [Column("id"), Display(Name = "RecordId"), Key]
        public virtual int RecordId { get;  set; }

        /// <summary>Record creation date/time</summary>
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get;  set; }

        /// <summary>Record last modified date/time</summary>
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get;  set; }

        /// <summary>Record state</summary>
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get;  set; }

        /// <summary>Equipment type code</summary>
        [Column("code"), Display(Name = "dmeqtypeCode")]
        public virtual string? dmeqtypeCode { get;  set; }

        /// <summary>Code description</summary>
        [Column("descript"), Display(Name = "Descript")]
        public virtual string? Descript { get;  set; }
    }
}
