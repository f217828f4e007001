/*
 * Maps one row of the ihead table to an entity whose typed properties are each bound by [Column]
 * to a database column. Each property is paired with an obsolete, unmapped alias that stops code
 * from using the raw column name. New records are prepared through SetDefaultValues and
 * SetNewRecordId, either directly or through the three-argument constructor. SalesAccount and
 * CRMSalesProject load their related row lazily from the parent CompanyDatabase and cache it, and
 * PreSave writes the cached row's key back into SalesAccountCode or SalesOpportunity before
 * saving. A nested copy request copies a chosen set of fields into another header, and computed
 * properties turn stored codes into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The debugger shows a header by these three properties, so headers in a watch window can be
    /// told apart by document number, account and name without expanding them.
    /// </summary>
    [DebuggerDisplay("SOPHeader [DocumentNumber={DocumentNumber}, SalesAccountCode={SalesAccountCode}, Name={Name}]")]
    [Table("ihead")]
    public class SOPHeader : CoreModelClass
    {
        /// <summary>
        /// Get the table name of the model
        /// </summary>
        public override string GetTableName()
        {
            // Returns the same literal as the [Table] attribute and GetDatabaseTableName. All
            // three must change together if the table is renamed, or code asking the instance for
            // its table will disagree with the mapping.
            return "ihead";
        }
        /// <summary>
        /// Get the (default) table name of the model at runtime
        /// </summary>
        /// <returns>The (default) table name of the model at runtime</returns>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName, so the table name can be read without an instance. It
            // returns the same literal.
            return "ihead";
        }


        /// <summary>
        /// Internal cached field for the auto-populating property that corresponds to
        /// <see cref="SOPHeader.SalesAccountCode"/>
        /// </summary>
        private SalesAccount __SalesAccount = null;
        /// <summary>
        /// Internal cache check to see whether we've already tried to fetch <see cref="SOPHeader.__SalesAccount"/>
        /// </summary>
        private bool __FetchedSalesAccount = false;
        /// <summary>
        /// Internal cached field for the auto-populating property that corresponds to
        /// <see cref="SOPHeader.SalesOpportunity"/>
        /// </summary>
        private CRMSalesProject __CRMSalesProject = null;
        /// <summary>
        /// Internal cache check to see whether we've already tried to fetch <see cref="SOPHeader.__CRMSalesProject"/>
        /// </summary>
        private bool __FetchedCRMSalesProject = false;

        #region Constructors
        /// <summary>
        /// Create new SOPHeader object
        /// </summary>
        public SOPHeader()
        {
        }

        /// <summary>
        /// Create new SOPHeader object and possibly run <see cref="SetDefaultValues"/>
        /// and/or <see cref="SetNewRecordId"/> on it
        /// </summary>
        /// <param name="parentContext">The associated <see cref="Context.CompanyDatabase"/> (IF ANY)</param>
        /// <param name="setDefaultValues">Set if you wish to call <see cref="SetDefaultValues"/></param>
        /// <param name="setRecordNewId">Set if you wish to call <see cref="SetNewRecordId"/></param>
        public SOPHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is set before the optional steps run. Passing null leaves a header
            // whose SalesAccount and CRMSalesProject getters throw when they reach the point where
            // they must query.
            this.ParentContext = parentContext;
            // Defaults are applied before the record id is assigned. With both flags false, the
            // result equals the parameterless constructor plus a parent context.
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }

        #endregion

        #region Functions
        /// <summary>
        /// Set the default values on a new SOPHeader object
        /// </summary>
        public void SetDefaultValues()
        {
            // Every text column listed here starts as an empty string rather than null, and the
            // Trim calls in IgnoreEnum and IgnoreDisplayText depend on this. Numeric and boolean
            // columns are not touched and keep their CLR defaults of zero or false, and the
            // nullable date columns stay null. Status becomes empty, so StatusEnum reads Unknown
            // until a status is chosen.
            this.DocumentNumber = "";
            this.SalesAccountCode = "";
            this.Name = "";
            this.AddressLine1 = "";
            this.AddressLine2 = "";
            this.AddressLine3 = "";
            this.AddressLine4 = "";
            this.CustomerReference = "";
            this.DespatchedMethod = "";
            this.DeliveryAddressL1 = "";
            this.DeliveryAddressL2 = "";
            this.DeliveryAddressL3 = "";
            this.DeliveryAddressL4 = "";
            this.DeliveryAddressL5 = "";
            this.DeliveryPostCode = "";
            this.Ignore = "";
            this.NarrativeLine1 = "";
            this.NarrativeLine2 = "";
            this.Proforma = "";
            this.Quotation = "";
            this.Invoice = "";
            this.Credit = "";
            this.Delivery = "";
            this.SalesOrder = "";
            this.PostAccountCode = "";
            this.WarehouseReference = "";
            this.Status = "";
            this.Memo = "";
            this.Region = "";
            this.Territory = "";
            this.Route = "";
            this.RevQuotation = "";
            this.RevProforma = "";
            this.RevOrder = "";
            this.RevDeliveryNote = "";
            this.RevInvoice = "";
            this.RevCreditNote = "";
            this.PrnStatus = "";
            this.CurrencyCode = "";
            this.ForeignValue = "";
            this.ForeignVat = "";
            this.PostCode = "";
            this.DeliveryTerms = "";
            this.NatureOfTransaction = "";
            this.ModeOfTransport = "";
            this.SoftLockUserId = "";
            this.RaisedBy = "";
            this.AnalysisCostCentreCode = "";
            this.CreditCardNumber = "";
            this.CcExpiryMmYy = "";
            this.CcAuthoriseNumber = "";
            this.CcName = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            // An empty code here means a later CRMSalesProject lookup searches for a project whose
            // SalesProjectCode is empty, unless a caller or PreSave fills it first.
            this.SalesOpportunity = "";
            this.SpmDocumentStatus = "";

            // Both stamps are required by their attributes, so a new header gets them here. Each
            // property calls the base class's Now separately.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the value that RecordStatusType reads as Active, so a header with defaults
            // starts active.
            this.RecordStatus = 1;

        }

        /// <summary>
        /// Called within the repository and context save processes, to allow the object to manipulate
        /// related objects
        /// </summary>
        /// <param name="context">Current database context</param>
        internal override void PreSave(CoreContext context)
        {
            // Both conditions are needed. The fetched flag becomes true after a lazy load or any
            // assignment through the SalesAccount setter, and the null check skips the case where
            // no account was found or null was assigned, which leaves SalesAccountCode as it was.
            // When a cached account exists, its code overwrites SalesAccountCode, so a code set
            // directly after loading or assigning the account is replaced on save.
            if (__FetchedSalesAccount && __SalesAccount != null)
            {
                this.SalesAccountCode = this.__SalesAccount.SalesAccountCode;
                // A header linked to a real account is taken out of prospect mode. This matters
                // because the SalesAccount getter's query matches only when ProspectDocument is
                // false.
                this.ProspectDocument = false;
            }
            // The same rule applies to the sales project: only a cached, non-null project pushes
            // its SalesProjectCode into SalesOpportunity, and a null assignment leaves the stored
            // code alone.
            if (__FetchedCRMSalesProject && __CRMSalesProject != null)
            {
                this.SalesOpportunity = this.__CRMSalesProject.SalesProjectCode;
            }
        }

        /// <summary>
        /// Sets a new RecordId on the data
        /// </summary>
        public void SetNewRecordId()
        {
            // RecordId and NewId belong to the base class. Calling this again on an existing
            // header replaces its id.
            this.RecordId = NewId();
        }

        /// <summary>
        /// This function can be called to get a chainable function that allows you to define
        /// fields to copy, into an existing record.
        /// </summary>
        /// <returns>A Chainable "CopyRecord" Request</returns>
        public SOPHeaderCopyRecordRequest CopyRecord()
        {
            // Returns a request bound to this header as the source; nothing is copied until Into
            // or AsSOPHeader is called on it. For example,
            // header.CopyRecord().ExceptFields(Fields.DocumentNumber).AsSOPHeader() yields a new
            // header carrying every listed field except the document number.
            return new SOPHeaderCopyRecordRequest(this);
        }

        #endregion

        #region Copy Record Helper
        /// <summary>
        /// Holds the source header and the include and exclude lists between chained calls. One
        /// request can be applied with Into to several targets, and each application reuses the
        /// same lists.
        /// </summary>
        public class SOPHeaderCopyRecordRequest
        {
            private SOPHeader ParentEntity { get; set; }
            private SOPHeader TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means there is no include filter, so every field passes that half of
            /// the test in Into.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Into checks exclusions first, so a field named in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public SOPHeaderCopyRecordRequest(SOPHeader entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Set the fields to copy - if you DON'T call this function - then it will copy ALL fields by default
            /// </summary>
            /// <param name="field">Required field</param>
            /// <param name="fields">Optional fields</param>
            public SOPHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list rather than adding to it, so a second
                // WithFields call discards the first. Duplicate entries are kept but do no harm,
                // because Into only asks Contains.
                this.IncludedFields = fields.ToList();
                // The required first argument is appended after the optional ones. Order does not
                // matter because Into only tests membership; WithFields(Fields.Name, Fields.Memo)
                // yields the list [Memo, Name].
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Set the fields to NOT copy - all other fields are still copied
            /// </summary>
            /// <param name="field">Required field</param>
            /// <param name="fields">Optional fields</param>
            public SOPHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces rather than extends, so ExceptFields(A) followed by
                // ExceptFields(B) excludes only B.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// This function, copies the fields (by default ALL fields unless you specify the ExceptFields option) from this entity into
            /// an existing entity
            /// </summary>
            /// <param name="template">The Existing entity to overwrite values with</param>
            public void Into(SOPHeader template)
            {
                // Each line copies one Fields member from ParentEntity into template when the
                // field is not excluded and either no include list was given or the field is in
                // it. Example: after WithFields(Fields.Name,
                // Fields.Memo).ExceptFields(Fields.Memo), Name is copied, Memo is excluded, and
                // every other field fails the include test, so only template.Name changes.
                // Properties without a Fields member are never copied, including RecordId, the
                // creation and modification dates, foreign-key columns and navigation properties.
                if (!this.ExcludedFields.Contains(Fields.AddressLine1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = this.ParentEntity.AddressLine1;
                if (!this.ExcludedFields.Contains(Fields.AddressLine2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = this.ParentEntity.AddressLine2;
                if (!this.ExcludedFields.Contains(Fields.AddressLine3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = this.ParentEntity.AddressLine3;
                if (!this.ExcludedFields.Contains(Fields.AddressLine4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = this.ParentEntity.AddressLine4;
                if (!this.ExcludedFields.Contains(Fields.AnalysisCostCentreCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AnalysisCostCentreCode))) template.AnalysisCostCentreCode = this.ParentEntity.AnalysisCostCentreCode;
                if (!this.ExcludedFields.Contains(Fields.CcAuthoriseNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CcAuthoriseNumber))) template.CcAuthoriseNumber = this.ParentEntity.CcAuthoriseNumber;
                if (!this.ExcludedFields.Contains(Fields.CcExpiryMmYy) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CcExpiryMmYy))) template.CcExpiryMmYy = this.ParentEntity.CcExpiryMmYy;
                if (!this.ExcludedFields.Contains(Fields.CcName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CcName))) template.CcName = this.ParentEntity.CcName;
                if (!this.ExcludedFields.Contains(Fields.CiDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CiDays))) template.CiDays = this.ParentEntity.CiDays;
                if (!this.ExcludedFields.Contains(Fields.ContactId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContactId))) template.ContactId = this.ParentEntity.ContactId;
                if (!this.ExcludedFields.Contains(Fields.Credit) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Credit))) template.Credit = this.ParentEntity.Credit;
                if (!this.ExcludedFields.Contains(Fields.CreditCardNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreditCardNumber))) template.CreditCardNumber = this.ParentEntity.CreditCardNumber;
                if (!this.ExcludedFields.Contains(Fields.CreditNoteDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreditNoteDate))) template.CreditNoteDate = this.ParentEntity.CreditNoteDate;
                if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = this.ParentEntity.CurrencyCode;
                if (!this.ExcludedFields.Contains(Fields.CustomerReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerReference))) template.CustomerReference = this.ParentEntity.CustomerReference;
                if (!this.ExcludedFields.Contains(Fields.Date) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Date))) template.Date = this.ParentEntity.Date;
                if (!this.ExcludedFields.Contains(Fields.Delivery) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Delivery))) template.Delivery = this.ParentEntity.Delivery;
                if (!this.ExcludedFields.Contains(Fields.DeliveryAddressL1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddressL1))) template.DeliveryAddressL1 = this.ParentEntity.DeliveryAddressL1;
                if (!this.ExcludedFields.Contains(Fields.DeliveryAddressL2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddressL2))) template.DeliveryAddressL2 = this.ParentEntity.DeliveryAddressL2;
                if (!this.ExcludedFields.Contains(Fields.DeliveryAddressL3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddressL3))) template.DeliveryAddressL3 = this.ParentEntity.DeliveryAddressL3;
                if (!this.ExcludedFields.Contains(Fields.DeliveryAddressL4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddressL4))) template.DeliveryAddressL4 = this.ParentEntity.DeliveryAddressL4;
                if (!this.ExcludedFields.Contains(Fields.DeliveryAddressL5) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddressL5))) template.DeliveryAddressL5 = this.ParentEntity.DeliveryAddressL5;
                if (!this.ExcludedFields.Contains(Fields.DeliveryDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryDate))) template.DeliveryDate = this.ParentEntity.DeliveryDate;
                if (!this.ExcludedFields.Contains(Fields.DeliveryPostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryPostCode))) template.DeliveryPostCode = this.ParentEntity.DeliveryPostCode;
                if (!this.ExcludedFields.Contains(Fields.DeliveryTerms) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryTerms))) template.DeliveryTerms = this.ParentEntity.DeliveryTerms;
                if (!this.ExcludedFields.Contains(Fields.DespatchedMethod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DespatchedMethod))) template.DespatchedMethod = this.ParentEntity.DespatchedMethod;
                // DocumentNumber is copied by default like any other field, so a full copy gives
                // the target the source's document number unless it is excluded.
                if (!this.ExcludedFields.Contains(Fields.DocumentNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocumentNumber))) template.DocumentNumber = this.ParentEntity.DocumentNumber;
                if (!this.ExcludedFields.Contains(Fields.DocumentOrigin) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocumentOrigin))) template.DocumentOrigin = this.ParentEntity.DocumentOrigin;
                if (!this.ExcludedFields.Contains(Fields.DocumentValidUntil) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocumentValidUntil))) template.DocumentValidUntil = this.ParentEntity.DocumentValidUntil;
                if (!this.ExcludedFields.Contains(Fields.DueDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DueDate))) template.DueDate = this.ParentEntity.DueDate;
                if (!this.ExcludedFields.Contains(Fields.EdiProcessedFlag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiProcessedFlag))) template.EdiProcessedFlag = this.ParentEntity.EdiProcessedFlag;
                if (!this.ExcludedFields.Contains(Fields.EdiTransactionNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiTransactionNumber))) template.EdiTransactionNumber = this.ParentEntity.EdiTransactionNumber;
                if (!this.ExcludedFields.Contains(Fields.EdiTransVersion) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiTransVersion))) template.EdiTransVersion = this.ParentEntity.EdiTransVersion;
                if (!this.ExcludedFields.Contains(Fields.EndContractInvoice) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EndContractInvoice))) template.EndContractInvoice = this.ParentEntity.EndContractInvoice;
                if (!this.ExcludedFields.Contains(Fields.ExcludingVat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExcludingVat))) template.ExcludingVat = this.ParentEntity.ExcludingVat;
                if (!this.ExcludedFields.Contains(Fields.ForeignDecimalPlaces) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignDecimalPlaces))) template.ForeignDecimalPlaces = this.ParentEntity.ForeignDecimalPlaces;
                if (!this.ExcludedFields.Contains(Fields.ForeignExchangeRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignExchangeRate))) template.ForeignExchangeRate = this.ParentEntity.ForeignExchangeRate;
                if (!this.ExcludedFields.Contains(Fields.ForeignMultiply) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignMultiply))) template.ForeignMultiply = this.ParentEntity.ForeignMultiply;
                if (!this.ExcludedFields.Contains(Fields.ForeignValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignValue))) template.ForeignValue = this.ParentEntity.ForeignValue;
                if (!this.ExcludedFields.Contains(Fields.ForeignVat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignVat))) template.ForeignVat = this.ParentEntity.ForeignVat;
                if (!this.ExcludedFields.Contains(Fields.GatewayDocument) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.GatewayDocument))) template.GatewayDocument = this.ParentEntity.GatewayDocument;
                if (!this.ExcludedFields.Contains(Fields.Ignore) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Ignore))) template.Ignore = this.ParentEntity.Ignore;
                if (!this.ExcludedFields.Contains(Fields.Invoice) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Invoice))) template.Invoice = this.ParentEntity.Invoice;
                if (!this.ExcludedFields.Contains(Fields.InvoiceDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.InvoiceDate))) template.InvoiceDate = this.ParentEntity.InvoiceDate;
                if (!this.ExcludedFields.Contains(Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Memo))) template.Memo = this.ParentEntity.Memo;
                if (!this.ExcludedFields.Contains(Fields.ModeOfTransport) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ModeOfTransport))) template.ModeOfTransport = this.ParentEntity.ModeOfTransport;
                if (!this.ExcludedFields.Contains(Fields.Name) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Name))) template.Name = this.ParentEntity.Name;
                if (!this.ExcludedFields.Contains(Fields.NarrativeLine1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NarrativeLine1))) template.NarrativeLine1 = this.ParentEntity.NarrativeLine1;
                if (!this.ExcludedFields.Contains(Fields.NarrativeLine2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NarrativeLine2))) template.NarrativeLine2 = this.ParentEntity.NarrativeLine2;
                if (!this.ExcludedFields.Contains(Fields.NatureOfTransaction) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NatureOfTransaction))) template.NatureOfTransaction = this.ParentEntity.NatureOfTransaction;
                if (!this.ExcludedFields.Contains(Fields.NominalDepartmentCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;
                if (!this.ExcludedFields.Contains(Fields.NominalProjectCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = this.ParentEntity.NominalProjectCode;
                if (!this.ExcludedFields.Contains(Fields.OrderDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OrderDate))) template.OrderDate = this.ParentEntity.OrderDate;
                if (!this.ExcludedFields.Contains(Fields.OverallDiscount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OverallDiscount))) template.OverallDiscount = this.ParentEntity.OverallDiscount;
                if (!this.ExcludedFields.Contains(Fields.OverallDiscountValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OverallDiscountValue))) template.OverallDiscountValue = this.ParentEntity.OverallDiscountValue;
                if (!this.ExcludedFields.Contains(Fields.OwnerId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OwnerId))) template.OwnerId = this.ParentEntity.OwnerId;
                if (!this.ExcludedFields.Contains(Fields.PostAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostAccountCode))) template.PostAccountCode = this.ParentEntity.PostAccountCode;
                if (!this.ExcludedFields.Contains(Fields.PostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostCode))) template.PostCode = this.ParentEntity.PostCode;
                if (!this.ExcludedFields.Contains(Fields.Priority) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Priority))) template.Priority = this.ParentEntity.Priority;
                if (!this.ExcludedFields.Contains(Fields.PrnStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PrnStatus))) template.PrnStatus = this.ParentEntity.PrnStatus;
                if (!this.ExcludedFields.Contains(Fields.Proforma) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Proforma))) template.Proforma = this.ParentEntity.Proforma;
                if (!this.ExcludedFields.Contains(Fields.ProformaDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProformaDate))) template.ProformaDate = this.ParentEntity.ProformaDate;
                // ProspectDocument travels with the copy, but the target's own PreSave resets it
                // to false if the target holds a cached non-null SalesAccount.
                if (!this.ExcludedFields.Contains(Fields.ProspectDocument) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProspectDocument))) template.ProspectDocument = this.ParentEntity.ProspectDocument;
                if (!this.ExcludedFields.Contains(Fields.Quotation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Quotation))) template.Quotation = this.ParentEntity.Quotation;
                if (!this.ExcludedFields.Contains(Fields.QuotationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuotationDate))) template.QuotationDate = this.ParentEntity.QuotationDate;
                if (!this.ExcludedFields.Contains(Fields.RaisedBy) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RaisedBy))) template.RaisedBy = this.ParentEntity.RaisedBy;
                // RecordStatus is copied, so a copy of a header that reads Deleted is Deleted too.
                // The creation and modification stamps have no Fields member and keep the target's
                // values.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.Region) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Region))) template.Region = this.ParentEntity.Region;
                if (!this.ExcludedFields.Contains(Fields.RevCreditNote) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevCreditNote))) template.RevCreditNote = this.ParentEntity.RevCreditNote;
                if (!this.ExcludedFields.Contains(Fields.RevDeliveryNote) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevDeliveryNote))) template.RevDeliveryNote = this.ParentEntity.RevDeliveryNote;
                if (!this.ExcludedFields.Contains(Fields.ReverseCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReverseCharge))) template.ReverseCharge = this.ParentEntity.ReverseCharge;
                if (!this.ExcludedFields.Contains(Fields.RevInvoice) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevInvoice))) template.RevInvoice = this.ParentEntity.RevInvoice;
                if (!this.ExcludedFields.Contains(Fields.RevOrder) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevOrder))) template.RevOrder = this.ParentEntity.RevOrder;
                if (!this.ExcludedFields.Contains(Fields.RevProforma) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevProforma))) template.RevProforma = this.ParentEntity.RevProforma;
                if (!this.ExcludedFields.Contains(Fields.RevQuotation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RevQuotation))) template.RevQuotation = this.ParentEntity.RevQuotation;
                if (!this.ExcludedFields.Contains(Fields.Route) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Route))) template.Route = this.ParentEntity.Route;
                if (!this.ExcludedFields.Contains(Fields.S1DiscountDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.S1DiscountDays))) template.S1DiscountDays = this.ParentEntity.S1DiscountDays;
                if (!this.ExcludedFields.Contains(Fields.S2DiscountDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.S2DiscountDays))) template.S2DiscountDays = this.ParentEntity.S2DiscountDays;
                // Only the code string is copied, not the source's cached SalesAccount. If the
                // target holds its own fetched non-null account, the target's PreSave overwrites
                // this copied code with that account's code.
                if (!this.ExcludedFields.Contains(Fields.SalesAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
                if (!this.ExcludedFields.Contains(Fields.SalesAppId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesAppId))) template.SalesAppId = this.ParentEntity.SalesAppId;
                // Works like the account code: a cached non-null CRMSalesProject on the target
                // replaces this value in PreSave.
                if (!this.ExcludedFields.Contains(Fields.SalesOpportunity) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesOpportunity))) template.SalesOpportunity = this.ParentEntity.SalesOpportunity;
                if (!this.ExcludedFields.Contains(Fields.SalesOrder) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesOrder))) template.SalesOrder = this.ParentEntity.SalesOrder;
                if (!this.ExcludedFields.Contains(Fields.Sett1Discount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Sett1Discount))) template.Sett1Discount = this.ParentEntity.Sett1Discount;
                if (!this.ExcludedFields.Contains(Fields.Sett2Discount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Sett2Discount))) template.Sett2Discount = this.ParentEntity.Sett2Discount;
                if (!this.ExcludedFields.Contains(Fields.Settlement1DiscountAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Settlement1DiscountAmount))) template.Settlement1DiscountAmount = this.ParentEntity.Settlement1DiscountAmount;
                if (!this.ExcludedFields.Contains(Fields.Settlement2DiscountAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Settlement2DiscountAmount))) template.Settlement2DiscountAmount = this.ParentEntity.Settlement2DiscountAmount;
                if (!this.ExcludedFields.Contains(Fields.SoftLockUserId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SoftLockUserId))) template.SoftLockUserId = this.ParentEntity.SoftLockUserId;
                if (!this.ExcludedFields.Contains(Fields.SpmDocumentStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpmDocumentStatus))) template.SpmDocumentStatus = this.ParentEntity.SpmDocumentStatus;
                if (!this.ExcludedFields.Contains(Fields.StartContractInvoice) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StartContractInvoice))) template.StartContractInvoice = this.ParentEntity.StartContractInvoice;
                if (!this.ExcludedFields.Contains(Fields.Status) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Status))) template.Status = this.ParentEntity.Status;
                if (!this.ExcludedFields.Contains(Fields.TaxPointDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxPointDate))) template.TaxPointDate = this.ParentEntity.TaxPointDate;
                if (!this.ExcludedFields.Contains(Fields.Territory) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Territory))) template.Territory = this.ParentEntity.Territory;
                if (!this.ExcludedFields.Contains(Fields.Vat) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Vat))) template.Vat = this.ParentEntity.Vat;
                if (!this.ExcludedFields.Contains(Fields.VatOnly) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatOnly))) template.VatOnly = this.ParentEntity.VatOnly;
                // Values are assigned as they are; this method applies none of the range or
                // required attributes declared on the properties.
                if (!this.ExcludedFields.Contains(Fields.WarehouseReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.WarehouseReference))) template.WarehouseReference = this.ParentEntity.WarehouseReference;
            }

            /// <summary>
            /// This function, copies the fields (by default ALL fields) unless you specify the ExceptFields option) from this entity into
            /// a brand-new entity
            /// </summary>
            /// <returns>A new SOPHeader entity only with the required fields overwritten</returns>
            public SOPHeader AsSOPHeader()
            {
                // With a parent context, the new header comes from the context's GetNewSOPHeader
                // with arguments false and true. Without one, the parameterless constructor gives
                // a header with no defaults and no record id, so fields left out of the copy stay
                // null, zero or false.
                SOPHeader newEntity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSOPHeader(false, true) : new SOPHeader();
                // Into then overwrites whatever the creation step set, for every field the lists
                // allow.
                Into(newEntity);
                return newEntity;
            }
        }

        #endregion

        #region Field Attributes
        /// <summary>
        /// Every mapped property below follows this pattern: [Column] names the ihead column,
        /// [Display] gives the UI label, and an optional required or [Range] attribute adds
        /// validation. Here the required attribute marks DocumentNumber as text that must be given;
        /// SetDefaultValues only sets it to an empty string.
        /// </summary>
        [Column("ih_doc")]
        [Display(Name = "Document Number")]
        [OperaRequired(ErrorMessage = "Document Number must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DocumentNumber {get; set;}
        /// <summary>
        /// Each unmapped alias carries the raw column name and an Obsolete attribute with error set
        /// to true, so any code that reads or writes it fails to compile and is pointed to the
        /// mapped property. NotMapped keeps Entity Framework from treating the alias as a column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DocumentNumber' instead.", true)]
        public virtual string _ih_doc {get; set;}

        /// <summary>
        /// PreSave refreshes this key from a cached SalesAccount. The SalesAccount getter compares
        /// it with each account's SalesAccountCode when it queries.
        /// </summary>
        [Column("ih_account")]
        [Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SalesAccountCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _ih_account {get; set;}

        [Column("ih_name")]
        [Display(Name = "Name")]
        public virtual string Name {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Name' instead.", true)]
        public virtual string _ih_name {get; set;}

        [Column("ih_addr1")]
        [Display(Name = "Address Line 1")]
        public virtual string AddressLine1 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _ih_addr1 {get; set;}

        [Column("ih_addr2")]
        [Display(Name = "Address Line 2")]
        public virtual string AddressLine2 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _ih_addr2 {get; set;}

        [Column("ih_addr3")]
        [Display(Name = "Address Line 3")]
        public virtual string AddressLine3 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _ih_addr3 {get; set;}

        [Column("ih_addr4")]
        [Display(Name = "Address Line 4")]
        public virtual string AddressLine4 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _ih_addr4 {get; set;}

        [Column("ih_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _ih_date {get; set;}

        [Column("ih_custref")]
        [Display(Name = "Customer Reference")]
        public virtual string CustomerReference {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CustomerReference' instead.", true)]
        public virtual string _ih_custref {get; set;}

        [Column("ih_desp")]
        [Display(Name = "Despatched Method")]
        public virtual string DespatchedMethod {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DespatchedMethod' instead.", true)]
        public virtual string _ih_desp {get; set;}

        [Column("ih_delad1")]
        [Display(Name = "Delivery Address L1")]
        public virtual string DeliveryAddressL1 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddressL1' instead.", true)]
        public virtual string _ih_delad1 {get; set;}

        [Column("ih_delad2")]
        [Display(Name = "Delivery Address L2")]
        public virtual string DeliveryAddressL2 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddressL2' instead.", true)]
        public virtual string _ih_delad2 {get; set;}

        [Column("ih_delad3")]
        [Display(Name = "Delivery Address L3")]
        public virtual string DeliveryAddressL3 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddressL3' instead.", true)]
        public virtual string _ih_delad3 {get; set;}

        [Column("ih_delad4")]
        [Display(Name = "Delivery Address L4")]
        public virtual string DeliveryAddressL4 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddressL4' instead.", true)]
        public virtual string _ih_delad4 {get; set;}

        [Column("ih_delad5")]
        [Display(Name = "Delivery Address L5")]
        public virtual string DeliveryAddressL5 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddressL5' instead.", true)]
        public virtual string _ih_delad5 {get; set;}

        [Column("ih_deladpc")]
        [Display(Name = "Del. Post Code")]
        public virtual string DeliveryPostCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryPostCode' instead.", true)]
        public virtual string _ih_deladpc {get; set;}

        /// <summary>
        /// The property is named Ignore but labelled Frequency. IgnoreEnum and IgnoreDisplayText
        /// decode its one-letter codes after trimming.
        /// </summary>
        [Column("ih_ignore")]
        [Display(Name = "Frequency")]
        public virtual string Ignore {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Ignore' instead.", true)]
        public virtual string _ih_ignore {get; set;}

        /// <summary>
        /// Range with typeof(decimal) parses the string bounds as decimals, so a value from -9999
        /// to 99999 inclusive passes validation, while 100000 or -10000 fails with the shared
        /// message.
        /// </summary>
        [Column("ih_sdis1")]
        [Display(Name = "Sett1 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Sett1Discount {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Sett1Discount' instead.", true)]
        public virtual decimal _ih_sdis1 {get; set;}

        [Column("ih_sdis2")]
        [Display(Name = "Sett2 Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Sett2Discount {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Sett2Discount' instead.", true)]
        public virtual decimal _ih_sdis2 {get; set;}

        [Column("ih_odisc")]
        [Display(Name = "Overall Disc.")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscount {get; set;}
        [NotMapped]
        [Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual decimal _ih_odisc {get; set;}

        [Column("ih_narr1")]
        [Display(Name = "Narrative Line 1")]
        public virtual string NarrativeLine1 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'NarrativeLine1' instead.", true)]
        public virtual string _ih_narr1 {get; set;}

        [Column("ih_narr2")]
        [Display(Name = "Narrative Line 2")]
        public virtual string NarrativeLine2 {get; set;}
        [NotMapped]
        [Obsolete("Use property 'NarrativeLine2' instead.", true)]
        public virtual string _ih_narr2 {get; set;}

        [Column("ih_prodate")]
        [Display(Name = "Proforma Date")]
        public virtual DateTime? ProformaDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ProformaDate' instead.", true)]
        public virtual DateTime? _ih_prodate {get; set;}

        [Column("ih_quodate")]
        [Display(Name = "Quotation Date")]
        public virtual DateTime? QuotationDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'QuotationDate' instead.", true)]
        public virtual DateTime? _ih_quodate {get; set;}

        [Column("ih_credate")]
        [Display(Name = "Credit Note Date")]
        public virtual DateTime? CreditNoteDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CreditNoteDate' instead.", true)]
        public virtual DateTime? _ih_credate {get; set;}

        [Column("ih_invdate")]
        [Display(Name = "Invoice Date")]
        public virtual DateTime? InvoiceDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'InvoiceDate' instead.", true)]
        public virtual DateTime? _ih_invdate {get; set;}

        [Column("ih_deldate")]
        [Display(Name = "Delivery Date")]
        public virtual DateTime? DeliveryDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryDate' instead.", true)]
        public virtual DateTime? _ih_deldate {get; set;}

        [Column("ih_orddate")]
        [Display(Name = "Order Date")]
        public virtual DateTime? OrderDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'OrderDate' instead.", true)]
        public virtual DateTime? _ih_orddate {get; set;}

        [Column("ih_proform")]
        [Display(Name = "Proforma")]
        public virtual string Proforma {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Proforma' instead.", true)]
        public virtual string _ih_proform {get; set;}

        [Column("ih_quotat")]
        [Display(Name = "Quotation")]
        public virtual string Quotation {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Quotation' instead.", true)]
        public virtual string _ih_quotat {get; set;}

        [Column("ih_invoice")]
        [Display(Name = "Invoice")]
        public virtual string Invoice {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Invoice' instead.", true)]
        public virtual string _ih_invoice {get; set;}

        [Column("ih_credit")]
        [Display(Name = "Credit")]
        public virtual string Credit {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Credit' instead.", true)]
        public virtual string _ih_credit {get; set;}

        [Column("ih_deliv")]
        [Display(Name = "Delivery")]
        public virtual string Delivery {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Delivery' instead.", true)]
        public virtual string _ih_deliv {get; set;}

        [Column("ih_sorder")]
        [Display(Name = "Sales Order")]
        public virtual string SalesOrder {get; set;}
        [NotMapped]
        [Obsolete("Use property 'SalesOrder' instead.", true)]
        public virtual string _ih_sorder {get; set;}

        /// <summary>
        /// Money columns such as this accept -99999999999 through 999999999999 under validation.
        /// The bounds are strings because decimal is not a permitted attribute argument type in C#.
        /// </summary>
        [Column("ih_exvat")]
        [Display(Name = "Excluding VAT")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExcludingVat {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ExcludingVat' instead.", true)]
        public virtual decimal _ih_exvat {get; set;}

        [Column("ih_vat")]
        [Display(Name = "VAT")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Vat {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Vat' instead.", true)]
        public virtual decimal _ih_vat {get; set;}

        /// <summary>
        /// The discount-day columns allow -9 to 99, so 99 passes and 100 fails. The property is
        /// decimal, so a fraction such as 7.5 is also within range.
        /// </summary>
        [Column("ih_sdays1")]
        [Display(Name = "S1 Discount Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S1DiscountDays {get; set;}
        [NotMapped]
        [Obsolete("Use property 'S1DiscountDays' instead.", true)]
        public virtual decimal _ih_sdays1 {get; set;}

        [Column("ih_sdays2")]
        [Display(Name = "S2 Discount Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S2DiscountDays {get; set;}
        [NotMapped]
        [Obsolete("Use property 'S2DiscountDays' instead.", true)]
        public virtual decimal _ih_sdays2 {get; set;}

        [Column("ih_samnt1")]
        [Display(Name = "Sett.1 Disc. Amount")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement1DiscountAmount {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Settlement1DiscountAmount' instead.", true)]
        public virtual decimal _ih_samnt1 {get; set;}

        [Column("ih_samnt2")]
        [Display(Name = "Sett.2 Disc. Amount")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement2DiscountAmount {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Settlement2DiscountAmount' instead.", true)]
        public virtual decimal _ih_samnt2 {get; set;}

        [Column("ih_overval")]
        [Display(Name = "Overall Disc. Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscountValue {get; set;}
        [NotMapped]
        [Obsolete("Use property 'OverallDiscountValue' instead.", true)]
        public virtual decimal _ih_overval {get; set;}

        [Column("ih_postacc")]
        [Display(Name = "Post Account")]
        public virtual string PostAccountCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'PostAccountCode' instead.", true)]
        public virtual string _ih_postacc {get; set;}

        [Column("ih_loc")]
        [Display(Name = "Warehouse Code")]
        public virtual string WarehouseReference {get; set;}
        [NotMapped]
        [Obsolete("Use property 'WarehouseReference' instead.", true)]
        public virtual string _ih_loc {get; set;}

        /// <summary>
        /// Status is required text. StatusEnum and StatusDisplayText read it without trimming, so
        /// it must hold exactly one of their letters to be recognised.
        /// </summary>
        [Column("ih_docstat")]
        [Display(Name = "Status")]
        [OperaRequired(ErrorMessage = "Status must be specified", DataType=OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Status {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Status' instead.", true)]
        public virtual string _ih_docstat {get; set;}

        [Column("ih_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _ih_memo {get; set;}

        /// <summary>
        /// Priority, like ForeignDecimalPlaces, is limited to 0 through 9. A negative value fails
        /// validation here, unlike the wider ranges that admit small negatives.
        /// </summary>
        [Column("ih_priorty")]
        [Display(Name = "Priority")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Priority {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Priority' instead.", true)]
        public virtual decimal _ih_priorty {get; set;}

        [Column("ih_region")]
        [Display(Name = "Region")]
        public virtual string Region {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Region' instead.", true)]
        public virtual string _ih_region {get; set;}

        [Column("ih_terrtry")]
        [Display(Name = "Territory")]
        public virtual string Territory {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Territory' instead.", true)]
        public virtual string _ih_terrtry {get; set;}

        [Column("ih_route")]
        [Display(Name = "Route")]
        public virtual string Route {get; set;}
        [NotMapped]
        [Obsolete("Use property 'Route' instead.", true)]
        public virtual string _ih_route {get; set;}

        [Column("ih_due")]
        [Display(Name = "Due Date")]
        public virtual DateTime? DueDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DueDate' instead.", true)]
        public virtual DateTime? _ih_due {get; set;}

        [Column("ih_revquo")]
        [Display(Name = "Rev.Quotation")]
        public virtual string RevQuotation {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RevQuotation' instead.", true)]
        public virtual string _ih_revquo {get; set;}

        [Column("ih_revpro")]
        [Display(Name = "Rev.Proforma")]
        public virtual string RevProforma {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RevProforma' instead.", true)]
        public virtual string _ih_revpro {get; set;}

        [Column("ih_revord")]
        [Display(Name = "Rev.Order")]
        public virtual string RevOrder {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RevOrder' instead.", true)]
        public virtual string _ih_revord {get; set;}

        [Column("ih_revdel")]
        [Display(Name = "Rev.Delivery Note")]
        public virtual string RevDeliveryNote {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RevDeliveryNote' instead.", true)]
        public virtual string _ih_revdel {get; set;}

        [Column("ih_revinv")]
        [Display(Name = "Rev.Invoice")]
        public virtual string RevInvoice {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RevInvoice' instead.", true)]
        public virtual string _ih_revinv {get; set;}

        [Column("ih_revcrn")]
        [Display(Name = "Rev.Credit Note")]
        public virtual string RevCreditNote {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RevCreditNote' instead.", true)]
        public virtual string _ih_revcrn {get; set;}

        [Column("ih_prtstat")]
        [Display(Name = "Prn Status")]
        public virtual string PrnStatus {get; set;}
        [NotMapped]
        [Obsolete("Use property 'PrnStatus' instead.", true)]
        public virtual string _ih_prtstat {get; set;}

        [Column("ih_dcontr")]
        [Display(Name = "CI Days")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CiDays {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CiDays' instead.", true)]
        public virtual decimal _ih_dcontr {get; set;}

        [Column("ih_scontr")]
        [Display(Name = "Start Contract Inv.")]
        public virtual DateTime? StartContractInvoice {get; set;}
        [NotMapped]
        [Obsolete("Use property 'StartContractInvoice' instead.", true)]
        public virtual DateTime? _ih_scontr {get; set;}

        [Column("ih_econtr")]
        [Display(Name = "End Contract Inv.")]
        public virtual DateTime? EndContractInvoice {get; set;}
        [NotMapped]
        [Obsolete("Use property 'EndContractInvoice' instead.", true)]
        public virtual DateTime? _ih_econtr {get; set;}

        [Column("ih_fcurr")]
        [Display(Name = "F.Currency")]
        public virtual string CurrencyCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _ih_fcurr {get; set;}

        [Column("ih_fcdec")]
        [Display(Name = "F.Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDecimalPlaces {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ForeignDecimalPlaces' instead.", true)]
        public virtual decimal _ih_fcdec {get; set;}

        /// <summary>
        /// ForeignValue and ForeignVat are text columns despite their names, so SetDefaultValues
        /// gives them empty strings rather than zero.
        /// </summary>
        [Column("ih_fcval")]
        [Display(Name = "Foreign Value")]
        public virtual string ForeignValue {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual string _ih_fcval {get; set;}

        [Column("ih_fcrate")]
        [Display(Name = "F.Exchange Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignExchangeRate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ForeignExchangeRate' instead.", true)]
        public virtual decimal _ih_fcrate {get; set;}

        [Column("ih_fcvat")]
        [Display(Name = "F.VAT")]
        public virtual string ForeignVat {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ForeignVat' instead.", true)]
        public virtual string _ih_fcvat {get; set;}

        [Column("ih_addpc")]
        [Display(Name = "Post Code")]
        public virtual string PostCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _ih_addpc {get; set;}

        [Column("ih_delt")]
        [Display(Name = "Delivery Terms")]
        public virtual string DeliveryTerms {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DeliveryTerms' instead.", true)]
        public virtual string _ih_delt {get; set;}

        [Column("ih_ntrn")]
        [Display(Name = "Nature of Transact.")]
        public virtual string NatureOfTransaction {get; set;}
        [NotMapped]
        [Obsolete("Use property 'NatureOfTransaction' instead.", true)]
        public virtual string _ih_ntrn {get; set;}

        [Column("ih_mtrn")]
        [Display(Name = "Mode of Transport")]
        public virtual string ModeOfTransport {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ModeOfTransport' instead.", true)]
        public virtual string _ih_mtrn {get; set;}

        /// <summary>
        /// Boolean columns such as this are not set by SetDefaultValues and start false.
        /// </summary>
        [Column("ih_fcmult")]
        [Display(Name = "F.Multiply")]
        public virtual bool ForeignMultiply {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ForeignMultiply' instead.", true)]
        public virtual bool _ih_fcmult {get; set;}

        [Column("ih_edi")]
        [Display(Name = "EDI Processed Flag")]
        public virtual bool EdiProcessedFlag {get; set;}
        [NotMapped]
        [Obsolete("Use property 'EdiProcessedFlag' instead.", true)]
        public virtual bool _ih_edi {get; set;}

        [Column("ih_editx")]
        [Display(Name = "EDI Transaction No.")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EdiTransactionNumber {get; set;}
        [NotMapped]
        [Obsolete("Use property 'EdiTransactionNumber' instead.", true)]
        public virtual decimal _ih_editx {get; set;}

        [Column("ih_edivn")]
        [Display(Name = "EDI Trans. Version")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EdiTransVersion {get; set;}
        [NotMapped]
        [Obsolete("Use property 'EdiTransVersion' instead.", true)]
        public virtual decimal _ih_edivn {get; set;}

        [Column("sq_user")]
        [Display(Name = "Soft Lock User ID")]
        public virtual string SoftLockUserId {get; set;}
        [NotMapped]
        [Obsolete("Use property 'SoftLockUserId' instead.", true)]
        public virtual string _sq_user {get; set;}

        [Column("ih_raised")]
        [Display(Name = "Raised By")]
        public virtual string RaisedBy {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RaisedBy' instead.", true)]
        public virtual string _ih_raised {get; set;}

        [Column("ih_analsys")]
        [Display(Name = "Analysis/Cost Centre")]
        public virtual string AnalysisCostCentreCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'AnalysisCostCentreCode' instead.", true)]
        public virtual string _ih_analsys {get; set;}

        [Column("ih_ccard")]
        [Display(Name = "Credit Card No.")]
        public virtual string CreditCardNumber {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CreditCardNumber' instead.", true)]
        public virtual string _ih_ccard {get; set;}

        [Column("ih_expiry")]
        [Display(Name = "CC Expiry MM/YY")]
        public virtual string CcExpiryMmYy {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CcExpiryMmYy' instead.", true)]
        public virtual string _ih_expiry {get; set;}

        [Column("ih_cauth")]
        [Display(Name = "CC Authorise No.")]
        public virtual string CcAuthoriseNumber {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CcAuthoriseNumber' instead.", true)]
        public virtual string _ih_cauth {get; set;}

        [Column("ih_cname")]
        [Display(Name = "CC Name")]
        public virtual string CcName {get; set;}
        [NotMapped]
        [Obsolete("Use property 'CcName' instead.", true)]
        public virtual string _ih_cname {get; set;}

        [Column("ih_ebridge")]
        [Display(Name = "Gateway Document")]
        public virtual bool GatewayDocument {get; set;}
        [NotMapped]
        [Obsolete("Use property 'GatewayDocument' instead.", true)]
        public virtual bool _ih_ebridge {get; set;}

        [Column("ih_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _ih_project {get; set;}

        [Column("ih_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode {get; set;}
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _ih_job {get; set;}

        [Column("ih_taxpoin")]
        [Display(Name = "Tax Point Date")]
        public virtual DateTime? TaxPointDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'TaxPointDate' instead.", true)]
        public virtual DateTime? _ih_taxpoin {get; set;}

        [Column("ih_revchrg")]
        [Display(Name = "Reverse Charge")]
        public virtual bool ReverseCharge {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ReverseCharge' instead.", true)]
        public virtual bool _ih_revchrg {get; set;}

        [Column("ih_validto")]
        [Display(Name = "Document Valid Until")]
        public virtual DateTime? DocumentValidUntil {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DocumentValidUntil' instead.", true)]
        public virtual DateTime? _ih_validto {get; set;}

        /// <summary>
        /// ContactId and OwnerId are plain int columns with no range attribute, and a new header
        /// holds 0 in each.
        /// </summary>
        [Column("ih_contid")]
        [Display(Name = "Contact ID")]
        public virtual int ContactId {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ContactId' instead.", true)]
        public virtual int _ih_contid {get; set;}

        [Column("ih_ownerid")]
        [Display(Name = "Owner ID")]
        public virtual int OwnerId {get; set;}
        [NotMapped]
        [Obsolete("Use property 'OwnerId' instead.", true)]
        public virtual int _ih_ownerid {get; set;}

        /// <summary>
        /// Holds the code that the CRMSalesProject getter looks up and that PreSave refreshes from
        /// a cached project.
        /// </summary>
        [Column("ih_sprojid")]
        [Display(Name = "Sales Opportunity")]
        public virtual string SalesOpportunity {get; set;}
        [NotMapped]
        [Obsolete("Use property 'SalesOpportunity' instead.", true)]
        public virtual string _ih_sprojid {get; set;}

        [Column("ih_status")]
        [Display(Name = "SPM Document Status")]
        public virtual string SpmDocumentStatus {get; set;}
        [NotMapped]
        [Obsolete("Use property 'SpmDocumentStatus' instead.", true)]
        public virtual string _ih_status {get; set;}

        /// <summary>
        /// Besides being copied and stored, this flag gates the SalesAccount lookup: while it is
        /// true the query's condition cannot match, so the lazy getter returns null. PreSave sets
        /// it to false when an account is cached.
        /// </summary>
        [Column("ih_prospec")]
        [Display(Name = "Prospect Document")]
        public virtual bool ProspectDocument {get; set;}
        [NotMapped]
        [Obsolete("Use property 'ProspectDocument' instead.", true)]
        public virtual bool _ih_prospec {get; set;}

        [Column("ih_vatonly")]
        [Display(Name = "VAT Only")]
        public virtual bool VatOnly {get; set;}
        [NotMapped]
        [Obsolete("Use property 'VatOnly' instead.", true)]
        public virtual bool _ih_vatonly {get; set;}

        /// <summary>
        /// Stored as a decimal from -9 to 99, but DocumentOriginEnum and DocumentOriginDisplayText
        /// recognise only 0 through 5.
        /// </summary>
        [Column("ih_origin")]
        [Display(Name = "Document origin")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DocumentOrigin {get; set;}
        [NotMapped]
        [Obsolete("Use property 'DocumentOrigin' instead.", true)]
        public virtual decimal _ih_origin {get; set;}

        [Column("ih_said")]
        [Display(Name = "Sales App ID")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalesAppId {get; set;}
        [NotMapped]
        [Obsolete("Use property 'SalesAppId' instead.", true)]
        public virtual decimal _ih_said {get; set;}

        /// <summary>
        /// Required and not nullable, so a header built without SetDefaultValues holds
        /// DateTime.MinValue here until it is stamped.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated {get; set;}

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified {get; set;}

        /// <summary>
        /// Required small integer; RecordStatusType maps 1, 2 and 3 to Active, Deleted and
        /// Transaction. Int16 matches the SmallIntegerType declared in the required attribute.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus {get; set;}
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state {get; set;}

        #endregion


        #region Join Properties

        /// <summary>
        /// These collections and Warehouse are virtual auto-properties that Entity Framework fills.
        /// With proxy creation and lazy loading enabled, they load on first access.
        /// </summary>
        [Display(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }
        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }
        [Display(Name = "Warehouse")]
        public virtual StockWarehouse Warehouse { get; set; }
        /// <summary>
        /// Mapped foreign-key column for the account link. While it is non-null, the SalesAccount
        /// getter does not query and returns only what is cached or assigned.
        /// </summary>
        [Column("_fk_company_ihead_sname_salesaccount_sn_account")]
        [Display(Name = "Foreign key field for sname to ihead - SalesAccount to SOPHeaders")]
        public virtual string _VirtualForeignKeyForfkcompanyiheadsnamesalesaccountsnaccount { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyiheadsnamesalesaccountsnaccount' instead.", true)]
        public virtual string __fk_company_ihead_sname_salesaccount_sn_account { get; set; }
        /// <summary>
        /// A lazily loaded, cached link to the header's account, built by hand with the two private
        /// fields rather than by Entity Framework. Reading it may query the database. Assigning it
        /// marks it fetched and makes PreSave copy the account's code into SalesAccountCode.
        /// </summary>
        [Display(Name = "Accounts (SL)")]
        public virtual SalesAccount SalesAccount
        {
            get
            {
                // The fetched flag, not the cached value, decides whether to query, so a lookup
                // that found nothing is not repeated on the next read.
                if (!__FetchedSalesAccount) // not only is has been populated, it may have been set to null which we don't want to execute again
                {
                    // A query happens only when no foreign-key value is present and nothing is
                    // cached. Otherwise the getter falls through and returns the cached field,
                    // which may be null.
                    if ((_VirtualForeignKeyForfkcompanyiheadsnamesalesaccountsnaccount == null && __SalesAccount == null)) // no foreign key exists
                    {
                        // we need to go talk to the database to find the item
                        CompanyDatabase context = (CompanyDatabase)ParentContext;
                        // A header built without a parent context cannot load its account, so the
                        // first read that reaches this point throws.
                        if (context == null)
                        {
                            throw new Exception("Unable to obtain parent context");
                        }
                        // Matches on SalesAccountCode and also requires this header's
                        // ProspectDocument to be false, so for a prospect header no row can match
                        // and the result is null. FirstOrDefault returns the first match or null,
                        // so duplicate codes yield one account.
                        __SalesAccount = context.SalesAccounts.FirstOrDefault(p => p.SalesAccountCode == this.SalesAccountCode && this.ProspectDocument == false);
                        // Set only after the query returns, so if the query throws, the flag stays
                        // false and the next read tries again.
                        __FetchedSalesAccount = true;
                    }
                }
                // Every path ends here, returning null when nothing was found or when the foreign
                // key skipped the lookup.
                return __SalesAccount;
            }
            set
            {
                // Any assignment, including null, marks the value fetched, so the getter never
                // queries again for this instance. Assigning null therefore hides any matching
                // account from this object.
                __FetchedSalesAccount = true;
                __SalesAccount = value;
            }
        }
        /// <summary>
        /// Nullable int foreign-key column for the sales project. When it has a value, the
        /// CRMSalesProject getter does not query.
        /// </summary>
        [Column("_fk_company_ihead_dmsproj_crmsalesproject_sprojid")]
        [Display(Name = "Foreign key field for dmsproj to ihead - CRMSalesProject to SOPHeaders")]
        public virtual int? _VirtualForeignKeyForfkcompanyiheaddmsprojcrmsalesprojectsprojid { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyiheaddmsprojcrmsalesprojectsprojid' instead.", true)]
        public virtual int? __fk_company_ihead_dmsproj_crmsalesproject_sprojid { get; set; }
        /// <summary>
        /// Uses the same hand-built lazy cache as SalesAccount, but matches on SalesOpportunity
        /// instead of the account code and has no prospect condition.
        /// </summary>
        [Display(Name = "Sales Project")]
        public virtual CRMSalesProject CRMSalesProject
        {
            get
            {
                if (!__FetchedCRMSalesProject) // not only is has been populated, it may have been set to null which we don't want to execute again
                {
                    // HasValue takes the place of the null test used for the string key, because
                    // this key is a nullable int.
                    if ((!_VirtualForeignKeyForfkcompanyiheaddmsprojcrmsalesprojectsprojid.HasValue && __CRMSalesProject == null)) // no foreign key exists
                    {
                        // we need to go talk to the database to find the item
                        CompanyDatabase context = (CompanyDatabase)ParentContext;
                        if (context == null)
                        {
                            throw new Exception("Unable to obtain parent context");
                        }
                        // Finds the first project whose SalesProjectCode equals SalesOpportunity.
                        // With the default empty code, this looks for a project with an empty
                        // code.
                        __CRMSalesProject = context.CRMSalesProjects.FirstOrDefault(p => p.SalesProjectCode == this.SalesOpportunity);
                        __FetchedCRMSalesProject = true;
                    }
                }
                return __CRMSalesProject;
            }
            set
            {
                // Works like the SalesAccount setter: any assignment fixes the cache for this
                // instance and feeds PreSave.
                __FetchedCRMSalesProject = true;
                __CRMSalesProject = value;
            }
        }
        /// <summary>
        /// A plain auto-property, with no cache and no PreSave handling, unlike the two properties
        /// above.
        /// </summary>
        [Display(Name = "Contact Detail")]
        public virtual CRMContact CRMContact { get; set; }
        #endregion

        #region Computed Fields
        /// <summary>
        /// Converts the persisted Numeric UK Field into the Enum and vice-versa
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Reads the stored number: 1 gives Active, 2 Deleted and 3 Transaction. Any other
            // value, such as 0 on a header without defaults, gives UnknownType.
            get
            {
                Int16 ActiveSTATUS = 1, DeletedSTATUS = 2, TransactionSTATUS = 3;
                return (RecordStatus == ActiveSTATUS) ? RecordStatusTypes.Active :
                                    (RecordStatus == DeletedSTATUS) ? RecordStatusTypes.Deleted :
                                    (RecordStatus == TransactionSTATUS) ? RecordStatusTypes.Transaction :
                                    RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written, as 1 and 2. Assigning Transaction or
            // UnknownType leaves RecordStatus unchanged, so a read after such a set may not return
            // what was assigned.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
        /// <summary>
        /// Converts the persisted text field into the Enum and vice-versa
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Ignore")]
        public SOPHeaderIgnoreEnums IgnoreEnum
        {
            get
            {
                // Trims before comparing, so a stored " " or a padded "M  " decodes like "" or
                // "M". The empty code and "N" both mean no, but as two separate members: empty
                // gives no and "N" gives No. Anything else, such as "X", gives Unknown. Ignore
                // must be non-null, since Trim is called on it.
                return (Ignore.Trim() == "") ? SOPHeaderIgnoreEnums.no :
(Ignore.Trim() == "A") ? SOPHeaderIgnoreEnums.Annually :
(Ignore.Trim() == "D") ? SOPHeaderIgnoreEnums.Daily :
(Ignore.Trim() == "E") ? SOPHeaderIgnoreEnums.Enable :
(Ignore.Trim() == "H") ? SOPHeaderIgnoreEnums.HalfYearly :
(Ignore.Trim() == "M") ? SOPHeaderIgnoreEnums.Monthly :
(Ignore.Trim() == "N") ? SOPHeaderIgnoreEnums.No :
(Ignore.Trim() == "Q") ? SOPHeaderIgnoreEnums.Quarterly :
(Ignore.Trim() == "W") ? SOPHeaderIgnoreEnums.Weekly :
(Ignore.Trim() == "Y") ? SOPHeaderIgnoreEnums.Yes :
SOPHeaderIgnoreEnums.Unknown;
            }
            set
            {
                // Writes single letters without padding, so setting no stores "" and setting No
                // stores "N". Unknown matches no case and leaves Ignore unchanged.
                switch (value)
                {
                    case SOPHeaderIgnoreEnums.no: Ignore = "";
                        break;
                    case SOPHeaderIgnoreEnums.Annually: Ignore = "A";
                        break;
                    case SOPHeaderIgnoreEnums.Daily: Ignore = "D";
                        break;
                    case SOPHeaderIgnoreEnums.Enable: Ignore = "E";
                        break;
                    case SOPHeaderIgnoreEnums.HalfYearly: Ignore = "H";
                        break;
                    case SOPHeaderIgnoreEnums.Monthly: Ignore = "M";
                        break;
                    case SOPHeaderIgnoreEnums.No: Ignore = "N";
                        break;
                    case SOPHeaderIgnoreEnums.Quarterly: Ignore = "Q";
                        break;
                    case SOPHeaderIgnoreEnums.Weekly: Ignore = "W";
                        break;
                    case SOPHeaderIgnoreEnums.Yes: Ignore = "Y";
                        break;
                }
            }
        }
        /// <summary>
        /// Converts the persisted text field into the user-friendly UI display text
        /// </summary>
        [Computed]
        [Display(Name = "Ignore")]
        public virtual string IgnoreDisplayText
        {
            get
            {
                // Decodes the same codes as IgnoreEnum but into labels. Both empty and "N" display
                // as No, and an unrecognised code displays as an empty string rather than an
                // Unknown label.
                return (Ignore.Trim() == "") ? "No" :
(Ignore.Trim() == "A") ? "Annually" :
(Ignore.Trim() == "D") ? "Daily" :
(Ignore.Trim() == "E") ? "Enable" :
(Ignore.Trim() == "H") ? "Half yearly" :
(Ignore.Trim() == "M") ? "Monthly" :
(Ignore.Trim() == "N") ? "No" :
(Ignore.Trim() == "Q") ? "Quarterly" :
(Ignore.Trim() == "W") ? "Weekly" :
(Ignore.Trim() == "Y") ? "Yes" :
"";
            }
        }
        /// <summary>
        /// Converts the persisted text field into the Enum and vice-versa
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Status")]
        public SOPHeaderStatusEnums StatusEnum
        {
            get
            {
                // Uses an exact, case-sensitive comparison with no trimming: "O" is Order, but "o"
                // or "O " is Unknown. Null also falls through to Unknown.
                return (Status == "U") ? SOPHeaderStatusEnums.Document :
(Status == "Q") ? SOPHeaderStatusEnums.Quote :
(Status == "P") ? SOPHeaderStatusEnums.Proforma :
(Status == "O") ? SOPHeaderStatusEnums.Order :
(Status == "D") ? SOPHeaderStatusEnums.DeliveryNote :
(Status == "I") ? SOPHeaderStatusEnums.Invoice :
(Status == "C") ? SOPHeaderStatusEnums.CreditNote :
SOPHeaderStatusEnums.Unknown;
            }
            set
            {
                // Each member writes its one letter. Unknown is not handled and leaves Status as
                // it was.
                switch (value)
                {
                    case SOPHeaderStatusEnums.Document: Status = "U";
                        break;
                    case SOPHeaderStatusEnums.Quote: Status = "Q";
                        break;
                    case SOPHeaderStatusEnums.Proforma: Status = "P";
                        break;
                    case SOPHeaderStatusEnums.Order: Status = "O";
                        break;
                    case SOPHeaderStatusEnums.DeliveryNote: Status = "D";
                        break;
                    case SOPHeaderStatusEnums.Invoice: Status = "I";
                        break;
                    case SOPHeaderStatusEnums.CreditNote: Status = "C";
                        break;
                }
            }
        }
        /// <summary>
        /// Converts the persisted text field into the user-friendly UI display text
        /// </summary>
        [Computed]
        [Display(Name = "Status")]
        public virtual string StatusDisplayText
        {
            get
            {
                // Uses the same letters as StatusEnum; an unrecognised code gives an empty label.
                return (Status == "U") ? "Document" :
(Status == "Q") ? "Quote" :
(Status == "P") ? "proforma" :
(Status == "O") ? "Order" :
(Status == "D") ? "Delivery Note" :
(Status == "I") ? "Invoice" :
(Status == "C") ? "Credit Note" :
"";
            }
        }
        /// <summary>
        /// Converts the persisted text field into the Enum and vice-versa
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Prn Status")]
        public SOPHeaderPrnStatusEnums PrnStatusEnum
        {
            get
            {
                // Three print states, each matched by exact letter. The default empty PrnStatus
                // reads as Unknown, not NotPrinted.
                return (PrnStatus == "E") ? SOPHeaderPrnStatusEnums.Edited :
(PrnStatus == "N") ? SOPHeaderPrnStatusEnums.NotPrinted :
(PrnStatus == "P") ? SOPHeaderPrnStatusEnums.Printed :
SOPHeaderPrnStatusEnums.Unknown;
            }
            set
            {
                // Unknown leaves PrnStatus unchanged, as in the other enum setters.
                switch (value)
                {
                    case SOPHeaderPrnStatusEnums.Edited: PrnStatus = "E";
                        break;
                    case SOPHeaderPrnStatusEnums.NotPrinted: PrnStatus = "N";
                        break;
                    case SOPHeaderPrnStatusEnums.Printed: PrnStatus = "P";
                        break;
                }
            }
        }
        /// <summary>
        /// Converts the persisted text field into the user-friendly UI display text
        /// </summary>
        [Computed]
        [Display(Name = "Prn Status")]
        public virtual string PrnStatusDisplayText
        {
            get
            {
                // Gives labels for the same three letters. Anything else, including the default
                // empty string, displays as empty.
                return (PrnStatus == "E") ? "Edited" :
(PrnStatus == "N") ? "Not Printed" :
(PrnStatus == "P") ? "Printed" :
"";
            }
        }
        /// <summary>
        /// Converts the persisted text field into the Enum and vice-versa
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Document origin")]
        public SOPHeaderDocumentOriginEnums DocumentOriginEnum
        {
            get
            {
                // Compares the decimal column with whole numbers, so 3 or 3.00 reads as
                // CRMWorksheets, while 3.5 or 6 reads as Unknown. The default 0 on a new header
                // reads as InvoicingSOP.
                return (DocumentOrigin == 0) ? SOPHeaderDocumentOriginEnums.InvoicingSOP :
(DocumentOrigin == 1) ? SOPHeaderDocumentOriginEnums.External :
(DocumentOrigin == 2) ? SOPHeaderDocumentOriginEnums.JobCosting :
(DocumentOrigin == 3) ? SOPHeaderDocumentOriginEnums.CRMWorksheets :
(DocumentOrigin == 4) ? SOPHeaderDocumentOriginEnums.CRMContractPeriods :
(DocumentOrigin == 5) ? SOPHeaderDocumentOriginEnums.SalesApp :
SOPHeaderDocumentOriginEnums.Unknown;
            }
            set
            {
                // Writes 0 through 5; Unknown leaves DocumentOrigin untouched.
                switch (value)
                {
                    case SOPHeaderDocumentOriginEnums.InvoicingSOP: DocumentOrigin = 0;
                        break;
                    case SOPHeaderDocumentOriginEnums.External: DocumentOrigin = 1;
                        break;
                    case SOPHeaderDocumentOriginEnums.JobCosting: DocumentOrigin = 2;
                        break;
                    case SOPHeaderDocumentOriginEnums.CRMWorksheets: DocumentOrigin = 3;
                        break;
                    case SOPHeaderDocumentOriginEnums.CRMContractPeriods: DocumentOrigin = 4;
                        break;
                    case SOPHeaderDocumentOriginEnums.SalesApp: DocumentOrigin = 5;
                        break;
                }
            }
        }
        /// <summary>
        /// Converts the persisted text field into the user-friendly UI display text
        /// </summary>
        [Computed]
        [Display(Name = "Document origin")]
        public virtual string DocumentOriginDisplayText
        {
            get
            {
                // Gives labels for origins 0 through 5; other values give an empty string.
                return (DocumentOrigin == 0) ? "Invoicing/Sales Order Processing" :
(DocumentOrigin == 1) ? "External" :
(DocumentOrigin == 2) ? "Job Costing" :
(DocumentOrigin == 3) ? "CRM Worksheets" :
(DocumentOrigin == 4) ? "CRM Contract Periods" :
(DocumentOrigin == 5) ? "Sales App" :
"";
            }
        }
        #endregion

        #region Helper Enums
        /// <summary>
        /// The fields that can be selected when copying a record
        /// </summary>
        public enum Fields : int
        {
            /// <summary>
            /// Explicit values keep each member's number fixed. Members are listed alphabetically,
            /// and the copy request uses them only as keys tested with Contains, with one
            /// assignment line in Into for each member.
            /// </summary>
            AddressLine1 = 0,
            AddressLine2 = 1,
            AddressLine3 = 2,
            AddressLine4 = 3,
            AnalysisCostCentreCode = 4,
            CcAuthoriseNumber = 5,
            CcExpiryMmYy = 6,
            CcName = 7,
            CiDays = 8,
            ContactId = 9,
            Credit = 10,
            CreditCardNumber = 11,
            CreditNoteDate = 12,
            CurrencyCode = 13,
            CustomerReference = 14,
            Date = 15,
            Delivery = 16,
            DeliveryAddressL1 = 17,
            DeliveryAddressL2 = 18,
            DeliveryAddressL3 = 19,
            DeliveryAddressL4 = 20,
            DeliveryAddressL5 = 21,
            DeliveryDate = 22,
            DeliveryPostCode = 23,
            DeliveryTerms = 24,
            DespatchedMethod = 25,
            DocumentNumber = 26,
            DocumentOrigin = 27,
            DocumentValidUntil = 28,
            DueDate = 29,
            EdiProcessedFlag = 30,
            EdiTransactionNumber = 31,
            EdiTransVersion = 32,
            EndContractInvoice = 33,
            ExcludingVat = 34,
            ForeignDecimalPlaces = 35,
            ForeignExchangeRate = 36,
            ForeignMultiply = 37,
            ForeignValue = 38,
            ForeignVat = 39,
            GatewayDocument = 40,
            Ignore = 41,
            Invoice = 42,
            InvoiceDate = 43,
            Memo = 44,
            ModeOfTransport = 45,
            Name = 46,
            NarrativeLine1 = 47,
            NarrativeLine2 = 48,
            NatureOfTransaction = 49,
            NominalDepartmentCode = 50,
            NominalProjectCode = 51,
            OrderDate = 52,
            OverallDiscount = 53,
            OverallDiscountValue = 54,
            OwnerId = 55,
            PostAccountCode = 56,
            PostCode = 57,
            Priority = 58,
            PrnStatus = 59,
            Proforma = 60,
            ProformaDate = 61,
            ProspectDocument = 62,
            Quotation = 63,
            QuotationDate = 64,
            RaisedBy = 65,
            /// <summary>
            /// RecordStatus is the only record-housekeeping column listed. RecordId and the two
            /// date stamps have no member and so are never copied.
            /// </summary>
            RecordStatus = 66,
            Region = 67,
            RevCreditNote = 68,
            RevDeliveryNote = 69,
            ReverseCharge = 70,
            RevInvoice = 71,
            RevOrder = 72,
            RevProforma = 73,
            RevQuotation = 74,
            Route = 75,
            S1DiscountDays = 76,
            S2DiscountDays = 77,
            SalesAccountCode = 78,
            SalesAppId = 79,
            SalesOpportunity = 80,
            SalesOrder = 81,
            Sett1Discount = 82,
            Sett2Discount = 83,
            Settlement1DiscountAmount = 84,
            Settlement2DiscountAmount = 85,
            SoftLockUserId = 86,
            SpmDocumentStatus = 87,
            StartContractInvoice = 88,
            Status = 89,
            TaxPointDate = 90,
            Territory = 91,
            Vat = 92,
            VatOnly = 93,
            /// <summary>
            /// Last of the 95 members, numbered 0 to 94. A new copyable property needs a member
            /// here and a matching line in Into, or it is never copied.
            /// </summary>
            WarehouseReference = 94,
        }
        #endregion
    }
}
