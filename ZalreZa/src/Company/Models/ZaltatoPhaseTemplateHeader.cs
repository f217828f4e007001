/*
 * Maps the dmphasetpl table to ZaltatoPhaseTemplateHeader entities for Entity Framework Core. Each
 * row holds a template code and description keyed by the integer id, plus the creation,
 * modification and status columns shared by these models.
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

    [Table("dmphasetpl")]
    [PrimaryKey(nameof(RecordId))]
    public partial class ZaltatoPhaseTemplateHeader
    {
        #region Column Mappings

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

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// The phasetplid column is a separate nullable integer exposed as dmphasetplItem. It is
        /// not the key and has no navigation property, so EF Core treats it as a plain value.
        /// </summary>
        [Column("phasetplid")]
        [Display(Name="dmphasetplItem")]
        public virtual System.Int32? dmphasetplItem { get; set; }

        /// <summary>
        /// TemplateCode is an ordinary column; finds by key go through RecordId, and this mapping
        /// does not make the code unique.
        /// </summary>
        [Column("code")]
        [Display(Name="TemplateCode")]
        public virtual System.String TemplateCode { get; set; }

        [Column("descript")]
        [Display(Name="TemplateDescription")]
        public virtual System.String TemplateDescription { get; set; }

        #endregion

    }

}
