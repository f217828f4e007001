using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Maps the existing zrcsl table, keyed on RecordId. The LastUpdate properties are bound to the
    /// sq_cr* columns, so they hold whatever those columns contain, whatever the property names
    /// say. RcslSubmission is a nullable bool, which makes it three-state: null is distinct from
    /// false, and a filter on "not submitted" must decide how to treat null. The period fields
    /// VatPeriodFrom, EndDateOfTaxPeriod and VatPeriodDue are all nullable, and nothing here
    /// requires From to fall before the end date. MtdPeriodKey is stored and compared as an exact
    /// string.
    /// </summary>
    [Table("zrcsl")]
    [PrimaryKey(nameof(RecordId))]
    public class SalesReverseChargeHistory
    {
    
        /// <summary>
        /// Id of the record, internally assigned
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual System.Int32 RecordId { get; set; }

        /// <summary>
        /// Date this record was created. Managed by the system.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Date this record was last updated. Managed by the system.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets state of the record. This field is internal. Use `recordStatus` attribute to find values.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// Date of the end of the reverse charge tax period
        /// </summary>
        [Column("zr_vatpend")]
        [Display(Name = "EndDateOfTaxPeriod")]
        public virtual System.DateTime? EndDateOfTaxPeriod { get; set; }

        /// <summary>
        /// Input user of the VAT reverse charge submission record
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "LastUpdateUser")]
        public virtual System.String LastUpdateUser { get; set; }

        /// <summary>
        /// Input user of the VAT reverse charge submission time
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "LastUpdateTime")]
        public virtual System.String LastUpdateTime { get; set; }

        /// <summary>
        /// Input user of the VAT reverse charge submission date
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "LastUpdateDate")]
        public virtual System.DateTime? LastUpdateDate { get; set; }

        /// <summary>
        /// Has the current R.C.S report already been submitted
        /// </summary>
        [Column("zr_rcslsub")]
        [Display(Name = "RcslSubmission")]
        public virtual System.Boolean? RcslSubmission { get; set; }

        /// <summary>
        /// QUASALIX periodKey Used to submit reverse charge MTD Return returns
        /// </summary>
        [Column("zr_mtdkey")]
        [Display(Name = "MtdPeriodKey")]
        public virtual System.String MtdPeriodKey { get; set; }

        /// <summary>
        /// Start date of the reverse charge tax period
        /// </summary>
        [Column("zr_vatpfr")]
        [Display(Name = "VatPeriodFrom")]
        public virtual System.DateTime? VatPeriodFrom { get; set; }

        /// <summary>
        /// QUASALIX due date for payment of this tax period
        /// </summary>
        [Column("zr_vatpdue")]
        [Display(Name = "VatPeriodDue")]
        public virtual System.DateTime? VatPeriodDue { get; set; }

        /// <summary>
        /// QUASALIX Submission of receipt Date and Time
        /// </summary>
        [Column("zr_vatpsub")]
        [Display(Name = "VatSubmitDate")]
        public virtual System.DateTime? VatSubmitDate { get; set; }
    }
}
