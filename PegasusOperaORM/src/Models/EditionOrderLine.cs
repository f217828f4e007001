/*
 * Maps one row of the lpline table onto a model with typed, named properties, and gives every
 * column an obsolete alias under its raw column name that no longer compiles. A new line can start
 * empty, or be tied to a CompanyDatabase context and then given default values and a new record
 * id, in that order. CopyRecord starts a nested builder that holds the source line and optional
 * lists of fields to include or exclude. Into or AsEditionOrderLine then copies the chosen fields
 * onto a target. RecordStatusType gives the numeric RecordStatus column as an enum, in both
 * directions.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Edition Order Line Table
    /// </summary>
    [Table("lpline")]
    public class EditionOrderLine : CoreModelClass
    {
        /// <summary>
        /// Returns the table name for this entity
        /// Used mainly for building queries
        /// </summary>
        /// <returns></returns>
        public override string GetTableName() => "lpline";

        /// <summary>
        /// Returns the physical database table name for this entity. 
        /// Used mainly for building queries
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName() => "lpline";

        #region constructor methods

        /// <summary>
        /// Leaves ParentContext null and sets no defaults and no RecordId, so string properties
        /// start as null rather than empty. AsEditionOrderLine uses this constructor when the
        /// source line has no context.
        /// </summary>
        public EditionOrderLine()
        {
        }

        /// <summary>
        /// Constructor with database context injection
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public EditionOrderLine(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either optional step runs. The two flags are
            // independent: for example, (context, false, true) gives a line with a fresh RecordId
            // whose strings are still null, and (context, true, false) gives defaults with
            // RecordId left unset.
            this.ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values for the entity
        /// </summary>
        public void SetDefaultValues()
        {
            // Every mapped string property gets an empty string instead of null. Decimal, bool and
            // nullable date properties are not touched, so on a fresh instance they keep 0, false
            // and null, and on an existing instance they keep their current values.
            this.RequisitionDocument = "";
            this.UncommittedDocument = "";
            this.CommittedPurchaseOrderReference = "";
            this.SupplierAccountCode = "";
            this.LedgerAccountCode = "";
            this.SuppliersStockReference = "";
            this.StockReference = "";
            this.Description = "";
            this.ExtendedDescription = "";
            this.IntendedWarehouseReference = "";
            this.JobNumber = "";
            this.Phase = "";
            this.CostCode = "";
            this.JobLineNumber = "";
            this.QualityRequired = "";
            this.QualityReceived = "";
            this.CurrencyCode = "";
            this.DeliveryReferenceSet = "";
            this.InvoiceReferenceSet = "";
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmendment = "";
            this.UserLastAmended = "";
            this.Comments = "";
            this.SupplyCode = "";
            this.DeliveryReference = "";
            this.CommentForReceipt = "";
            this.EdiUniqueIdent = "";
            // Both stamps come from the base class's Now(). The OperaRequired attributes on these
            // two properties demand a value, so a line that has been given its defaults already
            // meets that rule.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 reads back through RecordStatusType as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId with NewId(). Calling this on a loaded record changes
        /// its identity. Into never copies RecordId, so a copy keeps whatever id its target already
        /// had.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Returns a builder that only holds a reference to this line. Nothing is copied, and the
        /// source is not changed, until Into or AsEditionOrderLine is called on the builder.
        /// </summary>
        public EditionOrderLineCopyRecordRequest CopyRecord()
        {
            return new EditionOrderLineCopyRecordRequest(this);
        }
        #endregion

        #region model attributes

        /// <summary>
        /// Every mapped property follows this pattern: Column binds it to an lpline column, and
        /// Display supplies the label used in messages, such as the Range error text.
        /// </summary>
        [Column("ll_dhref"), Display(Name = "Requisition Document")]
        public virtual string RequisitionDocument { get; set; }
        /// <summary>
        /// NotMapped keeps this alias out of the table mapping, and Obsolete with true makes any
        /// use of it a compile error whose message names the property to use instead. Every alias
        /// property below works the same way.
        /// </summary>
        [NotMapped, Obsolete("Use property 'RequisitionDocument' instead.", true)]
        public virtual string _ll_dhref { get; set; }

        /// <summary>
        /// Validation accepts -999999 up to 9999999. For example, 10000000 fails with the shared
        /// range message. Range on a decimal checks only the bounds, not the scale, so 12.5 passes.
        /// </summary>
        [Column("ll_dlline"), Display(Name = "Requisition Line"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RequisitionLine { get; set; }
        [NotMapped, Obsolete("Use property 'RequisitionLine' instead.", true)]
        public virtual decimal _ll_dlline { get; set; }

        [Column("ll_duref"), Display(Name = "Uncommitted Document")]
        public virtual string UncommittedDocument { get; set; }
        [NotMapped, Obsolete("Use property 'UncommittedDocument' instead.", true)]
        public virtual string _ll_duref { get; set; }

        /// <summary>
        /// Same bounds as RequisitionLine. DocumentLine and PurchaseOrderLineNumber are decimals,
        /// which matters when comparing them with the string JobLineNumber.
        /// </summary>
        [Column("ll_duline"), Display(Name = "Document Line"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DocumentLine { get; set; }
        [NotMapped, Obsolete("Use property 'DocumentLine' instead.", true)]
        public virtual decimal _ll_duline { get; set; }

        [Column("ll_dcref"), Display(Name = "Committed P/Order")]
        public virtual string CommittedPurchaseOrderReference { get; set; }
        [NotMapped, Obsolete("Use property 'CommittedPurchaseOrderReference' instead.", true)]
        public virtual string _ll_dcref { get; set; }

        [Column("ll_dcline"), Display(Name = "P/Order Line"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PurchaseOrderLineNumber { get; set; }
        [NotMapped, Obsolete("Use property 'PurchaseOrderLineNumber' instead.", true)]
        public virtual decimal _ll_dcline { get; set; }

        [Column("ll_account"), Display(Name = "Supplier Account")]
        public virtual string SupplierAccountCode { get; set; }
        [NotMapped, Obsolete("Use property 'SupplierAccountCode' instead.", true)]
        public virtual string _ll_account { get; set; }

        [Column("ll_ledger"), Display(Name = "Ledger Account")]
        public virtual string LedgerAccountCode { get; set; }
        [NotMapped, Obsolete("Use property 'LedgerAccountCode' instead.", true)]
        public virtual string _ll_ledger { get; set; }

        [Column("ll_supref"), Display(Name = "Supplier's Stock Ref")]
        public virtual string SuppliersStockReference { get; set; }
        [NotMapped, Obsolete("Use property 'SuppliersStockReference' instead.", true)]
        public virtual string _ll_supref { get; set; }

        [Column("ll_cnref"), Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }
        [NotMapped, Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _ll_cnref { get; set; }

        [Column("ll_desc"), Display(Name = "Description")]
        public virtual string Description { get; set; }
        [NotMapped, Obsolete("Use property 'Description' instead.", true)]
        public virtual string _ll_desc { get; set; }

        [Column("ll_extend"), Display(Name = "Extended Description")]
        public virtual string ExtendedDescription { get; set; }
        [NotMapped, Obsolete("Use property 'ExtendedDescription' instead.", true)]
        public virtual string _ll_extend { get; set; }

        [Column("ll_cwcode"), Display(Name = "Intended Warehouse")]
        public virtual string IntendedWarehouseReference { get; set; }
        [NotMapped, Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
        public virtual string _ll_cwcode { get; set; }

        /// <summary>
        /// JobNumber, Phase, CostCode and JobLineNumber are all strings and are set to empty by
        /// SetDefaultValues.
        /// </summary>
        [Column("ll_jcstdoc"), Display(Name = "Job")]
        public virtual string JobNumber { get; set; }
        [NotMapped, Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _ll_jcstdoc { get; set; }

        [Column("ll_jphase"), Display(Name = "Phase")]
        public virtual string Phase { get; set; }
        [NotMapped, Obsolete("Use property 'Phase' instead.", true)]
        public virtual string _ll_jphase { get; set; }

        [Column("ll_jccode"), Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }
        [NotMapped, Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _ll_jccode { get; set; }

        /// <summary>
        /// Unlike the other line-number properties, this one is a string, so ordering is by text:
        /// "10" sorts before "9".
        /// </summary>
        [Column("ll_jline"), Display(Name = "Job Line")]
        public virtual string JobLineNumber { get; set; }
        [NotMapped, Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual string _ll_jline { get; set; }

        /// <summary>
        /// The three quantity properties share the bounds -99999999 to 999999999. Negative values
        /// pass validation down to the lower bound.
        /// </summary>
        [Column("ll_reqqty"), Display(Name = "Quantity Required"), Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityRequired { get; set; }
        [NotMapped, Obsolete("Use property 'QuantityRequired' instead.", true)]
        public virtual decimal _ll_reqqty { get; set; }

        [Column("ll_recqty"), Display(Name = "Quantity Received"), Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityReceived { get; set; }
        [NotMapped, Obsolete("Use property 'QuantityReceived' instead.", true)]
        public virtual decimal _ll_recqty { get; set; }

        [Column("ll_invqty"), Display(Name = "Quantity Invoiced"), Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityInvoiced { get; set; }
        [NotMapped, Obsolete("Use property 'QuantityInvoiced' instead.", true)]
        public virtual decimal _ll_invqty { get; set; }

        [Column("ll_reqqua"), Display(Name = "Quality Required")]
        public virtual string QualityRequired { get; set; }
        [NotMapped, Obsolete("Use property 'QualityRequired' instead.", true)]
        public virtual string _ll_reqqua { get; set; }

        [Column("ll_recqua"), Display(Name = "Quality Received")]
        public virtual string QualityReceived { get; set; }
        [NotMapped, Obsolete("Use property 'QualityReceived' instead.", true)]
        public virtual string _ll_recqua { get; set; }

        /// <summary>
        /// Nullable date: null means no date is recorded. SetDefaultValues does not set it, so a
        /// new line has no required date until one is assigned.
        /// </summary>
        [Column("ll_reqdat"), Display(Name = "Date Required")]
        public virtual DateTime? DateRequired { get; set; }
        [NotMapped, Obsolete("Use property 'DateRequired' instead.", true)]
        public virtual DateTime? _ll_reqdat { get; set; }

        [Column("ll_recdat"), Display(Name = "Date Received")]
        public virtual DateTime? DateReceived { get; set; }
        [NotMapped, Obsolete("Use property 'DateReceived' instead.", true)]
        public virtual DateTime? _ll_recdat { get; set; }

        /// <summary>
        /// Bool flags start false on a new instance and are not set by SetDefaultValues.
        /// DateQuoteObtained is a separate nullable column, and nothing here keeps the two
        /// consistent.
        /// </summary>
        [Column("ll_quoted"), Display(Name = "Quote Obtained")]
        public virtual bool QuoteObtained { get; set; }
        [NotMapped, Obsolete("Use property 'QuoteObtained' instead.", true)]
        public virtual bool _ll_quoted { get; set; }

        [Column("ll_quodat"), Display(Name = "Date Quote Obtained")]
        public virtual DateTime? DateQuoteObtained { get; set; }
        [NotMapped, Obsolete("Use property 'DateQuoteObtained' instead.", true)]
        public virtual DateTime? _ll_quodat { get; set; }

        /// <summary>
        /// Price, Value and DiscountedValue share the bounds -99999999999 to 999999999999. No code
        /// here derives one from another, so each must be set on its own.
        /// </summary>
        [Column("ll_price"), Display(Name = "Price"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Price { get; set; }
        [NotMapped, Obsolete("Use property 'Price' instead.", true)]
        public virtual decimal _ll_price { get; set; }

        [Column("ll_value"), Display(Name = "Value"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }
        [NotMapped, Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _ll_value { get; set; }

        /// <summary>
        /// The bounds are -9999 to 99999, so a value such as 150 passes validation even though it
        /// is above one hundred.
        /// </summary>
        [Column("ll_discp"), Display(Name = "Discount Percentage"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountPercentage { get; set; }
        [NotMapped, Obsolete("Use property 'DiscountPercentage' instead.", true)]
        public virtual decimal _ll_discp { get; set; }

        [Column("ll_discv"), Display(Name = "Discounted Value"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountedValue { get; set; }
        [NotMapped, Obsolete("Use property 'DiscountedValue' instead.", true)]
        public virtual decimal _ll_discv { get; set; }

        [Column("ll_commit"), Display(Name = "Committed")]
        public virtual bool Committed { get; set; }
        [NotMapped, Obsolete("Use property 'Committed' instead.", true)]
        public virtual bool _ll_commit { get; set; }

        [Column("ll_orddso"), Display(Name = "Apply Overall Disc.")]
        public virtual bool ApplyOverallDiscount { get; set; }
        [NotMapped, Obsolete("Use property 'ApplyOverallDiscount' instead.", true)]
        public virtual bool _ll_orddso { get; set; }

        [Column("ll_cmpltd"), Display(Name = "Order Completed")]
        public virtual bool OrderCompleted { get; set; }
        [NotMapped, Obsolete("Use property 'OrderCompleted' instead.", true)]
        public virtual bool _ll_cmpltd { get; set; }

        [Column("ll_cmplti"), Display(Name = "Invoice Completed")]
        public virtual bool InvoiceCompleted { get; set; }
        [NotMapped, Obsolete("Use property 'InvoiceCompleted' instead.", true)]
        public virtual bool _ll_cmplti { get; set; }

        [Column("ll_currcy"), Display(Name = "Currency")]
        public virtual string CurrencyCode { get; set; }
        [NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _ll_currcy { get; set; }

        /// <summary>
        /// The only range here with a zero lower bound. For example, 10 or -1 fails validation.
        /// </summary>
        [Column("ll_dplace"), Display(Name = "Decimal Places"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DecimalPlaces { get; set; }
        [NotMapped, Obsolete("Use property 'DecimalPlaces' instead.", true)]
        public virtual decimal _ll_dplace { get; set; }

        [Column("ll_cmprefd"), Display(Name = "Delivery Ref. Set")]
        public virtual string DeliveryReferenceSet { get; set; }
        [NotMapped, Obsolete("Use property 'DeliveryReferenceSet' instead.", true)]
        public virtual string _ll_cmprefd { get; set; }

        [Column("ll_cmprefi"), Display(Name = "Invoice Ref. Set")]
        public virtual string InvoiceReferenceSet { get; set; }
        [NotMapped, Obsolete("Use property 'InvoiceReferenceSet' instead.", true)]
        public virtual string _ll_cmprefi { get; set; }

        /// <summary>
        /// The sq_ audit columns are separate from datecreated and datemodified. DateCreated and
        /// DateLastAmendment are nullable and not defaulted, the time and user columns default to
        /// empty strings, and all of them are copied by Into.
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }
        [NotMapped, Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime"), Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }
        [NotMapped, Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser"), Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }
        [NotMapped, Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate"), Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        [NotMapped, Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime"), Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }
        [NotMapped, Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser"), Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }
        [NotMapped, Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("sq_memo"), Display(Name = "Comments")]
        public virtual string Comments { get; set; }
        [NotMapped, Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }

        [Column("ll_suppcde"), Display(Name = "Supply Code")]
        public virtual string SupplyCode { get; set; }
        [NotMapped, Obsolete("Use property 'SupplyCode' instead.", true)]
        public virtual string _ll_suppcde { get; set; }

        [Column("ll_delref"), Display(Name = "Delivery Reference")]
        public virtual string DeliveryReference { get; set; }
        [NotMapped, Obsolete("Use property 'DeliveryReference' instead.", true)]
        public virtual string _ll_delref { get; set; }

        [Column("ll_comment"), Display(Name = "Comment for Receipt")]
        public virtual string CommentForReceipt { get; set; }
        [NotMapped, Obsolete("Use property 'CommentForReceipt' instead.", true)]
        public virtual string _ll_comment { get; set; }

        [Column("ll_unique"), Display(Name = "EDI Unique Ident")]
        public virtual string EdiUniqueIdent { get; set; }
        [NotMapped, Obsolete("Use property 'EdiUniqueIdent' instead.", true)]
        public virtual string _ll_unique { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is DateTime's default rather than null. Into does not
        /// copy this or RecordLastModifiedDate, so a target keeps its own stamps.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as a short. RecordStatusType decodes 1, 2 and 3, and any other number reads as
        /// UnknownType.
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not mapped to a column: it is derived entirely from RecordStatus. Reading or writing it
        /// goes through that property.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These codes must match the numbers the setter writes and the 1 that
                // SetDefaultValues uses.
                const short activeRecordStatus = 1;
                const short deletedRecordStatus = 2;
                const short transactionRecordStatus = 3;
                // The checks run in sequence. For example, RecordStatus 3 fails the first two
                // tests and gives Transaction, and 0 or 4 fall through to UnknownType.
                return this.RecordStatus == activeRecordStatus
                    ? RecordStatusTypes.Active
                    : this.RecordStatus == deletedRecordStatus
                        ? RecordStatusTypes.Deleted
                        : this.RecordStatus == transactionRecordStatus
                        ? RecordStatusTypes.Transaction
                        : RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted write a number, 1 and 2. Assigning Transaction or
            // UnknownType leaves RecordStatus as it was, so reading straight back can give a
            // different value from the one assigned.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Fluent builder: set up the field lists with WithFields and ExceptFields, then finish
        /// with Into for an existing target or AsEditionOrderLine for a new one. The same builder
        /// can be finished more than once, and each finish reads the source's current values.
        /// </summary>
        public class EditionOrderLineCopyRecordRequest
        {
            /// <summary>
            /// Source of every copied value. It is read at copy time, not captured when the builder
            /// is created.
            /// </summary>
            private EditionOrderLine ParentEntity { get; set; }
            private EditionOrderLine TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. An empty include list means every field is eligible, so a
            /// builder with no calls copies all fields that Into handles.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public EditionOrderLineCopyRecordRequest(EditionOrderLine entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than adding to it, with the single field appended
            /// after the params array. For example, WithFields(Price).WithFields(Value) copies only
            /// Value. Duplicate entries have no effect because only Contains is used.
            /// </summary>
            public EditionOrderLineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way, so only the last ExceptFields call
            /// counts.
            /// </summary>
            public EditionOrderLineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and either the include list is empty or it
            /// contains that field, so exclusion always wins. For example, WithFields(Price,
            /// Value).ExceptFields(Value) copies only Price, and ExceptFields(Price) alone copies
            /// every field except Price.
            /// </summary>
            public void Into(EditionOrderLine template)
            {
                // One independent check per Fields member, in the enum's alphabetical order. A new
                // copyable property needs its own member in Fields and its own line here;
                // otherwise Into silently skips it.
                if (!this.ExcludedFields.Contains(Fields.ApplyOverallDiscount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApplyOverallDiscount))) template.ApplyOverallDiscount = this.ParentEntity.ApplyOverallDiscount;
                if (!this.ExcludedFields.Contains(Fields.CommentForReceipt) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CommentForReceipt))) template.CommentForReceipt = this.ParentEntity.CommentForReceipt;
                if (!this.ExcludedFields.Contains(Fields.Comments) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Comments))) template.Comments = this.ParentEntity.Comments;
                if (!this.ExcludedFields.Contains(Fields.Committed) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Committed))) template.Committed = this.ParentEntity.Committed;
                if (!this.ExcludedFields.Contains(Fields.CommittedPurchaseOrderReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CommittedPurchaseOrderReference))) template.CommittedPurchaseOrderReference = this.ParentEntity.CommittedPurchaseOrderReference;
                if (!this.ExcludedFields.Contains(Fields.CostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCode))) template.CostCode = this.ParentEntity.CostCode;
                if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = this.ParentEntity.CurrencyCode;
                // Copies the nullable audit date, including null, which can clear a date the
                // target already had.
                if (!this.ExcludedFields.Contains(Fields.DateCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = this.ParentEntity.DateCreated;
                if (!this.ExcludedFields.Contains(Fields.DateLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = this.ParentEntity.DateLastAmendment;
                if (!this.ExcludedFields.Contains(Fields.DateQuoteObtained) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateQuoteObtained))) template.DateQuoteObtained = this.ParentEntity.DateQuoteObtained;
                if (!this.ExcludedFields.Contains(Fields.DateReceived) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateReceived))) template.DateReceived = this.ParentEntity.DateReceived;
                if (!this.ExcludedFields.Contains(Fields.DateRequired) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateRequired))) template.DateRequired = this.ParentEntity.DateRequired;
                if (!this.ExcludedFields.Contains(Fields.DecimalPlaces) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DecimalPlaces))) template.DecimalPlaces = this.ParentEntity.DecimalPlaces;
                if (!this.ExcludedFields.Contains(Fields.DeliveryReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryReference))) template.DeliveryReference = this.ParentEntity.DeliveryReference;
                if (!this.ExcludedFields.Contains(Fields.DeliveryReferenceSet) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryReferenceSet))) template.DeliveryReferenceSet = this.ParentEntity.DeliveryReferenceSet;
                if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
                if (!this.ExcludedFields.Contains(Fields.DiscountedValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DiscountedValue))) template.DiscountedValue = this.ParentEntity.DiscountedValue;
                if (!this.ExcludedFields.Contains(Fields.DiscountPercentage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DiscountPercentage))) template.DiscountPercentage = this.ParentEntity.DiscountPercentage;
                if (!this.ExcludedFields.Contains(Fields.DocumentLine) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocumentLine))) template.DocumentLine = this.ParentEntity.DocumentLine;
                if (!this.ExcludedFields.Contains(Fields.EdiUniqueIdent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EdiUniqueIdent))) template.EdiUniqueIdent = this.ParentEntity.EdiUniqueIdent;
                if (!this.ExcludedFields.Contains(Fields.ExtendedDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExtendedDescription))) template.ExtendedDescription = this.ParentEntity.ExtendedDescription;
                if (!this.ExcludedFields.Contains(Fields.IntendedWarehouseReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IntendedWarehouseReference))) template.IntendedWarehouseReference = this.ParentEntity.IntendedWarehouseReference;
                if (!this.ExcludedFields.Contains(Fields.InvoiceCompleted) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.InvoiceCompleted))) template.InvoiceCompleted = this.ParentEntity.InvoiceCompleted;
                if (!this.ExcludedFields.Contains(Fields.InvoiceReferenceSet) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.InvoiceReferenceSet))) template.InvoiceReferenceSet = this.ParentEntity.InvoiceReferenceSet;
                if (!this.ExcludedFields.Contains(Fields.JobLineNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobLineNumber))) template.JobLineNumber = this.ParentEntity.JobLineNumber;
                if (!this.ExcludedFields.Contains(Fields.JobNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = this.ParentEntity.JobNumber;
                if (!this.ExcludedFields.Contains(Fields.LedgerAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LedgerAccountCode))) template.LedgerAccountCode = this.ParentEntity.LedgerAccountCode;
                if (!this.ExcludedFields.Contains(Fields.OrderCompleted) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OrderCompleted))) template.OrderCompleted = this.ParentEntity.OrderCompleted;
                if (!this.ExcludedFields.Contains(Fields.Phase) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Phase))) template.Phase = this.ParentEntity.Phase;
                if (!this.ExcludedFields.Contains(Fields.Price) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Price))) template.Price = this.ParentEntity.Price;
                if (!this.ExcludedFields.Contains(Fields.PurchaseOrderLineNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PurchaseOrderLineNumber))) template.PurchaseOrderLineNumber = this.ParentEntity.PurchaseOrderLineNumber;
                if (!this.ExcludedFields.Contains(Fields.QualityReceived) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QualityReceived))) template.QualityReceived = this.ParentEntity.QualityReceived;
                if (!this.ExcludedFields.Contains(Fields.QualityRequired) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QualityRequired))) template.QualityRequired = this.ParentEntity.QualityRequired;
                if (!this.ExcludedFields.Contains(Fields.QuantityInvoiced) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityInvoiced))) template.QuantityInvoiced = this.ParentEntity.QuantityInvoiced;
                if (!this.ExcludedFields.Contains(Fields.QuantityReceived) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityReceived))) template.QuantityReceived = this.ParentEntity.QuantityReceived;
                if (!this.ExcludedFields.Contains(Fields.QuantityRequired) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuantityRequired))) template.QuantityRequired = this.ParentEntity.QuantityRequired;
                if (!this.ExcludedFields.Contains(Fields.QuoteObtained) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.QuoteObtained))) template.QuoteObtained = this.ParentEntity.QuoteObtained;
                // RecordStatus is copied like any other field, so a source with status 2 gives a
                // target with status 2 unless RecordStatus is excluded.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.RequisitionDocument) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RequisitionDocument))) template.RequisitionDocument = this.ParentEntity.RequisitionDocument;
                if (!this.ExcludedFields.Contains(Fields.RequisitionLine) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RequisitionLine))) template.RequisitionLine = this.ParentEntity.RequisitionLine;
                if (!this.ExcludedFields.Contains(Fields.StockReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReference))) template.StockReference = this.ParentEntity.StockReference;
                if (!this.ExcludedFields.Contains(Fields.SupplierAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SupplierAccountCode))) template.SupplierAccountCode = this.ParentEntity.SupplierAccountCode;
                if (!this.ExcludedFields.Contains(Fields.SuppliersStockReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SuppliersStockReference))) template.SuppliersStockReference = this.ParentEntity.SuppliersStockReference;
                if (!this.ExcludedFields.Contains(Fields.SupplyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SupplyCode))) template.SupplyCode = this.ParentEntity.SupplyCode;
                if (!this.ExcludedFields.Contains(Fields.TimeCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = this.ParentEntity.TimeCreated;
                if (!this.ExcludedFields.Contains(Fields.TimeLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = this.ParentEntity.TimeLastAmendment;
                if (!this.ExcludedFields.Contains(Fields.UncommittedDocument) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UncommittedDocument))) template.UncommittedDocument = this.ParentEntity.UncommittedDocument;
                if (!this.ExcludedFields.Contains(Fields.UserCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = this.ParentEntity.UserCreated;
                if (!this.ExcludedFields.Contains(Fields.UserLastAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = this.ParentEntity.UserLastAmended;
                // No line assigns RecordId, RecordCreationDate, RecordLastModifiedDate or
                // ParentContext, so the target keeps its own values for these whatever the field
                // lists say.
                if (!this.ExcludedFields.Contains(Fields.Value) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Value))) template.Value = this.ParentEntity.Value;
            }

            /// <summary>
            /// Builds a new target, applies the same field rules as Into, and returns it. The
            /// source line is only read.
            /// </summary>
            public EditionOrderLine AsEditionOrderLine()
            {
                // With a context, the new line comes from the context's
                // GetNewEditionOrderLine(false, true); the explicit cast throws
                // InvalidCastException if that context is not a CompanyDatabase. Without a
                // context, the parameterless constructor is used, so RecordId stays unset and the
                // two record dates keep DateTime's default.
                var template = this.ParentEntity.ParentContext != null ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewEditionOrderLine(false, true) : new EditionOrderLine();
                // Copied values overwrite whatever the new line started with, but fields filtered
                // out keep the values the new line was created with.
                this.Into(template);
                return template;
            }
        }
        
        /// <summary>
        /// Names the properties the copy builder can include or exclude, and matches them one for
        /// one with the checks in Into. RecordId and the datecreated and datemodified properties
        /// have no member here, so they cannot be selected.
        /// </summary>
        public enum Fields
        {
            ApplyOverallDiscount,
            CommentForReceipt,
            Comments,
            Committed,
            CommittedPurchaseOrderReference,
            CostCode,
            CurrencyCode,
            DateCreated,
            DateLastAmendment,
            DateQuoteObtained,
            DateReceived,
            DateRequired,
            DecimalPlaces,
            DeliveryReference,
            DeliveryReferenceSet,
            Description,
            DiscountedValue,
            DiscountPercentage,
            DocumentLine,
            EdiUniqueIdent,
            ExtendedDescription,
            IntendedWarehouseReference,
            InvoiceCompleted,
            InvoiceReferenceSet,
            JobLineNumber,
            JobNumber,
            LedgerAccountCode,
            OrderCompleted,
            Phase,
            Price,
            PurchaseOrderLineNumber,
            QualityReceived,
            QualityRequired,
            QuantityInvoiced,
            QuantityReceived,
            QuantityRequired,
            QuoteObtained,
            /// <summary>
            /// Listing RecordStatus in ExceptFields is the way to stop a copy from inheriting a
            /// Deleted or Transaction status.
            /// </summary>
            RecordStatus,
            RequisitionDocument,
            RequisitionLine,
            StockReference,
            SupplierAccountCode,
            SuppliersStockReference,
            SupplyCode,
            TimeCreated,
            TimeLastAmendment,
            UncommittedDocument,
            UserCreated,
            UserLastAmended,
            /// <summary>
            /// Members are compared only with List.Contains inside the builder, so their numeric
            /// values are never stored. Adding a member has to be matched by a line in Into.
            /// </summary>
            Value
        }
    }
}
