/*
 * Maps the dmprodtype table to ZaltatoServiceProductType entities for Entity Framework Core. Each
 * row is a product type with a code, a description and a sales analysis code, keyed by the integer
 * id, plus the audit columns shared by these models.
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

    [Table("dmprodtype")]
    [PrimaryKey(nameof(RecordId))]
    public partial class ZaltatoServiceProductType
    {
        #region Column Mappings

        /// <summary>
        /// An int key, generated by EF Core convention when a new row is added.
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
        /// The code is not the key, and this mapping does not declare it unique.
        /// </summary>
        [Column("code")]
        [Display(Name="dmprodtypeCode")]
        public virtual System.String dmprodtypeCode { get; set; }

        [Column("descript")]
        [Display(Name="dmprodtypeDescription")]
        public virtual System.String dmprodtypeDescription { get; set; }

        /// <summary>
        /// Stored as text with no navigation property, so EF Core does not check it against any
        /// other table.
        /// </summary>
        [Column("sanalysis")]
        [Display(Name="dmprodtypeSalesAnalysisCode")]
        public virtual System.String dmprodtypeSalesAnalysisCode { get; set; }

        #endregion

    }

}
