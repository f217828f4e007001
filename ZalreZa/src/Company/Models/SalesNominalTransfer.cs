/*
 * Maps each row of the snoml table to an Entity Framework Core entity, with one property per
 * column. Nearly every member is a plain column mapping. ForeignValue is the exception: it has no
 * column of its own and is computed from the stored ForeignValue_INNER and
 * ForeignCurrencyDecimalPlaces through a helper. It is marked projectable, so queries that use it
 * can be translated rather than needing the raw columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Table and PrimaryKey bind the class to snoml keyed on RecordId, which [Key] on the property
    /// also marks, so renaming the key means changing both places.
    /// </summary>
    [Table("snoml")]
    [PrimaryKey("RecordId")]
    public class SalesNominalTransfer
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }
        [Column("sx_nacnt")]
        [Display(Name = "NominalAccountCode")]
        public virtual string NominalAccountCode { get; set; }
        [Column("sx_ncntr")]
        [Display(Name = "CostCentreCode")]
        public virtual string CostCentreCode { get; set; }
        [Column("sx_type")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }
        /// <summary>
        /// Display text for Type, read from its own column; nothing here derives it from Type, so
        /// the two agree only as far as the stored data does.
        /// </summary>
        [Column("_Calculation_enumdisplay_snoml_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }
        [Column("sx_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        [Column("sx_value")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; }
        [Column("sx_tref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [Column("sx_comment")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }
        [Column("sx_done")]
        [Display(Name = "Transferred")]
        public virtual string Transferred { get; set; }
        /// <summary>
        /// Like TypeDisplayText, this is read from a column and is not computed from Transferred.
        /// </summary>
        [Column("_Calculation_enumdisplay_snoml_TransferredDisplayText")]
        [Display(Name = "TransferredDisplayText")]
        public virtual string TransferredDisplayText { get; set; }
        [Column("sx_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// Raw stored amount; Precision(12, 0) maps it with scale zero. Callers wanting the
        /// formatted amount should read ForeignValue instead.
        /// </summary>
        [Column("sx_fvalue")]
        [Display(Name = "ForeignValue")]
        [Precision(12, 0)]
        public virtual decimal ForeignValue_INNER { get; set; }
        
        /// <summary>
        /// Projectable lets EntityFrameworkCore.Projectables inline this expression into LINQ
        /// queries. A null ForeignCurrencyDecimalPlaces becomes 0m, so a raw value of 1500 with
        /// null places calls the helper as (1500, "y", 0, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(
            ForeignValue_INNER,
            "y",
            ForeignCurrencyDecimalPlaces ?? 0m,
            2m);
        [Column("sx_fcrate")]
        [Display(Name = "ExchangeRate")]
        public virtual decimal? ExchangeRate { get; set; }
        [Column("sx_fcmult")]
        [Display(Name = "ForeignCurrencyMultiply")]
        public virtual bool? ForeignCurrencyMultiply { get; set; }
        /// <summary>
        /// Nullable; ForeignValue passes 0 in its place when it is null.
        /// </summary>
        [Column("sx_fcdec")]
        [Display(Name = "ForeignCurrencyDecimalPlaces")]
        public virtual decimal? ForeignCurrencyDecimalPlaces { get; set; }
        [Column("sx_srcco")]
        [Display(Name = "SourceCompany")]
        public virtual string SourceCompany { get; set; }
        [Column("sx_cdesc")]
        [Display(Name = "ItemDescription")]
        public virtual string ItemDescription { get; set; }
        [Column("sx_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }
        [Column("sx_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }
        [Column("sx_unique")]
        [Display(Name = "UniqueId")]
        public virtual string UniqueId { get; set; }
        [Column("sx_jrnl")]
        [Display(Name = "JournalNumber")]
        public virtual decimal? JournalNumber { get; set; }
        [Column("sx_nlpdate")]
        [Display(Name = "NominalLedgerPostingDate")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }
    }
}
