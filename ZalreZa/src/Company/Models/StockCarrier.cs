/*
 * Maps carrier records from the ccarr table to an EF Core entity keyed by the carrier reference
 * string rather than the integer RecordId. Besides name, four address lines, post code and contact
 * numbers, it exposes two collection navigations. These hold the goods-received headers and
 * return-to-vendor headers related to the carrier.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("ccarr")]
    [PrimaryKey(nameof(CarrierReference))]
    public class StockCarrier
    {
        [Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// Key: lookups and relationships on carriers go through this string, while RecordId is an
        /// ordinary column.
        /// </summary>
        [Column("cc_ref"), Display(Name = "CarrierReference"), Key]
        public virtual string CarrierReference { get; set; }

        [Column("cc_name"), Display(Name = "CarrierName")]
        public virtual string CarrierName { get; set; }

        [Column("cc_addr1"), Display(Name = "AddressLine1")]
        public virtual string AddressLine1 { get; set; }

        [Column("cc_addr2"), Display(Name = "AddressLine2")]
        public virtual string AddressLine2 { get; set; }

        [Column("cc_addr3"), Display(Name = "AddressLine3")]
        public virtual string AddressLine3 { get; set; }

        [Column("cc_addr4"), Display(Name = "AddressLine4")]
        public virtual string AddressLine4 { get; set; }

        [Column("cc_pstcode"), Display(Name = "PostCode")]
        public virtual string PostCode { get; set; }

        [Column("cc_contact"), Display(Name = "Contact")]
        public virtual string Contact { get; set; }

        [Column("cc_teleno"), Display(Name = "TelephoneNumber")]
        public virtual string TelephoneNumber { get; set; }

        [Column("cc_faxno"), Display(Name = "FaxNumber")]
        public virtual string FaxNumber { get; set; }

        /// <summary>
        /// Mapped to sq_memo, whose prefix differs from the cc_ columns used by the rest of this
        /// table.
        /// </summary>
        [Column("sq_memo"), Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        /// <summary>
        /// Populated only when EF Core loads the related headers, for example through Include.
        /// </summary>
        public virtual ICollection<StockGRNHeader> StockGRNHeaders { get; set; }

        /// <summary>
        /// Same loading rule as StockGRNHeaders, for return-to-vendor headers.
        /// </summary>
        public virtual ICollection<StockRTVHeader> StockRTVHeaders { get; set; }
    }
}
