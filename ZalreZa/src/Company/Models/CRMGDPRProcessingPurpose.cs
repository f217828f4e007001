/*
 * Maps rows of the dmprocprps table to CRMGDPRProcessingPurpose entities for Entity Framework
 * Core. Each property is bound to a short database column name by [Column] and labelled by
 * [Display] with its own property name. Rows are identified by the string code rather than the
 * integer id. The navigation collection links a purpose to its CRMContactProcessingPurpose rows.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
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

    [Table("dmprocprps")]
    [PrimaryKey(nameof(ProcessingPurposeCode))]
    public partial class CRMGDPRProcessingPurpose
    {
        #region Column Mappings

        /// <summary>
        /// The id column is mapped but is not the key here, so EF Core tracks and finds these
        /// entities by ProcessingPurposeCode, not by this value.
        /// </summary>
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
        /// Declared as key both by [Key] and by the class-level [PrimaryKey], so changing the key
        /// means updating both. A new purpose needs its code set before it is added, because EF
        /// Core cannot track an entity whose key is null.
        /// </summary>
        [Key]
        [Column("code")]
        [Display(Name="ProcessingPurposeCode")]
        public virtual System.String ProcessingPurposeCode { get; set; }

        [Column("descript")]
        [Display(Name="ProcessingPurposeDescription")]
        public virtual System.String ProcessingPurposeDescription { get; set; }

        [Column("lawbasis")]
        [Display(Name="LawfulBasisCategory")]
        public virtual System.String LawfulBasisCategory { get; set; }

        /// <summary>
        /// Nullable, so a row can record an unknown value as null, apart from false. The same holds
        /// for IsCriminalOffenseData.
        /// </summary>
        [Column("specialcat")]
        [Display(Name="IsSpecialCategoryData")]
        public virtual System.Boolean? IsSpecialCategoryData { get; set; }

        [Column("crimoffense")]
        [Display(Name="IsCriminalOffenseData")]
        public virtual System.Boolean? IsCriminalOffenseData { get; set; }

        [Column("details")]
        [Display(Name="Details")]
        public virtual System.String Details { get; set; }

        #endregion

        #region Relationships

        public virtual ICollection<CRMContactProcessingPurpose> CRMContactProcessingPurposes { get; set; }

        #endregion
    }

}
