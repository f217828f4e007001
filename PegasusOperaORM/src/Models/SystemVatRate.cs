using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    [Table("ztax")]
    [DebuggerDisplay("SystemVatRate [Code={Code}, CountryTypeCode={CountryTypeCode}, TransactionTypeCode={TransactionTypeCode}, Description={Description}]")]
	public class SystemVatRate : CoreModelClass
	{
        /// <summary>
        /// The table name here must match the Table attribute on the class and
        /// GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "ztax";
        }
        public static string GetDatabaseTableName()
        {
            return "ztax";
        }

        public SystemVatRate()
        {
        }

        /// <summary>
        /// ParentContext is set first so that the default and id steps below run with the context
        /// already attached.
        /// </summary>
        public SystemVatRate(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            // Defaults are optional so that a record about to be filled from a copy, as in
            // AsSystemVatRate, is not given values that are then overwritten.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Resets the fields listed here and leaves every other field, including the record id and
        /// the yes/no flags, as it was.
        /// </summary>
        public void SetDefaultValues()
        {
            // New records start as home country with an empty transaction type. Only
            // CountryTypeCodeEnum maps "H" to a known value; the empty transaction type maps to
            // Unknown and to empty display text until it is set.
            CountryTypeCode = "H";
            TransactionTypeCode = "";
            Code = "";
            Description = "";
            Rate1Percentage = 0.00M;
            Rate2Percentage = 0.00M;
            NominalAccountCode = "";
            EdiVatCode = "";
            // Created and modified dates get the same moment on a new record, though Now is called
            // twice.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // State 1 is Active, so a new record reads as RecordStatusTypes.Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Gives the record a fresh id; calling it on a saved record would change that record's
        /// key.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy request with this record as the source. Nothing is copied until Into or
        /// AsSystemVatRate is called.
        /// </summary>
        public SystemVatRateCopyRecordRequest CopyRecord()
        {
            return new SystemVatRateCopyRecordRequest(this);
        }

        /// <summary>
        /// One entry per mapped field that the copy request can select. The record id and the
        /// created and modified dates have no entry, so the copy can never move them; a new mapped
        /// field also needs an entry here and a line in Into before it can be copied.
        /// </summary>
        public enum Fields
        {
            BadDebtRelief,
            Box1Indicator,
            Box2Indicator,
            Box4Indicator,
            Box6Indicator,
            Box7Indicator,
            Box8Indicator,
            Box9Indicator,
            Code,
            CountryTypeCode,
            Description,
            DomesticReverseCharge,
            EdiVatCode,
            Export,
            GoodsValueSuppEsl,
            GoodsValueSuppSd,
            NominalAccountCode,
            PostProcessItmSd,
            PreProcessItemSd,
            ProcessItemEsl,
            PvaAdjustment,
            PvaImport,
            Rate1Date,
            Rate1Percentage,
            Rate2Date,
            Rate2Percentage,
            RecordStatus,
            ReverseChargeServVatCode,
            TaxCodeDormant,
            TransactionTypeCode,
            TreatAsDomesticVat,
            TreatAsForeignVat,
            TriangItemEsl
        }

        /// <summary>
        /// Fluent request for copying fields from one record to another, started by CopyRecord. Set
        /// the fields with WithFields or ExceptFields, then finish with Into or AsSystemVatRate.
        /// </summary>
        public class SystemVatRateCopyRecordRequest
        {
            public SystemVatRateCopyRecordRequest(SystemVatRate entity)
            {
                ParentEntity = entity;
            }

            private SystemVatRate ParentEntity { get; set; }
            /// <summary>
            /// Not read or written by any member shown here.
            /// </summary>
            private SystemVatRate TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemVatRateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole include list rather than adding to it, so only the
                // last WithFields call counts. The first argument is appended after the params
                // array, so at least one field is always present and the list can never be empty
                // after a call.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            public SystemVatRateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole exclude list, so only the last ExceptFields call
                // counts. Exclusion wins over inclusion: a field named in both lists is never
                // copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies the selected fields from the source record onto the given record, overwriting
            /// whatever it held. RecordId, the created and modified dates and ParentContext are not
            /// in the list and are never copied, so the target keeps its own identity and audit
            /// dates.
            /// </summary>
            public void Into(SystemVatRate template)
            {
                // Each line copies one field only if it is not excluded and either no include list
                // was given or the field is in it. An empty include list therefore means every
                // field not excluded is copied.
                if (!ExcludedFields.Contains(Fields.BadDebtRelief) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BadDebtRelief))) template.BadDebtRelief = ParentEntity.BadDebtRelief;
                if (!ExcludedFields.Contains(Fields.Box1Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Box1Indicator))) template.Box1Indicator = ParentEntity.Box1Indicator;
                if (!ExcludedFields.Contains(Fields.Box2Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Box2Indicator))) template.Box2Indicator = ParentEntity.Box2Indicator;
                if (!ExcludedFields.Contains(Fields.Box4Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Box4Indicator))) template.Box4Indicator = ParentEntity.Box4Indicator;
                if (!ExcludedFields.Contains(Fields.Box6Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Box6Indicator))) template.Box6Indicator = ParentEntity.Box6Indicator;
                if (!ExcludedFields.Contains(Fields.Box7Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Box7Indicator))) template.Box7Indicator = ParentEntity.Box7Indicator;
                if (!ExcludedFields.Contains(Fields.Box8Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Box8Indicator))) template.Box8Indicator = ParentEntity.Box8Indicator;
                if (!ExcludedFields.Contains(Fields.Box9Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Box9Indicator))) template.Box9Indicator = ParentEntity.Box9Indicator;
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code))) template.Code = ParentEntity.Code;
                if (!ExcludedFields.Contains(Fields.CountryTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CountryTypeCode))) template.CountryTypeCode = ParentEntity.CountryTypeCode;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.DomesticReverseCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DomesticReverseCharge))) template.DomesticReverseCharge = ParentEntity.DomesticReverseCharge;
                if (!ExcludedFields.Contains(Fields.EdiVatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiVatCode))) template.EdiVatCode = ParentEntity.EdiVatCode;
                if (!ExcludedFields.Contains(Fields.Export) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Export))) template.Export = ParentEntity.Export;
                if (!ExcludedFields.Contains(Fields.GoodsValueSuppEsl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsValueSuppEsl))) template.GoodsValueSuppEsl = ParentEntity.GoodsValueSuppEsl;
                if (!ExcludedFields.Contains(Fields.GoodsValueSuppSd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsValueSuppSd))) template.GoodsValueSuppSd = ParentEntity.GoodsValueSuppSd;
                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (!ExcludedFields.Contains(Fields.PostProcessItmSd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostProcessItmSd))) template.PostProcessItmSd = ParentEntity.PostProcessItmSd;
                if (!ExcludedFields.Contains(Fields.PreProcessItemSd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreProcessItemSd))) template.PreProcessItemSd = ParentEntity.PreProcessItemSd;
                if (!ExcludedFields.Contains(Fields.ProcessItemEsl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProcessItemEsl))) template.ProcessItemEsl = ParentEntity.ProcessItemEsl;
                if (!ExcludedFields.Contains(Fields.PvaAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PvaAdjustment))) template.PvaAdjustment = ParentEntity.PvaAdjustment;
                if (!ExcludedFields.Contains(Fields.PvaImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PvaImport))) template.PvaImport = ParentEntity.PvaImport;
                if (!ExcludedFields.Contains(Fields.Rate1Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rate1Date))) template.Rate1Date = ParentEntity.Rate1Date;
                if (!ExcludedFields.Contains(Fields.Rate1Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rate1Percentage))) template.Rate1Percentage = ParentEntity.Rate1Percentage;
                if (!ExcludedFields.Contains(Fields.Rate2Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rate2Date))) template.Rate2Date = ParentEntity.Rate2Date;
                if (!ExcludedFields.Contains(Fields.Rate2Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rate2Percentage))) template.Rate2Percentage = ParentEntity.Rate2Percentage;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ReverseChargeServVatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseChargeServVatCode))) template.ReverseChargeServVatCode = ParentEntity.ReverseChargeServVatCode;
                if (!ExcludedFields.Contains(Fields.TaxCodeDormant) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCodeDormant))) template.TaxCodeDormant = ParentEntity.TaxCodeDormant;
                if (!ExcludedFields.Contains(Fields.TransactionTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionTypeCode))) template.TransactionTypeCode = ParentEntity.TransactionTypeCode;
                if (!ExcludedFields.Contains(Fields.TreatAsDomesticVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TreatAsDomesticVat))) template.TreatAsDomesticVat = ParentEntity.TreatAsDomesticVat;
                if (!ExcludedFields.Contains(Fields.TreatAsForeignVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TreatAsForeignVat))) template.TreatAsForeignVat = ParentEntity.TreatAsForeignVat;
                if (!ExcludedFields.Contains(Fields.TriangItemEsl) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TriangItemEsl))) template.TriangItemEsl = ParentEntity.TriangItemEsl;
            }

            /// <summary>
            /// Builds a new record holding the selected fields of the source record, using the same
            /// include and exclude rules as Into.
            /// </summary>
            public SystemVatRate AsSystemVatRate()
            {
                // With a context, the new record comes from the context factory with defaults off
                // and a new id on, so it has an id before the copy. Without a context, a bare
                // instance is built with no defaults and no id, and any field not copied is left
                // at its type default, such as null for strings.
                var result = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemVatRate(false, true)
                    : new SystemVatRate();

                // The copy runs after construction, so copied values replace anything the factory
                // set; fields left out by the include or exclude lists keep what the factory gave
                // them.
                this.Into(result);

                return result;
            }
        }


        #region "MAPPED DATABASE FIELDS"

        /// <summary>
        /// <para>Value: H/N/R/U          - Key: [tx_ctrytyp] - "Country Type"</para>
        /// <para>  H = Home country</para>
        /// <para>  N = Non EC country</para>
        /// <para>  R = EC country where user is Registered</para>
        /// <para>  U = EC country where user is Unregistered</para>
        /// <para>  User guidance - "This value will only ever be H on the basic Home Country tax code."</para></summary>
        [Display(Name = "Country Type")]
        [Column("tx_ctrytyp")]
        [OperaRequired(ErrorMessage = "Country Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string CountryTypeCode { get; set; }

        /// <summary>
        /// Each obsolete underscore property keeps the raw column name, gives a compile error when
        /// used, and is not mapped, so only the renamed property reads or writes the column.
        /// </summary>
        [Obsolete("Use property 'CountryTypeCode' instead.", true)]
        [NotMapped]
        public virtual string _tx_ctrytyp { get; set; }

        /// <summary>
        /// <para>Value: F/N/P/R/S/U/V/J - Key: [tx_trantyp] - "Transaction Type"</para>
        /// <para>  F = Purchase from Foreign unregistered supplier</para>
        /// <para>  N = Beyond VAT scope</para>
        /// <para>  P = Purchase (from domestic or registered EC supplier)</para>
        /// <para>  R = Reverse Charge Purchase</para>
        /// <para>  S = Sale (to domestic or registered EC customer)</para>
        /// <para>  U = Sale to foreign unregisterd EC customer</para>
        /// <para>  V = Reverse Charge Sale</para>
        /// <para>  J = VAT adjustment</para></summary>
        [Display(Name = "Transaction Type")]
        [Column("tx_trantyp")]
        [OperaRequired(ErrorMessage = "Transaction Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string TransactionTypeCode { get; set; }

        [Obsolete("Use property 'TransactionTypeCode' instead.", true)]
        [NotMapped]
        public virtual string _tx_trantyp { get; set; }

        /// <summary>
        /// <para>Value: Text - Key: [tx_code] - "Code"</para>
        /// <para>  You can use this as the value on a sales invoice, purchase invoice, cash book entry, nominal journal, bank statement or any of the cash forecast tables.This means that each combination of Country Type and Transaction Type can have as many VAT rates as you wish, so long as each one has a unique code.</para></summary>
        [Display(Name = "Code")]
        [Column("tx_code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Code { get; set; }

        [Obsolete("Use property 'Code' instead.", true)]
        [NotMapped]
        public virtual string _tx_code { get; set; }

        /// <summary>
        /// <para>Value: Text - Key: [tx_desc] - "Description"</para></summary>
        [Display(Name = "Description")]
        [Column("tx_desc")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [Obsolete("Use property 'Description' instead.", true)]
        [NotMapped]
        public virtual string _tx_desc { get; set; }

        /// <summary>
        /// <para>Value: Number - Key: [tx_rate1] - "Rate 1%"</para></summary>
        [Display(Name = "Rate 1 %")]
        [Column("tx_rate1")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Rate1Percentage { get; set; }

        /// <summary>
        /// Rate 1 and Rate 2 share the same allowed range of -9999 to 99999, negative values
        /// included; SetDefaultValues starts both at 0.00.
        /// </summary>
        [Obsolete("Use property 'Rate1Percentage' instead.", true)]
        [NotMapped]
        public virtual decimal _tx_rate1 { get; set; }

        /// <summary>
        /// <para>Value: Date – dd/mm/yyyy - Key: [tx_rate1dy] - "Rate 1 Date"</para>
        /// <para>  Optional - only use if you wish to update the VAT rate at a future date.</para>
        /// <para>  On that date, this value is transferred to field [tx_rate1] and the Rate 1 Date field is cleared.</para></summary>
        [Display(Name = "Rate 1 Date")]
        [Column("tx_rate1dy")]
        public virtual DateTime? Rate1Date { get; set; }

        [Obsolete("Use property 'Rate1Date' instead.", true)]
        [NotMapped]
        public virtual DateTime? _tx_rate1dy { get; set; }

        /// <summary>
        /// <para>Value: Number - Key: [tx_rate2] - "Rate 2 %"</para>
        /// <para>  Optional - only use if you wish to store a second VAT rate.</para></summary>
        [Display(Name = "Rate 2 %")]
        [Column("tx_rate2")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Rate2Percentage { get; set; }

        [Obsolete("Use property 'Rate2Percentage' instead.", true)]
        [NotMapped]
        public virtual decimal _tx_rate2 { get; set; }

        /// <summary>
        /// <para>Value: Date – dd/mm/yyyy - Key: [tx_rate2dy] - "Rate 2 Date"</para>
        /// <para>  Optional - only use if you wish to update the VAT rate at a future date.</para>
        /// <para>  On that date, this value is transferred to field [tx_rate2] and the Rate 2 Date field is cleared.</para></summary>
        [Display(Name = "Rate 2 Date")]
        [Column("tx_rate2dy")]
        public virtual DateTime? Rate2Date { get; set; }

        [Obsolete("Use property 'Rate2Date' instead.", true)]
        [NotMapped]
        public virtual DateTime? _tx_rate2dy { get; set; }

        /// <summary>
        /// <para>Value: Text - Key: [tx_nominal] - "Nominal Account"</para>
        /// <para>  Optional - can be completed if you wish to restrict this VAT code to specific General Ledger accounts only.</para></summary>
        [Display(Name = "Nominal Account")]
        [Column("tx_nominal")]
        public virtual string NominalAccountCode { get; set; }

        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        [NotMapped]
        public virtual string _tx_nominal { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_box6] - "Box 6 Ind"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = EC unregistered.</para></summary>
        [Display(Name = "Box 6 Ind")]
        [Column("tx_box6")]
        public virtual bool Box6Indicator { get; set; }

        [Obsolete("Use property 'Box6Indicator' instead.", true)]
        [NotMapped]
        public virtual bool _tx_box6 { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_box7] - "Box 7 Ind"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = EC unregistered.</para></summary>
        [Display(Name = "Box 7 Ind")]
        [Column("tx_box7")]
        public virtual bool Box7Indicator { get; set; }

        [Obsolete("Use property 'Box7Indicator' instead.", true)]
        [NotMapped]
        public virtual bool _tx_box7 { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_box8] - "Box 8 Ind"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = EC unregistered.</para></summary>
        [Display(Name = "Box 8 Ind")]
        [Column("tx_box8")]
        public virtual bool Box8Indicator { get; set; }

        [Obsolete("Use property 'Box8Indicator' instead.", true)]
        [NotMapped]
        public virtual bool _tx_box8 { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_box9] - "Box 9 Ind"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = EC unregistered.</para></summary>
        [Display(Name = "Box 9 Ind")]
        [Column("tx_box9")]
        public virtual bool Box9Indicator { get; set; }

        [Obsolete("Use property 'Box9Indicator' instead.", true)]
        [NotMapped]
        public virtual bool _tx_box9 { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_box1] - "Box 1 Ind"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = Home country or EC registered and Transaction Type = Purchase.</para></summary>
        [Display(Name = "Box 1 Ind")]
        [Column("tx_box1")]
        public virtual bool Box1Indicator { get; set; }

        [Obsolete("Use property 'Box1Indicator' instead.", true)]
        [NotMapped]
        public virtual bool _tx_box1 { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_box2] - "Box 2 Ind"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = Home country or EC registered and Transaction Type = Purchase.</para></summary>
        [Display(Name = "Box 2 Ind")]
        [Column("tx_box2")]
        public virtual bool Box2Indicator { get; set; }

        [Obsolete("Use property 'Box2Indicator' instead.", true)]
        [NotMapped]
        public virtual bool _tx_box2 { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_box4] - "Box 4 Ind"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = Home country or EC registered and Transaction Type = Purchase.</para></summary>
        [Display(Name = "Box 4 Ind")]
        [Column("tx_box4")]
        public virtual bool Box4Indicator { get; set; }

        [Obsolete("Use property 'Box4Indicator' instead.", true)]
        [NotMapped]
        public virtual bool _tx_box4 { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_eslsupp] - "Goods Val Supp. ESL"</para>
        /// <para>  True = Yes (include Goods Value for Supplementry Statements in ESL return)</para>
        /// <para>  False = No (do not include Goods Value for Supplementry Statements in ESL return)</para>
        /// <para>  This option is only available when Country Type = EC registered and Transaction Type = Purchase.</para></summary>
        [Display(Name = "Goods Val Supp. ESL")]
        [Column("tx_eslsupp")]
        public virtual bool GoodsValueSuppEsl { get; set; }

        [Obsolete("Use property 'GoodsValueSuppEsl' instead.", true)]
        [NotMapped]
        public virtual bool _tx_eslsupp { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_eslproc] - "Process Item ESL"</para>
        /// <para>  True = Yes (include Goods Value for Process Items in ESL return)</para>
        /// <para>  False = No (do not include Goods Value for Process Items in ESL return)</para>
        /// <para>  This option is only available when Country Type = EC registered and Transaction Type = Purchase.</para></summary>
        [Display(Name = "Process Item ESL")]
        [Column("tx_eslproc")]
        public virtual bool ProcessItemEsl { get; set; }

        [Obsolete("Use property 'ProcessItemEsl' instead.", true)]
        [NotMapped]
        public virtual bool _tx_eslproc { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_ssdpre] - "Pre-Process Item SD"</para>
        /// <para>  True = Yes (include value as Pre-Process Items for Intrastate Dispatch in SSD return)</para>
        /// <para>  False = No (do not include value as Pre-Process Items for Intrastate Dispatch in SSD return)</para>
        /// <para>  This option is only available when Country Type = Home country and Transaction Type = Sale or Purchase.</para></summary>
        [Display(Name = "Pre-Process Item SD")]
        [Column("tx_ssdpre")]
        public virtual bool PreProcessItemSd { get; set; }

        [Obsolete("Use property 'PreProcessItemSd' instead.", true)]
        [NotMapped]
        public virtual bool _tx_ssdpre { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_ssdpost] - "Post-Process Itm SD"</para>
        /// <para>  True = Yes (include value as Post-Process Items for Intrastate Receipt Process in SSD return)</para>
        /// <para>  False = No (do not include value as Post-Process Items for Intrastate Receipt Process in SSD return)</para>
        /// <para>  This option is only available when Country Type = Home country and Transaction Type = Sale or Purchase.</para></summary>
        [Display(Name = "Post-Process Itm SD")]
        [Column("tx_ssdpost")]
        public virtual bool PostProcessItmSd { get; set; }

        [Obsolete("Use property 'PostProcessItmSd' instead.", true)]
        [NotMapped]
        public virtual bool _tx_ssdpost { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_ssdsupp] - "Goods Val Supp. SD"</para>
        /// <para>  True = include Goods Value for Supplementry Statements in SSD return</para>
        /// <para>  False =  do not include Goods Value for Supplementry Statements in SSD return</para>
        /// <para>  This option is only available when Country Type = Home country.</para></summary>
        [Display(Name = "Goods Val Supp. SD")]
        [Column("tx_ssdsupp")]
        public virtual bool GoodsValueSuppSd { get; set; }

        [Obsolete("Use property 'GoodsValueSuppSd' instead.", true)]
        [NotMapped]
        public virtual bool _tx_ssdsupp { get; set; }

        /// <summary>
        /// <para>Value: Text - Key: [tx_edi] - "EDI VAT Code"</para>
        /// <para>Optional - If the account you are posting to, or the person to whom you are selling, expects a different code for the EDI message, you can enter here.</para></summary>
        [Display(Name = "EDI VAT Code")]
        [Column("tx_edi")]
        public virtual string EdiVatCode { get; set; }

        [Obsolete("Use property 'EdiVatCode' instead.", true)]
        [NotMapped]
        public virtual string _tx_edi { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_esltrig] - "Triang Item ESL"</para>
        /// <para>  True = Yes (include Goods Value for Triangulation Items in ESL return)</para>
        /// <para>  False = No (do not include Goods Value for Triangulation Items in ESL return)</para>
        /// <para>  This option is only available when Country Type = EC registered and Transaction Type = Purchase.</para>
        /// <para>  User Guidance: e.g. a Sales order is processed in UK from a UK customer and goods are shipped from a Belgium warehouse</para></summary>
        [Display(Name = "Triang Item ESL")]
        [Column("tx_esltrig")]
        public virtual bool TriangItemEsl { get; set; }

        [Obsolete("Use property 'TriangItemEsl' instead.", true)]
        [NotMapped]
        public virtual bool _tx_esltrig { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_eslserv] - "Reverse Charge Serv VAT code"</para>
        /// <para>  True = Yes (include Goods Value for Services in ESL return)</para>
        /// <para>  False = No (do not include Goods Value for Services in ESL return)</para>
        /// <para>  This option is only available when Transaction Type = Reverse Charge Purchase.</para></summary>
        [Display(Name = "Reverse Charge Serv VAT code")]
        [Column("tx_eslserv")]
        public virtual bool ReverseChargeServVatCode { get; set; }

        [Obsolete("Use property 'ReverseChargeServVatCode' instead.", true)]
        [NotMapped]
        public virtual bool _tx_eslserv { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_domrc] - "Domestic RC"</para>
        /// <para>  True = Yes</para>
        /// <para>  False = No</para>
        /// <para>  This option is only available when Country Type = Home country and Transaction Type = Sale or Purchase.</para></summary>
        [Display(Name = "Domestic RC")]
        [Column("tx_domrc")]
        public virtual bool DomesticReverseCharge { get; set; }

        [Obsolete("Use property 'DomesticReverseCharge' instead.", true)]
        [NotMapped]
        public virtual bool _tx_domrc { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_baddr] - "Bad Debt Relief"</para>
        /// <para>  True = Yes (include in bad debt relief procedure)</para>
        /// <para>  False = No (do not include in bad debt relief procedure)</para>
        /// <para>  This option is only available when Country Type = Home country and Transaction Type = Sale or Purchase.</para></summary>
        [Display(Name = "Bad Debt Relief")]
        [Column("tx_baddr")]
        public virtual bool BadDebtRelief { get; set; }

        [Obsolete("Use property 'BadDebtRelief' instead.", true)]
        [NotMapped]
        public virtual bool _tx_baddr { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_pvaadj] - "PVA Adjustment"</para>
        /// <para>  True = Yes (treat as PVA adjustments)</para>
        /// <para>  False = No (do not treat as PVA adjustments)</para>
        /// <para>  This option is only available when Country Type = Home country.</para></summary>
        [Display(Name = "PVA Adjustment")]
        [Column("tx_pvaadj")]
        public virtual bool PvaAdjustment { get; set; }

        [Obsolete("Use property 'PvaAdjustment' instead.", true)]
        [NotMapped]
        public virtual bool _tx_pvaadj { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_pvaimp] - "PVA import"</para>
        /// <para>  True = Yes (treat as PVA imports)</para>
        /// <para>  False = No (do not treat as PVA imports)</para>
        /// <para>  This option is only available when Country Type = Home country.</para></summary>
        [Display(Name = "PVA import")]
        [Column("tx_pvaimp")]
        public virtual bool PvaImport { get; set; }

        [Obsolete("Use property 'PvaImport' instead.", true)]
        [NotMapped]
        public virtual bool _tx_pvaimp { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_export] - "Export"</para>
        /// <para>  True = Yes (treat as export)</para>
        /// <para>  False = No (do not treat as export)</para>
        /// <para>  This option is only available when Country Type = Non EC country and Transaction Type = Sale.</para></summary>
        [Display(Name = "Export")]
        [Column("tx_export")]
        public virtual bool Export { get; set; }

        [Obsolete("Use property 'Export' instead.", true)]
        [NotMapped]
        public virtual bool _tx_export { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_dormant] - "Tax code dormant"</para></summary>
        [Display(Name = "Tax code dormant")]
        [Column("tx_dormant")]
        public virtual bool TaxCodeDormant { get; set; }

        [Obsolete("Use property 'TaxCodeDormant' instead.", true)]
        [NotMapped]
        public virtual bool _tx_dormant { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_domvat] - "Treat as domestic VAT"</para>
        /// <para>  Optional - Use this option if you want to treat EC registered suppliers and customers as domestic.</para></summary>
        [Display(Name = "Treat as domestic VAT")]
        [Column("tx_domvat")]
        public virtual bool TreatAsDomesticVat { get; set; }

        [Obsolete("Use property 'TreatAsDomesticVat' instead.", true)]
        [NotMapped]
        public virtual bool _tx_domvat { get; set; }

        /// <summary>
        /// <para>Value: Yes/No - Key: [tx_frnvat] - "Treat as foreign VAT"</para>
        /// <para>  Optional - Use this option if you want to treat Home country registered suppliers and customers as foreign.</para></summary>
        [Display(Name = "Treat as foreign VAT")]
        [Column("tx_frnvat")]
        public virtual bool TreatAsForeignVat { get; set; }

        [Obsolete("Use property 'TreatAsForeignVat' instead.", true)]
        [NotMapped]
        public virtual bool _tx_frnvat { get; set; }

        /// <summary>
        /// <para>Value: Date – dd/mm/yyyy - Key: [datecreated] - "Date created"</para></summary>
        [Display(Name = "Date created")]
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// <para>Value: Date – dd/mm/yyyy - Key: [datemodified] - "Date modified"</para></summary>
        [Display(Name = "Date modified")]
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// <para>Value: 1/2           - Key: [state] - "State"</para>
        /// <para>  1 = Active</para>
        /// <para>  2 = Deleted</para>
        /// <para>  This is a system field. You do not need to update it manually.</para></summary>
        [Display(Name = "State")]
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }


        /// <summary>
        /// One to many relationship to Table: sname. 
        /// </summary>
        [Display(Name = "Collection of AnalysisSet")]
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }

        #region "MAPPED COVENIENCE PROPERTIES"

        /// <summary>
        /// Read from and written to RecordStatus only; not stored in a column of its own.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Kept as short so each comparison matches the short RecordStatus column with no
                // conversion.
                var recordStatusActiveValue = (short)1;
                var recordStatusDeletedValue = (short)2;
                var recordStatusTransactionValue = (short)3;

                // The getter knows three stored values: 1 Active, 2 Deleted, 3 Transaction. Any
                // other value, including 0 on an instance built without defaults, reads as
                // UnknownType.
                if (RecordStatus == recordStatusActiveValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == recordStatusDeletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == recordStatusTransactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
                // RecordStatus as it was, so such a set is not visible when read back.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2; break;
                }
            }
        }


        [NotMapped]
        [Computed]
        [Display(Name = "Country Type")]
        public SystemVatRateCountryTypeCodeEnums CountryTypeCodeEnum
        {
            get
            {
                // Matching is exact and case sensitive: "h", a padded value such as "H " or null
                // all fall through to Unknown.
                if (CountryTypeCode == "H")
                    return SystemVatRateCountryTypeCodeEnums.HomeCountry;
                else if (CountryTypeCode == "N")
                    return SystemVatRateCountryTypeCodeEnums.NonECCountry;
                else if (CountryTypeCode == "R")
                    return SystemVatRateCountryTypeCodeEnums.ECCountryWhereUserIsRegistered;
                else if (CountryTypeCode == "U")
                    return SystemVatRateCountryTypeCodeEnums.ECCountryWhereUserIsUnregistered;
                else
                    return SystemVatRateCountryTypeCodeEnums.Unknown;
            }
            set
            {
                // Setting Unknown matches no case and leaves CountryTypeCode unchanged, so a read
                // after that set returns the earlier value and not Unknown.
                switch (value)
                {
                    case SystemVatRateCountryTypeCodeEnums.HomeCountry:
                        CountryTypeCode = "H";
                        break;
                    case SystemVatRateCountryTypeCodeEnums.NonECCountry:
                        CountryTypeCode = "N";
                        break;
                    case SystemVatRateCountryTypeCodeEnums.ECCountryWhereUserIsRegistered:
                        CountryTypeCode = "R";
                        break;
                    case SystemVatRateCountryTypeCodeEnums.ECCountryWhereUserIsUnregistered:
                        CountryTypeCode = "U";
                        break;
                }
            }
        }

		/// <summary>
		/// Unlike the enum properties this one has no NotMapped attribute and no setter; it depends
		/// only on CountryTypeCode.
		/// </summary>
		[Computed]
		[Display(Name = "Country Type")]
		public virtual string CountryTypeCodeDisplayText
		{
			get
			{
				// Uses the same four codes as CountryTypeCodeEnum; any other code, null included,
				// shows as empty text rather than failing. Both lists must be kept in step when a
				// code is added.
				if (CountryTypeCode == "H") 
					return "Home country";
				else if (CountryTypeCode == "N") 
					return "Non EC country";
				else if (CountryTypeCode == "R") 
					return "EC country where user is Registered";
				else if (CountryTypeCode == "U") 
					return "EC country where user is Unregistered";
				else return ""; 
			}
		}

		/// <summary>
		/// Not mapped, so it lives only in memory and cannot be used in a database-side query
		/// except through the Computed handling of the getter.
		/// </summary>
		[NotMapped]
        [Computed]
        [Display(Name = "Transaction Type")]
        public SystemVatRateTransactionTypeEnums TransactionTypeEnum
        {
            get
            {
                // Eight codes are known; any other value, including the empty string from
                // SetDefaultValues or null, reads as Unknown. Matching is case sensitive and does
                // not trim.
                if (TransactionTypeCode == "F")
                    return SystemVatRateTransactionTypeEnums.PurchaseFromForeignUnregisteredSupplier;
                else if (TransactionTypeCode == "N")
                    return SystemVatRateTransactionTypeEnums.BeyondVATScope;
                else if (TransactionTypeCode == "P")
                    return SystemVatRateTransactionTypeEnums.PurchaseFromDomesticOrRegisteredEcSupplier;
                else if (TransactionTypeCode == "R")
                    return SystemVatRateTransactionTypeEnums.ReverseChargePurchase;
                else if (TransactionTypeCode == "S")
                    return SystemVatRateTransactionTypeEnums.SaleToDomesticOrRegisteredEcCustomer;
                else if (TransactionTypeCode == "U")
                    return SystemVatRateTransactionTypeEnums.SaleToForeignUnregisterdEcCustomer;
                else if (TransactionTypeCode == "V")
                    return SystemVatRateTransactionTypeEnums.ReverseChargeSale;
                else if (TransactionTypeCode == "J")
                    return SystemVatRateTransactionTypeEnums.VATAdjustment;
                else
                    return SystemVatRateTransactionTypeEnums.Unknown;
            }
            set
            {
                // Setting Unknown matches no case and leaves TransactionTypeCode unchanged.
                switch (value)
                {
                    case SystemVatRateTransactionTypeEnums.PurchaseFromForeignUnregisteredSupplier:
                        TransactionTypeCode = "F";
                        break;
                    case SystemVatRateTransactionTypeEnums.BeyondVATScope:
                        TransactionTypeCode = "N";
                        break;
                    case SystemVatRateTransactionTypeEnums.PurchaseFromDomesticOrRegisteredEcSupplier:
                        TransactionTypeCode = "P";
                        break;
                    case SystemVatRateTransactionTypeEnums.ReverseChargePurchase:
                        TransactionTypeCode = "R";
                        break;
                    case SystemVatRateTransactionTypeEnums.SaleToDomesticOrRegisteredEcCustomer:
                        TransactionTypeCode = "S";
                        break;
                    case SystemVatRateTransactionTypeEnums.SaleToForeignUnregisterdEcCustomer:
                        TransactionTypeCode = "U";
                        break;
                    case SystemVatRateTransactionTypeEnums.ReverseChargeSale:
                        TransactionTypeCode = "V";
                        break;
                    case SystemVatRateTransactionTypeEnums.VATAdjustment:
                        TransactionTypeCode = "J";
                        break;
                }
            }
        }

		/// <summary>
		/// Unlike TransactionTypeEnum this one has no NotMapped attribute and no setter; it depends
		/// only on TransactionTypeCode.
		/// </summary>
		[Computed]
		[Display(Name = "Transaction Type")]
		public virtual string TransactionTypeDisplayText
		{
			get
			{
				// Uses the same eight codes as TransactionTypeEnum; any other code gives empty
				// text. Both lists must be kept in step when a code is added.
				if (TransactionTypeCode == "F") 
					return "Purchase from Foreign unregistered supplier";
				else if (TransactionTypeCode == "N") 
					return "Beyond VAT scope";
				else if (TransactionTypeCode == "P") 
					return "Purchase (from domestic or registered EC supplier)";
				else if (TransactionTypeCode == "R") 
					return "Reverse Charge Purchase";
				else if (TransactionTypeCode == "S") 
					return "Sale (to domestic or registered EC customer)";
				else if (TransactionTypeCode == "U") 
					return "Sale to foreign unregisterd EC customer";
				else if (TransactionTypeCode == "V") 
					return "Reverse Charge Sale";
				else if (TransactionTypeCode == "J") 
					return "VAT adjustment";
				else return ""; 
			}
		}

        #endregion

        #endregion

    }
}
