/*
 * Maps rows of the pmatch table, each pairing a PIR invoice reference and line with a purchase
 * order reference and line, a matched quantity and a posted flag. On first read, and only while
 * the key column is empty, the POPOrderLine property queries the CompanyDatabase for the order
 * line whose committed reference and line number equal OrderReference and OrderLineNumber, then
 * caches the result. Once a line has been fetched or assigned, PreSave writes that line's
 * reference and number back into those two columns. CopyRecord builds a fluent request that copies
 * a chosen subset of the Fields members onto another match row.
 */
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("pmatch")]
    [DebuggerDisplay("PurchasePirMatchTable [PurchaseInvoiceRegisterInvoiceReference={PurchaseInvoiceRegisterInvoiceReference}, PurchaseInvoiceRegisterLineNumber={PurchaseInvoiceRegisterLineNumber}]")]

    public class PurchasePirMatchTable:CoreModelClass
    {
        /// <summary>
        /// The instance and static methods return the same name as the Table attribute.
        /// </summary>
        public override string GetTableName() => GetDatabaseTableName();
        public static string GetDatabaseTableName() => "pmatch";

        /// <summary>
        /// Cache behind POPOrderLine, filled either by the getter's query or by the setter.
        /// </summary>
        private POPOrderLine __POPOrderLine = null;

        /// <summary>
        /// Set once the order line has been looked up or assigned, so a null result is not queried
        /// again and PreSave knows whether the cache may be written back.
        /// </summary>
        private bool __FetchedPOPOrderLine = false;

        public PurchasePirMatchTable()
        {
        }
        /// <summary>
        /// The context is stored before defaults and id; the POPOrderLine getter later needs it to
        /// run its query.
        /// </summary>
        public PurchasePirMatchTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Leaves DateCreated null, the numeric columns at 0 and PostedToPurchaseLedger false; only
        /// the text fields, both record dates and status 1 are set.
        /// </summary>
        public void SetDefaultValues()
        {
            PurchaseInvoiceRegisterInvoiceReference = "";
            OrderReference = "";
            TimeCreated = "";
            UserCreated = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        // FUNCTIONS
        internal override void PreSave(CoreContext context)
        {
            // Copies from the cached line only when it was fetched or assigned and is not null, so
            // assigning null leaves OrderReference and OrderLineNumber unchanged. Example:
            // assigning a line whose committed reference is R and line number 3 makes the saved
            // row hold R and 3.
            if (__FetchedPOPOrderLine && __POPOrderLine != null)
            {
                OrderReference = __POPOrderLine.CommittedPurchaseOrderReference;
                OrderLineNumber = __POPOrderLine.PurchaseOrderLineNumber;
            }
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy request; with no field selection, Into copies all ten Fields members.
        /// </summary>
        public PurchasePirMatchTableCopyRecordRequest CopyRecord()
        {
            return new PurchasePirMatchTableCopyRecordRequest(this);
        }

        /// <summary>
        /// The order line link, the key column, RecordId and the datecreated and datemodified
        /// columns are not members, so copies never take them; DateCreated here is the nullable
        /// sq_crdate column.
        /// </summary>
        public enum Fields
        {
            DateCreated,
            MatchedQuantity,
            OrderLineNumber,
            OrderReference,
            PostedToPurchaseLedger,
            PurchaseInvoiceRegisterInvoiceReference,
            PurchaseInvoiceRegisterLineNumber,
            RecordStatus,
            TimeCreated,
            UserCreated
        }

        public class PurchasePirMatchTableCopyRecordRequest
        {
            private PurchasePirMatchTable ParentEntity { get; set; }
            private PurchasePirMatchTable TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means there is no whitelist; WithFields always leaves at least one
            /// entry.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchasePirMatchTableCopyRecordRequest(PurchasePirMatchTable entity)
            {
                ParentEntity = entity;
            }

            // field selector
            public PurchasePirMatchTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier selection and appends the required argument after the
                // params array.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            public PurchasePirMatchTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Exclusions are also replaced, not merged, on each call.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(PurchasePirMatchTable template)
            {
                // Each line applies the same test: copy unless excluded, and when an include list
                // exists, copy only if listed. With ExceptFields(OrderReference, OrderLineNumber),
                // the target keeps its own order link while taking the quantity and PIR fields.
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.MatchedQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MatchedQuantity))) template.MatchedQuantity = ParentEntity.MatchedQuantity;
                if (!ExcludedFields.Contains(Fields.OrderLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderLineNumber))) template.OrderLineNumber = ParentEntity.OrderLineNumber;
                if (!ExcludedFields.Contains(Fields.OrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderReference))) template.OrderReference = ParentEntity.OrderReference;
                if (!ExcludedFields.Contains(Fields.PostedToPurchaseLedger) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostedToPurchaseLedger))) template.PostedToPurchaseLedger = ParentEntity.PostedToPurchaseLedger;
                if (!ExcludedFields.Contains(Fields.PurchaseInvoiceRegisterInvoiceReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseInvoiceRegisterInvoiceReference))) template.PurchaseInvoiceRegisterInvoiceReference = ParentEntity.PurchaseInvoiceRegisterInvoiceReference;
                if (!ExcludedFields.Contains(Fields.PurchaseInvoiceRegisterLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseInvoiceRegisterLineNumber))) template.PurchaseInvoiceRegisterLineNumber = ParentEntity.PurchaseInvoiceRegisterLineNumber;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
            }

            public PurchasePirMatchTable AsPurchasePirMatchTable()
            {
                // A source with a context yields a new row from GetNewPurchasePirMatchTable(false,
                // true); otherwise the bare constructor gives a row with no context, whose
                // POPOrderLine getter throws if it needs to query.
                var template = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchasePirMatchTable(false, true) : new PurchasePirMatchTable();
                // Into copies only columns, so the copy starts with no cached order line and its
                // getter works from the copied OrderReference and OrderLineNumber.
                Into(template);
                return template;
            }
        }

        // properties
        [Column("pm_plref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PIR Invoice Ref.")]
        public virtual string PurchaseInvoiceRegisterInvoiceReference { get; set; }

        /// <summary>
        /// The error-level Obsolete makes any use of the raw column name a compile error pointing
        /// to the mapped property; the other underscore-prefixed properties follow the same
        /// pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseInvoiceRegisterInvoiceReference' instead.", true)]
        public virtual string _pm_plref { get; set; }
        /// <summary>
        /// When validated, the Range attribute limits the line number to -999999 through 9999999.
        /// </summary>
        [Column("pm_plline")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PIR Line Number")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal PurchaseInvoiceRegisterLineNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseInvoiceRegisterLineNumber' instead.", true)]
        public virtual decimal _pm_plline { get; set; }
        [Column("pm_dcref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Order Reference")]
        public virtual string OrderReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrderReference' instead.", true)]
        public virtual string _pm_dcref { get; set; }

        [Column("pm_dcline")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Order Line No.")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal OrderLineNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrderLineNumber' instead.", true)]
        public virtual decimal _pm_dcline { get; set; }
        /// <summary>
        /// Matched quantity allows a wider range, -99999999 through 999999999.
        /// </summary>
        [Column("pm_qty")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Matched Quantity")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal MatchedQuantity { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MatchedQuantity' instead.", true)]
        public virtual decimal _pm_qty { get; set; }
        [Column("pm_posted")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Posted To PL")]
        public virtual bool PostedToPurchaseLedger { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PostedToPurchaseLedger' instead.", true)]
        public virtual bool _pm_posted { get; set; }
        /// <summary>
        /// Unlike RecordCreationDate this is nullable, so a new row has no value here until one is
        /// set; it maps to sq_crdate, not datecreated.
        /// </summary>
        [Column("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        /// <summary>
        /// The creation time is held as text, separate from DateCreated.
        /// </summary>
        [Column("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        [Column("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        [Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequiredAttribute(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]

        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequiredAttribute(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]

        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        [Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequiredAttribute(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]

        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "PIR Header")]

        public virtual PurchasePirHeader PurchasePirHeader { get; set; }

        /// <summary>
        /// When this key column has a value, the POPOrderLine getter skips its query and returns
        /// only what was assigned or cached.
        /// </summary>
        [Column("_fk_company_pmatch_doline_poporderline_id")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Foreign key field for doline to pmatch - POPOrderLine to PurchasePirMatchTables")]
        public virtual int? _VirtualForeignKeyForfkcompanypmatchdolinepoporderlineid { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanypmatchdolinepoporderlineid' instead.", true)]
        public virtual int? __fk_company_pmatch_doline_poporderline_id { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Order Line")]
        public virtual POPOrderLine POPOrderLine
        {
            get
            {
                // The query runs only when nothing was fetched or assigned, the key column is
                // empty and the cache is null.
                if ((!__FetchedPOPOrderLine && !_VirtualForeignKeyForfkcompanypmatchdolinepoporderlineid.HasValue) && __POPOrderLine == null)
                {

                    // A null ParentContext, as on rows made with the bare constructor, ends here
                    // with an exception instead of a query.
                    var db = (CompanyDatabase)ParentContext;
                    if (db == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Takes the first order line whose committed reference and line number equal
                    // this row's OrderReference and OrderLineNumber; if none matches, the cache
                    // stays null.
                    __POPOrderLine = db.POPOrderLines.FirstOrDefault(p => p.CommittedPurchaseOrderReference == OrderReference && p.PurchaseOrderLineNumber == OrderLineNumber);
                    // Marking the fetch even when nothing was found stops repeated queries;
                    // PreSave then skips the write-back because the line is null.
                    __FetchedPOPOrderLine = true;
                }

                return __POPOrderLine;
            }
            // Any assignment, null included, marks the line as fetched, so the getter never
            // queries afterwards and PreSave writes a non-null line's reference and number back.
            set
            {
                __FetchedPOPOrderLine = true;
                __POPOrderLine = value;
            }
        }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short STATUS_ACTIVE = 1;
                const short STATUS_INACTIVE = 2;
                const short STATUS_TRANSACTION = 3;

                // 1 reads as Active, 2 as Deleted, 3 as Transaction, and any other value as
                // UnknownType.
                if (RecordStatus == STATUS_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == STATUS_INACTIVE) return RecordStatusTypes.Deleted;
                else if (RecordStatus == STATUS_TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus; any other value is ignored.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
