using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Docket line item, used to calculated charge/cost values and updating DOCUMENT module to ensure docket are synchronised
    /// </summary>
    [Table("dmdocket")]
    [PrimaryKey(nameof(RecordId))]
    public class ZALTATOWorksheetDocket
    {
        /// <summary>Docket ID</summary>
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

        /// <summary>From Docket line item</summary>
        [Column("docketid"), Display(Name = "dmdocketItem")]
        public virtual int? dmdocketItem { get;  set; }

        /// <summary>Docket line item description</summary>
        [Column("docketdesc"), Display(Name = "DocketDescription")]
        public virtual string? DocketDescription { get;  set; }

        /// <summary>Docket line item date</summary>
        [Column("docketdate"), Display(Name = "DocketDate")]
        public virtual DateTime? DocketDate { get;  set; }

        /// <summary>Link to contact record that owns this docket</summary>
        [Column("contid"), Display(Name = "dmdocketContactId")]
        public virtual int? dmdocketContactId { get;  set; }

        /// <summary>Link to contact record that created this docket</summary>
        [Column("createdid"), Display(Name = "dmdocketCreatedId")]
        public virtual int? dmdocketCreatedId { get;  set; }

        /// <summary>Link to Employee record as service engtineer</summary>
        [Column("engineerid"), Display(Name = "dmdocketEngineerId")]
        public virtual int? dmdocketEngineerId { get;  set; }

        /// <summary>Date item was created</summary>
        [Column("createdon"), Display(Name = "dmdocketCreatedOn")]
        public virtual DateTime? dmdocketCreatedOn { get;  set; }

        /// <summary>Worksheet docket number</summary>
        [Column("docketno"), Display(Name = "DocketNumber")]
        public virtual string? DocketNumber { get;  set; }
    }
}
