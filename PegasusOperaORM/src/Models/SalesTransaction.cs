using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// There are no comments for Models.SalesTransaction in the schema.
    /// </summary>
    /// <remarks>
    /// Table/View: stran.dbf (This is from the Opera SQL.)
    /// Description: Sales Ledger Transaction File
    /// </remarks>
    [Table("stran")]
    [System.Diagnostics.DebuggerDisplay("SalesTransaction [SalesAccountCode={SalesAccountCode}, Date={Date}, Reference={Reference}]")]
    public class SalesTransaction : CoreModelClass
    {
        /// <summary>
        /// Must return the same name as the Table attribute on this class and as
        /// GetDatabaseTableName, or lookups by name and the Entity Framework mapping would point at
        /// different tables.
        /// </summary>
        public override string GetTableName()
        {
          return "stran";
        }

        /// <summary>
        /// Static twin of GetTableName, for callers that have no instance; keep the two strings
        /// identical.
        /// </summary>
        public static string GetDatabaseTableName()
        {
          return "stran";
        }

        /// <summary>
        /// Parameterless constructor; it sets no defaults and no id, so strings stay null and
        /// RecordId stays unset until the caller fills them. AsSalesTransaction uses it when there
        /// is no parent context.
        /// </summary>
        public SalesTransaction()
        {
        }

        /// <summary>
        /// The context is assigned before the optional steps, so SetDefaultValues and
        /// SetNewRecordId run with ParentContext already set. Either flag can be false, for example
        /// to build a record that will then be loaded or copied into.
        /// </summary>
        public SalesTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            // Set this record up with default values?
            if (setDefaultValues)
                SetDefaultValues();

            // Set this record up with a new id?
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Method used to set default values after this object is instantiated - these should match the default values defined in the database.
        /// </summary>
        public void SetDefaultValues()
        {
      // Every string column starts as an empty string rather than null. The computed getters for
      // PaidIndicator and Advanced call Trim() on these values, so a null value would throw there.
      // Numeric columns are left at 0, bool columns at false, and nullable dates at null.
      SalesAccountCode = "";
      Reference = "";
      CustomerReference = "";
      Type = "";
      PaidIndicator = "";
      Advanced = "";
      Memo = "";
      CurrencyCode = "";
      TextImage = "";
      CashbookTypeCode = "";
      CashbookEntryReference = "";
      UniqueId = "";
      SalesRegionCode = "";
      SalesTerritoryCode = "";
      SalesType = "";
      DeliveryAccountCode = "";
      EuroConversionFlag = "";
      HoldsOriginalCurry = "";
      LastExtractedTime = "";
      LastUpdatedTime = "";
      CashBookTypeCodeImport = "";
      NarrativeImport = "";
      ReasonCode = "";
      DisputedBy = "";
      // Creation and modification stamps both start at the moment of construction. Both are
      // required, non-nullable columns.
      RecordCreationDate = Now();
      RecordLastModifiedDate = Now();
      // 1 is the value the RecordStatusType getter reads as Active.
      RecordStatus = 1; // Column has a defined default value - Record Status
        }

        /// <summary>
        /// Method used to set a new id for this record. Typically you would call this method immediately after inserting a new record into the database.
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any RecordId already held. Into never copies RecordId, so a copy keeps
            // whatever id it was built with.
            RecordId = NewId();
        }
        
        /// <summary>
        /// This method can be used to copy the values from this instance to a template instance. Use method WithFields().ExceptFields().Into() to fluently specify
        /// which fields you want copied, which fields are to be excluded from the copy, and which instance you want the copy to be performed into.
        /// Example:
        /// userInstance.CopyRecord().WithFields(Fields.UserName, Fields.Forename, Fields.Surname).ExceptFields(Fields.Password).Into(userInstanceCopy);
        /// </summary>
        public SalesTransactionCopyRecordRequest CopyRecord()
        {
            // Each call starts a new request with empty include and exclude lists, so the default
            // is to copy every listed field.
            return new SalesTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Request that will be returned from a call made to CopyRecord() method for this object. This is part of a fluent structure that allows
        /// you to specify the fields from an object that you want to be copied to another object instance.
        /// See method CopyRecord() for more information.
        /// </summary>
        public class SalesTransactionCopyRecordRequest
        {
            /// <summary>
            /// Entity that this instance of SalesTransactionCopyRecordRequest is assigned to
            /// </summary>
            private SalesTransaction ParentEntity { get; set; }
            
            /// <summary>
            /// Entity with default values that is going to be used as a template
            /// </summary>
            private SalesTransaction TemplateSalesAccount { get; set; }
            
            /// <summary>
            /// A list of fields specified. These will be the only fields that will be copied to the template.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            
            /// <summary>
            /// A list of fields specified. These will be the only fields that won't be copied to the template.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            /// <summary>
            /// Instantiate an instance of SalesTransactionCopyRecordRequest
            /// </summary>
            public SalesTransactionCopyRecordRequest(SalesTransaction entity)
            {
                // The entity the values are read from. Into writes to the template and never
                // changes this entity.
                ParentEntity = entity;
            }
            
            /// <summary>
            /// Specify which fields will be copied to the template.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public SalesTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any list set by an earlier WithFields call rather than adding to it, so
                // only the fields from the last call count. The required first argument means the
                // list is never empty after this call. A field named twice has no extra effect
                // because Into only tests Contains.
                IncludedFields = fields.ToList();
                // The first argument is added last. Order does not matter, because the list is
                // only searched.
                IncludedFields.Add(field);

                // Returns the same request so ExceptFields and Into can be chained.
                return this;
            }
            
            /// <summary>
            /// Specify which fields should NOT be copied to the template
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public SalesTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, this replaces any earlier exclusion list instead of extending
                // it.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                
                // Returns the same request so calls can be chained.
                return this;
            }
            
            /// <summary>
            /// Perform the copy
            /// </summary>
            /// <param name="template"></param>
            public void Into(SalesTransaction template)
            {
                // Each line follows the same rule: an excluded field is never copied, even if it
                // is also included. An empty include list means "all fields". So
                // WithFields(X).ExceptFields(X) copies nothing for X. RecordId,
                // RecordCreationDate, RecordLastModifiedDate and the navigation properties have no
                // entry here and are never copied. BinaryImage and the other bool columns are
                // copied by value, while strings are copied by reference, which is harmless since
                // strings are immutable.
                if (!ExcludedFields.Contains(Fields.Advanced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Advanced))) { template.Advanced = ParentEntity.Advanced; }
                if (!ExcludedFields.Contains(Fields.AllocatedInAdvance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocatedInAdvance))) { template.AllocatedInAdvance = ParentEntity.AllocatedInAdvance; }
                if (!ExcludedFields.Contains(Fields.Balance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Balance))) { template.Balance = ParentEntity.Balance; }
                if (!ExcludedFields.Contains(Fields.BalanceHoldForAdvPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BalanceHoldForAdvPay))) { template.BalanceHoldForAdvPay = ParentEntity.BalanceHoldForAdvPay; }
                if (!ExcludedFields.Contains(Fields.BinaryImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinaryImage))) { template.BinaryImage = ParentEntity.BinaryImage; }
                if (!ExcludedFields.Contains(Fields.CashbookEntryReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookEntryReference))) { template.CashbookEntryReference = ParentEntity.CashbookEntryReference; }
                if (!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode))) { template.CashbookTypeCode = ParentEntity.CashbookTypeCode; }
                if (!ExcludedFields.Contains(Fields.CashBookTypeCodeImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashBookTypeCodeImport))) { template.CashBookTypeCodeImport = ParentEntity.CashBookTypeCodeImport; }
                if (!ExcludedFields.Contains(Fields.CashReceiptRefundImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashReceiptRefundImport))) { template.CashReceiptRefundImport = ParentEntity.CashReceiptRefundImport; }
                if (!ExcludedFields.Contains(Fields.ContractId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractId))) { template.ContractId = ParentEntity.ContractId; }
                if (!ExcludedFields.Contains(Fields.ContractRenewalInvoice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContractRenewalInvoice))) { template.ContractRenewalInvoice = ParentEntity.ContractRenewalInvoice; }
                // CreationDate (st_crdate) is copied, but RecordCreationDate (datecreated) is not.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) { template.CreationDate = ParentEntity.CreationDate; }
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) { template.CurrencyCode = ParentEntity.CurrencyCode; }
                if (!ExcludedFields.Contains(Fields.CustomerReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerReference))) { template.CustomerReference = ParentEntity.CustomerReference; }
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) { template.Date = ParentEntity.Date; }
                if (!ExcludedFields.Contains(Fields.DeliveryAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAccountCode))) { template.DeliveryAccountCode = ParentEntity.DeliveryAccountCode; }
                if (!ExcludedFields.Contains(Fields.DispDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DispDate))) { template.DispDate = ParentEntity.DispDate; }
                if (!ExcludedFields.Contains(Fields.DisputedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisputedBy))) { template.DisputedBy = ParentEntity.DisputedBy; }
                if (!ExcludedFields.Contains(Fields.DisputedIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisputedIndicator))) { template.DisputedIndicator = ParentEntity.DisputedIndicator; }
                if (!ExcludedFields.Contains(Fields.DueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate))) { template.DueDate = ParentEntity.DueDate; }
                if (!ExcludedFields.Contains(Fields.EdiProcessedFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiProcessedFlag))) { template.EdiProcessedFlag = ParentEntity.EdiProcessedFlag; }
                if (!ExcludedFields.Contains(Fields.EdiTransactionNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTransactionNumber))) { template.EdiTransactionNumber = ParentEntity.EdiTransactionNumber; }
                if (!ExcludedFields.Contains(Fields.EdiTransVersion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTransVersion))) { template.EdiTransVersion = ParentEntity.EdiTransVersion; }
                if (!ExcludedFields.Contains(Fields.EuroConversionFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EuroConversionFlag))) { template.EuroConversionFlag = ParentEntity.EuroConversionFlag; }
                if (!ExcludedFields.Contains(Fields.EuroValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EuroValue))) { template.EuroValue = ParentEntity.EuroValue; }
                if (!ExcludedFields.Contains(Fields.ForAllocInAdvan) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForAllocInAdvan))) { template.ForAllocInAdvan = ParentEntity.ForAllocInAdvan; }
                if (!ExcludedFields.Contains(Fields.ForeignBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignBalance))) { template.ForeignBalance = ParentEntity.ForeignBalance; }
                if (!ExcludedFields.Contains(Fields.ForeignDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalPlaces))) { template.ForeignDecimalPlaces = ParentEntity.ForeignDecimalPlaces; }
                if (!ExcludedFields.Contains(Fields.ForeignExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignExchangeRate))) { template.ForeignExchangeRate = ParentEntity.ForeignExchangeRate; }
                if (!ExcludedFields.Contains(Fields.ForeignMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignMultiply))) { template.ForeignMultiply = ParentEntity.ForeignMultiply; }
                if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue))) { template.ForeignValue = ParentEntity.ForeignValue; }
                if (!ExcludedFields.Contains(Fields.ForeignVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignVat))) { template.ForeignVat = ParentEntity.ForeignVat; }
                if (!ExcludedFields.Contains(Fields.FullAmountImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FullAmountImport))) { template.FullAmountImport = ParentEntity.FullAmountImport; }
                if (!ExcludedFields.Contains(Fields.GatewayTransferred) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GatewayTransferred))) { template.GatewayTransferred = ParentEntity.GatewayTransferred; }
                if (!ExcludedFields.Contains(Fields.GatewayUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GatewayUniqueId))) { template.GatewayUniqueId = ParentEntity.GatewayUniqueId; }
                if (!ExcludedFields.Contains(Fields.HoldsOriginalCurry) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoldsOriginalCurry))) { template.HoldsOriginalCurry = ParentEntity.HoldsOriginalCurry; }
                if (!ExcludedFields.Contains(Fields.LastExtractedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastExtractedDate))) { template.LastExtractedDate = ParentEntity.LastExtractedDate; }
                if (!ExcludedFields.Contains(Fields.LastExtractedTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastExtractedTime))) { template.LastExtractedTime = ParentEntity.LastExtractedTime; }
                if (!ExcludedFields.Contains(Fields.LastReceipt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastReceipt))) { template.LastReceipt = ParentEntity.LastReceipt; }
                if (!ExcludedFields.Contains(Fields.LastUpdatedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedDate))) { template.LastUpdatedDate = ParentEntity.LastUpdatedDate; }
                if (!ExcludedFields.Contains(Fields.LastUpdatedTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedTime))) { template.LastUpdatedTime = ParentEntity.LastUpdatedTime; }
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) { template.Memo = ParentEntity.Memo; }
                if (!ExcludedFields.Contains(Fields.NarrativeImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeImport))) { template.NarrativeImport = ParentEntity.NarrativeImport; }
                if (!ExcludedFields.Contains(Fields.NominalLedgerPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerPostingDate))) { template.NominalLedgerPostingDate = ParentEntity.NominalLedgerPostingDate; }
                if (!ExcludedFields.Contains(Fields.PaidFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidFlag))) { template.PaidFlag = ParentEntity.PaidFlag; }
                if (!ExcludedFields.Contains(Fields.PaidIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaidIndicator))) { template.PaidIndicator = ParentEntity.PaidIndicator; }
                if (!ExcludedFields.Contains(Fields.PaymentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentDate))) { template.PaymentDate = ParentEntity.PaymentDate; }
                if (!ExcludedFields.Contains(Fields.PeriodEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodEndDate))) { template.PeriodEndDate = ParentEntity.PeriodEndDate; }
                if (!ExcludedFields.Contains(Fields.ReasonCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonCode))) { template.ReasonCode = ParentEntity.ReasonCode; }
                // RecordStatus is copied as the raw short, so a status such as 3 carries over even
                // though the RecordStatusType setter cannot write it.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) { template.RecordStatus = ParentEntity.RecordStatus; }
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) { template.Reference = ParentEntity.Reference; }
                if (!ExcludedFields.Contains(Fields.ReverseCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReverseCharge))) { template.ReverseCharge = ParentEntity.ReverseCharge; }
                if (!ExcludedFields.Contains(Fields.S1DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.S1DiscountDays))) { template.S1DiscountDays = ParentEntity.S1DiscountDays; }
                if (!ExcludedFields.Contains(Fields.S2DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.S2DiscountDays))) { template.S2DiscountDays = ParentEntity.S2DiscountDays; }
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) { template.SalesAccountCode = ParentEntity.SalesAccountCode; }
                if (!ExcludedFields.Contains(Fields.SalesRegionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesRegionCode))) { template.SalesRegionCode = ParentEntity.SalesRegionCode; }
                if (!ExcludedFields.Contains(Fields.SalesTerritoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesTerritoryCode))) { template.SalesTerritoryCode = ParentEntity.SalesTerritoryCode; }
                if (!ExcludedFields.Contains(Fields.SalesType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesType))) { template.SalesType = ParentEntity.SalesType; }
                if (!ExcludedFields.Contains(Fields.Settlement1Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement1Discount))) { template.Settlement1Discount = ParentEntity.Settlement1Discount; }
                if (!ExcludedFields.Contains(Fields.Settlement2Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement2Discount))) { template.Settlement2Discount = ParentEntity.Settlement2Discount; }
                if (!ExcludedFields.Contains(Fields.SettlementDiscountVatAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SettlementDiscountVatAdjustment))) { template.SettlementDiscountVatAdjustment = ParentEntity.SettlementDiscountVatAdjustment; }
                if (!ExcludedFields.Contains(Fields.TaxPointDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxPointDate))) { template.TaxPointDate = ParentEntity.TaxPointDate; }
                if (!ExcludedFields.Contains(Fields.TextImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TextImage))) { template.TextImage = ParentEntity.TextImage; }
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) { template.Type = ParentEntity.Type; }
                if (!ExcludedFields.Contains(Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueId))) { template.UniqueId = ParentEntity.UniqueId; }
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) { template.Value = ParentEntity.Value; }
                if (!ExcludedFields.Contains(Fields.VatValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatValue))) { template.VatValue = ParentEntity.VatValue; }
            }
            
            /// <summary>
            /// Create a new instance of a template
            /// </summary>
            public SalesTransaction AsSalesTransaction()
            {
                // The target is created first and then filled by Into, so every field Into copies
                // overwrites the value it was created with.
                SalesTransaction toReturn;

                // Only with a parent context can the new record be obtained from CompanyDatabase;
                // the cast assumes the context is a CompanyDatabase.
                if (ParentEntity.ParentContext != null)
                    toReturn = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesTransaction(false, true);
                else
                    toReturn = new SalesTransaction();

                // Applies the same include and exclude lists as a direct call to Into.
                Into(toReturn);

                // Without a parent context the result comes from the parameterless constructor, so
                // any string field left out of the copy stays null.
                return toReturn;
            }
        }

        /// <summary>
        /// Enumeration for SalesTransaction table/view fields.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Enumeration for SalesTransaction.Advanced
            /// </summary>
            Advanced,

            /// <summary>
            /// Enumeration for SalesTransaction.AllocatedInAdvance
            /// </summary>
            AllocatedInAdvance,

            /// <summary>
            /// Enumeration for SalesTransaction.Balance
            /// </summary>
            Balance,

            /// <summary>
            /// Enumeration for SalesTransaction.BalanceHoldForAdvPay
            /// </summary>
            BalanceHoldForAdvPay,

            /// <summary>
            /// Enumeration for SalesTransaction.BinaryImage
            /// </summary>
            BinaryImage,

            /// <summary>
            /// Enumeration for SalesTransaction.CashbookEntryReference
            /// </summary>
            CashbookEntryReference,

            /// <summary>
            /// Enumeration for SalesTransaction.CashbookTypeCode
            /// </summary>
            CashbookTypeCode,

            /// <summary>
            /// Enumeration for SalesTransaction.CashBookTypeCodeImport
            /// </summary>
            CashBookTypeCodeImport,

            /// <summary>
            /// Enumeration for SalesTransaction.CashReceiptRefundImport
            /// </summary>
            CashReceiptRefundImport,

            /// <summary>
            /// Enumeration for SalesTransaction.ContractId
            /// </summary>
            ContractId,

            /// <summary>
            /// Enumeration for SalesTransaction.ContractRenewalInvoice
            /// </summary>
            ContractRenewalInvoice,

            /// <summary>
            /// Enumeration for SalesTransaction.CreationDate
            /// </summary>
            CreationDate,

            /// <summary>
            /// Enumeration for SalesTransaction.CurrencyCode
            /// </summary>
            CurrencyCode,

            /// <summary>
            /// Enumeration for SalesTransaction.CustomerReference
            /// </summary>
            CustomerReference,

            /// <summary>
            /// Enumeration for SalesTransaction.Date
            /// </summary>
            Date,

            /// <summary>
            /// Enumeration for SalesTransaction.DeliveryAccountCode
            /// </summary>
            DeliveryAccountCode,

            /// <summary>
            /// Enumeration for SalesTransaction.DispDate
            /// </summary>
            DispDate,

            /// <summary>
            /// Enumeration for SalesTransaction.DisputedBy
            /// </summary>
            DisputedBy,

            /// <summary>
            /// Enumeration for SalesTransaction.DisputedIndicator
            /// </summary>
            DisputedIndicator,

            /// <summary>
            /// Enumeration for SalesTransaction.DueDate
            /// </summary>
            DueDate,

            /// <summary>
            /// Enumeration for SalesTransaction.EdiProcessedFlag
            /// </summary>
            EdiProcessedFlag,

            /// <summary>
            /// Enumeration for SalesTransaction.EdiTransactionNumber
            /// </summary>
            EdiTransactionNumber,

            /// <summary>
            /// Enumeration for SalesTransaction.EdiTransVersion
            /// </summary>
            EdiTransVersion,

            /// <summary>
            /// Enumeration for SalesTransaction.EuroConversionFlag
            /// </summary>
            EuroConversionFlag,

            /// <summary>
            /// Enumeration for SalesTransaction.EuroValue
            /// </summary>
            EuroValue,

            /// <summary>
            /// Enumeration for SalesTransaction.ForAllocInAdvan
            /// </summary>
            ForAllocInAdvan,

            /// <summary>
            /// Enumeration for SalesTransaction.ForeignBalance
            /// </summary>
            ForeignBalance,

            /// <summary>
            /// Enumeration for SalesTransaction.ForeignDecimalPlaces
            /// </summary>
            ForeignDecimalPlaces,

            /// <summary>
            /// Enumeration for SalesTransaction.ForeignExchangeRate
            /// </summary>
            ForeignExchangeRate,

            /// <summary>
            /// Enumeration for SalesTransaction.ForeignMultiply
            /// </summary>
            ForeignMultiply,

            /// <summary>
            /// Enumeration for SalesTransaction.ForeignValue
            /// </summary>
            ForeignValue,

            /// <summary>
            /// Enumeration for SalesTransaction.ForeignVat
            /// </summary>
            ForeignVat,

            /// <summary>
            /// Enumeration for SalesTransaction.FullAmountImport
            /// </summary>
            FullAmountImport,

            /// <summary>
            /// Enumeration for SalesTransaction.GatewayTransferred
            /// </summary>
            GatewayTransferred,

            /// <summary>
            /// Enumeration for SalesTransaction.GatewayUniqueId
            /// </summary>
            GatewayUniqueId,

            /// <summary>
            /// Enumeration for SalesTransaction.HoldsOriginalCurry
            /// </summary>
            HoldsOriginalCurry,

            /// <summary>
            /// Enumeration for SalesTransaction.LastExtractedDate
            /// </summary>
            LastExtractedDate,

            /// <summary>
            /// Enumeration for SalesTransaction.LastExtractedTime
            /// </summary>
            LastExtractedTime,

            /// <summary>
            /// Enumeration for SalesTransaction.LastReceipt
            /// </summary>
            LastReceipt,

            /// <summary>
            /// Enumeration for SalesTransaction.LastUpdatedDate
            /// </summary>
            LastUpdatedDate,

            /// <summary>
            /// Enumeration for SalesTransaction.LastUpdatedTime
            /// </summary>
            LastUpdatedTime,

            /// <summary>
            /// Enumeration for SalesTransaction.Memo
            /// </summary>
            Memo,

            /// <summary>
            /// Enumeration for SalesTransaction.NarrativeImport
            /// </summary>
            NarrativeImport,

            /// <summary>
            /// Enumeration for SalesTransaction.NominalLedgerPostingDate
            /// </summary>
            NominalLedgerPostingDate,

            /// <summary>
            /// Enumeration for SalesTransaction.PaidFlag
            /// </summary>
            PaidFlag,

            /// <summary>
            /// Enumeration for SalesTransaction.PaidIndicator
            /// </summary>
            PaidIndicator,

            /// <summary>
            /// Enumeration for SalesTransaction.PaymentDate
            /// </summary>
            PaymentDate,

            /// <summary>
            /// Enumeration for SalesTransaction.PeriodEndDate
            /// </summary>
            PeriodEndDate,

            /// <summary>
            /// Enumeration for SalesTransaction.ReasonCode
            /// </summary>
            ReasonCode,

            /// <summary>
            /// Enumeration for SalesTransaction.RecordStatus
            /// </summary>
            RecordStatus,

            /// <summary>
            /// Enumeration for SalesTransaction.Reference
            /// </summary>
            Reference,

            /// <summary>
            /// Enumeration for SalesTransaction.ReverseCharge
            /// </summary>
            ReverseCharge,

            /// <summary>
            /// Enumeration for SalesTransaction.S1DiscountDays
            /// </summary>
            S1DiscountDays,

            /// <summary>
            /// Enumeration for SalesTransaction.S2DiscountDays
            /// </summary>
            S2DiscountDays,

            /// <summary>
            /// Enumeration for SalesTransaction.SalesAccountCode
            /// </summary>
            SalesAccountCode,

            /// <summary>
            /// Enumeration for SalesTransaction.SalesRegionCode
            /// </summary>
            SalesRegionCode,

            /// <summary>
            /// Enumeration for SalesTransaction.SalesTerritoryCode
            /// </summary>
            SalesTerritoryCode,

            /// <summary>
            /// Enumeration for SalesTransaction.SalesType
            /// </summary>
            SalesType,

            /// <summary>
            /// Enumeration for SalesTransaction.Settlement1Discount
            /// </summary>
            Settlement1Discount,

            /// <summary>
            /// Enumeration for SalesTransaction.Settlement2Discount
            /// </summary>
            Settlement2Discount,

            /// <summary>
            /// Enumeration for SalesTransaction.SettlementDiscountVatAdjustment
            /// </summary>
            SettlementDiscountVatAdjustment,

            /// <summary>
            /// Enumeration for SalesTransaction.TaxPointDate
            /// </summary>
            TaxPointDate,

            /// <summary>
            /// Enumeration for SalesTransaction.TextImage
            /// </summary>
            TextImage,

            /// <summary>
            /// Enumeration for SalesTransaction.Type
            /// </summary>
            Type,

            /// <summary>
            /// Enumeration for SalesTransaction.UniqueId
            /// </summary>
            UniqueId,

            /// <summary>
            /// Enumeration for SalesTransaction.Value
            /// </summary>
            Value,

            /// <summary>
            /// Enumeration for SalesTransaction.VatValue
            /// </summary>
            VatValue,
        }

        #region Properties

        #region _st_account

        /// <summary>
        /// There are no comments for SalesAccountCode in the schema.
        /// </summary>
        [Column("st_account")]
        [Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        virtual public string SalesAccountCode { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for SalesAccountCode in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        virtual public string _st_account { get; set; }
        #endregion _st_account
        #region _st_trdate

        /// <summary>
        /// There are no comments for Date in the schema.
        /// </summary>
        [Column("st_trdate")]
        [Display(Name = "Date")]
        [OperaRequired(ErrorMessage = "Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        virtual public DateTime? Date { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Date in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        virtual public DateTime? _st_trdate { get; set; }
        #endregion _st_trdate
        #region _st_trref

        /// <summary>
        /// There are no comments for Reference in the schema.
        /// </summary>
        [Column("st_trref")]
        [Display(Name = "Reference")]
        [OperaRequired(ErrorMessage = "Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        virtual public string Reference { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Reference in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        virtual public string _st_trref { get; set; }
        #endregion _st_trref
        #region _st_custref

        /// <summary>
        /// There are no comments for CustomerReference in the schema.
        /// </summary>
        [Column("st_custref")]
        [Display(Name = "Customer Reference")]
        virtual public string CustomerReference { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for CustomerReference in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CustomerReference' instead.", true)]
        virtual public string _st_custref { get; set; }
        #endregion _st_custref
        #region _st_trtype

        /// <summary>
        /// There are no comments for Type in the schema.
        /// </summary>
        [Column("st_trtype")]
        [Display(Name = "Type")]
        [OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        virtual public string Type { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Type in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Type' instead.", true)]
        virtual public string _st_trtype { get; set; }
        #endregion _st_trtype
        #region _st_trvalue

        /// <summary>
        /// There are no comments for Value in the schema.
        /// </summary>
        [Column("st_trvalue")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal Value { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Value in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        virtual public decimal _st_trvalue { get; set; }
        #endregion _st_trvalue
        #region _st_vatval

        /// <summary>
        /// There are no comments for VatValue in the schema.
        /// </summary>
        [Column("st_vatval")]
        [Display(Name = "VAT Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal VatValue { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for VatValue in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatValue' instead.", true)]
        virtual public decimal _st_vatval { get; set; }
        #endregion _st_vatval
        #region _st_trbal

        /// <summary>
        /// There are no comments for Balance in the schema.
        /// </summary>
        [Column("st_trbal")]
        [Display(Name = "Balance")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal Balance { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Balance in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Balance' instead.", true)]
        virtual public decimal _st_trbal { get; set; }
        #endregion _st_trbal
        #region _jxservid

        /// <summary>
        /// There are no comments for ContractId in the schema.
        /// </summary>
        [Column("jxservid")]
        [Display(Name = "Contract Id")]
        virtual public int ContractId { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ContractId in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractId' instead.", true)]
        virtual public int _jxservid { get; set; }
        #endregion _jxservid
        #region _st_paid

        /// <summary>
        /// There are no comments for PaidIndicator in the schema.
        /// </summary>
        [Column("st_paid")]
        [Display(Name = "Paid Indicator")]
        virtual public string PaidIndicator { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for PaidIndicator in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PaidIndicator' instead.", true)]
        virtual public string _st_paid { get; set; }
        #endregion _st_paid
        #region _st_crdate

        /// <summary>
        /// There are no comments for CreationDate in the schema.
        /// </summary>
        [Column("st_crdate")]
        [Display(Name = "Creation Date")]
        virtual public DateTime? CreationDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for CreationDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        virtual public DateTime? _st_crdate { get; set; }
        #endregion _st_crdate
        #region _st_advance

        /// <summary>
        /// There are no comments for Advanced in the schema.
        /// </summary>
        [Column("st_advance")]
        [Display(Name = "Advanced")]
        virtual public string Advanced { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Advanced in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Advanced' instead.", true)]
        virtual public string _st_advance { get; set; }
        #endregion _st_advance
        #region _st_memo

        /// <summary>
        /// There are no comments for Memo in the schema.
        /// </summary>
        [Column("st_memo")]
        [Display(Name = "Memo")]
        virtual public string Memo { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Memo in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        virtual public string _st_memo { get; set; }
        #endregion _st_memo
        #region _st_payflag

        /// <summary>
        /// There are no comments for PaidFlag in the schema.
        /// </summary>
        [Column("st_payflag")]
        [Display(Name = "Paid Flag")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal PaidFlag { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for PaidFlag in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PaidFlag' instead.", true)]
        virtual public decimal _st_payflag { get; set; }
        #endregion _st_payflag
        #region _st_set1day

        /// <summary>
        /// There are no comments for S1DiscountDays in the schema.
        /// </summary>
        [Column("st_set1day")]
        [Display(Name = "S1 Discount Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal S1DiscountDays { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for S1DiscountDays in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'S1DiscountDays' instead.", true)]
        virtual public decimal _st_set1day { get; set; }
        #endregion _st_set1day
        #region _st_set1

        /// <summary>
        /// There are no comments for Settlement1Discount in the schema.
        /// </summary>
        [Column("st_set1")]
        [Display(Name = "Sett.1 Discount")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal Settlement1Discount { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Settlement1Discount in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Settlement1Discount' instead.", true)]
        virtual public decimal _st_set1 { get; set; }
        #endregion _st_set1
        #region _st_set2day

        /// <summary>
        /// There are no comments for S2DiscountDays in the schema.
        /// </summary>
        [Column("st_set2day")]
        [Display(Name = "S2 Discount Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal S2DiscountDays { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for S2DiscountDays in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'S2DiscountDays' instead.", true)]
        virtual public decimal _st_set2day { get; set; }
        #endregion _st_set2day
        #region _st_set2

        /// <summary>
        /// There are no comments for Settlement2Discount in the schema.
        /// </summary>
        [Column("st_set2")]
        [Display(Name = "Sett.2 Discount")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal Settlement2Discount { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for Settlement2Discount in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Settlement2Discount' instead.", true)]
        virtual public decimal _st_set2 { get; set; }
        #endregion _st_set2
        #region _st_payday

        /// <summary>
        /// There are no comments for PaymentDate in the schema.
        /// </summary>
        [Column("st_payday")]
        [Display(Name = "Payment Date")]
        virtual public DateTime? PaymentDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for PaymentDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PaymentDate' instead.", true)]
        virtual public DateTime? _st_payday { get; set; }
        #endregion _st_payday
        #region _jxrenewal

        /// <summary>
        /// There are no comments for ContractRenewalInvoice in the schema.
        /// </summary>
        [Column("jxrenewal")]
        [Display(Name = "Contract Renewal Invoice")]
        virtual public bool ContractRenewalInvoice { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ContractRenewalInvoice in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ContractRenewalInvoice' instead.", true)]
        virtual public bool _jxrenewal { get; set; }
        #endregion _jxrenewal
        #region _st_dueday

        /// <summary>
        /// There are no comments for DueDate in the schema.
        /// </summary>
        [Column("st_dueday")]
        [Display(Name = "Due Date")]
        virtual public DateTime? DueDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for DueDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DueDate' instead.", true)]
        virtual public DateTime? _st_dueday { get; set; }
        #endregion _st_dueday
        #region _st_fcurr

        /// <summary>
        /// There are no comments for CurrencyCode in the schema.
        /// </summary>
        [Column("st_fcurr")]
        [Display(Name = "F.Currency")]
        virtual public string CurrencyCode { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for CurrencyCode in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        virtual public string _st_fcurr { get; set; }
        #endregion _st_fcurr
        #region _st_fcrate

        /// <summary>
        /// There are no comments for ForeignExchangeRate in the schema.
        /// </summary>
        [Column("st_fcrate")]
        [Display(Name = "F.Exch. Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal ForeignExchangeRate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ForeignExchangeRate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignExchangeRate' instead.", true)]
        virtual public decimal _st_fcrate { get; set; }
        #endregion _st_fcrate
        #region _st_fcdec

        /// <summary>
        /// There are no comments for ForeignDecimalPlaces in the schema.
        /// </summary>
        [Column("st_fcdec")]
        [Display(Name = "F.Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal ForeignDecimalPlaces { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ForeignDecimalPlaces in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignDecimalPlaces' instead.", true)]
        virtual public decimal _st_fcdec { get; set; }
        #endregion _st_fcdec
        #region _st_fcval

        /// <summary>
        /// There are no comments for ForeignValue in the schema.
        /// </summary>
        [Column("st_fcval")]
        [Display(Name = "Foreign Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal ForeignValue { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ForeignValue in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        virtual public decimal _st_fcval { get; set; }
        #endregion _st_fcval
        #region _st_fcbal

        /// <summary>
        /// There are no comments for ForeignBalance in the schema.
        /// </summary>
        [Column("st_fcbal")]
        [Display(Name = "Foreign Balance")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal ForeignBalance { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ForeignBalance in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignBalance' instead.", true)]
        virtual public decimal _st_fcbal { get; set; }
        #endregion _st_fcbal
        #region _st_fcmult

        /// <summary>
        /// There are no comments for ForeignMultiply in the schema.
        /// </summary>
        [Column("st_fcmult")]
        [Display(Name = "F.Multiply")]
        virtual public bool ForeignMultiply { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ForeignMultiply in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignMultiply' instead.", true)]
        virtual public bool _st_fcmult { get; set; }
        #endregion _st_fcmult
        #region _st_dispute

        /// <summary>
        /// There are no comments for DisputedIndicator in the schema.
        /// </summary>
        [Column("st_dispute")]
        [Display(Name = "Disputed Indicator")]
        virtual public bool DisputedIndicator { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for DisputedIndicator in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DisputedIndicator' instead.", true)]
        virtual public bool _st_dispute { get; set; }
        #endregion _st_dispute
        #region _st_edi

        /// <summary>
        /// There are no comments for EdiProcessedFlag in the schema.
        /// </summary>
        [Column("st_edi")]
        [Display(Name = "EDI Processed Flag")]
        virtual public bool EdiProcessedFlag { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for EdiProcessedFlag in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EdiProcessedFlag' instead.", true)]
        virtual public bool _st_edi { get; set; }
        #endregion _st_edi
        #region _st_editx

        /// <summary>
        /// There are no comments for EdiTransactionNumber in the schema.
        /// </summary>
        [Column("st_editx")]
        [Display(Name = "EDI Transaction No.")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal EdiTransactionNumber { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for EdiTransactionNumber in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EdiTransactionNumber' instead.", true)]
        virtual public decimal _st_editx { get; set; }
        #endregion _st_editx
        #region _st_edivn

        /// <summary>
        /// There are no comments for EdiTransVersion in the schema.
        /// </summary>
        [Column("st_edivn")]
        [Display(Name = "EDI Trans. Version")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal EdiTransVersion { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for EdiTransVersion in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EdiTransVersion' instead.", true)]
        virtual public decimal _st_edivn { get; set; }
        #endregion _st_edivn
        #region _st_txtrep

        /// <summary>
        /// There are no comments for TextImage in the schema.
        /// </summary>
        [Column("st_txtrep")]
        [Display(Name = "Text Image")]
        virtual public string TextImage { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for TextImage in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TextImage' instead.", true)]
        virtual public string _st_txtrep { get; set; }
        #endregion _st_txtrep
        #region _st_binrep

        /// <summary>
        /// There are no comments for BinaryImage in the schema.
        /// </summary>
        [Column("st_binrep")]
        [Display(Name = "Binary Image")]
        virtual public bool BinaryImage { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for BinaryImage in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BinaryImage' instead.", true)]
        virtual public bool _st_binrep { get; set; }
        #endregion _st_binrep
        #region _st_advallc

        /// <summary>
        /// There are no comments for AllocatedInAdvance in the schema.
        /// </summary>
        [Column("st_advallc")]
        [Display(Name = "Allocated in Advance")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal AllocatedInAdvance { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for AllocatedInAdvance in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AllocatedInAdvance' instead.", true)]
        virtual public decimal _st_advallc { get; set; }
        #endregion _st_advallc
        #region _st_cbtype

        /// <summary>
        /// There are no comments for CashbookTypeCode in the schema.
        /// </summary>
        [Column("st_cbtype")]
        [Display(Name = "Cashbook Type")]
        virtual public string CashbookTypeCode { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for CashbookTypeCode in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CashbookTypeCode' instead.", true)]
        virtual public string _st_cbtype { get; set; }
        #endregion _st_cbtype
        #region _st_entry

        /// <summary>
        /// There are no comments for CashbookEntryReference in the schema.
        /// </summary>
        [Column("st_entry")]
        [Display(Name = "Cashbook Entry Ref")]
        virtual public string CashbookEntryReference { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for CashbookEntryReference in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CashbookEntryReference' instead.", true)]
        virtual public string _st_entry { get; set; }
        #endregion _st_entry
        #region _st_unique

        /// <summary>
        /// There are no comments for UniqueId in the schema.
        /// </summary>
        [Column("st_unique")]
        [Display(Name = "Unique ID")]
        virtual public string UniqueId { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for UniqueId in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UniqueId' instead.", true)]
        virtual public string _st_unique { get; set; }
        #endregion _st_unique
        #region _st_region

        /// <summary>
        /// There are no comments for SalesRegionCode in the schema.
        /// </summary>
        [Column("st_region")]
        [Display(Name = "Sales Region")]
        virtual public string SalesRegionCode { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for SalesRegionCode in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesRegionCode' instead.", true)]
        virtual public string _st_region { get; set; }
        #endregion _st_region
        #region _st_terr

        /// <summary>
        /// There are no comments for SalesTerritoryCode in the schema.
        /// </summary>
        [Column("st_terr")]
        [Display(Name = "Sales Territory")]
        virtual public string SalesTerritoryCode { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for SalesTerritoryCode in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesTerritoryCode' instead.", true)]
        virtual public string _st_terr { get; set; }
        #endregion _st_terr
        #region _st_type

        /// <summary>
        /// There are no comments for SalesType in the schema.
        /// </summary>
        [Column("st_type")]
        [Display(Name = "Sales Type")]
        virtual public string SalesType { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for SalesType in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesType' instead.", true)]
        virtual public string _st_type { get; set; }
        #endregion _st_type
        #region _st_fadval

        /// <summary>
        /// There are no comments for ForAllocInAdvan in the schema.
        /// </summary>
        [Column("st_fadval")]
        [Display(Name = "For. Alloc. in Advan")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal ForAllocInAdvan { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ForAllocInAdvan in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForAllocInAdvan' instead.", true)]
        virtual public decimal _st_fadval { get; set; }
        #endregion _st_fadval
        #region _st_delacc

        /// <summary>
        /// There are no comments for DeliveryAccountCode in the schema.
        /// </summary>
        [Column("st_delacc")]
        [Display(Name = "Delivery Account")]
        virtual public string DeliveryAccountCode { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for DeliveryAccountCode in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryAccountCode' instead.", true)]
        virtual public string _st_delacc { get; set; }
        #endregion _st_delacc
        #region _st_euro

        /// <summary>
        /// There are no comments for EuroValue in the schema.
        /// </summary>
        [Column("st_euro")]
        [Display(Name = "Euro Value")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal EuroValue { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for EuroValue in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EuroValue' instead.", true)]
        virtual public decimal _st_euro { get; set; }
        #endregion _st_euro
        #region _st_payadvl

        /// <summary>
        /// There are no comments for BalanceHoldForAdvPay in the schema.
        /// </summary>
        [Column("st_payadvl")]
        [Display(Name = "Bal hold for adv pay")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal BalanceHoldForAdvPay { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for BalanceHoldForAdvPay in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BalanceHoldForAdvPay' instead.", true)]
        virtual public decimal _st_payadvl { get; set; }
        #endregion _st_payadvl
        #region _st_eurind

        /// <summary>
        /// There are no comments for EuroConversionFlag in the schema.
        /// </summary>
        [Column("st_eurind")]
        [Display(Name = "Euro Conversion flag")]
        virtual public string EuroConversionFlag { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for EuroConversionFlag in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EuroConversionFlag' instead.", true)]
        virtual public string _st_eurind { get; set; }
        #endregion _st_eurind
        #region _st_origcur

        /// <summary>
        /// There are no comments for HoldsOriginalCurry in the schema.
        /// </summary>
        [Column("st_origcur")]
        [Display(Name = "Holds original Curry")]
        virtual public string HoldsOriginalCurry { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for HoldsOriginalCurry in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HoldsOriginalCurry' instead.", true)]
        virtual public string _st_origcur { get; set; }
        #endregion _st_origcur
        #region _st_pedate

        /// <summary>
        /// There are no comments for PeriodEndDate in the schema.
        /// </summary>
        [Column("st_pedate")]
        [Display(Name = "Period End Date")]
        virtual public DateTime? PeriodEndDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for PeriodEndDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PeriodEndDate' instead.", true)]
        virtual public DateTime? _st_pedate { get; set; }
        #endregion _st_pedate
        #region _st_gateid

        /// <summary>
        /// There are no comments for GatewayUniqueId in the schema.
        /// </summary>
        [Column("st_gateid")]
        [Display(Name = "Gateway Unique ID")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal GatewayUniqueId { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for GatewayUniqueId in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GatewayUniqueId' instead.", true)]
        virtual public decimal _st_gateid { get; set; }
        #endregion _st_gateid
        #region _st_gatetr

        /// <summary>
        /// There are no comments for GatewayTransferred in the schema.
        /// </summary>
        [Column("st_gatetr")]
        [Display(Name = "Gateway Transferred")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal GatewayTransferred { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for GatewayTransferred in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GatewayTransferred' instead.", true)]
        virtual public decimal _st_gatetr { get; set; }
        #endregion _st_gatetr
        #region _st_extdate

        /// <summary>
        /// There are no comments for LastExtractedDate in the schema.
        /// </summary>
        [Column("st_extdate")]
        [Display(Name = "Last Extracted Date")]
        virtual public DateTime? LastExtractedDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for LastExtractedDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastExtractedDate' instead.", true)]
        virtual public DateTime? _st_extdate { get; set; }
        #endregion _st_extdate
        #region _st_exttime

        /// <summary>
        /// There are no comments for LastExtractedTime in the schema.
        /// </summary>
        [Column("st_exttime")]
        [Display(Name = "Last Extracted Time")]
        virtual public string LastExtractedTime { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for LastExtractedTime in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastExtractedTime' instead.", true)]
        virtual public string _st_exttime { get; set; }
        #endregion _st_exttime
        #region _st_lupdate

        /// <summary>
        /// There are no comments for LastUpdatedDate in the schema.
        /// </summary>
        [Column("st_lupdate")]
        [Display(Name = "Last Updated Date")]
        virtual public DateTime? LastUpdatedDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for LastUpdatedDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdatedDate' instead.", true)]
        virtual public DateTime? _st_lupdate { get; set; }
        #endregion _st_lupdate
        #region _st_luptime

        /// <summary>
        /// There are no comments for LastUpdatedTime in the schema.
        /// </summary>
        [Column("st_luptime")]
        [Display(Name = "Last Updated Time")]
        virtual public string LastUpdatedTime { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for LastUpdatedTime in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdatedTime' instead.", true)]
        virtual public string _st_luptime { get; set; }
        #endregion _st_luptime
        #region _st_fullamt

        /// <summary>
        /// There are no comments for FullAmountImport in the schema.
        /// </summary>
        [Column("st_fullamt")]
        [Display(Name = "Full Amount - Import")]
        virtual public bool FullAmountImport { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for FullAmountImport in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FullAmountImport' instead.", true)]
        virtual public bool _st_fullamt { get; set; }
        #endregion _st_fullamt
        #region _st_fullcb

        /// <summary>
        /// There are no comments for CashBookTypeCodeImport in the schema.
        /// </summary>
        [Column("st_fullcb")]
        [Display(Name = "Cash Book Type - Import")]
        virtual public string CashBookTypeCodeImport { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for CashBookTypeCodeImport in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CashBookTypeCodeImport' instead.", true)]
        virtual public string _st_fullcb { get; set; }
        #endregion _st_fullcb
        #region _st_fullnar

        /// <summary>
        /// There are no comments for NarrativeImport in the schema.
        /// </summary>
        [Column("st_fullnar")]
        [Display(Name = "Narrative - Import")]
        virtual public string NarrativeImport { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for NarrativeImport in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NarrativeImport' instead.", true)]
        virtual public string _st_fullnar { get; set; }
        #endregion _st_fullnar
        #region _st_cash

        /// <summary>
        /// There are no comments for CashReceiptRefundImport in the schema.
        /// </summary>
        [Column("st_cash")]
        [Display(Name = "Cash (Receipt/Refund) - Import")]
        virtual public bool CashReceiptRefundImport { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for CashReceiptRefundImport in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CashReceiptRefundImport' instead.", true)]
        virtual public bool _st_cash { get; set; }
        #endregion _st_cash
        #region _st_rcode

        /// <summary>
        /// There are no comments for ReasonCode in the schema.
        /// </summary>
        [Column("st_rcode")]
        [Display(Name = "Reason")]
        virtual public string ReasonCode { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ReasonCode in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReasonCode' instead.", true)]
        virtual public string _st_rcode { get; set; }
        #endregion _st_rcode
        #region _st_ruser

        /// <summary>
        /// There are no comments for DisputedBy in the schema.
        /// </summary>
        [Column("st_ruser")]
        [Display(Name = "Disputed By")]
        virtual public string DisputedBy { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for DisputedBy in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DisputedBy' instead.", true)]
        virtual public string _st_ruser { get; set; }
        #endregion _st_ruser
        #region _st_rdate

        /// <summary>
        /// There are no comments for DispDate in the schema.
        /// </summary>
        [Column("st_rdate")]
        [Display(Name = "Disp. Date")]
        virtual public DateTime? DispDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for DispDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DispDate' instead.", true)]
        virtual public DateTime? _st_rdate { get; set; }
        #endregion _st_rdate
        #region _st_revchrg

        /// <summary>
        /// There are no comments for ReverseCharge in the schema.
        /// </summary>
        [Column("st_revchrg")]
        [Display(Name = "Reverse Charge")]
        virtual public bool ReverseCharge { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ReverseCharge in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReverseCharge' instead.", true)]
        virtual public bool _st_revchrg { get; set; }
        #endregion _st_revchrg
        #region _st_nlpdate

        /// <summary>
        /// There are no comments for NominalLedgerPostingDate in the schema.
        /// </summary>
        [Column("st_nlpdate")]
        [Display(Name = "NL Posting Date")]
        virtual public DateTime? NominalLedgerPostingDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for NominalLedgerPostingDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerPostingDate' instead.", true)]
        virtual public DateTime? _st_nlpdate { get; set; }
        #endregion _st_nlpdate
        #region _st_adjsv

        /// <summary>
        /// There are no comments for SettlementDiscountVatAdjustment in the schema.
        /// </summary>
        [Column("st_adjsv")]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal SettlementDiscountVatAdjustment { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for SettlementDiscountVatAdjustment in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
        virtual public decimal _st_adjsv { get; set; }
        #endregion _st_adjsv
        #region _st_lastrec

        /// <summary>
        /// There are no comments for LastReceipt in the schema.
        /// </summary>
        [Column("st_lastrec")]
        [Display(Name = "Last Receipt")]
        virtual public DateTime? LastReceipt { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for LastReceipt in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastReceipt' instead.", true)]
        virtual public DateTime? _st_lastrec { get; set; }
        #endregion _st_lastrec
        #region _st_fcvat

        /// <summary>
        /// There are no comments for ForeignVat in the schema.
        /// </summary>
        [Column("st_fcvat")]
        [Display(Name = "Foreign VAT")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        virtual public decimal ForeignVat { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for ForeignVat in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignVat' instead.", true)]
        virtual public decimal _st_fcvat { get; set; }
        #endregion _st_fcvat
        #region _st_taxpoin

        /// <summary>
        /// There are no comments for TaxPointDate in the schema.
        /// </summary>
        [Column("st_taxpoin")]
        [Display(Name = "Tax Point Date")]
        virtual public DateTime? TaxPointDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for TaxPointDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TaxPointDate' instead.", true)]
        virtual public DateTime? _st_taxpoin { get; set; }
        #endregion _st_taxpoin
        #region _datecreated

        /// <summary>
        /// There are no comments for RecordCreationDate in the schema.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        virtual public DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for RecordCreationDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        virtual public DateTime _datecreated { get; set; }
        #endregion _datecreated
        #region _datemodified

        /// <summary>
        /// There are no comments for RecordLastModifiedDate in the schema.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        virtual public DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for RecordLastModifiedDate in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        virtual public DateTime _datemodified { get; set; }
        #endregion _datemodified
        #region _state

        /// <summary>
        /// There are no comments for RecordStatus in the schema.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        virtual public short RecordStatus { get; set; }

        /// <summary>
        /// OBSOLETE - There are no comments for RecordStatus in the schema.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        virtual public short _state { get; set; }
        #endregion _state

        #region Navigation Properties

        /// <summary>
        /// No Comments Provided
        /// </summary>
        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<SalesAllocation> SalesAllocations { get; set; }

        /// <summary>
        /// No Comments Provided
        /// </summary>
        [Display(Name = "Collection of Rectfd Alloc. Trans.s")]
        public virtual ICollection<SalesRectfdAllocTran> SalesRectfdAllocTrans { get; set; }

        /// <summary>
        /// No Comments Provided
        /// </summary>
        [Display(Name = "Accounts (SL)")]
        public virtual SalesAccount SalesAccountsSl { get; set; }

        /// <summary>
        /// No Comments Provided
        /// </summary>
        [Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        /// <summary>
        /// No Comments Provided
        /// </summary>
        [Display(Name = "Reasons for Dispute")]
        public virtual SalesReasonsForDispute SalesReasonsForDispute { get; set; }

        #endregion Navigation Properties

        #region Computed Properties

        #region RecordStatusType

        /// <summary>
        ///  This is a wrapper property for RecordStatus that allows the assignment of the known enumerated (<see cref="RecordStatusTypes"/>) values instead of using magic numbers.
        /// </summary>
        /// <seealso cref="RecordStatus"/>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored short to the enum: 1 gives Active, 2 gives Deleted, 3 gives
            // Transaction, and any other value, including 0 on a record built without defaults,
            // gives UnknownType.
            get
            {
                // These literals must match the ones written by the setter and by
                // SetDefaultValues.
                short constActive = 1;
                short constDeleted = 2;
                short constTransaction = 3;

                // Compared in this order; the three values are distinct, so the order only affects
                // speed.
                if (this.RecordStatus == constActive)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == constDeleted)
                    return RecordStatusTypes.Deleted;
				else if (this.RecordStatus == constTransaction)
					return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading the property back may not return what was
            // assigned.
            set
            {
                // There is no default branch, so any enum value not listed has no effect.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Same value the getter reads as Active and that SetDefaultValues assigns.
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Same value the getter reads as Deleted.
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
        #endregion RecordStatusType

        #region TypeEnum

        /// <summary>
        /// Wrapper property for <see cref="Type"> allowing you to use one of the known enumerated values (<see cref="SalesTransactionTypeEnums"/>) instead of using 'magic' strings.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Type")]
        public SalesTransactionTypeEnums TypeEnum
        {
            // Exact, case-sensitive match with no Trim, unlike PaidIndicatorEnum. For example, "i"
            // or "I " reads as Unknown. A null Type also falls through to Unknown without
            // throwing, because == on strings accepts null.
            get
            {
                // Each letter here must match the letter written by the setter and the one tested
                // in TypeDisplayText, or a value would not survive a round trip.
                if (this.Type == "I")
                    return SalesTransactionTypeEnums.Invoice;
                else if (this.Type == "C")
                    return SalesTransactionTypeEnums.CreditNote;
                else if (this.Type == "A")
                    return SalesTransactionTypeEnums.Adjust;
                else if (this.Type == "R")
                    return SalesTransactionTypeEnums.Receipt;
                else if (this.Type == "D")
                    return SalesTransactionTypeEnums.Discount;
                else if (this.Type == "F")
                    return SalesTransactionTypeEnums.Refund;
                else if (this.Type == "B")
                    return SalesTransactionTypeEnums.BroughtForward;
                else
                    return SalesTransactionTypeEnums.Unknown;
            }

            // Assigning Unknown writes nothing and leaves Type as it was.
            set
            {
                // No default branch; enum values not listed below leave Type unchanged.
                switch (value)
                {
                    case SalesTransactionTypeEnums.Invoice:
                        // Read back as Invoice by the getter.
                        this.Type = "I";
                        break;

                    case SalesTransactionTypeEnums.CreditNote:
                        // Read back as CreditNote by the getter.
                        this.Type = "C";
                        break;

                    case SalesTransactionTypeEnums.Adjust:
                        // Read back as Adjust by the getter.
                        this.Type = "A";
                        break;

                    case SalesTransactionTypeEnums.Receipt:
                        // Read back as Receipt by the getter.
                        this.Type = "R";
                        break;

                    case SalesTransactionTypeEnums.Discount:
                        // Read back as Discount by the getter.
                        this.Type = "D";
                        break;

                    case SalesTransactionTypeEnums.Refund:
                        // Refund is stored as "F", not "R"; "R" is already used for Receipt.
                        this.Type = "F";
                        break;

                    case SalesTransactionTypeEnums.BroughtForward:
                        // Read back as BroughtForward by the getter.
                        this.Type = "B";
                        break;
                }
            }
        }

        /// <summary>
        /// When called, will return a string representing the value assigned to property <see cref="Type" /> as described by <see cref="SalesTransactionTypeEnums" />
        /// </summary>
        /// <returns>
        /// Values:
        /// <list type="table">
        /// <listheader>
        /// <term>Enum Name</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>Invoice</term>
        /// <description>Invoice</description>
        /// </item>
        /// <item>
        /// <term>CreditNote</term>
        /// <description>Cr.Note</description>
        /// </item>
        /// <item>
        /// <term>Adjust</term>
        /// <description>Adjust</description>
        /// </item>
        /// <item>
        /// <term>Receipt</term>
        /// <description>Receipt</description>
        /// </item>
        /// <item>
        /// <term>Discount</term>
        /// <description>Discount</description>
        /// </item>
        /// <item>
        /// <term>Refund</term>
        /// <description>Refund</description>
        /// </item>
        /// <item>
        /// <term>BroughtForward</term>
        /// <description>Brought Forward</description>
        /// </item>
        /// </list>
        /// </returns>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            // Uses the same exact-match tests as TypeEnum. Any other value, including null, gives
            // an empty string rather than a label.
            get
            {
	            // The label order and letters mirror TypeEnum; keep the two in step when adding a
	            // type.
	            if (this.Type == "I")
		            return "Invoice";
	            else if (this.Type == "C")
		            return "Cr.Note";
	            else if (this.Type == "A")
		            return "Adjust";
	            else if (this.Type == "R")
		            return "Receipt";
	            else if (this.Type == "D")
		            return "Discount";
	            else if (this.Type == "F")
		            return "Refund";
	            else if (this.Type == "B")
		            return "Brought Forward";
	            else
		            return "";
            }
        }
        #endregion

        #region PaidIndicatorEnum

        /// <summary>
        /// Wrapper property for <see cref="PaidIndicator">PaidIndicator</see> allowing you to use one of the known enumerated values (<see cref="SalesTransactionPaidIndicatorEnums"/>) instead of using 'magic' strings.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Paid Indicator")]
        public SalesTransactionPaidIndicatorEnums PaidIndicatorEnum
        {
            // The value is trimmed before comparing, so a blank or space-padded value reads as
            // NotPaid and " P" reads as Paid. Trim() requires PaidIndicator to be non-null, as
            // SetDefaultValues leaves it.
            get
            {
	            // An empty value is a valid state, NotPaid, not a missing value, so it is tested
	            // first and kept apart from Unknown.
	            if (this.PaidIndicator.Trim() == "")
		            return SalesTransactionPaidIndicatorEnums.NotPaid;
	            else if (this.PaidIndicator.Trim() == "A")
		            return SalesTransactionPaidIndicatorEnums.Alloc;
	            else if (this.PaidIndicator.Trim() == "B")
		            return SalesTransactionPaidIndicatorEnums.Balance;
	            else if (this.PaidIndicator.Trim() == "P")
		            return SalesTransactionPaidIndicatorEnums.Paid;
	            else
		            return SalesTransactionPaidIndicatorEnums.Unknown;
            }

            // Assigning Unknown writes nothing and leaves PaidIndicator unchanged.
            set
            {
                // No default branch; values not listed below have no effect.
                switch (value)
                {
                    case SalesTransactionPaidIndicatorEnums.NotPaid:
                        // Writes the empty string that the getter maps back to NotPaid after Trim.
                        this.PaidIndicator = "";
                        break;

                    case SalesTransactionPaidIndicatorEnums.Alloc:
                        // Read back as Alloc by the getter.
                        this.PaidIndicator = "A";
                        break;

                    case SalesTransactionPaidIndicatorEnums.Balance:
                        // Read back as Balance by the getter.
                        this.PaidIndicator = "B";
                        break;

                    case SalesTransactionPaidIndicatorEnums.Paid:
                        // Read back as Paid by the getter.
                        this.PaidIndicator = "P";
                        break;
                }
            }
        }

        /// <summary>
        /// When called, will return a string representing the value assigned to property <see cref="PaidIndicator" /> as described by <see cref="SalesTransactionPaidIndicatorEnums" />
        /// </summary>
        /// <returns>
        /// Values:
        /// <list type="table">
        /// <listheader>
        /// <term>Enum Name</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>NotPaid</term>
        /// <description>Not Paid</description>
        /// </item>
        /// <item>
        /// <term>Alloc</term>
        /// <description>Alloc</description>
        /// </item>
        /// <item>
        /// <term>Balance</term>
        /// <description>Balance</description>
        /// </item>
        /// <item>
        /// <term>Paid</term>
        /// <description>Paid</description>
        /// </item>
        /// </list>
        /// </returns>
        [Computed]
        [Display(Name = "Paid Indicator")]
        public virtual string PaidIndicatorDisplayText
        {
            // Mirrors PaidIndicatorEnum, including the Trim and its need for a non-null value.
            // Unrecognised codes give an empty string.
            get
            {
	            // A blank value shows "Not Paid", not an empty string; only unrecognised codes
	            // show empty.
	            if (this.PaidIndicator.Trim() == "")
		            return "Not Paid";
	            else if (this.PaidIndicator.Trim() == "A")
		            return "Alloc";
	            else if (this.PaidIndicator.Trim() == "B")
		            return "Balance";
	            else if (this.PaidIndicator.Trim() == "P")
		            return "Paid";
	            else
		            return "";
            }
        }
        #endregion

        #region AdvancedEnum

        /// <summary>
        /// Wrapper property for <see cref="Advanced">Advanced</see> allowing you to use one of the known enumerated values (<see cref="SalesTransactionAdvancedEnums"/>) instead of using 'magic' strings.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Advanced")]
        public SalesTransactionAdvancedEnums AdvancedEnum
        {
            // Blank and "N" are different stored values that map to two separate members, no and
            // No, so a blank value reads back as blank. Trim() requires Advanced to be non-null.
            get
            {
	            // Blank is tested first and maps to the lower-case no member, not to No.
	            if (this.Advanced.Trim() == "")
		            return SalesTransactionAdvancedEnums.no;
	            else if (this.Advanced.Trim() == "N")
		            return SalesTransactionAdvancedEnums.No;
	            else if (this.Advanced.Trim() == "Y")
		            return SalesTransactionAdvancedEnums.Yes;
	            else
		            return SalesTransactionAdvancedEnums.Unknown;
            }

            // Assigning Unknown writes nothing and leaves Advanced unchanged.
            set
            {
                // No default branch; values not listed below have no effect.
                switch (value)
                {
                    case SalesTransactionAdvancedEnums.no:
                        // Writes the blank form, so no and No stay distinct in the column.
                        this.Advanced = "";
                        break;

                    case SalesTransactionAdvancedEnums.No:
                        // Writes the explicit "N" form.
                        this.Advanced = "N";
                        break;

                    case SalesTransactionAdvancedEnums.Yes:
                        // Read back as Yes by the getter.
                        this.Advanced = "Y";
                        break;
                }
            }
        }

        /// <summary>
        /// When called, will return a string representing the value assigned to property <see cref="Advanced" /> as described by <see cref="SalesTransactionAdvancedEnums" />
        /// </summary>
        /// <returns>
        /// Values:
        /// <list type="table">
        /// <listheader>
        /// <term>Enum Name</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>no</term>
        /// <description>No</description>
        /// </item>
        /// <item>
        /// <term>No</term>
        /// <description>No</description>
        /// </item>
        /// <item>
        /// <term>Yes</term>
        /// <description>Yes</description>
        /// </item>
        /// </list>
        /// </returns>
        [Computed]
        [Display(Name = "Advanced")]
        public virtual string AdvancedDisplayText
        {
            // Both blank and "N" show "No", so the display text cannot tell the no and No members
            // apart. Unrecognised codes give an empty string.
            get
            {
	            // Trims the same way AdvancedEnum does, so both properties read a padded value the
	            // same way.
	            if (this.Advanced.Trim() == "")
		            return "No";
	            else if (this.Advanced.Trim() == "N")
		            return "No";
	            else if (this.Advanced.Trim() == "Y")
		            return "Yes";
	            else
		            return "";
            }
        }
        #endregion

        #region SettlementDiscountVatAdjustmentEnum

        /// <summary>
        /// Wrapper property for <see cref="SettlementDiscountVatAdjustment">SettlementDiscountVatAdjustment</see> allowing you to use one of the known enumerated values (<see cref="SalesTransactionSettlementDiscountVatAdjustmentEnums"/>) instead of using 'magic' strings.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public SalesTransactionSettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
        {
            // Decimal equality ignores scale, so a stored 1.00 matches 1m. A fractional value such
            // as 1.5, allowed by the 0 to 9 range, reads as Unknown.
            get
            {
	            // 0 is the value a new record has, since SetDefaultValues does not set this
	            // column, so a fresh record reads as NoAdjustment.
	            if (this.SettlementDiscountVatAdjustment == 0m)
		            return SalesTransactionSettlementDiscountVatAdjustmentEnums.NoAdjustment;
	            else if (this.SettlementDiscountVatAdjustment == 1m)
		            return SalesTransactionSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment;
	            else if (this.SettlementDiscountVatAdjustment == 2m)
		            return SalesTransactionSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment;
	            else
		            return SalesTransactionSettlementDiscountVatAdjustmentEnums.Unknown;
            }

            // Assigning Unknown writes nothing and leaves the stored number unchanged.
            set
            {
                // No default branch; values not listed below have no effect.
                switch (value)
                {
                    case SalesTransactionSettlementDiscountVatAdjustmentEnums.NoAdjustment:
                        // Read back as NoAdjustment by the getter.
                        this.SettlementDiscountVatAdjustment = 0m;
                        break;

                    case SalesTransactionSettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
                        // Read back as SettDiscVATAdjustment by the getter.
                        this.SettlementDiscountVatAdjustment = 1m;
                        break;

                    case SalesTransactionSettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
                        // Read back as GeneralVATAdjustment by the getter.
                        this.SettlementDiscountVatAdjustment = 2m;
                        break;
                }
            }
        }

        /// <summary>
        /// When called, will return a string representing the value assigned to property <see cref="SettlementDiscountVatAdjustment" /> as described by <see cref="SalesTransactionSettlementDiscountVatAdjustmentEnums" />
        /// </summary>
        /// <returns>
        /// Values:
        /// <list type="table">
        /// <listheader>
        /// <term>Enum Name</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>NoAdjustment</term>
        /// <description>No Adjustment</description>
        /// </item>
        /// <item>
        /// <term>SettDiscVATAdjustment</term>
        /// <description>Settlement DiscountountVAT Adjustment</description>
        /// </item>
        /// <item>
        /// <term>GeneralVATAdjustment</term>
        /// <description>General VAT Adjustment</description>
        /// </item>
        /// </list>
        /// </returns>
        [Computed]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            // Uses the same numeric tests as SettlementDiscountVatAdjustmentEnum. Values 3 to 9
            // are within the attribute's range but still give an empty string.
            get
            {
	            // Keep these labels in step with the returns table in this property's summary.
	            if (this.SettlementDiscountVatAdjustment == 0m)
		            return "No Adjustment";
	            else if (this.SettlementDiscountVatAdjustment == 1m)
		            return "Settlement DiscountountVAT Adjustment";
	            else if (this.SettlementDiscountVatAdjustment == 2m)
		            return "General VAT Adjustment";
	            else
		            return "";
            }
        }
        #endregion


        #endregion Computed Properties

        #endregion Properties
    }
}
