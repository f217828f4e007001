/*
 * Maps rows of the "ntran" table to an Entity Framework Core entity, one property per column,
 * keyed by RecordId. Most members are plain column mappings. ForeignValue is a computed member: it
 * reads the stored nt_fvalue through ForeignValue_INNER and passes it to
 * OperaServiceHelper.PgfnFormatVal together with the row's ForeignCurrencyDecimals. The class
 * meets IUserNominalAccountMinimal by exposing NominalAccountCode as the conversion source and
 * forwarding the conversion target to the NominalAccountMinimal navigation. It also carries
 * navigations to the account, department and project entities.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// The key is declared twice, once by this class-level attribute and once by [Key] on RecordId;
    /// both name the same property, so the two agree.
    /// </summary>
    [Table("ntran")]
    [PrimaryKey(nameof(RecordId))]
    public class NominalTransaction : IUserNominalAccountMinimal {
        [Column("id")]
        [Key]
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

        [Column("nt_acnt")]
        [Display(Name = "NominalAccountCode")]
        public virtual string NominalAccountCode { get; set; }

        [Column("nt_cntr")]
        [Display(Name = "CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        [Column("nt_type")]
        [Display(Name = "TypeCode")]
        public virtual string TypeCode { get; set; }

        [Column("nt_subt")]
        [Display(Name = "SubtypeCode")]
        public virtual string SubtypeCode { get; set; }

        [Column("nt_jrnl")]
        [Display(Name = "JournalNumber")]
        public virtual decimal? JournalNumber { get; set; }

        [Column("nt_ref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        [Column("nt_inp")]
        [Display(Name = "InputBy")]
        public virtual string InputBy { get; set; }

        [Column("nt_trtype")]
        [Display(Name = "TransType")]
        public virtual string TransType { get; set; }

        /// <summary>
        /// This display-text column is mapped like any other column; nothing in this class fills it
        /// from TransType or keeps the two in step.
        /// </summary>
        [Column("_Calculation_enumdisplay_ntran_TransTypeDisplayText")]
        [Display(Name = "TransTypeDisplayText")]
        public virtual string TransTypeDisplayText { get; set; }

        [Column("nt_cmnt")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }

        [Column("nt_trnref")]
        [Display(Name = "TransReference")]
        public virtual string TransReference { get; set; }

        [Column("nt_entr")]
        [Display(Name = "EntryDate")]
        public virtual DateTime? EntryDate { get; set; }

        [Column("nt_value")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; }

        /// <summary>
        /// Year and Period are non-nullable, unlike most numeric columns here, so a NULL in either
        /// column makes EF fail when it materializes the row.
        /// </summary>
        [Column("nt_year")]
        [Display(Name = "Year")]
        public virtual decimal Year { get; set; }

        [Column("nt_period")]
        [Display(Name = "Period")]
        public virtual decimal Period { get; set; }

        [Column("nt_rvrse")]
        [Display(Name = "ReversingJournal")]
        public virtual bool? ReversingJournal { get; set; }

        [Column("nt_prevyr")]
        [Display(Name = "PrevYearTransaction")]
        public virtual bool? PrevYearTransaction { get; set; }

        [Column("nt_consol")]
        [Display(Name = "Consolidated")]
        public virtual bool? Consolidated { get; set; }

        [Column("nt_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// This holds the raw stored value, mapped with precision 12 and scale 0. Reads that want
        /// the computed figure go through ForeignValue.
        /// </summary>
        [Column("nt_fvalue")]
        [Display(Name = "ForeignValue")]
        [Precision(12, 0)]
        public virtual decimal ForeignValue_INNER { get; set; }
        /// <summary>
        /// Having no setter, this is not mapped to a column. The Projectable attribute lets the
        /// expression be inlined into LINQ queries that are translated to SQL. A null
        /// ForeignCurrencyDecimals is passed as 0.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, "y", ForeignCurrencyDecimals ?? 0, 2);

        [Column("nt_fcrate")]
        [Display(Name = "ExchangeRate")]
        public virtual decimal? ExchangeRate { get; set; }

        [Column("nt_fcmult")]
        [Display(Name = "ForeignCurrencyMultiply")]
        public virtual bool? ForeignCurrencyMultiply { get; set; }

        /// <summary>
        /// This supplies the decimals argument to the ForeignValue computation.
        /// </summary>
        [Column("nt_fcdec")]
        [Display(Name = "ForeignCurrencyDecimals")]
        public virtual decimal? ForeignCurrencyDecimals { get; set; }

        [Column("nt_srcco")]
        [Display(Name = "SourceCompany")]
        public virtual string SourceCompany { get; set; }

        [Column("nt_cdesc")]
        [Display(Name = "ItemDescription")]
        public virtual string ItemDescription { get; set; }

        [Column("nt_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }

        [Column("nt_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }

        [Column("nt_posttyp")]
        [Display(Name = "LedgerTransactionType")]
        public virtual string LedgerTransactionType { get; set; }

        [Column("nt_pstgrp")]
        [Display(Name = "PostingGroup")]
        public virtual decimal? PostingGroup { get; set; }

        [Column("nt_pstid")]
        [Display(Name = "PostingId")]
        public virtual string PostingId { get; set; }

        [Column("nt_srcnlid")]
        [Display(Name = "SourceJournalId")]
        public virtual decimal? SourceJournalId { get; set; }

        [Column("nt_recurr")]
        [Display(Name = "RecurringJournal")]
        public virtual bool? RecurringJournal { get; set; }

        [Column("nt_perpost")]
        [Display(Name = "PeriodPostedToIndicator")]
        public virtual decimal? PeriodPostedToIndicator { get; set; }

        [Column("_Calculation_enumdisplay_ntran_PeriodPostedToIndicatorDisplayText")]
        [Display(Name = "PeriodPostedToIndicatorDisplayText")]
        public virtual string PeriodPostedToIndicatorDisplayText { get; set; }

        [Column("nt_rectify")]
        [Display(Name = "Rectification")]
        public virtual decimal? Rectification { get; set; }

        [Column("_Calculation_enumdisplay_ntran_RectificationDisplayText")]
        [Display(Name = "RectificationDisplayText")]
        public virtual string RectificationDisplayText { get; set; }

        [Column("nt_recjrnl")]
        [Display(Name = "RectifiedJournalNumber")]
        public virtual decimal? RectifiedJournalNumber { get; set; }

        [Column("nt_vatanal")]
        [Display(Name = "VatAnalysis")]
        public virtual bool? VatAnalysis { get; set; }

        [Column("nt_distrib")]
        [Display(Name = "ByDistribution")]
        public virtual bool? ByDistribution { get; set; }

        /// <summary>
        /// These navigations carry no foreign-key attributes here, so how they link to this row's
        /// codes is set outside this class.
        /// </summary>
        public virtual NominalAccount Account { get; set; }
        public virtual NominalDepartment NominalDepartment { get; set; }
        public virtual NominalProject NominalProject { get; set; }

        // IUserNominalAccountMinimal functional definition
        [NotMapped]
        public string ConversionSource => NominalAccountCode;
        /// <summary>
        /// Both accessors forward to NominalAccountMinimal, so setting ConversionTarget sets that
        /// navigation. NotMapped keeps EF from mapping the same data a second time under this name.
        /// ConversionSource is NominalAccountCode.
        /// </summary>
        [NotMapped]
        public NominalAccountMinimal ConversionTarget {
            get { return NominalAccountMinimal; }
            set { NominalAccountMinimal = value; }
        }

        /// <summary>
        /// This navigation is the storage behind ConversionTarget.
        /// </summary>
        public virtual NominalAccountMinimal NominalAccountMinimal { get; set; }
    }
}
