/*
 * Maps each row of the pmatch table to an Entity Framework Core entity that pairs a reference and
 * line number (pm_plref, pm_plline) with a second reference and line number (pm_dcref, pm_dcline),
 * plus a matched quantity and a posted flag. The scalar properties hold column values, and the two
 * navigation properties expose the related header and order line entities.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Purchase Pending Matching
    /// </summary>

    [Table("pmatch")]
    [PrimaryKey("RecordId")]

    public class PurchasePirMatchTable
    {
        #region Properties

        /// <summary>
        /// The key is declared twice, by the class-level PrimaryKey attribute and by Key here, and
        /// both name this property.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("pm_plref")]
        [Display(Name = "PurchaseInvoiceRegisterInvoiceReference")]
        public virtual string? PurchaseInvoiceRegisterInvoiceReference { get; set; }
        /// <summary>
        /// Line numbers are nullable decimals, so a row may carry no line reference.
        /// </summary>
        [Column("pm_plline")]
        [Display(Name = "PurchaseInvoiceRegisterLineNumber")]
        public virtual decimal? PurchaseInvoiceRegisterLineNumber { get; set; }
        [Column("pm_dcref")]
        [Display(Name = "OrderReference")]
        public virtual string? OrderReference { get; set; }
        [Column("pm_dcline")]
        [Display(Name = "OrderLineNumber")]
        public virtual decimal? OrderLineNumber { get; set; }
        [Column("pm_qty")]
        [Display(Name = "MatchedQuantity")]
        public virtual decimal? MatchedQuantity { get; set; }
        [Column("pm_posted")]
        [Display(Name = "PostedToPurchaseLedger")]
        public virtual bool? PostedToPurchaseLedger { get; set; }
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }
        /// <summary>
        /// Creation time is text, separate from the date column, so combining them needs parsing.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string? TimeCreated { get; set; }
        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string? UserCreated { get; set; }
        #endregion
        #region Navigation Properties

        /// <summary>
        /// No foreign-key attribute appears here, so EF Core links these navigations by convention
        /// or fluent configuration.
        /// </summary>
        public virtual PurchasePirHeader? PurchasePirHeader { get; set; }

        public virtual POPOrderLine? POPOrderLine { get; set; }

        #endregion
    }
}
