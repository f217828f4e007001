/*
 * Maps the dmremlog table to CRMRemoteAuditLog entities for Entity Framework Core, one entity per
 * row, keyed by the integer id. Each row carries a user id, a remote session id, an optional
 * contact id and three optional timestamps for download, upload and cancellation. No navigation
 * properties are declared, so ContactId is a plain value rather than a loaded relationship.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.OData.Edm.Vocabularies.Community.V1;
    using Microsoft.OData.ModelBuilder;
    using Microsoft.AspNetCore.OData;
    using Microsoft.AspNetCore.OData.Results;
    using Microsoft.AspNetCore.OData.Query;
    using Microsoft.AspNetCore.Http;
    using System.Security.Claims;
    using Microsoft.EntityFrameworkCore;

    [Table("dmremlog")]
    [PrimaryKey(nameof(RecordId))]
    public partial class CRMRemoteAuditLog
    {
        #region Column Mappings

        /// <summary>
        /// The integer key; under EF Core conventions a single int key is value-generated on add,
        /// so new rows normally leave it unset.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual System.Int32 RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Int16, so only values from -32768 to 32767 fit in this property.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// A nullable int read from remlogid and exposed as Item. It is separate from RecordId,
        /// which is the actual key.
        /// </summary>
        [Column("remlogid")]
        [Display(Name="Item")]
        public virtual System.Int32? Item { get; set; }

        [Column("contid")]
        [Display(Name="ContactId")]
        public virtual System.Int32? ContactId { get; set; }

        [Column("userid")]
        [Display(Name="UserId")]
        public virtual System.String UserId { get; set; }

        [Column("sessionid")]
        [Display(Name="RemoteSessionId")]
        public virtual System.String RemoteSessionId { get; set; }

        /// <summary>
        /// The three timestamps are nullable, so null shows that a step has not been recorded for
        /// that row.
        /// </summary>
        [Column("dnloadtime")]
        [Display(Name="DownloadTime")]
        public virtual System.DateTime? DownloadTime { get; set; }

        [Column("uploadtime")]
        [Display(Name="UploadTime")]
        public virtual System.DateTime? UploadTime { get; set; }

        [Column("canceltime")]
        [Display(Name="CancelledTime")]
        public virtual System.DateTime? CancelledTime { get; set; }

        #endregion

    }

}
