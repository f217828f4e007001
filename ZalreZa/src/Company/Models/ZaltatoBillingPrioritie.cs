/*
 * Maps the dmpriorty table to ZaltatoBillingPrioritie entities for Entity Framework Core. Each row
 * is a code and description pair keyed by the integer id, plus the shared creation, modification
 * and status columns.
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

    [Table("dmpriorty")]
    [PrimaryKey(nameof(RecordId))]
    public partial class ZaltatoBillingPrioritie
    {
        #region Column Mappings

        /// <summary>
        /// The key is the integer id, not the code, so EF Core identifies rows by this value.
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

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// The property name carries the table prefix. The mapping declares no uniqueness on the
        /// code column, so two rows can hold the same code unless the database itself forbids it.
        /// </summary>
        [Column("code")]
        [Display(Name="dmpriortyCode")]
        public virtual System.String dmpriortyCode { get; set; }

        [Column("descript")]
        [Display(Name="dmpriortyDescription")]
        public virtual System.String dmpriortyDescription { get; set; }

        #endregion

    }

}
