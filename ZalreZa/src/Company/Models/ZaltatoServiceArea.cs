using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Services areas, employee links to View as available service areas
    /// </summary>
    [Table("dmengarea")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoServiceArea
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

        /// <summary>Serial reference</summary>
        [Column("contid"), Display(Name = "dmengareaContactId")]
        public virtual int? dmengareaContactId { get;  set; }

        /// <summary>Area Code</summary>
        [Column("code"), Display(Name = "AreaCode")]
        public virtual string? AreaCode { get;  set; }

    }
}
