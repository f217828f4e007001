/*
 * Maps rows of the aentry table to an EF Core entity for one cashbook entry. It holds
 * reconciliation, statement, batch and audit columns plus navigations to the bank, the cashbook
 * type and related line and allocation collections. Value and ReconciledBalance are stored as raw
 * whole numbers in _INNER properties and read through Projectable properties. These pass the raw
 * numbers to PgfnFormatVal with a currency code and decimal count taken from the linked
 * NominalBankMinimal. That same navigation is what the IUserNominalBankMinimal members expose.
 */
#region Resources

using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;

using EntityFrameworkCore.Projectables;

using Microsoft.EntityFrameworkCore;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace ZalreZa.OData.Company.Models
{
    [Table("aentry")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEntry : IUserNominalBankMinimal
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

        [Column("ae_acnt")]
        [Display(Name = "NominalAccountCode")]
        public virtual String NominalAccountCode { get; set; }

        [Column("ae_cntr")]
        [Display(Name = "CostCentreCode")]
        public virtual String CostCentreCode { get; set; }

        [Column("ae_cbtype")]
        [Display(Name = "CashbookTypeCode")]
        public virtual String CashbookTypeCode { get; set; }

        [Column("ae_entry")]
        [Display(Name = "EntryNumber")]
        public virtual String EntryNumber { get; set; }

        [Column("ae_reclnum")]
        [Display(Name = "ReconcileNumber")]
        public virtual Decimal? ReconcileNumber { get; set; }

        [Column("ae_recdate")]
        [Display(Name = "ReconcileDate")]
        public virtual DateTime? ReconcileDate { get; set; }

        [Column("ae_lstdate")]
        [Display(Name = "LastPostingDate")]
        public virtual DateTime? LastPostingDate { get; set; }

        [Column("ae_frstat")]
        [Display(Name = "FromStatement")]
        public virtual Decimal? FromStatement { get; set; }

        [Column("ae_tostat")]
        [Display(Name = "ToStatement")]
        public virtual Decimal? ToStatement { get; set; }

        [Column("ae_statln")]
        [Display(Name = "StatementLine")]
        public virtual Decimal? StatementLine { get; set; }

        [Column("ae_entref")]
        [Display(Name = "EntryReference")]
        public virtual String EntryReference { get; set; }

        /// <summary>
        /// Under Precision(12, 0) the scale is zero, so the stored number is whole. Value below is
        /// a read-only derived form with no setter, so writes go here.
        /// </summary>
        [Column("ae_value")]
        [Display(Name = "Value")]
        [Precision(12, 0)]
        public virtual Decimal Value_INNER { get; set; }

        /// <summary>
        /// When the row has no linked NominalBankMinimal, or in memory when it was not loaded, the
        /// null-conditional chain yields null and the fallbacks "" and 1 apply. For example, a row
        /// with ae_value 1250 and no linked bank becomes 1250.PgfnFormatVal("", 1, 2). The Rewrite
        /// option lets Projectable keep the ?. inside a SQL-translated expression by turning it
        /// into an explicit null check.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal Value => this.Value_INNER.PgfnFormatVal(this.NominalBankMinimal?.CurrencyCode ?? "",
                                                                        this.NominalBankMinimal?.ForeignCurrencyDecimalPlaces ?? 1, 2);

        [Column("ae_recbal")]
        [Display(Name = "ReconciledBalance")]
        [Precision(12, 0)]
        public virtual Decimal ReconciledBalance_INNER { get; set; }

        /// <summary>
        /// Uses the same lookup and fallbacks ("" and 1) as Value, so both amounts for a row are
        /// always passed the same currency arguments.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal ReconciledBalance => this.ReconciledBalance_INNER.PgfnFormatVal(this.NominalBankMinimal?.CurrencyCode ?? "",
                                                                                            this.NominalBankMinimal?.ForeignCurrencyDecimalPlaces ?? 1, 2);

        [Column("ae_remove")]
        [Display(Name = "RemoveFlag")]
        public virtual Boolean? RemoveFlag { get; set; }

        [Column("ae_tmpstat")]
        [Display(Name = "TempStatementLine")]
        public virtual Decimal? TempStatementLine { get; set; }

        [Column("ae_complet")]
        [Display(Name = "CompletedBatch")]
        public virtual Boolean? CompletedBatch { get; set; }

        [Column("ae_postgrp")]
        [Display(Name = "GroupPosting")]
        public virtual Decimal? GroupPosting { get; set; }

        /// <summary>
        /// The audit columns keep date and time apart: the date is a nullable DateTime and the time
        /// is text in its own column. A full creation or amendment moment therefore needs both.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual String TimeCreated { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual String UserCreated { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual String TimeLastAmendment { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "UserLastAmended")]
        public virtual String UserLastAmended { get; set; }

        [Column("ae_comment")]
        [Display(Name = "Comment")]
        public virtual String Comment { get; set; }

        [Column("ae_payid")]
        [Display(Name = "PaymentIdElectronicCashbook")]
        public virtual Decimal? PaymentIdElectronicCashbook { get; set; }

        [Column("ae_batchid")]
        [Display(Name = "BatchIdElectronicCashbook")]
        public virtual Decimal? BatchIdElectronicCashbook { get; set; }

        [Column("ae_brwptr")]
        [Display(Name = "ReconcilePointer")]
        public virtual String ReconcilePointer { get; set; }

        [Column("ae_nlpdate")]
        [Display(Name = "NlpDateImporterUseOnly")]
        public virtual DateTime? NlpDateImporterUseOnly { get; set; }

        /// <summary>
        /// The navigations are virtual, which lets EF Core lazy-loading proxies override them when
        /// proxies are enabled.
        /// </summary>
        public virtual NominalBank NominalBank { get; set; }

        public virtual CashbookType CashbookType { get; set; }
        public virtual ICollection<CashbookTransactionsLine> CashbookTransactionsLines { get; set; }
        public virtual ICollection<SalesRectfdAllocTran> SalesRectfdAllocTrans { get; set; }
        public virtual ICollection<PurchaseRectfdAllocTran> PurchaseRectfdAllocTrans { get; set; }
        /// <summary>
        /// NotMapped keeps this and ConversionTarget out of the table mapping. ConversionSource
        /// re-reads NominalAccountCode on each access, so it follows any change to that property.
        /// </summary>
        [NotMapped]
        public string ConversionSource => NominalAccountCode;
        /// <summary>
        /// Both accessors pass straight through to NominalBankMinimal. Assigning ConversionTarget
        /// therefore sets the navigation from which Value and ReconciledBalance read their currency
        /// arguments.
        /// </summary>
        [NotMapped]
        public NominalBankMinimal ConversionTarget
        {
            get
            {
                return NominalBankMinimal;
            }
            set
            {
                NominalBankMinimal = value;
            }
        }

        /// <summary>
        /// Read by the Value and ReconciledBalance projections. When it is null they use the
        /// fallbacks "" and 1 instead of its currency code and decimal count.
        /// </summary>
        public virtual NominalBankMinimal NominalBankMinimal { get; set; }
    }
}
