/*
 * Maps rows of the jscon table to subcontractor entities for EF Core, keyed by the string code in
 * js_subcnt rather than the integer id column. Besides the base record columns, it holds tax and
 * certification fields and a second set of sq_ audit columns. Three collections lead to batch
 * details, subcontractor transactions and work-in-progress rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// SubcontractorCode is the key, so EF Core identifies and tracks these entities by that
    /// string, and one context cannot track two instances with the same code.
    /// </summary>
    [Table("jscon"), PrimaryKey("SubcontractorCode")]
    public class CostingSubcontractor
    {
        #region Properties

        /// <summary>
        /// RecordId maps the id column but is not the key here, unlike the other entities in this
        /// document, so EF Core's identity tracking does not rely on it.
        /// </summary>
        [Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Key, Column("js_subcnt"), Display(Name = "SubcontractorCode")]
        public virtual string SubcontractorCode { get; set; }

        [Column("js_crtcode"), Display(Name = "CertifyingCode")]
        public virtual string CertifyingCode { get; set; }

        [Column("js_crtregno"), Display(Name = "RegCertificationNumber")]
        public virtual decimal? RegCertificationNumber { get; set; }

        [Column("js_taxref"), Display(Name = "TaxReference")]
        public virtual string TaxReference { get; set; }

        [Column("js_taxrate"), Display(Name = "TaxRate")]
        public virtual decimal? TaxRate { get; set; }

        [Column("sq_memo"), Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Creation is split into a nullable date column and a separate string time column. The
        /// time is not merged into the DateTime, so callers must combine the two themselves.
        /// </summary>
        [Column("sq_crdate"), Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime"), Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }

        [Column("sq_cruser"), Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }

        [Column("sq_amdate"), Display(Name = "DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [Column("sq_amtime"), Display(Name = "TimeLastAmendment")]
        public virtual string TimeLastAmendment { get; set; }

        [Column("sq_amuser"), Display(Name = "UserLastAmendment")]
        public virtual string UserLastAmendment { get; set; }

        [Column("js_nicomp"), Display(Name = "NiCoRegistrationNumber")]
        public virtual string NiCoRegistrationNumber { get; set; }

        [Column("js_stdate"), Display(Name = "StartDate")]
        public virtual DateTime? StartDate { get; set; }

        [Column("js_expdate"), Display(Name = "ExpiryDate")]
        public virtual DateTime? ExpiryDate { get; set; }

        [Column("js_search"), Display(Name = "SubcontractorsSearch")]
        public virtual string SubcontractorsSearch { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// These collections are not initialised, so they are null on a new instance until code
        /// assigns them or EF Core loads related rows.
        /// </summary>
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

        public virtual ICollection<CostingSubcontractorTransaction> CostingSubcontractorTransactions { get; set; }

        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }


        #endregion

    }
}
