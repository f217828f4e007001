/*
 * Maps the dmreff table to CRMReferralMethod entities for Entity Framework Core. Each property is
 * bound to a database column by [Column] and labelled by [Display] with its own property name.
 * Referral methods are keyed by their string code, and CRMCompanies navigates to the related
 * company entities.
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

    [Table("dmreff")]
    [PrimaryKey(nameof(ReferralMethodCode))]
    public partial class CRMReferralMethod
    {
        #region Column Mappings

        /// <summary>
        /// Mapped but not the key, so finds by key go through ReferralMethodCode.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual System.Int32 RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so a NULL in this column cannot be materialized. A new entity
        /// left unset holds DateTime.MinValue; RecordCreationDate behaves the same way.
        /// </summary>
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// The caller must set this string key. [Key] here and [PrimaryKey] on the class must name
        /// the same property.
        /// </summary>
        [Key]
        [Column("code")]
        [Display(Name="ReferralMethodCode")]
        public virtual System.String ReferralMethodCode { get; set; }

        [Column("descript")]
        [Display(Name="ReferralMethodDescription")]
        public virtual System.String ReferralMethodDescription { get; set; }

        /// <summary>
        /// StartDate and EndDate are both nullable, so either end of the period may be left unset.
        /// </summary>
        [Column("startdate")]
        [Display(Name="StartDate")]
        public virtual System.DateTime? StartDate { get; set; }

        [Column("enddate")]
        [Display(Name="EndDate")]
        public virtual System.DateTime? EndDate { get; set; }

        /// <summary>
        /// Held as decimal rather than floating point, so money values keep exact digits. Null
        /// means no cost is recorded, which is distinct from zero.
        /// </summary>
        [Column("cost")]
        [Display(Name="CampaignCost")]
        public virtual System.Decimal? CampaignCost { get; set; }

        [Column("defact")]
        [Display(Name="DefaultActivityTypeCode")]
        public virtual System.String DefaultActivityTypeCode { get; set; }

        [Column("notes")]
        [Display(Name="Notes")]
        public virtual System.String Notes { get; set; }

        /// <summary>
        /// A nullable decimal, so both fractional day counts and an unset value can be stored.
        /// </summary>
        [Column("schdays")]
        [Display(Name="ScheduleDays")]
        public virtual System.Decimal? ScheduleDays { get; set; }

        #endregion

        #region Relationships

        /// <summary>
        /// Virtual, so EF Core lazy-loading proxies can override it when proxies are enabled. There
        /// is no initializer, so otherwise it stays null until it is loaded with Include or
        /// explicit loading.
        /// </summary>
        public virtual ICollection<CRMCompany> CRMCompanies { get; set; }

        #endregion
    }

}
