/*
 * Maps one row of the "webp60" table to an Entity Framework Core entity keyed by RecordId,
 * recording an employee's P60 for a tax year and payroll group: pay, tax and NI from this
 * employment, the P60 image file name with its date and time, and when it was emailed. Each scalar
 * property is bound to a column by its [Column] attribute, and nullable types let those columns
 * hold nulls. Two navigation properties reach the employee and a sales correspondence history
 * entry. Two further join-field properties are excluded from mapping.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Emailed P60 History
    /// </summary>
    [Table("webp60")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollP60History
    {
        /// <summary>
        /// Record Id
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Changed
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Record status
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Employee Reference
        /// </summary>
        [Column("w6_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Tax Year
        /// </summary>
        [Column("w6_year")]
        [Display(Name = "TaxYear")]
        public virtual string TaxYear { get; set; }

        /// <summary>
        /// Payroll Group
        /// </summary>
        [Column("w6_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }

        /// <summary>
        /// PSS P60 Image File Name
        /// </summary>
        [Column("w6_p60img")]
        [Display(Name = "PssP60ImageFileName")]
        public virtual string PssP60ImageFileName { get; set; }

        /// <summary>
        /// PSS P60 Image Date
        /// </summary>
        [Column("w6_p60date")]
        [Display(Name = "PssP60ImageDate")]
        public virtual DateTime? PssP60ImageDate { get; set; }

        /// <summary>
        /// PSS P60 Image Time
        /// </summary>
        [Column("w6_p60time")]
        [Display(Name = "PssP60ImageTime")]
        public virtual string PssP60ImageTime { get; set; }

        /// <summary>
        /// Pay From This Employment
        /// </summary>
        [Column("w6_grspay")]
        [Display(Name = "PayFromThisEmployment")]
        public virtual decimal? PayFromThisEmployment { get; set; }

        /// <summary>
        /// Tax From This Employment
        /// </summary>
        [Column("w6_taxpay")]
        [Display(Name = "TaxFromThisEmployment")]
        public virtual decimal? TaxFromThisEmployment { get; set; }

        /// <summary>
        /// NI From This Employment
        /// </summary>
        [Column("w6_nipay")]
        [Display(Name = "NiFromThisEmployment")]
        public virtual decimal? NiFromThisEmployment { get; set; }

        /// <summary>
        /// WebP60Generated
        /// </summary>
        [Column("w6_webp60")]
        [Display(Name = "WebP60Generated")]
        public virtual bool? WebP60Generated { get; set; }

        /// <summary>
        /// PWX unique Id
        /// </summary>
        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }

        /// <summary>
        /// Link to Sales Correspondence History.
        /// </summary>
        [Column("w6_ep_pubid")]
        [Display(Name = "LinkToSalesCorrespHistory")]
        public virtual int? LinkToSalesCorrespHistory { get; set; }

        /// <summary>
        /// Email P60 Date
        /// </summary>
        [Column("w6_ep_date")]
        [Display(Name = "EmailP60sDate")]
        public virtual DateTime? EmailP60sDate { get; set; }

        /// <summary>
        /// Virtual, so EF Core lazy-loading proxies can override it when that feature is on. No
        /// [ForeignKey] attribute appears here, so conventions or model configuration decide which
        /// column links it to the employee.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }

        /// <summary>
        /// Nothing in this class ties it to LinkToSalesCorrespHistory, so the join key is also left
        /// to conventions or model configuration; it can be null after a query unless loaded or
        /// included.
        /// </summary>
        public virtual SalesCorrespHistory SalesCorrespHistory { get; set; }

        /// <summary>
        /// [NotMapped] outweighs the [Column] attribute: EF Core neither reads nor writes this
        /// property, so it stays null on every loaded entity unless code assigns it.
        /// </summary>
        [DisplayAttribute(Name = "_Calculation_joinfield_webp60_SalesCorrespHistory_7f5de3f824b1477fba9b107fa7b9779b")]
        [Column("_Calculation_joinfield_webp60_SalesCorrespHistory_7f5de3f824b1477fba9b107fa7b9779b")]
        [NotMapped]
        public virtual string _Calculation_joinfield_webp60_SalesCorrespHistory_7f5de3f824b1477fba9b107fa7b9779b { get; set; }

        /// <summary>
        /// Also excluded from mapping, and being a non-nullable decimal it holds 0 on each loaded
        /// entity rather than null until code sets it.
        /// </summary>
        [DisplayAttribute(Name = "_Calculation_joinfield_webp60_SalesCorrespHistory_7af509b082d94ebf91e51c7580caeeb8")]
        [Column("_Calculation_joinfield_webp60_SalesCorrespHistory_7af509b082d94ebf91e51c7580caeeb8")]
        [NotMapped]
        public virtual decimal _Calculation_joinfield_webp60_SalesCorrespHistory_7af509b082d94ebf91e51c7580caeeb8 { get; set; }
    }
}
