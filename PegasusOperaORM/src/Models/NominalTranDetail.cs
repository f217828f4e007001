using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Entity class: NominalTranDetail, table name: ndetail
    /// </summary>
    [Table("ndetail")]
    [DebuggerDisplay("NominalTranDetail [AccountCode={AccountCode}, CostCentreCode={CostCentreCode}, Year={Year}, Period={Period}]")]
    public class NominalTranDetail : CoreModelClass
    {
        /// <inheritdoc />
        public override string GetTableName()
        {
            // This must return the same name as GetDatabaseTableName and the Table attribute, so
            // instance and static lookups agree on "ndetail".
            return "ndetail";
        }

        /// <summary>
        /// Returns the table name for the model.
        /// </summary>
        /// <returns>The table name for the model.</returns>
        public static string GetDatabaseTableName()
        {
            // This is a static copy of the table name, for callers that have no instance. Keep it
            // in step with GetTableName and the Table attribute.
            return "ndetail";
        }

        /// <summary>
        /// Default parameterless constructor for the model class.
        /// </summary>
        public NominalTranDetail()
        {
        }

        /// <summary>
        /// Default constructor for the model class.
        /// </summary>
        public NominalTranDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either setup step runs. AsNominalTranDetail reads it
            // later to decide where a copied record is created.
            ParentContext = parentContext;
            // SetDefaultValues never touches RecordId, and SetNewRecordId touches nothing else, so
            // these two steps can run in either order. With both flags false, every string is
            // null, every number is 0, and the dates hold DateTime.MinValue.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        ///  Sets the default value for each field in the model.
        /// </summary>
        public void SetDefaultValues()
        {
            // Every mapped string column is set to an empty string rather than left null. Numeric
            // and boolean columns keep their type defaults, so Period stays 0 here, below the 1 to
            // 24 range set on that property, until a caller assigns it. EntryDate stays null.
            this.AccountCode = "";
            this.CostCentreCode = "";
            this.TypeCode = "";
            this.SubtypeCode = "";
            this.Reference = "";
            this.InputBy = "";
            this.TransType = "";
            this.Comment = "";
            this.TransReference = "";
            this.CurrencyCode = "";
            this.SourceCompany = "";
            this.ItemDescription = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            this.LedgerTransactionType = "";
            this.PostingId = "";
            // Now() is called twice, so the creation and modification stamps can differ by a few
            // ticks. Code should not rely on the two being equal on a new record.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // The value 1 is what RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets the Id of the model record with a new random key string.
        /// </summary>
        public void SetNewRecordId()
        {
            // Each call replaces RecordId with a fresh key. Calling it on a record that is already
            // saved gives it a new identity.
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a NominalTranDetailCopyRecordRequest object that can be used to make a partial or full copy of the NominalTranDetail entity record.
        /// </summary>
        /// <returns>NominalTranDetailCopyRecordRequest - copy record request object.</returns>
        public NominalTranDetailCopyRecordRequest CopyRecord()
        {
            // Each call returns a new request with empty include and exclude lists, so field
            // choices from an earlier request never carry over.
            return new NominalTranDetailCopyRecordRequest(this);
        }

        /// <summary>
        /// Gets or sets the AccountCode column name: nt_acnt
        /// </summary>
        [Column("nt_acnt")]
        [Display(Name = "Account")]
        public virtual string AccountCode { get; set; }

        /// <summary>
        /// Gets or sets the Nt_acnt column name: nt_acnt
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AccountCode' instead.", true)]
        public virtual string _nt_acnt { get; set; }

        /// <summary>
        /// Gets or sets the CostCentreCode column name: nt_cntr
        /// </summary>
        [Column("nt_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }

        /// <summary>
        /// Gets or sets the Nt_cntr column name: nt_cntr
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _nt_cntr { get; set; }

        /// <summary>
        /// Gets or sets the TypeCode column name: nt_type
        /// </summary>
        [Column("nt_type")]
        [Display(Name = "Type")]
        public virtual string TypeCode { get; set; }

        /// <summary>
        /// Gets or sets the Nt_type column name: nt_type
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TypeCode' instead.", true)]
        public virtual string _nt_type { get; set; }

        /// <summary>
        /// Gets or sets the SubtypeCode column name: nt_subt
        /// </summary>
        [Column("nt_subt")]
        [Display(Name = "SubType")]
        public virtual string SubtypeCode { get; set; }

        /// <summary>
        /// Gets or sets the Nt_subt column name: nt_subt
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SubtypeCode' instead.", true)]
        public virtual string _nt_subt { get; set; }

        /// <summary>
        /// Gets or sets the JournalNumber column name: nt_jrnl
        /// </summary>
        [Column("nt_jrnl")]
        [Display(Name = "Journal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalNumber { get; set; }

        /// <summary>
        /// Gets or sets the Nt_jrnl column name: nt_jrnl
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JournalNumber' instead.", true)]
        public virtual decimal _nt_jrnl { get; set; }

        /// <summary>
        /// Gets or sets the Reference column name: nt_ref
        /// </summary>
        [Column("nt_ref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        /// <summary>
        /// Gets or sets the Nt_ref column name: nt_ref
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _nt_ref { get; set; }

        /// <summary>
        /// Gets or sets the InputBy column name: nt_inp
        /// </summary>
        [Column("nt_inp")]
        [Display(Name = "Input By")]
        public virtual string InputBy { get; set; }

        /// <summary>
        /// Gets or sets the Nt_inp column name: nt_inp
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'InputBy' instead.", true)]
        public virtual string _nt_inp { get; set; }

        /// <summary>
        /// Gets or sets the TransType column name: nt_trtype
        /// </summary>
        [Column("nt_trtype")]
        [Display(Name = "Trans Type")]
        public virtual string TransType { get; set; }

        /// <summary>
        /// Gets or sets the Nt_trtype column name: nt_trtype
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TransType' instead.", true)]
        public virtual string _nt_trtype { get; set; }

        /// <summary>
        /// Gets or sets the Comment column name: nt_cmnt
        /// </summary>
        [Column("nt_cmnt")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }

        /// <summary>
        /// Gets or sets the Nt_cmnt column name: nt_cmnt
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Comment' instead.", true)]
        public virtual string _nt_cmnt { get; set; }

        /// <summary>
        /// Gets or sets the TransReference column name: nt_trnref
        /// </summary>
        [Column("nt_trnref")]
        [Display(Name = "Trans. Reference")]
        public virtual string TransReference { get; set; }

        /// <summary>
        /// Gets or sets the Nt_trnref column name: nt_trnref
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TransReference' instead.", true)]
        public virtual string _nt_trnref { get; set; }

        /// <summary>
        /// Gets or sets the EntryDate column name: nt_entr
        /// </summary>
        [Column("nt_entr")]
        [Display(Name = "Entry Date")]
        public virtual DateTime? EntryDate { get; set; }

        /// <summary>
        /// Gets or sets the Nt_entr column name: nt_entr
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EntryDate' instead.", true)]
        public virtual DateTime? _nt_entr { get; set; }

        /// <summary>
        /// Gets or sets the Value column name: nt_value
        /// </summary>
        [Column("nt_value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        /// <summary>
        /// Gets or sets the Nt_value column name: nt_value
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _nt_value { get; set; }

        /// <summary>
        /// Gets or sets the Year column name: nt_year
        /// </summary>
        [Column("nt_year")]
        [Display(Name = "Year")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Year { get; set; }

        /// <summary>
        /// Gets or sets the Nt_year column name: nt_year
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Year' instead.", true)]
        public virtual decimal _nt_year { get; set; }

        /// <summary>
        /// Gets or sets the Period column name: nt_period
        /// </summary>
        [Column("nt_period")]
        [Display(Name = "Period")]
        [OperaRequired(ErrorMessage = "Period must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType)]
        [Range(typeof(decimal), "1", "24", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period { get; set; }

        /// <summary>
        /// Gets or sets the Nt_period column name: nt_period
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Period' instead.", true)]
        public virtual decimal _nt_period { get; set; }

        /// <summary>
        /// Gets or sets the ReversingJournal column name: nt_rvrse
        /// </summary>
        [Column("nt_rvrse")]
        [Display(Name = "Reversing Jrnl")]
        public virtual bool ReversingJournal { get; set; }

        /// <summary>
        /// Gets or sets the Nt_rvrse column name: nt_rvrse
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReversingJournal' instead.", true)]
        public virtual bool _nt_rvrse { get; set; }

        /// <summary>
        /// Gets or sets the PrevYearTransaction column name: nt_prevyr
        /// </summary>
        [Column("nt_prevyr")]
        [Display(Name = "Prev Year Transact")]
        public virtual bool PrevYearTransaction { get; set; }

        /// <summary>
        /// Gets or sets the Nt_prevyr column name: nt_prevyr
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PrevYearTransaction' instead.", true)]
        public virtual bool _nt_prevyr { get; set; }

        /// <summary>
        /// Gets or sets the Consolidated column name: nt_consol
        /// </summary>
        [Column("nt_consol")]
        [Display(Name = "Consolidated")]
        public virtual bool Consolidated { get; set; }

        /// <summary>
        /// Gets or sets the Nt_consol column name: nt_consol
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Consolidated' instead.", true)]
        public virtual bool _nt_consol { get; set; }

        /// <summary>
        /// Gets or sets the CurrencyCode column name: nt_fcurr
        /// </summary>
        [Column("nt_fcurr")]
        [Display(Name = "Currency")]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the Nt_fcurr column name: nt_fcurr
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _nt_fcurr { get; set; }

        /// <summary>
        /// Gets or sets the ForeignValue column name: nt_fvalue
        /// </summary>
        [Column("nt_fvalue")]
        [Display(Name = "Foreign Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; }

        /// <summary>
        /// Gets or sets the Nt_fvalue column name: nt_fvalue
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _nt_fvalue { get; set; }

        /// <summary>
        /// Gets or sets the ExchangeRate column name: nt_fcrate
        /// </summary>
        [Column("nt_fcrate")]
        [Display(Name = "Exchange Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExchangeRate { get; set; }

        /// <summary>
        /// Gets or sets the Nt_fcrate column name: nt_fcrate
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _nt_fcrate { get; set; }

        /// <summary>
        /// Gets or sets the ForeignCurrencyMultiply column name: nt_fcmult
        /// </summary>
        [Column("nt_fcmult")]
        [Display(Name = "FC.Multiply")]
        public virtual bool ForeignCurrencyMultiply { get; set; }

        /// <summary>
        /// Gets or sets the Nt_fcmult column name: nt_fcmult
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
        public virtual bool _nt_fcmult { get; set; }

        /// <summary>
        /// Gets or sets the ForeignCurrencyDecimals column name: nt_fcdec
        /// </summary>
        [Column("nt_fcdec")]
        [Display(Name = "FC.Decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyDecimals { get; set; }

        /// <summary>
        /// Gets or sets the Nt_fcdec column name: nt_fcdec
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyDecimals' instead.", true)]
        public virtual decimal _nt_fcdec { get; set; }

        /// <summary>
        /// Gets or sets the SourceCompany column name: nt_srcco
        /// </summary>
        [Column("nt_srcco")]
        [Display(Name = "Source Company")]
        public virtual string SourceCompany { get; set; }

        /// <summary>
        /// Gets or sets the Nt_srcco column name: nt_srcco
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SourceCompany' instead.", true)]
        public virtual string _nt_srcco { get; set; }

        /// <summary>
        /// Gets or sets the ItemDescription column name: nt_cdesc
        /// </summary>
        [Column("nt_cdesc")]
        [Display(Name = "Item description")]
        public virtual string ItemDescription { get; set; }

        /// <summary>
        /// Gets or sets the Nt_cdesc column name: nt_cdesc
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ItemDescription' instead.", true)]
        public virtual string _nt_cdesc { get; set; }

        /// <summary>
        /// Gets or sets the NominalProjectCode column name: nt_project
        /// </summary>
        [Column("nt_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; }

        /// <summary>
        /// Gets or sets the Nt_project column name: nt_project
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _nt_project { get; set; }

        /// <summary>
        /// Gets or sets the NominalDepartmentCode column name: nt_job
        /// </summary>
        [Column("nt_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; }

        /// <summary>
        /// Gets or sets the Nt_job column name: nt_job
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _nt_job { get; set; }

        /// <summary>
        /// Gets or sets the LedgerTransactionType column name: nt_posttyp
        /// </summary>
        [Column("nt_posttyp")]
        [Display(Name = "Ledger Transaction Type")]
        public virtual string LedgerTransactionType { get; set; }

        /// <summary>
        /// Gets or sets the Nt_posttyp column name: nt_posttyp
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LedgerTransactionType' instead.", true)]
        public virtual string _nt_posttyp { get; set; }

        /// <summary>
        /// Gets or sets the PostingGroup column name: nt_pstgrp
        /// </summary>
        [Column("nt_pstgrp")]
        [Display(Name = "Posting Group")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PostingGroup { get; set; }

        /// <summary>
        /// Gets or sets the Nt_pstgrp column name: nt_pstgrp
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PostingGroup' instead.", true)]
        public virtual decimal _nt_pstgrp { get; set; }

        /// <summary>
        /// Gets or sets the PostingId column name: nt_pstid
        /// </summary>
        [Column("nt_pstid")]
        [Display(Name = "Posting ID")]
        public virtual string PostingId { get; set; }

        /// <summary>
        /// Gets or sets the Nt_pstid column name: nt_pstid
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PostingId' instead.", true)]
        public virtual string _nt_pstid { get; set; }

        /// <summary>
        /// Gets or sets the RecurringJournal column name: nt_recurr
        /// </summary>
        [Column("nt_recurr")]
        [Display(Name = "Recurring Jrnl")]
        public virtual bool RecurringJournal { get; set; }

        /// <summary>
        /// Gets or sets the Nt_recurr column name: nt_recurr
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecurringJournal' instead.", true)]
        public virtual bool _nt_recurr { get; set; }

        /// <summary>
        /// Gets or sets the PeriodPostedToIndicator column name: nt_perpost
        /// </summary>
        [Column("nt_perpost")]
        [Display(Name = "Period Posted To Ind.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodPostedToIndicator { get; set; }

        /// <summary>
        /// Gets or sets the Nt_perpost column name: nt_perpost
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PeriodPostedToIndicator' instead.", true)]
        public virtual decimal _nt_perpost { get; set; }

        /// <summary>
        /// Gets or sets the Rectification column name: nt_rectify
        /// </summary>
        [Column("nt_rectify")]
        [Display(Name = "Rectification")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Rectification { get; set; }

        /// <summary>
        /// Gets or sets the Nt_rectify column name: nt_rectify
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Rectification' instead.", true)]
        public virtual decimal _nt_rectify { get; set; }

        /// <summary>
        /// Gets or sets the RectifiedJournalNumber column name: nt_recjrnl
        /// </summary>
        [Column("nt_recjrnl")]
        [Display(Name = "Rectified Journal Number")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RectifiedJournalNumber { get; set; }

        /// <summary>
        /// Gets or sets the Nt_recjrnl column name: nt_recjrnl
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RectifiedJournalNumber' instead.", true)]
        public virtual decimal _nt_recjrnl { get; set; }

        /// <summary>
        /// Gets or sets the VatAnalysis column name: nt_vatanal
        /// </summary>
        [Column("nt_vatanal")]
        [Display(Name = "VAT Analysis")]
        public virtual bool VatAnalysis { get; set; }

        /// <summary>
        /// Gets or sets the Nt_vatanal column name: nt_vatanal
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatAnalysis' instead.", true)]
        public virtual bool _nt_vatanal { get; set; }

        /// <summary>
        /// Gets or sets the ByDistribution column name: nt_distrib
        /// </summary>
        [Column("nt_distrib")]
        [Display(Name = "By distribution")]
        public virtual bool ByDistribution { get; set; }

        /// <summary>
        /// Gets or sets the Nt_distrib column name: nt_distrib
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ByDistribution' instead.", true)]
        public virtual bool _nt_distrib { get; set; }

        /// <summary>
        /// Gets or sets the RecordCreationDate column name: datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Gets or sets the _datecreated column name: datecreated
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Gets or sets the RecordLastModifiedDate column name: datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the _datemodified column name: datemodified
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Gets or sets the RecordStatus column name: state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// Gets or sets the _state column name: state
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// Gets or sets the RecordStatus column name: state - computed via mapping
        /// </summary>
        [NotMapped]
        [Computed]
        public Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // The codes are 1 for Active, 2 for Deleted and 3 for Transaction. Any other stored
            // value, including 0 on a record built without defaults, reads as UnknownType.
            get
            {
                short recordStatusValueForActive = 1;
                short recordStatusValueForDeleted = 2;
                short recordStatusValueForTransaction = 3;

                // This is an exact Int16 comparison, so only the three listed codes map to a named
                // status.
                if (this.RecordStatus == recordStatusValueForActive)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (this.RecordStatus == recordStatusValueForDeleted)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (this.RecordStatus == recordStatusValueForTransaction)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code. Setting Transaction or UnknownType leaves
            // RecordStatus as it was, so reading the property back can give a different status
            // from the one just set.
            set
            {
                // Setting Active writes 1 and setting Deleted writes 2, the same codes the getter
                // reads.
                switch (value)
                {
                    case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    default:
                        break;
                }
            }
        }

        // Enumeration mapping methods
        #region EnumMappingMethods

        /// <summary>
        /// Gets or sets the NominalTransactionlTransTypeEnums based on nt_trtype. DisplayText attributes define how enumeration is displayed in drop-down lists.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Trans Type")]
        public NominalTransactionlTransTypeEnums TransTypeEnum
        {
            // Each letter code maps to one enum member. The match is ordinal and case sensitive,
            // so "a", " A", null and "" all read as Unknown.
            get
            {
                // If a code is added here, add it to the setter and to TransTypeDisplayText as
                // well, or the three will stop agreeing.
                if (this.TransType == "A")
                    return NominalTransactionlTransTypeEnums.CashBook;
                else if (this.TransType == "B")
                    return NominalTransactionlTransTypeEnums.BroughtForward;
                else if (this.TransType == "C")
                    return NominalTransactionlTransTypeEnums.Stock;
                else if (this.TransType == "F")
                    return NominalTransactionlTransTypeEnums.Asset;
                else if (this.TransType == "J")
                    return NominalTransactionlTransTypeEnums.Journal;
                else if (this.TransType == "P")
                    return NominalTransactionlTransTypeEnums.Purchase;
                else if (this.TransType == "S")
                    return NominalTransactionlTransTypeEnums.Sales;
                else if (this.TransType == "W")
                    return NominalTransactionlTransTypeEnums.Payroll;
                // Unknown is returned for any code outside the eight letters above. The stored
                // TransType is left unchanged.
                return NominalTransactionlTransTypeEnums.Unknown;
            }
            // Setting Unknown, or any value not listed, leaves TransType unchanged. Assigning
            // Unknown therefore cannot clear the column.
            set
            {
                // These letters must mirror the getter, so that setting a member and reading it
                // back returns the same member.
                switch (value)
                {
                    case NominalTransactionlTransTypeEnums.CashBook:
                        this.TransType = "A";
                        break;
                    case NominalTransactionlTransTypeEnums.BroughtForward:
                        this.TransType = "B";
                        break;
                    case NominalTransactionlTransTypeEnums.Stock:
                        this.TransType = "C";
                        break;
                    case NominalTransactionlTransTypeEnums.Asset:
                        this.TransType = "F";
                        break;
                    case NominalTransactionlTransTypeEnums.Journal:
                        this.TransType = "J";
                        break;
                    case NominalTransactionlTransTypeEnums.Purchase:
                        this.TransType = "P";
                        break;
                    case NominalTransactionlTransTypeEnums.Sales:
                        this.TransType = "S";
                        break;
                    case NominalTransactionlTransTypeEnums.Payroll:
                        this.TransType = "W";
                        break;
                }
                // The property setter has no result. This return only ends it early.
                return;
            }
        }

        /// <summary>
        /// Gets the mapped text for the nt_trtype associated with NominalTransactionlTransTypeEnums. Can be used when displaying list data.
        /// </summary>        
        [Computed]
        [Display(Name = "Trans Type")]
        public virtual string TransTypeDisplayText
        {
            // Unmatched codes, including null, show as an empty string rather than "Unknown", so
            // list displays show a blank cell.
            get
            {
                // The text for "A" is written "CashBook" with no space, while the other texts use
                // spaced words such as "Brought Forward".
                if (this.TransType == "A")
                    return "CashBook";
                else if (this.TransType == "B")
                    return "Brought Forward";
                else if (this.TransType == "C")
                    return "Stock";
                else if (this.TransType == "F")
                    return "Asset";
                else if (this.TransType == "J")
                    return "Journal";
                else if (this.TransType == "P")
                    return "Purchase";
                else if (this.TransType == "S")
                    return "Sales";
                else if (this.TransType == "W")
                    return "Payroll";
                else
                    return "";
            }
        }

        /// <summary>
        /// Gets or sets the NominalTransactionlPeriodPostedToIndicatorEnums based on nt_perpost. DisplayText attributes define how enumeration is displayed in drop-down lists.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Period Posted To Ind.")]
        public NominalTransactionlPeriodPostedToIndicatorEnums PeriodPostedToIndicatorEnum
        {
            // Decimal equality is by numeric value, so 1.0 and 1.00 both read as PriorPeriod. A
            // value such as 1.5, or anything from 4 to 9 (the range allows up to 9), reads as
            // Unknown.
            get
            {
                // The codes are 0 for current, 1 for prior, 2 for next, and 3 for more than one
                // period ahead. Keep these in step with the setter and
                // PeriodPostedToIndicatorDisplayText.
                if (this.PeriodPostedToIndicator == 0)
                    return NominalTransactionlPeriodPostedToIndicatorEnums.CurrentPeriod;
                else if (this.PeriodPostedToIndicator == 1)
                    return NominalTransactionlPeriodPostedToIndicatorEnums.PriorPeriod;
                else if (this.PeriodPostedToIndicator == 2)
                    return NominalTransactionlPeriodPostedToIndicatorEnums.NextPeriod;
                else if (this.PeriodPostedToIndicator == 3)
                    return NominalTransactionlPeriodPostedToIndicatorEnums.MoreThanOnePeriodAdvance;
                // Unknown covers every code not listed above. The stored value is not altered.
                return NominalTransactionlPeriodPostedToIndicatorEnums.Unknown;
            }
            // Setting Unknown leaves PeriodPostedToIndicator unchanged, so it cannot be used to
            // reset the field.
            set
            {
                // These values are written as whole decimals and must match the getter's codes.
                switch (value)
                {
                    case NominalTransactionlPeriodPostedToIndicatorEnums.CurrentPeriod:
                        this.PeriodPostedToIndicator = 0;
                        break;
                    case NominalTransactionlPeriodPostedToIndicatorEnums.PriorPeriod:
                        this.PeriodPostedToIndicator = 1;
                        break;
                    case NominalTransactionlPeriodPostedToIndicatorEnums.NextPeriod:
                        this.PeriodPostedToIndicator = 2;
                        break;
                    case NominalTransactionlPeriodPostedToIndicatorEnums.MoreThanOnePeriodAdvance:
                        this.PeriodPostedToIndicator = 3;
                        break;
                }
                // This return only ends the setter.
                return;
            }
        }

        /// <summary>
        /// Gets the mapped text for the nt_perpost associated with NominalTransactionlPeriodPostedToIndicatorEnums. Can be used when displaying list data.
        /// </summary>        
        [Computed]
        [Display(Name = "Period Posted To Ind.")]
        public virtual string PeriodPostedToIndicatorDisplayText
        {
            // Because the comparison is numeric, a stored 2.0 shows as "Next period", and codes 4
            // to 9 show as an empty string.
            get
            {
                // These texts must stay in the same order and use the same codes as
                // PeriodPostedToIndicatorEnum.
                if (this.PeriodPostedToIndicator == 0)
                    return "Current period";
                else if (this.PeriodPostedToIndicator == 1)
                    return "Prior period";
                else if (this.PeriodPostedToIndicator == 2)
                    return "Next period";
                else if (this.PeriodPostedToIndicator == 3)
                    return "More than one period advance";
                else
                    return "";
            }
        }

        /// <summary>
        /// Gets or sets the NominalTransactionlRectificationEnums based on nt_rectify. DisplayText attributes define how enumeration is displayed in drop-down lists.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Rectification")]
        public NominalTransactionlRectificationEnums RectificationEnum
        {
            // The codes are 0 for Standard through 4 for Reanalysed. The range allows up to 9, so
            // codes 5 to 9 are valid to store but read as Unknown.
            get
            {
                // Comparison is by numeric value, so 0.0 is Standard. A record built without
                // defaults also has 0, so it reads as Standard rather than Unknown.
                if (this.Rectification == 0)
                    return NominalTransactionlRectificationEnums.Standard;
                else if (this.Rectification == 1)
                    return NominalTransactionlRectificationEnums.Rectified;
                else if (this.Rectification == 2)
                    return NominalTransactionlRectificationEnums.Reversal;
                else if (this.Rectification == 3)
                    return NominalTransactionlRectificationEnums.Reposting;
                else if (this.Rectification == 4)
                    return NominalTransactionlRectificationEnums.Reanalysed;
                // Unknown is returned for any code outside 0 to 4. Nothing is written back.
                return NominalTransactionlRectificationEnums.Unknown;
            }
            // Setting Unknown, or any member not listed, leaves Rectification unchanged.
            set
            {
                // The codes written here must match the getter and RectificationDisplayText one
                // for one.
                switch (value)
                {
                    case NominalTransactionlRectificationEnums.Standard:
                        this.Rectification = 0;
                        break;
                    case NominalTransactionlRectificationEnums.Rectified:
                        this.Rectification = 1;
                        break;
                    case NominalTransactionlRectificationEnums.Reversal:
                        this.Rectification = 2;
                        break;
                    case NominalTransactionlRectificationEnums.Reposting:
                        this.Rectification = 3;
                        break;
                    case NominalTransactionlRectificationEnums.Reanalysed:
                        this.Rectification = 4;
                        break;
                }
                // This return only ends the setter.
                return;
            }
        }

        /// <summary>
        /// Gets the mapped text for the nt_rectify associated with NominalTransactionlRectificationEnums. Can be used when displaying list data.
        /// </summary>        
        [Computed]
        [Display(Name = "Rectification")]
        public virtual string RectificationDisplayText
        {
            // Codes outside 0 to 4 show as an empty string.
            get
            {
                // These texts mirror RectificationEnum, so keep both in step when adding a code.
                if (this.Rectification == 0)
                    return "Standard";
                else if (this.Rectification == 1)
                    return "Rectified";
                else if (this.Rectification == 2)
                    return "Reversal";
                else if (this.Rectification == 3)
                    return "Reposting";
                else if (this.Rectification == 4)
                    return "Reanalysed";
                else
                    return "";
            }
        }

        #endregion //EnumMappingMethods (Methods)       

        #region Copy Record (Methods)

        /// <summary>
        /// Used to enable a partial or full copy of a NominalTranDetail entity record. To get an instance of this class call '.CopyRecord()' on a 'NominalTranDetail' object instance.
        /// </summary>
        public class NominalTranDetailCopyRecordRequest
        {
            /* usage:
                var copysettings = [NominalTranDetail instance].CopyRecord()
                   .ExceptFields(Fields.[First Field]
                               [, Fields.[nth Field]])
                   .WithFields(Fields.[First Field]
                              [, Fields.[nth Field]])
                   .Into([NominalTranDetail object]);

                OR

                var newRecord = [NominalTranDetail instance].CopyRecord()
                    .AsNominalTranDetail();
            */

            /// <summary>
            /// Store the original object on which .CopyRecord() was called to give access to non-primitive type properties like child objects etc.
            /// </summary>
            private NominalTranDetail ParentEntity { get; set; }

            /// <summary>
            /// Store the current object on which .ExceptFields() was called to give access to non-primitive type properties like child objects etc.
            /// </summary>
            private NominalTranDetail TemplateSalesAccount { get; set; }

            /// <summary>
            /// Store the enums representing the fields to include in the copy
            /// </summary>
            private List<NominalTranDetail.Fields> IncludedFields { get; set; } = new List<NominalTranDetail.Fields>();

            /// <summary>
            /// Store the enums representing the fields to exclude in the copy
            /// </summary>
            private List<NominalTranDetail.Fields> ExcludedFields { get; set; } = new List<NominalTranDetail.Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entity"></param>
            public NominalTranDetailCopyRecordRequest(NominalTranDetail entity)
            {
                // Only a reference is kept. Into reads the source's fields when it runs, not when
                // the request was built, so changes made to the source in between are copied.
                ParentEntity = entity;
            }

            /// <summary>
            /// Add fields to the copy
            /// </summary>
            /// <param name="fields">1 or more enums representing the fields</param> 
            /// <returns>NominalTranDetailCopyRecordRequest object</returns>
            public NominalTranDetailCopyRecordRequest WithFields(NominalTranDetail.Fields field, params NominalTranDetail.Fields[] fields)
            {
                // This replaces any list set by an earlier WithFields call rather than adding to
                // it. Chaining WithFields twice keeps only the second set. The required first
                // argument means the list is never empty after this call, which switches Into to
                // include-only mode.
                IncludedFields = fields.ToList();
                // The single required field is added after the params array, so calling with one
                // argument still gives a one-item list. A repeated field does no harm, because
                // Into only checks Contains.
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Exclude fields from the copy
            /// </summary>
            /// <param name="fields">1 or more enums representing the fields</param> 
            /// <returns>NominalTranDetailCopyRecordRequest object</returns>
            public NominalTranDetailCopyRecordRequest ExceptFields(NominalTranDetail.Fields field, params NominalTranDetail.Fields[] fields)
            {
                // As with WithFields, this replaces any earlier exclusion list. Exclusion always
                // wins: a field named both here and in WithFields is not copied.
                ExcludedFields = fields.ToList();
                // This appends the required field to the list, so the list is never empty after
                // the call.
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy record into a new NominalTranDetail entity object
            /// </summary>
            /// <returns>NominalTranDetail object</returns>
            public NominalTranDetail AsNominalTranDetail()
            {
                // A source with a context gets its copy from that context's factory, so the new
                // record belongs to the same database context. Without a context, a bare object is
                // created, with null strings and no RecordId.
                NominalTranDetail template;
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalTranDetail(false, true);
                else
                    template = new NominalTranDetail();

                // Only the fields chosen by the include and exclude lists overwrite the template's
                // factory values. Anything skipped keeps what the template started with.
                this.Into(template);
                return template;
            }

            /// <summary>
            /// Copy record into an existing NominalTranDetail entity object
            /// </summary>
            /// <param name="template">Existing NominalTranDetail object parameter</param>
            public void Into(NominalTranDetail template)
            {
                // Each line copies a field when it is not excluded and the include list is either
                // empty, meaning all fields, or names it. For example, WithFields(Value, Year)
                // plus ExceptFields(Year) copies only Value. RecordId, RecordCreationDate,
                // RecordLastModifiedDate and the Parent context have no Fields member, so they are
                // never copied, and the target keeps its own identity and stamps.
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.AccountCode))) template.AccountCode = ParentEntity.AccountCode;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.ByDistribution) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.ByDistribution))) template.ByDistribution = ParentEntity.ByDistribution;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.Comment))) template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.Consolidated) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.Consolidated))) template.Consolidated = ParentEntity.Consolidated;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                // EntryDate is nullable, so a null date on the source overwrites a date on the
                // target.
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.EntryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.EntryDate))) template.EntryDate = ParentEntity.EntryDate;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.ExchangeRate))) template.ExchangeRate = ParentEntity.ExchangeRate;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.ForeignCurrencyDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.ForeignCurrencyDecimals))) template.ForeignCurrencyDecimals = ParentEntity.ForeignCurrencyDecimals;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.ForeignCurrencyMultiply))) template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.ForeignValue))) template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.InputBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.InputBy))) template.InputBy = ParentEntity.InputBy;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.ItemDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.ItemDescription))) template.ItemDescription = ParentEntity.ItemDescription;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.JournalNumber))) template.JournalNumber = ParentEntity.JournalNumber;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.LedgerTransactionType) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.LedgerTransactionType))) template.LedgerTransactionType = ParentEntity.LedgerTransactionType;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.Period) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.Period))) template.Period = ParentEntity.Period;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.PeriodPostedToIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.PeriodPostedToIndicator))) template.PeriodPostedToIndicator = ParentEntity.PeriodPostedToIndicator;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.PostingGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.PostingGroup))) template.PostingGroup = ParentEntity.PostingGroup;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.PostingId) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.PostingId))) template.PostingId = ParentEntity.PostingId;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.PrevYearTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.PrevYearTransaction))) template.PrevYearTransaction = ParentEntity.PrevYearTransaction;
                // RecordStatus is copied as the raw code. A Deleted source (code 2) gives a
                // Deleted copy unless this field is excluded.
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.Rectification) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.Rectification))) template.Rectification = ParentEntity.Rectification;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.RectifiedJournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.RectifiedJournalNumber))) template.RectifiedJournalNumber = ParentEntity.RectifiedJournalNumber;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.RecurringJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.RecurringJournal))) template.RecurringJournal = ParentEntity.RecurringJournal;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.ReversingJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.ReversingJournal))) template.ReversingJournal = ParentEntity.ReversingJournal;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.SourceCompany))) template.SourceCompany = ParentEntity.SourceCompany;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.SubtypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.SubtypeCode))) template.SubtypeCode = ParentEntity.SubtypeCode;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.TransReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.TransReference))) template.TransReference = ParentEntity.TransReference;
                // TransType is copied as the raw string, so an unrecognised code is carried over
                // unchanged rather than mapped to Unknown.
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.TransType) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.TransType))) template.TransType = ParentEntity.TransType;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.TypeCode))) template.TypeCode = ParentEntity.TypeCode;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.Value))) template.Value = ParentEntity.Value;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.VatAnalysis) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.VatAnalysis))) template.VatAnalysis = ParentEntity.VatAnalysis;
                if (!ExcludedFields.Contains(NominalTranDetail.Fields.Year) && (IncludedFields.Count == 0 || IncludedFields.Contains(NominalTranDetail.Fields.Year))) template.Year = ParentEntity.Year;
            }
        }

        /// <summary>
        /// Defines the NominalTranDetail entity fields that can be copied with CopyRecord().
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Every field Into copies needs a member here, and the member needs a matching line in
            /// Into. A member added here without that line is silently ignored. The order is
            /// alphabetical, and callers may rely on the implicit numeric values, so add new
            /// members rather than reorder them.
            /// </summary>
            AccountCode,
            ByDistribution,
            Comment,
            Consolidated,
            CostCentreCode,
            CurrencyCode,
            EntryDate,
            ExchangeRate,
            ForeignCurrencyDecimals,
            ForeignCurrencyMultiply,
            ForeignValue,
            InputBy,
            ItemDescription,
            JournalNumber,
            LedgerTransactionType,
            NominalDepartmentCode,
            NominalProjectCode,
            Period,
            PeriodPostedToIndicator,
            PostingGroup,
            PostingId,
            PrevYearTransaction,
            /// <summary>
            /// RecordStatus is the only system column that can be copied. The record id and the
            /// date stamps are deliberately absent from this list.
            /// </summary>
            RecordStatus,
            Rectification,
            RectifiedJournalNumber,
            RecurringJournal,
            Reference,
            ReversingJournal,
            SourceCompany,
            SubtypeCode,
            TransReference,
            TransType,
            TypeCode,
            Value,
            VatAnalysis,
            Year,
        }

        #endregion //Copy Record
    }
}
