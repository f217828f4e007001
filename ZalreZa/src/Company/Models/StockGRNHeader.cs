/*
 * Maps the cghead table to an EF Core entity whose key is the text reference ch_ref, not the
 * integer id column, which is an ordinary property here. Besides delivery date, time, charge and
 * VAT, it holds creation and amendment stamps, a comment, an originator code with a display-text
 * column, and two navigations: one carrier and a collection of StockGRNLine rows. The navigations
 * are virtual, so with lazy-loading proxies they load on first access. Otherwise they stay
 * unloaded unless the query includes them.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    using EntityFrameworkCore.Projectables;

    /// <summary>
    /// GrnReference is the key, so key lookups such as Find take the string reference. RecordId
    /// carries no key attribute in this class.
    /// </summary>
    [PrimaryKey("GrnReference")]
	[Table("cghead")]
	public class StockGRNHeader
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("ch_ref")]
        [Key]
        [Display(Name = "GrnReference")]
        public virtual string GrnReference { get; set; }

        [Column("ch_status")]
        [Display(Name = "Status")]
        public virtual string Status { get; set; }

        [Column("ch_dcref")]
        [Display(Name = "CarrierReference")]
        public virtual string CarrierReference { get; set; }

        /// <summary>
        /// DeliveryDate is a non-nullable DateTime, so every row must hold a date. DeliveryTime is
        /// a separate string and is not folded into it.
        /// </summary>
        [Column("ch_date")]
        [Display(Name = "DeliveryDate")]
        public virtual DateTime DeliveryDate { get; set; }

        [Column("ch_time")]
        [Display(Name = "DeliveryTime")]
        public virtual string DeliveryTime { get; set; }

        [Column("ch_delchg")]
        [Display(Name = "DeliveryCharge")]
        public virtual decimal? DeliveryCharge { get; set; }

        [Column("ch_vat")]
        [Display(Name = "DeliveryVat")]
        public virtual decimal? DeliveryVat { get; set; }

        [Column("ch_user")]
        [Display(Name = "ReceiversUserId")]
        public virtual string ReceiversUserId { get; set; }

        [Column("ch_dref")]
        [Display(Name = "DeliveryReference")]
        public virtual string DeliveryReference { get; set; }

        /// <summary>
        /// These sq_ stamps are separate from the datecreated and datemodified columns above. The
        /// dates here are nullable and the times are strings.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual string TimeLastAmendment { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "UserLastAmended")]
        public virtual string UserLastAmended { get; set; }

        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        [Column("ch_creator")]
        [Display(Name = "GrnOriginator")]
        public virtual string GrnOriginator { get; set; }

        /// <summary>
        /// The display text is mapped as a plain string column, with no attribute marking it as
        /// database-generated.
        /// </summary>
        [Column("_Calculation_enumdisplay_cghead_GrnOriginatorDisplayText")]
        [Display(Name = "GrnOriginatorDisplayText")]
        public virtual string GrnOriginatorDisplayText { get; set; }

        [Column("ch_shipref")]
        [Display(Name = "ShippingReference")]
        public virtual string ShippingReference { get; set; }

        public virtual StockCarrier Carrier { get; set; }

        public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }
    }
}
