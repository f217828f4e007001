/*
 * Maps rows of the ctitem table to an entity holding a stock reference with either a batch number
 * or a serial number, plus GRN, supplier account, delivery line and exhausted data. The
 * StockBatchNumber and StockSerialNumber properties load their related record lazily through the
 * CompanyDatabase held in ParentContext and cache it in private fields. PreSave then writes the
 * keys of whichever related record was fetched or assigned back into the columns. The nested copy
 * request copies a chosen subset of columns into another instance or into a new one. RecordStatus
 * is also exposed as an enum through RecordStatusType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Entity Framework maps the class to the ctitem table; CoreModelClass supplies ParentContext,
    /// RecordId, Now, NewId and the PreSave hook used below.
    /// </summary>
    [Table("ctitem")]
    [DebuggerDisplay("StockTraceableItem [StockReference={StockReference}, BatchNumber={BatchNumber}, SerialNumberValue={SerialNumberValue}]")]
    public class StockTraceableItem : CoreModelClass {
        /// <summary>
        /// Both methods return the same name; the instance override serves code holding a
        /// CoreModelClass, and the static one serves callers with no instance.
        /// </summary>
        public override string GetTableName() { return "ctitem"; }
        public static string GetDatabaseTableName() { return "ctitem"; }

        #region Virtual Foreign Keys

        /// <summary>
        /// Cache for the lazily loaded batch record; the flag records that a lookup or assignment
        /// already happened, so a null here with the flag set means none was found and the database
        /// is not queried again.
        /// </summary>
        private StockBatchNumber __StockBatchNumber = null;
        private bool __FetchedStockBatchNumber = false;
        /// <summary>
        /// Same caching pair for the serial-number record, read by the StockSerialNumber getter and
        /// by PreSave.
        /// </summary>
        private StockSerialNumber __StockSerialNumber = null;
        private bool __FetchedStockSerialNumber = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless constructor for Entity Framework
        /// </summary>
        public StockTraceableItem() {
        }

        /// <summary>
        /// ParentContext is assigned first, so it is in place before defaults and a new id are set;
        /// either flag lets a caller skip that step.
        /// </summary>
        public StockTraceableItem(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
#endregion

        #region Methods

        /// <summary>
        /// Populates properties with default values.
        /// </summary>
        public void SetDefaultValues() {
            // Strings start empty rather than null because each lazy lookup matches only when the
            // other trace column equals "", so a null BatchNumber or SerialNumberValue would make
            // both lookups return null.
            StockReference = "";
            BatchNumber = "";
            SerialNumberValue = "";
            GrnReference = "";
            PurchaseAccountCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as RecordStatusTypes.Active through RecordStatusType;
            // DeliveryLine and Exhausted are left at 0 and false.
            RecordStatus = (short) 1;
        }

        /// <summary>
        /// This method will fire before the item is committed to the database
        /// </summary>
        /// <param name="context">Parent context that this StockTraceableItem is linked with</param>
        internal override void PreSave(CoreContext context)
        {
            // A batch record counts only if it was fetched or assigned through StockBatchNumber;
            // its keys overwrite the columns and the serial column is cleared, so the row carries
            // a batch key only.
            if (__FetchedStockBatchNumber && __StockBatchNumber != null)
            {
                StockReference = __StockBatchNumber.StockReference;
                BatchNumber = __StockBatchNumber.BatchNumber;
                SerialNumberValue = "";
            }
            // This check runs second, so when both records are set the serial one wins: with batch
            // B1 and serial S9 both present, the row ends with the serial's StockReference,
            // SerialNumberValue S9 and BatchNumber "".
            if (__FetchedStockSerialNumber && __StockSerialNumber != null)
            {
                StockReference = __StockSerialNumber.StockReference;
                SerialNumberValue = __StockSerialNumber.SerialNumberValue;
                BatchNumber = "";
            }
        }

        /// <summary>
        /// Sets a unique record id on the StockTraceableItem
        /// </summary>
        public void SetNewRecordId() {
            // Calling this again replaces the id rather than keeping the first one.
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy: call WithFields or ExceptFields as needed, then Into or
        /// AsStockTraceableItem to carry it out.
        /// </summary>
        public StockTraceableItemCopyRecordRequest CopyRecord() {
            return new StockTraceableItemCopyRecordRequest(this);
        }

        /// <summary>
        /// One value per column the copy request can copy; RecordId, the dates and the foreign key
        /// columns have no entry and are never copied.
        /// </summary>
        public enum Fields {
            BatchNumber,
            DeliveryLine,
            Exhausted,
            GrnReference,
            PurchaseAccountCode,
            RecordStatus,
            SerialNumberValue,
            StockReference,
        }

        /// <summary>
        /// Holds the source entity and the include and exclude lists; an empty include list means
        /// every field, and an exclusion overrides an inclusion.
        /// </summary>
        public class StockTraceableItemCopyRecordRequest {
            private StockTraceableItem ParentEntity { get; set; }

            private StockTraceableItem TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockTraceableItemCopyRecordRequest(StockTraceableItem entity) {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it; the required first
            /// argument keeps the list non-empty, so calling this always narrows the copy.
            /// </summary>
            public StockTraceableItemCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces, not extends, the exclude list; for example
            /// ExceptFields(Fields.GrnReference) on its own copies the other seven fields.
            /// </summary>
            public StockTraceableItemCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Every line applies the same rule: copy when the field is not excluded and either
            /// nothing was included or it is among the included. For example
            /// WithFields(BatchNumber, StockReference).ExceptFields(StockReference) copies only
            /// BatchNumber. The cached related records are not copied.
            /// </summary>
            public void Into(StockTraceableItem template) {
                if (!ExcludedFields.Contains(Fields.BatchNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchNumber))) template.BatchNumber = ParentEntity.BatchNumber;
                if (!ExcludedFields.Contains(Fields.DeliveryLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryLine))) template.DeliveryLine = ParentEntity.DeliveryLine;
                if (!ExcludedFields.Contains(Fields.Exhausted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Exhausted))) template.Exhausted = ParentEntity.Exhausted;
                if (!ExcludedFields.Contains(Fields.GrnReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GrnReference))) template.GrnReference = ParentEntity.GrnReference;
                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SerialNumberValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SerialNumberValue))) template.SerialNumberValue = ParentEntity.SerialNumberValue;
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))) template.StockReference = ParentEntity.StockReference;
            }

            public StockTraceableItem AsStockTraceableItem() {
                StockTraceableItem ret;
                // With a context the new item comes from CompanyDatabase.GetNewStockTraceableItem;
                // without one it is a bare instance with no ParentContext and no defaults, so its
                // string columns stay null unless copied.
                if (ParentEntity.ParentContext != null)
                    ret = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockTraceableItem(false, true);
                else
                    ret = new StockTraceableItem();
                // Copying runs after creation, so copied values overwrite whatever the new item
                // started with.
                Into(ret);
                return ret;
            }
        }
        #endregion

		#region Virtual fields

        #region _cu_cnref
        /// <summary>
        /// Stock Reference
        /// Database Column Name - cu_cnref
        /// </summary>
        [Column("cu_cnref")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }

        /// <summary>
        /// Obsolete with the error flag makes any use of the old column-named property a compile
        /// error, and NotMapped keeps Entity Framework from mapping it; the same pattern repeats
        /// for each column below.
        /// </summary>
        [Obsolete("Use property 'StockReference' instead.", true)]
        [NotMapped()]
        public virtual string _cu_cnref { get; set; }
        #endregion
        #region _cu_bref
        /// <summary>
        /// Batch Number
        /// Database Column Name - cu_bref
        /// </summary>
        [Column("cu_bref")]
        [Display(Name = "Batch Number")]
        public virtual string BatchNumber { get; set; }

        [Obsolete("Use property 'BatchNumber' instead.", true)]
        [NotMapped()]
        public virtual string _cu_bref { get; set; }
        #endregion
        #region _cu_sref
        /// <summary>
        /// Serial Number
        /// Database Column Name - cu_sref
        /// </summary>
        [Column("cu_sref")]
        [Display(Name = "Serial Number")]
        public virtual string SerialNumberValue { get; set; }

        [Obsolete("Use property 'SerialNumberValue' instead.", true)]
        [NotMapped()]
        public virtual string _cu_sref { get; set; }
        #endregion
        #region _cu_chref
        /// <summary>
        /// GRN Reference
        /// Database Column Name - cu_chref
        /// </summary>
        [Column("cu_chref")]
        [Display(Name = "GRN Reference")]
        public virtual string GrnReference { get; set; }

        [Obsolete("Use property 'GrnReference' instead.", true)]
        [NotMapped()]
        public virtual string _cu_chref { get; set; }
        #endregion
        #region _cu_cgline
        /// <summary>
        /// Delivery Line
        /// Database Column Name - cu_cgline
        /// </summary>
        [Column("cu_cgline")]
        [Display(Name = "Delivery Line")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal DeliveryLine { get; set; }

        [Obsolete("Use property 'DeliveryLine' instead.", true)]
        [NotMapped()]
        public virtual decimal _cu_cgline { get; set; }
        #endregion
        #region _cu_alliss
        /// <summary>
        /// Exhausted
        /// Database Column Name - cu_alliss
        /// </summary>
        [Column("cu_alliss")]
        [Display(Name = "Exhausted")]
        public virtual bool Exhausted { get; set; }

        [Obsolete("Use property 'Exhausted' instead.", true)]
        [NotMapped()]
        public virtual bool _cu_alliss { get; set; }
        #endregion
        #region _cu_account
        /// <summary>
        /// Supplier Account
        /// Database Column Name - cu_account
        /// </summary>
        [Column("cu_account")]
        [Display(Name = "Supplier Account")]
        public virtual string PurchaseAccountCode { get; set; }

        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        [NotMapped()]
        public virtual string _cu_account { get; set; }
        #endregion
        #region _datecreated
        /// <summary>
        /// Date created
        /// Database Column Name - datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped()]
        public virtual DateTime _datecreated { get; set; }
        #endregion
        #region _datemodified
        /// <summary>
        /// Date modified
        /// Database Column Name - datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped()]
        public virtual DateTime _datemodified { get; set; }
        #endregion
        #region _state
        /// <summary>
        /// State
        /// Database Column Name - state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped()]
        public virtual short _state { get; set; }
        #endregion
        #endregion
        #region _fk_company_ctitem_cbatch_stockbatchnumber_cb_cnref
        /// <summary>
        /// Foreign key field for cbatch to ctitem - StockBatchNumber to StockTraceableItems
        /// Database Column Name = _fk_company_ctitem_cbatch_stockbatchnumber_cb_cnref
        /// </summary>
        [Column("_fk_company_ctitem_cbatch_stockbatchnumber_cb_cnref")]
        [Display(Name = "Foreign key field for cbatch to ctitem - StockBatchNumber to StockTraceableItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctitemcbatchstockbatchnumbercbcnref { get; set; }

        /// <summary>
        /// The StockBatchNumber getter reads both of these foreign key columns: when either holds a
        /// value, its database lookup is skipped.
        /// </summary>
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctitemcbatchstockbatchnumbercbcnref' instead.", true)]
        [NotMapped()]
        public virtual string __fk_company_ctitem_cbatch_stockbatchnumber_cb_cnref { get; set; }
        #endregion

        #region _fk_company_ctitem_cbatch_stockbatchnumber_cb_cubref
        /// <summary>
        /// Foreign key field for cbatch to ctitem - StockBatchNumber to StockTraceableItems
        /// Database Column Name = _fk_company_ctitem_cbatch_stockbatchnumber_cb_cubref
        /// </summary>
        [Column("_fk_company_ctitem_cbatch_stockbatchnumber_cb_cubref")]
        [Display(Name = "Foreign key field for cbatch to ctitem - StockBatchNumber to StockTraceableItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctitemcbatchstockbatchnumbercbcubref { get; set; }

        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctitemcbatchstockbatchnumbercbcubref' instead.", true)]
        [NotMapped()]
        public virtual string __fk_company_ctitem_cbatch_stockbatchnumber_cb_cubref { get; set; }
        #endregion

        /// <summary>
        /// GetStockBatchNumber - Batch Number (StockBatchNumber to StockTraceableItems)
        /// </summary>
        [Display(Name = "Batch Number")]
        public virtual StockBatchNumber StockBatchNumber {
            get {
                // Queries only on first access, and only when neither foreign key column is set
                // and nothing is cached; otherwise the cached value, possibly null, is returned.
                if (!__FetchedStockBatchNumber && _VirtualForeignKeyForfkcompanyctitemcbatchstockbatchnumbercbcnref == null && _VirtualForeignKeyForfkcompanyctitemcbatchstockbatchnumbercbcubref == null && __StockBatchNumber == null)
                {
                    var parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        // Reached only when a query is needed, so an item built without a context
                        // throws here instead of returning null.
                        throw new Exception("Unable to obtain parent context");
                    }
                    // The SerialNumberValue condition does not depend on the row: when this item
                    // carries a serial number it fails for every row and the result is null. With
                    // StockReference "A", BatchNumber "B" and SerialNumberValue "", the first
                    // batch with reference A and batch B is returned.
                    __StockBatchNumber = parentContext.StockBatchNumbers.FirstOrDefault(p => p.StockReference == this.StockReference && p.BatchNumber == this.BatchNumber && "" == this.SerialNumberValue);
                    // Set even when nothing matched, so a missing batch is not queried for again.
                    __FetchedStockBatchNumber = true;
                }
                return __StockBatchNumber;
            }
            set {
                // Assigning, even null, marks the record as fetched, so the getter stops querying
                // and PreSave copies a non-null value's keys on the next save.
                __FetchedStockBatchNumber = true;
                __StockBatchNumber = value;
            }
        }
        #region _fk_company_ctitem_cserno_stockserialnumber_ce_cnref
        /// <summary>
        /// Foreign key field for cserno to ctitem - StockSerialNumber to StockTraceableItems
        /// Database Column Name = _fk_company_ctitem_cserno_stockserialnumber_ce_cnref
        /// </summary>
        [Column("_fk_company_ctitem_cserno_stockserialnumber_ce_cnref")]
        [Display(Name = "Foreign key field for cserno to ctitem - StockSerialNumber to StockTraceableItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctitemcsernostockserialnumbercecnref { get; set; }

        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctitemcsernostockserialnumbercecnref' instead.", true)]
        [NotMapped()]
        public virtual string __fk_company_ctitem_cserno_stockserialnumber_ce_cnref { get; set; }
        #endregion

        #region _fk_company_ctitem_cserno_stockserialnumber_ce_cusref
        /// <summary>
        /// Foreign key field for cserno to ctitem - StockSerialNumber to StockTraceableItems
        /// Database Column Name = _fk_company_ctitem_cserno_stockserialnumber_ce_cusref
        /// </summary>
        [Column("_fk_company_ctitem_cserno_stockserialnumber_ce_cusref")]
        [Display(Name = "Foreign key field for cserno to ctitem - StockSerialNumber to StockTraceableItems")]
        public virtual string _VirtualForeignKeyForfkcompanyctitemcsernostockserialnumbercecusref { get; set; }

        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctitemcsernostockserialnumbercecusref' instead.", true)]
        [NotMapped()]
        public virtual string __fk_company_ctitem_cserno_stockserialnumber_ce_cusref { get; set; }
        #endregion

        /// <summary>
        /// GetStockSerialNumber - Serial Number (StockSerialNumber to StockTraceableItems)
        /// </summary>
        [Display(Name = "Stock Serial Number")]
        public virtual StockSerialNumber StockSerialNumber {
            get {
                // Mirrors the batch getter: at most one query, skipped when either serial foreign
                // key column is set.
                if (!__FetchedStockSerialNumber && _VirtualForeignKeyForfkcompanyctitemcsernostockserialnumbercecnref == null && _VirtualForeignKeyForfkcompanyctitemcsernostockserialnumbercecusref == null && __StockSerialNumber == null)
                {
                    var parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matches only while BatchNumber is "", so a batch-traced item gets null here.
                    __StockSerialNumber = parentContext.StockSerialNumbers.FirstOrDefault(p => p.StockReference == this.StockReference && p.SerialNumberValue == this.SerialNumberValue && "" == this.BatchNumber);
                    __FetchedStockSerialNumber = true;
                }
                return __StockSerialNumber;
            }
            set {
                // Assignment marks the record fetched; because PreSave checks the serial record
                // last, a serial assigned here overrides any batch on save.
                __FetchedStockSerialNumber = true;
                __StockSerialNumber = value;
            }
        }
        #region Computed properties

        /// <summary>
        /// Returns or sets the Record StatusTypes value as an enum value from or to the field 'RecordStatus'.
        /// </summary>
        [NotMapped()]
        [Computed]
        public RecordStatusTypes RecordStatusType {
            get {
                // Values outside 1 to 3, such as 0 on a bare instance, read as UnknownType.
                if (RecordStatus == (short) 1) return RecordStatusTypes.Active;
                if (RecordStatus == (short) 2) return RecordStatusTypes.Deleted;
                if (RecordStatus == (short) 3) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set {
                // Only Active and Deleted are written; setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so a row at 1 still reads Active afterwards.
                switch (value) {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short) 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short) 2;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
