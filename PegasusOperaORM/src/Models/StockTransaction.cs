/*
 * Maps one row of the ctran table to an entity whose columns are exposed as named string, decimal
 * and date properties, with navigations to related warehouse, stock item, per-warehouse stock,
 * tracking and extra rows. New records come from the context-taking constructor, which can fill
 * defaults and assign a RecordId. Before saving, PreSave copies the key values of a fetched or
 * assigned StockGRNLine into this row and stamps loaded extra rows with this record's id. The
 * StockGRNLine property and PreSave share two private fields, so the line is looked up at most
 * once per instance. CopyRecord returns a builder that copies a chosen subset of columns into
 * another instance or a new one, and computed properties translate the stored RecordStatus number
 * and one-letter TransType code into enum values and display text.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears three times: in this attribute, in GetTableName and in
    /// GetDatabaseTableName. Renaming the table means changing all three.
    /// </summary>
    [Table("ctran")]
    [DebuggerDisplay("StockTransaction [StockReference={StockReference}, WarehouseReference={WarehouseReference}, TransType={TransType}, Reference={Reference}]")]
    public class StockTransaction : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base class hook; it returns the same literal as the static
        /// method below, so code with or without an instance gets the same name.
        /// </summary>
        public override string GetTableName()
        {
            return ("ctran");
        }

        /// <summary>
        /// Static form for callers that have no entity instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return ("ctran");
        }

        /// <summary>
        /// Cache behind the StockGRNLine property. It stays null until the getter looks the line up
        /// or the setter assigns one, and PreSave reads it only when the paired flag is set.
        /// </summary>
        private StockGRNLine __StockGRNLine = null; // Model object for relationship additional property data
        /// <summary>
        /// Set once the GRN line has been looked up or assigned, even if the result was null. The
        /// getter then skips further queries, and PreSave knows whether the cached line may
        /// overwrite GrnReference and LineNumber.
        /// </summary>
        private bool __FetchedStockGRNLine = false; // Fetch status of model object for relationship additional property data

        /// <summary>
        /// Leaves ParentContext unset, every string null and RecordId unassigned by this class. On
        /// such an instance the StockGRNLine getter throws when it needs to query, and
        /// AsStockTransaction uses this constructor when the source has no context.
        /// </summary>
        public StockTransaction()
        {}

        /// <summary>
        /// Binds the entity to a company context and, by default, fills column defaults and a fresh
        /// RecordId. Pass false for either flag when values will be loaded or copied in afterwards.
        /// </summary>
        public StockTransaction(CompanyDatabase parentContext,
                                bool setDefaultValues = true,
                                bool setRecordNewId = true)
        {
            // Stored first so later lazy work, such as the StockGRNLine lookup, can reach the
            // database through it.
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }
   

        /// <summary>
        /// Sets every listed string column to empty rather than null, TotalLandedCost to zero, both
        /// audit dates to the base Now value and RecordStatus to 1. Numeric columns not listed keep
        /// their current values, which on a fresh instance is zero. The nullable dates Date,
        /// CreationDate and DueDatePurchaseOrders are left as they are.
        /// </summary>
        public void SetDefaultValues()
        {
            StockReference = "";
            WarehouseReference = "";
            TransType = "";
            Reference = "";
            AccountCode = "";
            SecondStockReference = "";
            TimeStamp = "";
            Comment = "";
            GrnReference = "";
            JobNumber = "";
            Phase = "";
            CostCode = "";
            JobLineNumber = "";
            BatchSerialNos = "";
            RtvReference = "";
            PdfImageFile = "";
            WorksOrderReference = "";
            UniqueTranId = "";
            TotalLandedCost = (decimal)0.00;
            PurchaseOrderReference = "";
            ShippingReference = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 reads as RecordStatusTypes.Active in RecordStatusType below, so new rows start
            // active.
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Runs before the context saves this entity. If a GRN line was fetched or assigned through
        /// StockGRNLine and is not null, its GrnReference and LineNumber replace this row's values,
        /// keeping the key columns in step with the cached line. Then, only if the
        /// StockTransactionExtras collection is already loaded, each extra gets ParentId set to
        /// this RecordId and RecordType set to 1.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Both checks are needed: the flag is also set when the lookup found nothing, and in
            // that case the cache is null and the row keeps its own values.
            if (__FetchedStockGRNLine && __StockGRNLine != null)
            {
                GrnReference = __StockGRNLine.GrnReference;
                LineNumber = __StockGRNLine.LineNumber;
            }
            // IsLoaded is tested first and short-circuits the rest, so saving does not read
            // StockTransactionExtras from the database just to stamp it.
            if (context.Entry(this).Collection(p => p.StockTransactionExtras).IsLoaded && StockTransactionExtras != null)
            {
                foreach (var obj in StockTransactionExtras)
                {
                    // Links each extra row to this transaction. RecordId must already be set,
                    // which the constructor's SetNewRecordId does by default.
                    obj.ParentId = RecordId;
                    // Every save writes record type 1 onto each loaded extra, replacing any value
                    // set earlier.
                    obj.RecordType = (decimal)1;
                }
            }
        }

        /// <summary>
        /// Replaces RecordId with a value from the base NewId helper. Calling it on a record that
        /// was loaded from the database changes that record's RecordId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy: optionally narrow the fields with WithFields or ExceptFields, then
        /// finish with Into or AsStockTransaction. Example:
        /// source.CopyRecord().ExceptFields(Fields.Quantity).AsStockTransaction() gives a new
        /// transaction with every Fields column except Quantity copied.
        /// </summary>
        public StockTransactionCopyRecordRequest CopyRecord()
        {
            return new StockTransactionCopyRecordRequest(this);
        }

        /// <summary>
        /// Builder that holds a reference to the source entity and two field filters. Nothing is
        /// copied until Into runs, and the source is read at that moment, so changes made to it in
        /// between are picked up.
        /// </summary>
        public class StockTransactionCopyRecordRequest
        {
            /// <summary>
            /// Source whose values Into reads; it is held as a reference, not a snapshot.
            /// </summary>
            private StockTransaction ParentEntity { get; set; }
            private StockTransaction TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list makes every member of Fields eligible; once it has entries, only those
            /// members are copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Fields never copied, whatever IncludedFields holds.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockTransactionCopyRecordRequest(StockTransaction entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than extending it, so after two calls
            /// only the second call's fields remain. The first parameter means at least one field
            /// is always given, so this cannot empty the list. Duplicates do no harm because only
            /// Contains is checked.
            /// </summary>
            public StockTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params fields go first and the required one is appended; order does not
                // affect copying.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Same replace-not-extend behaviour as WithFields, applied to the exclusion list.
            /// </summary>
            public StockTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each column named in Fields from the source into template, one guarded
            /// assignment per member in enum order. A field is copied when it is not excluded and
            /// either no inclusion list exists or it appears in that list, so exclusion wins on
            /// conflict. Example: WithFields(Quantity, Date) followed by ExceptFields(Date) copies
            /// only Quantity. RecordId, the audit dates, the foreign-key fields and the navigations
            /// are not members of Fields and are never copied. Strings and references are assigned,
            /// not cloned.
            /// </summary>
            public void Into(StockTransaction template)
            {
              	// A new member added to Fields needs a matching line here; otherwise the filters
              	// accept it but nothing is copied for it.
              	if (!ExcludedFields.Contains(Fields.AccountCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.AccountCode))) template.AccountCode = ParentEntity.AccountCode;
                if (!ExcludedFields.Contains(Fields.BatchSerialNos) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BatchSerialNos))) template.BatchSerialNos = ParentEntity.BatchSerialNos;
                if (!ExcludedFields.Contains(Fields.Comment) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Comment))) template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CostCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CostCode))) template.CostCode = ParentEntity.CostCode;
                if (!ExcludedFields.Contains(Fields.CostPrice) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CostPrice))) template.CostPrice = ParentEntity.CostPrice;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.Date) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.DueDatePurchaseOrders) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.DueDatePurchaseOrders))) template.DueDatePurchaseOrders = ParentEntity.DueDatePurchaseOrders;
                if (!ExcludedFields.Contains(Fields.GrnReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.GrnReference))) template.GrnReference = ParentEntity.GrnReference;
                if (!ExcludedFields.Contains(Fields.JobLineNumber) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.JobLineNumber))) template.JobLineNumber = ParentEntity.JobLineNumber;
                if (!ExcludedFields.Contains(Fields.JobNumber) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(Fields.LineNumber) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.LineNumber))) template.LineNumber = ParentEntity.LineNumber;
                if (!ExcludedFields.Contains(Fields.PdfImageFile) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.PdfImageFile))) template.PdfImageFile = ParentEntity.PdfImageFile;
                if (!ExcludedFields.Contains(Fields.Phase) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Phase))) template.Phase = ParentEntity.Phase;
                if (!ExcludedFields.Contains(Fields.PurchaseOrderReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.PurchaseOrderReference))) template.PurchaseOrderReference = ParentEntity.PurchaseOrderReference;
                if (!ExcludedFields.Contains(Fields.Quantity) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Quantity))) template.Quantity = ParentEntity.Quantity;
                if (!ExcludedFields.Contains(Fields.QuantityMoved) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.QuantityMoved))) template.QuantityMoved = ParentEntity.QuantityMoved;
                // RecordStatus is copied as the raw number, so a source with status 2 yields a
                // copy that reads as Deleted unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.RtvLineNumber) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RtvLineNumber))) template.RtvLineNumber = ParentEntity.RtvLineNumber;
                if (!ExcludedFields.Contains(Fields.RtvReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RtvReference))) template.RtvReference = ParentEntity.RtvReference;
                if (!ExcludedFields.Contains(Fields.SecondStockReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.SecondStockReference))) template.SecondStockReference = ParentEntity.SecondStockReference;
                if (!ExcludedFields.Contains(Fields.SellingValue) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.SellingValue))) template.SellingValue = ParentEntity.SellingValue;
                if (!ExcludedFields.Contains(Fields.ShippingReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ShippingReference))) template.ShippingReference = ParentEntity.ShippingReference;
                if (!ExcludedFields.Contains(Fields.StockReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.StockReference))) template.StockReference = ParentEntity.StockReference;
                if (!ExcludedFields.Contains(Fields.TimeStamp) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.TimeStamp))) template.TimeStamp = ParentEntity.TimeStamp;
                if (!ExcludedFields.Contains(Fields.TotalLandedCost) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.TotalLandedCost))) template.TotalLandedCost = ParentEntity.TotalLandedCost;
                if (!ExcludedFields.Contains(Fields.TransType) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.TransType))) template.TransType = ParentEntity.TransType;
                // Copied like any other field, so the copy carries the source's UniqueTranId
                // unless it is excluded.
                if (!ExcludedFields.Contains(Fields.UniqueTranId) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.UniqueTranId))) template.UniqueTranId = ParentEntity.UniqueTranId;
                if (!ExcludedFields.Contains(Fields.WarehouseReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.WarehouseReference))) template.WarehouseReference = ParentEntity.WarehouseReference;
                if (!ExcludedFields.Contains(Fields.WorksOrderReference) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.WorksOrderReference))) template.WorksOrderReference = ParentEntity.WorksOrderReference;
            }

            /// <summary>
            /// With a context, asks it for a new StockTransaction through GetNewStockTransaction.
            /// Without one, it uses the parameterless constructor, so the copy has no context, no
            /// RecordId assigned by this class and null for every string that was not copied.
            /// </summary>
            public StockTransaction AsStockTransaction()
            {
                var newObj = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockTransaction(false, true) : new StockTransaction();
                // Runs after creation so copied values overwrite whatever the new instance was
                // given.
                this.Into(newObj);
                return newObj;
            }
        }

        /// <summary>
        /// One member per copyable column, named after the property it controls in Into. In this
        /// class it serves only as a filter key there, so member order and numeric values do not
        /// affect copying.
        /// </summary>
        public enum Fields
        {
            AccountCode,
            BatchSerialNos,
            Comment,
            CostCode,
            CostPrice,
            CreationDate,
            Date,
            DueDatePurchaseOrders,
            GrnReference,
            JobLineNumber,
            JobNumber,
            LineNumber,
            PdfImageFile,
            Phase,
            PurchaseOrderReference,
            Quantity,
            QuantityMoved,
            RecordStatus,
            Reference,
            RtvLineNumber,
            RtvReference,
            SecondStockReference,
            SellingValue,
            ShippingReference,
            StockReference,
            TimeStamp,
            TotalLandedCost,
            TransType,
            UniqueTranId,
            WarehouseReference,
            WorksOrderReference
        }

        #region Virtual Fields
        /// <summary>
        /// Stock Ref
        /// </summary>
        [Column("ct_ref")]
        [Display(Name = "Stock Ref")]
        [OperaRequired(ErrorMessage = "Stock Ref must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string StockReference { get; set; }
        /// <summary>
        /// Alias of StockReference, marked obsolete as an error so any code using it fails to
        /// compile, and NotMapped so it has no column. Each underscore-prefixed alias below follows
        /// the same pattern for the property above it.
        /// </summary>
        [Obsolete("Use property 'StockReference' instead.", true), NotMapped]
        public virtual string _ct_ref { get; set; }
        /// <summary>
        /// Warehouse Reference Code
        /// </summary>
        [Column("ct_loc")]
        [Display(Name = "Warehouse")]
        [OperaRequired(ErrorMessage = "Warehouse must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string WarehouseReference { get; set; }
        [Obsolete("Use property 'WarehouseReference' instead.", true), NotMapped]
        public virtual string _ct_loc { get; set; }
        /// <summary>
        /// Trans Type
        /// </summary>
        [Column("ct_type")]
        [Display(Name = "Trans Type")]
        [OperaRequired(ErrorMessage = "Trans Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string TransType { get; set; }
        [Obsolete("Use property 'TransType' instead.", true), NotMapped]
        public virtual string _ct_type { get; set; }
        /// <summary>
        /// Transaction Date
        /// </summary>
        [Column("ct_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        [Obsolete("Use property 'Date' instead.", true), NotMapped]
        public virtual DateTime? _ct_date { get; set; }
        /// <summary>
        /// Transaction Creation Date
        /// </summary>
        [Column("ct_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }
        [Obsolete("Use property 'CreationDate' instead.", true), NotMapped]
        public virtual DateTime? _ct_crdate { get; set; }
        /// <summary>
        /// Transaction Quantity
        /// </summary>
        [Column("ct_quan")]
        [Display(Name = "Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Quantity { get; set; }
        /// <summary>
        /// Range validation on Quantity above, and on QuantityMoved below, accepts -99999999
        /// through 999999999; values outside fail with the shared message.
        /// </summary>
        [Obsolete("Use property 'Quantity' instead.", true), NotMapped]
        public virtual decimal _ct_quan { get; set; }
        /// <summary>
        /// Transaction Quantity Moved
        /// </summary>
        [Column("ct_moved")]
        [Display(Name = "Quantity Moved")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityMoved { get; set; }
        [Obsolete("Use property 'QuantityMoved' instead.", true), NotMapped]
        public virtual decimal _ct_moved { get; set; }
        /// <summary>
        /// Reference
        /// </summary>
        [Column("ct_referen")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [Obsolete("Use property 'Reference' instead.", true), NotMapped]
        public virtual string _ct_referen { get; set; }
        /// <summary>
        /// Customer/Supplier Ledger Account
        /// </summary>
        [Column("ct_account")]
        [Display(Name = "Account")]
        public virtual string AccountCode { get; set; }
        [Obsolete("Use property 'AccountCode' instead.", true), NotMapped]
        public virtual string _ct_account { get; set; }
        /// <summary>
        /// Cost Price
        /// </summary>
        [Column("ct_cost")]
        [Display(Name = "Cost Price")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }
        /// <summary>
        /// CostPrice above and TotalLandedCost accept -99999999999 through 999999999999 under Range
        /// validation; SellingValue below has bounds one digit shorter.
        /// </summary>
        [Obsolete("Use property 'CostPrice' instead.", true), NotMapped]
        public virtual decimal _ct_cost { get; set; }
        /// <summary>
        /// Selling Value
        /// </summary>
        [Column("ct_sell")]
        [Display(Name = "Selling Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SellingValue { get; set; }
        [Obsolete("Use property 'SellingValue' instead.", true), NotMapped]
        public virtual decimal _ct_sell { get; set; }
        /// <summary>
        /// Due Date for Purchase Orders
        /// </summary>
        [Column("ct_due")]
        [Display(Name = "Due Date P/Orders")]
        public virtual DateTime? DueDatePurchaseOrders { get; set; }
        [Obsolete("Use property 'DueDatePurchaseOrders' instead.", true), NotMapped]
        public virtual DateTime? _ct_due { get; set; }
        /// <summary>
        /// Second Stock Reference
        /// </summary>
        [Column("ct_ref2")]
        [Display(Name = "Second Stock Ref.")]
        public virtual string SecondStockReference { get; set; }
        [Obsolete("Use property 'SecondStockReference' instead.", true), NotMapped]
        public virtual string _ct_ref2 { get; set; }
        /// <summary>
        /// Time of Transaction
        /// </summary>
        [Column("ct_time")]
        [Display(Name = "Time Stamp")]
        public virtual string TimeStamp { get; set; }
        [Obsolete("Use property 'TimeStamp' instead.", true), NotMapped]
        public virtual string _ct_time { get; set; }
        /// <summary>
        /// Comment
        /// </summary>
        [Column("ct_comnt")]
        [Display(Name = "Comment")]
        public virtual string Comment { get; set; }
        [Obsolete("Use property 'Comment' instead.", true), NotMapped]
        public virtual string _ct_comnt { get; set; }
        /// <summary>
        /// Goods Received Note Reference
        /// </summary>
        [Column("ct_grnref")]
        [Display(Name = "GRN Reference")]
        public virtual string GrnReference { get; set; }
        /// <summary>
        /// GrnReference and LineNumber together are the key the StockGRNLine getter searches on,
        /// and PreSave may overwrite both from the cached line.
        /// </summary>
        [Obsolete("Use property 'GrnReference' instead.", true), NotMapped]
        public virtual string _ct_grnref { get; set; }
        /// <summary>
        /// Transaction Line
        /// </summary>
        [Column("ct_lineno")]
        [Display(Name = "Line Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineNumber { get; set; }
        /// <summary>
        /// LineNumber is decimal, and Range allows -999999 through 9999999; RtvLineNumber uses the
        /// same bounds.
        /// </summary>
        [Obsolete("Use property 'LineNumber' instead.", true), NotMapped]
        public virtual decimal _ct_lineno { get; set; }
        /// <summary>
        /// Plugged Job/Contract Account Reference (Parent for Cost Code and phase)
        /// </summary>
        [Column("ct_jcstdoc")]
        [Display(Name = "Job")]
        public virtual string JobNumber { get; set; }
        [Obsolete("Use property 'JobNumber' instead.", true), NotMapped]
        public virtual string _ct_jcstdoc { get; set; }
        /// <summary>
        /// Plugged Job Phase (Child of job)
        /// </summary>
        [Column("ct_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }
        [Obsolete("Use property 'Phase' instead.", true), NotMapped]
        public virtual string _ct_jphase { get; set; }
        /// <summary>
        /// Plugged Job Cost Code (Child of Job)
        /// </summary>
        [Column("ct_jccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }
        [Obsolete("Use property 'CostCode' instead.", true), NotMapped]
        public virtual string _ct_jccode { get; set; }
        /// <summary>
        /// Plugged Job comm. Line Number
        /// </summary>
        [Column("ct_jline")]
        [Display(Name = "Job Line")]
        public virtual string JobLineNumber { get; set; }
        [Obsolete("Use property 'JobLineNumber' instead.", true), NotMapped]
        public virtual string _ct_jline { get; set; }
        /// <summary>
        /// Batch /Serial Numbers
        /// </summary>
        [Column("ct_btchser")]
        [Display(Name = "Batch/Serial Nos")]
        public virtual string BatchSerialNos { get; set; }
        [Obsolete("Use property 'BatchSerialNos' instead.", true), NotMapped]
        public virtual string _ct_btchser { get; set; }
        /// <summary>
        /// RTV Reference
        /// </summary>
        [Column("ct_crref")]
        [Display(Name = "RTV Reference")]
        public virtual string RtvReference { get; set; }
        [Obsolete("Use property 'RtvReference' instead.", true), NotMapped]
        public virtual string _ct_crref { get; set; }
        /// <summary>
        /// RTV Line Number
        /// </summary>
        [Column("ct_crline")]
        [Display(Name = "RTV Line Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RtvLineNumber { get; set; }
        [Obsolete("Use property 'RtvLineNumber' instead.", true), NotMapped]
        public virtual decimal _ct_crline { get; set; }
        /// <summary>
        /// PDF Image file name
        /// </summary>
        [Column("ct_pdf")]
        [Display(Name = "PDF Image File")]
        public virtual string PdfImageFile { get; set; }
        [Obsolete("Use property 'PdfImageFile' instead.", true), NotMapped]
        public virtual string _ct_pdf { get; set; }
        /// <summary>
        /// Works Order Reference, if applicable
        /// </summary>
        [Column("ct_woref")]
        [Display(Name = "Works Order Reference")]
        public virtual string WorksOrderReference { get; set; }
        [Obsolete("Use property 'WorksOrderReference' instead.", true), NotMapped]
        public virtual string _ct_woref { get; set; }
        /// <summary>
        /// Unique Transaction Id
        /// </summary>
        [Column("ct_unique")]
        [Display(Name = "Unique Tran ID")]
        public virtual string UniqueTranId { get; set; }
        [Obsolete("Use property 'UniqueTranId' instead.", true), NotMapped]
        public virtual string _ct_unique { get; set; }
        /// <summary>
        /// Total Landed Cost
        /// </summary>
        [Column("ct_lc")]
        [Display(Name = "Total Landed Cost")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalLandedCost { get; set; }
        [Obsolete("Use property 'TotalLandedCost' instead.", true), NotMapped]
        public virtual decimal _ct_lc { get; set; }
        /// <summary>
        /// Purchase Order Reference
        /// </summary>
        [Column("ct_poref")]
        [Display(Name = "Purchase Order Ref.")]
        public virtual string PurchaseOrderReference { get; set; }
        [Obsolete("Use property 'PurchaseOrderReference' instead.", true), NotMapped]
        public virtual string _ct_poref { get; set; }
        /// <summary>
        /// Shipping Reference
        /// </summary>
        [Column("ct_shipref")]
        [Display(Name = "Shipping Ref.")]
        public virtual string ShippingReference { get; set; }
        [Obsolete("Use property 'ShippingReference' instead.", true), NotMapped]
        public virtual string _ct_shipref { get; set; }
        /// <summary>
        /// Date On Which the Record was Created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// In this class, RecordCreationDate and RecordLastModifiedDate are set only by
        /// SetDefaultValues; PreSave does not touch either.
        /// </summary>
        [Obsolete("Use property 'RecordCreationDate' instead.", true), NotMapped]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Date On Which the Record was Last Modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true), NotMapped]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// State of the record
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [Obsolete("Use property 'RecordStatus' instead.", true), NotMapped]
        public virtual short _state { get; set; }
        #endregion
        #region Optional Fields (Foreign Keys, and other Virtual Fields)
        /// <summary>
        /// Collections of related rows reached through the foreign key named in the trailing
        /// comment.
        /// </summary>
        [Display(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; } // FK_cTrackingAtWarehouses_cTRAN

        /// <summary>
        /// PreSave stamps ParentId and RecordType on these rows, but only when this collection is
        /// already loaded.
        /// </summary>
        [Display(Name = "Collection of Stock Tran. Extras")]
        public virtual ICollection<StockTransactionExtra> StockTransactionExtras { get; set; } // FK_cTransactionExtra_cTran

        [Display(Name = "Warehouse")]
        public virtual StockWarehouse Warehouse { get; set; } // FK_ctran_location_ctran_ct_loc

        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; } // FK_ctran_cname_ctran_ct_ref

        [Display(Name = "Stock Per Warehouse")]
        public virtual StockPerWarehouse StockPerWarehouse { get; set; } // FK_ctran_ct_location_ctran_ct_ref

        /// <summary>
        /// Column-backed string checked by the StockGRNLine getter; the lookup runs only while this
        /// is null and the decimal field below has no value.
        /// </summary>
        [Column("_fk_company_ctran_cgline_stockgrnline_ci_chref")]
        [Display(Name = "Foreign key field for cgline to ctran - StockGRNLine to StockTransactions")]
        public virtual string _VirtualForeignKeyForfkcompanyctrancglinestockgrnlinecichref { get; set; } // FK_ctran_cgline_ctran_ct_grnref
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrancglinestockgrnlinecichref' instead.", true), NotMapped]
        public virtual string __fk_company_ctran_cgline_stockgrnline_ci_chref { get; set; }

         /// <summary>
         /// Nullable, so "no value" can be told apart from 0; if HasValue is true, the StockGRNLine
         /// getter does not run its query.
         /// </summary>
         [Column("_fk_company_ctran_cgline_stockgrnline_ci_line")]
        [Display(Name = "Foreign key field for cgline to ctran - StockGRNLine to StockTransactions")]
        public virtual decimal? _VirtualForeignKeyForfkcompanyctrancglinestockgrnlineciline { get; set; } // FK_ctran_cgline_ctran_ct_grnref
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctrancglinestockgrnlineciline' instead.", true), NotMapped]
        public virtual decimal? __fk_company_ctran_cgline_stockgrnline_ci_line { get; set; }

        /// <summary>
        /// Cached lookup of the GRN line that matches this row's GrnReference and LineNumber, done
        /// by query rather than an EF navigation. The getter queries at most once, and only while
        /// nothing has been fetched or assigned and both virtual key fields above are empty;
        /// otherwise it returns the cache, which may be null. Assigning sets both the cache and the
        /// flag, so PreSave will copy the assigned line's keys into this row.
        /// </summary>
        [Display(Name = "G.R.N. Line")]
        public virtual StockGRNLine StockGRNLine
        {
            get
            {
                // Any earlier fetch or assignment through the setter, even of null, makes this
                // condition false and skips the query.
                if (!__FetchedStockGRNLine && _VirtualForeignKeyForfkcompanyctrancglinestockgrnlinecichref == null && !_VirtualForeignKeyForfkcompanyctrancglinestockgrnlineciline.HasValue && __StockGRNLine == null)
                {
                    // Null when the entity was built with the parameterless constructor and never
                    // given a context.
                    var context = (CompanyDatabase)ParentContext;

                    if (context == null)
                    {
                        // Throws before anything is cached and leaves the flag false, so a later
                        // read tries the lookup again.
                        throw new Exception("Unable to obtain parent context");
                    }

                    // FirstOrDefault gives null when no line matches, and the first row returned
                    // when several do. The key values used are those at the time of this first
                    // read; later changes to GrnReference or LineNumber do not refresh the cache.
                    this.__StockGRNLine = context.StockGRNLines.FirstOrDefault(p => p.GrnReference == this.GrnReference && p.LineNumber == this.LineNumber);

                    // The flag is set even for a null result, so a missing line is not queried
                    // again.
                    this.__FetchedStockGRNLine = true;
                }

                return __StockGRNLine;
            }
            set
            {
                // Setting the flag lets PreSave copy this line's keys on save and stops the getter
                // from replacing the assigned value.
                this.__FetchedStockGRNLine = true;
                this.__StockGRNLine = value;
            }
        }
        #endregion

        #region Computed Columns
        /// <summary>
        /// Reads RecordStatus 1, 2 and 3 as Active, Deleted and Transaction, and any other number
        /// as UnknownType. It is NotMapped, so nothing extra is stored. Example: a RecordStatus of
        /// 2 reads as Deleted.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short recordStatusActive = (short)1;
                short recordStatusDeleted = (short)2;
                short recordStatusTransaction = (short)3;

                if (RecordStatus == recordStatusActive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == recordStatusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == recordStatusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written; every other value leaves RecordStatus
            // as it was.
            set
            {
                switch(value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;
                        break;
                }
            }
        }

        /// <summary>
        /// Two-way translation between the one-letter TransType code and
        /// StockTransactionTransTypeEnums. It is NotMapped, so it stores nothing itself; writing it
        /// changes TransType.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Trans Type")]
        public StockTransactionTransTypeEnums TransTypeEnum
        {
            // Comparison is exact and case-sensitive: "R" reads as Receipt, while "r", an empty
            // string or null reads as Unknown.
            get
            {
                // These letters must stay in step with the setter below and with
                // TransTypeDisplayText, which repeat them.
                const string TransTypeAllocation = "A";
                const string TransTypeDeallocation = "D";
                const string TransTypeIssue = "I";
                const string TransTypeAdjustment = "J";
                const string TransTypeNegativeStock = "N";
                const string TransTypeOrder = "O";
                const string TransTypeReceipt = "R";
                const string TransTypeReturnToStock = "T";
                const string TransTypeReturnToVendor = "V";
                const string TransTypeWaste = "W";
                const string TransTypeTransfer = "X";

                if (TransType == TransTypeAllocation)
                    return StockTransactionTransTypeEnums.Allocation;
                else if (TransType == TransTypeDeallocation)
                    return StockTransactionTransTypeEnums.Deallocation;
                else if (TransType == TransTypeIssue)
                    return StockTransactionTransTypeEnums.Issue;
                else if (TransType == TransTypeAdjustment)
                    return StockTransactionTransTypeEnums.Adjustment;
                else if (TransType == TransTypeNegativeStock)
                    return StockTransactionTransTypeEnums.NegativeStock;
                else if (TransType == TransTypeOrder)
                    return StockTransactionTransTypeEnums.Order;
                else if (TransType == TransTypeReceipt)
                    return StockTransactionTransTypeEnums.Receipt;
                else if (TransType == TransTypeReturnToStock)
                    return StockTransactionTransTypeEnums.ReturnToStock;
                else if (TransType == TransTypeReturnToVendor)
                    return StockTransactionTransTypeEnums.ReturnToVendor;
                else if (TransType == TransTypeWaste)
                    return StockTransactionTransTypeEnums.Waste;
                else if (TransType == TransTypeTransfer)
                    return StockTransactionTransTypeEnums.Transfer;
                else
                    return StockTransactionTransTypeEnums.Unknown;
            }
            set 
            {
                // Unknown and any value without a case fall through, leaving TransType unchanged.
                switch (value)
                {
                    case StockTransactionTransTypeEnums.Allocation:
                        TransType = "A";
                        break;
                    case StockTransactionTransTypeEnums.Deallocation:
                        TransType = "D";
                        break;
                    case StockTransactionTransTypeEnums.Issue:
                        TransType = "I";
                        break;
                    case StockTransactionTransTypeEnums.Adjustment:
                        TransType = "J";
                        break;
                    case StockTransactionTransTypeEnums.NegativeStock:
                        TransType = "N";
                        break;
                    case StockTransactionTransTypeEnums.Order:
                        TransType = "O";
                        break;
                    case StockTransactionTransTypeEnums.Receipt:
                        TransType = "R";
                        break;
                    case StockTransactionTransTypeEnums.ReturnToStock:
                        TransType = "T";
                        break;
                    case StockTransactionTransTypeEnums.ReturnToVendor:
                        TransType = "V";
                        break;
                    case StockTransactionTransTypeEnums.Waste:
                        TransType = "W";
                        break;
                    case StockTransactionTransTypeEnums.Transfer:
                        TransType = "X";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label for the stored code, using the same letters as TransTypeEnum.
        /// Unrecognised or null codes give an empty string rather than a label. Example: "W"
        /// displays as Discarded, although its enum member is Waste.
        /// </summary>
        [Computed]
        [Display(Name = "Trans Type")]
        public virtual string TransTypeDisplayText
        {
            get
            {
                const string TransTypeAllocation = "A";
                const string TransTypeDeallocation = "D";
                const string TransTypeIssue = "I";
                const string TransTypeAdjustment = "J";
                const string TransTypeNegativeStock = "N";
                const string TransTypeOrder = "O";
                const string TransTypeReceipt = "R";
                const string TransTypeReturnToStock = "T";
                const string TransTypeReturnToVendor = "V";
                const string TransTypeWaste = "W";
                const string TransTypeTransfer = "X";

                // Labels are fixed English text written here, not taken from the enum member
                // names.
                if (TransType == TransTypeAllocation)
                    return "Allocation";
                else if (TransType == TransTypeDeallocation)
                    return "Deallocation";
                else if (TransType == TransTypeIssue)
                    return "Issue";
                else if (TransType == TransTypeAdjustment)
                    return "Adjustment";
                else if (TransType == TransTypeNegativeStock)
                    return "Negative stock";
                else if (TransType == TransTypeOrder)
                    return "Order";
                else if (TransType == TransTypeReceipt)
                    return "Receipt";
                else if (TransType == TransTypeReturnToStock)
                    return "Return to stock";
                else if (TransType == TransTypeReturnToVendor)
                    return "Return to vendor";
                else if (TransType == TransTypeWaste)
                    return "Discarded";
                else if (TransType == TransTypeTransfer)
                    return "Transfer";
                else
                    return "";
            }
        }
        #endregion
    }
}
