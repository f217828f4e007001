/*
 * Maps one row of the crline table to an entity class whose properties carry column names, display
 * names and range checks, and adds three pieces of behaviour around them. A constructor can fill
 * in defaults and a new record id. A nested copy request copies a chosen subset of the listed
 * columns from this line into another line. The Rtv property looks up the related StockRTVHeader
 * in the parent context on first read and caches it, and PreSave then copies that header's
 * RtvReference back into the line before it is saved. RecordStatusType gives a named view over the
 * numeric state column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    #region StockRTVLine

    /// <summary>
    /// The class maps to crline through the Table attribute, and the debugger shows each instance
    /// by its RtvReference and LineNumber.
    /// </summary>
    [Table("crline")]
    [DebuggerDisplay("StockRTVLine [RtvReference={RtvReference}, LineNumber={LineNumber}]")]
    public class StockRTVLine : CoreModelClass
    {
        /// <summary>
        /// Instance override returning the same table name as the Table attribute and as
        /// GetDatabaseTableName, so all three have to be changed together.
        /// </summary>
        public override string GetTableName()
        {
            return "crline";
        }

        /// <summary>
        /// Static form of the table name, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "crline";
        }


        #region Constructors and SetDefaultValues

        /// <summary>
        /// Cache for the Rtv navigation property, null until the header is looked up or assigned.
        /// </summary>
        private StockRTVHeader __Rtv = null;
        /// <summary>
        /// Set once Rtv has been looked up or assigned, so the getter queries at most once and
        /// PreSave knows whether __Rtv holds a chosen header.
        /// </summary>
        private bool __FetchedRtv = false;

        /// <summary>
        /// Leaves ParentContext null and every property at its language default, so strings are
        /// null rather than empty; reading Rtv on such a line throws unless a header was assigned
        /// or the foreign-key property is set.
        /// </summary>
        public StockRTVLine()
        {
        }

        /// <summary>
        /// Stores the context before either optional step; with both flags false the line holds
        /// only its context.
        /// </summary>
        public StockRTVLine(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            // Runs after the defaults, and SetDefaultValues does not touch RecordId, so the id set
            // here is kept.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets every string column to an empty string and stamps the creation and modification
        /// dates with Now(); numeric columns stay 0 and nullable dates stay null because they are
        /// not touched here.
        /// </summary>
        public void SetDefaultValues()
        {
            RtvReference = "";
            GrnReference = "";
            ReturnNoteReference = "";
            PurchaseAccountCode = "";
            SupplierStockReference = "";
            SuppsDescription = "";
            StockReference = "";
            ReceiptCondition = "";
            WarehouseReturnedFromReference = "";
            Status = "";
            BatchSerialNos = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmended = "";
            Comments = "";

            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // State 1 is what RecordStatusType reads as Active, so a defaulted line starts active.
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Runs before the line is saved. The line's RtvReference is overwritten with the header's
        /// only when Rtv has been read or assigned and yields a header, so a line moved to another
        /// header through Rtv is saved under that header's reference; otherwise RtvReference is
        /// saved as it stands.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedRtv && __Rtv != null)
            {
                RtvReference = __Rtv.RtvReference;
            }

        }

        /// <summary>
        /// Replaces RecordId with a fresh value from NewId, so calling it on a loaded line gives
        /// that line a new identity.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion

        #region Copy

        /// <summary>
        /// Starts a fluent copy with this line as the source, and nothing is copied until Into or
        /// AsStockRTVLine is called. Example:
        /// line.CopyRecord().ExceptFields(Fields.LineNumber).AsStockRTVLine() gives a new line with
        /// every listed column except LineNumber.
        /// </summary>
        public StockRTVLineCopyRecordRequest CopyRecord()
        {
            return new StockRTVLineCopyRecordRequest(this);
        }

        /// <summary>
        /// One member per column the copy request can copy; RecordCreationDate,
        /// RecordLastModifiedDate, RecordId and the navigation properties have no member, so a copy
        /// never carries them.
        /// </summary>
        public enum Fields
        {
            BatchSerialNos,
            Comments,
            DateCreated,
            DateLastAmendment,
            GrnLineNumber,
            GrnReference,
            LastReturnedDate,
            LineNumber,
            PurchaseAccountCode,
            QuantityRtvd,
            ReceiptCondition,
            RecordStatus,
            ReturnNoteReference,
            RtvReference,
            Status,
            StockReference,
            SupplierStockReference,
            SuppsDescription,
            TimeCreated,
            TimeLastAmendment,
            UnitCost,
            UserCreated,
            UserLastAmended,
            ValueOfDelivery,
            WarehouseReturnedFromReference,
            WeightReceived
        }

        /// <summary>
        /// Holds the source line and the include and exclude lists chosen by the caller; only Into
        /// reads the lists.
        /// </summary>
        public class StockRTVLineCopyRecordRequest
        {
            /// <summary>
            /// The line the values are read from, fixed at construction.
            /// </summary>
            private StockRTVLine ParentEntity { get; set; }
            private StockRTVLine TemplateSalesAccount { get; set; }
            /// <summary>
            /// Empty means every field is included; once it is non-empty, only its members are
            /// copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Fields listed here are never copied, even when they are also in IncludedFields.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Both lists start empty, so calling Into straight away copies every field in Fields.
            /// </summary>
            public StockRTVLineCopyRecordRequest(StockRTVLine entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it, so the last call wins,
            /// and the first parameter forces at least one field. Example:
            /// WithFields(Fields.Status, Fields.Comments) leaves the list as [Comments, Status].
            /// </summary>
            public StockRTVLineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array is converted first and the required field appended last;
                // duplicates do no harm because the list is only tested with Contains.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list the same way WithFields replaces the include list, so two
            /// calls do not combine.
            /// </summary>
            public StockRTVLineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies from the source into the given line each field that passes the test: not
            /// excluded, and either no include list or listed in it. Fields that fail keep their
            /// current value on the target. Example: with includes {Comments, Status} and excludes
            /// {Status}, only Comments is copied, because the exclusion check comes first.
            /// </summary>
            public void Into(StockRTVLine template)
            {
                // Each of the 26 Fields members has its own check of this form, and only fields
                // with such a block are ever copied.
                if ((!ExcludedFields.Contains(Fields.BatchSerialNos)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.BatchSerialNos))))
                    template.BatchSerialNos = ParentEntity.BatchSerialNos;
                if ((!ExcludedFields.Contains(Fields.Comments)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Comments))))
                    template.Comments = ParentEntity.Comments;
                if ((!ExcludedFields.Contains(Fields.DateCreated)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DateCreated))))
                    template.DateCreated = ParentEntity.DateCreated;
                if ((!ExcludedFields.Contains(Fields.DateLastAmendment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DateLastAmendment))))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if ((!ExcludedFields.Contains(Fields.GrnLineNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.GrnLineNumber))))
                    template.GrnLineNumber = ParentEntity.GrnLineNumber;
                if ((!ExcludedFields.Contains(Fields.GrnReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.GrnReference))))
                    template.GrnReference = ParentEntity.GrnReference;
                if ((!ExcludedFields.Contains(Fields.LastReturnedDate)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LastReturnedDate))))
                    template.LastReturnedDate = ParentEntity.LastReturnedDate;
                // LineNumber is copied like any other field, so a copy into the same header
                // carries the source's line number unless it is excluded or changed afterwards.
                if ((!ExcludedFields.Contains(Fields.LineNumber)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.LineNumber))))
                    template.LineNumber = ParentEntity.LineNumber;
                if ((!ExcludedFields.Contains(Fields.PurchaseAccountCode)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.PurchaseAccountCode))))
                    template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if ((!ExcludedFields.Contains(Fields.QuantityRtvd)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.QuantityRtvd))))
                    template.QuantityRtvd = ParentEntity.QuantityRtvd;
                if ((!ExcludedFields.Contains(Fields.ReceiptCondition)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReceiptCondition))))
                    template.ReceiptCondition = ParentEntity.ReceiptCondition;
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordStatus))))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if ((!ExcludedFields.Contains(Fields.ReturnNoteReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReturnNoteReference))))
                    template.ReturnNoteReference = ParentEntity.ReturnNoteReference;
                // Copying RtvReference does not copy the header cache; the target's Rtv and
                // PreSave use the target's own cached state.
                if ((!ExcludedFields.Contains(Fields.RtvReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RtvReference))))
                    template.RtvReference = ParentEntity.RtvReference;
                if ((!ExcludedFields.Contains(Fields.Status)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Status))))
                    template.Status = ParentEntity.Status;
                if ((!ExcludedFields.Contains(Fields.StockReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.StockReference))))
                    template.StockReference = ParentEntity.StockReference;
                if ((!ExcludedFields.Contains(Fields.SupplierStockReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SupplierStockReference))))
                    template.SupplierStockReference = ParentEntity.SupplierStockReference;
                if ((!ExcludedFields.Contains(Fields.SuppsDescription)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SuppsDescription))))
                    template.SuppsDescription = ParentEntity.SuppsDescription;
                if ((!ExcludedFields.Contains(Fields.TimeCreated)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.TimeCreated))))
                    template.TimeCreated = ParentEntity.TimeCreated;
                if ((!ExcludedFields.Contains(Fields.TimeLastAmendment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.TimeLastAmendment))))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if ((!ExcludedFields.Contains(Fields.UnitCost)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.UnitCost))))
                    template.UnitCost = ParentEntity.UnitCost;
                if ((!ExcludedFields.Contains(Fields.UserCreated)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.UserCreated))))
                    template.UserCreated = ParentEntity.UserCreated;
                if ((!ExcludedFields.Contains(Fields.UserLastAmended)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.UserLastAmended))))
                    template.UserLastAmended = ParentEntity.UserLastAmended;
                if ((!ExcludedFields.Contains(Fields.ValueOfDelivery)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ValueOfDelivery))))
                    template.ValueOfDelivery = ParentEntity.ValueOfDelivery;
                if ((!ExcludedFields.Contains(Fields.WarehouseReturnedFromReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.WarehouseReturnedFromReference))))
                    template.WarehouseReturnedFromReference = ParentEntity.WarehouseReturnedFromReference;
                if ((!ExcludedFields.Contains(Fields.WeightReceived)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.WeightReceived))))
                    template.WeightReceived = ParentEntity.WeightReceived;
            }

            /// <summary>
            /// Builds a fresh target and fills it with Into. With a parent context the target comes
            /// from GetNewStockRTVLine, called with initialiseRecordId true and initialiseValues
            /// false; without a context it is a bare line with no context, no id and no defaults.
            /// </summary>
            public StockRTVLine AsStockRTVLine()
            {
                StockRTVLine template;

                // The context is taken from the source line, so the copy is created through the
                // same context as the original.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockRTVLine(initialiseRecordId: true, initialiseValues: false);
                else
                    template = new StockRTVLine();

                // Fields that are not copied keep whatever values the new line was created with.
                Into(template);
                return template;
            }
        }
        #endregion


        #region Properties

        /// <summary>
        /// RTV Reference
        /// </summary>
        [Column("ri_rhref"), Display(Name = "RTV Reference")]
        public virtual string RtvReference { get; set; }	// ri_rhref

        /// <summary>
        /// Each mapped property has a twin named after its raw column. Obsolete with true makes any
        /// use of the twin a compile error, and NotMapped keeps it out of the mapping, so only the
        /// named property reaches the column.
        /// </summary>
        [Obsolete("Use property 'RtvReference' instead.", true), NotMapped()] public virtual string _ri_rhref { get; set; } // ri_rhref

        /// <summary>
        /// Line Number
        /// </summary>
        [Column("ri_line"), Display(Name = "Line Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineNumber { get; set; }	// ri_line

        [Obsolete("Use property 'LineNumber' instead.", true), NotMapped()] public virtual decimal _ri_line { get; set; } // ri_line

        /// <summary>
        /// GRN Reference
        /// </summary>
        [Column("ri_cgref"), Display(Name = "GRN Reference")]
        public virtual string GrnReference { get; set; }	// ri_cgref

        [Obsolete("Use property 'GrnReference' instead.", true), NotMapped()] public virtual string _ri_cgref { get; set; } // ri_cgref

        /// <summary>
        /// GRN Line Number
        /// </summary>
        [Column("ri_cgline"), Display(Name = "GRN Line Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GrnLineNumber { get; set; }	// ri_cgline

        [Obsolete("Use property 'GrnLineNumber' instead.", true), NotMapped()] public virtual decimal _ri_cgline { get; set; } // ri_cgline

        /// <summary>
        /// Return Note. Ref.
        /// </summary>
        [Column("ri_rnote"), Display(Name = "Return Note. Ref.")]
        public virtual string ReturnNoteReference { get; set; }	// ri_rnote

        [Obsolete("Use property 'ReturnNoteReference' instead.", true), NotMapped()] public virtual string _ri_rnote { get; set; } // ri_rnote

        /// <summary>
        /// Supplier Account
        /// </summary>
        [Column("ri_account"), Display(Name = "Supplier Account")]
        public virtual string PurchaseAccountCode { get; set; }	// ri_account

        [Obsolete("Use property 'PurchaseAccountCode' instead.", true), NotMapped()] public virtual string _ri_account { get; set; } // ri_account

        /// <summary>
        /// Supplier Stock Ref.
        /// </summary>
        [Column("ri_supref"), Display(Name = "Supplier Stock Ref")]
        public virtual string SupplierStockReference { get; set; }	// ri_supref

        [Obsolete("Use property 'SupplierStockReference' instead.", true), NotMapped()] public virtual string _ri_supref { get; set; } // ri_supref

        /// <summary>
        /// Supp&#39;s description
        /// </summary>
        [Column("ri_desc"), Display(Name = "Supp's description")]
        public virtual string SuppsDescription { get; set; }	// ri_desc

        [Obsolete("Use property 'SuppsDescription' instead.", true), NotMapped()] public virtual string _ri_desc { get; set; } // ri_desc

        /// <summary>
        /// Stock Reference
        /// </summary>
        [Column("ri_cnref"), Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }	// ri_cnref

        [Obsolete("Use property 'StockReference' instead.", true), NotMapped()] public virtual string _ri_cnref { get; set; } // ri_cnref

        /// <summary>
        /// Weight Received
        /// </summary>
        [Column("ri_weight"), Display(Name = "Weight Received")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WeightReceived { get; set; }	// ri_weight

        [Obsolete("Use property 'WeightReceived' instead.", true), NotMapped()] public virtual decimal _ri_weight { get; set; } // ri_weight

        /// <summary>
        /// Receipt Condition
        /// </summary>
        [Column("ri_condit"), Display(Name = "Receipt Condition")]
        public virtual string ReceiptCondition { get; set; }	// ri_condit

        [Obsolete("Use property 'ReceiptCondition' instead.", true), NotMapped()] public virtual string _ri_condit { get; set; } // ri_condit

        /// <summary>
        /// Quantity RTV&#39;d
        /// </summary>
        [Column("ri_qtyret"), Display(Name = "Quantity RTV'd")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityRtvd { get; set; }	// ri_qtyret

        [Obsolete("Use property 'QuantityRtvd' instead.", true), NotMapped()] public virtual decimal _ri_qtyret { get; set; } // ri_qtyret

        /// <summary>
        /// W&#39;hse returned from
        /// </summary>
        [Column("ri_retware"), Display(Name = "W'hse returned from")]
        public virtual string WarehouseReturnedFromReference { get; set; }	// ri_retware

        [Obsolete("Use property 'WarehouseReturnedFromReference' instead.", true), NotMapped()] public virtual string _ri_retware { get; set; } // ri_retware

        /// <summary>
        /// Last Returned Date
        /// </summary>
        [Column("ri_retdate"), Display(Name = "Last Returned Date")]
        public virtual DateTime? LastReturnedDate { get; set; }	// ri_retdate

        [Obsolete("Use property 'LastReturnedDate' instead.", true), NotMapped()] public virtual DateTime? _ri_retdate { get; set; } // ri_retdate

        /// <summary>
        /// Unit Cost
        /// </summary>
        [Column("ri_cost"), Display(Name = "Unit Cost")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UnitCost { get; set; }	// ri_cost

        [Obsolete("Use property 'UnitCost' instead.", true), NotMapped()] public virtual decimal _ri_cost { get; set; } // ri_cost

        /// <summary>
        /// Value of Delivery
        /// </summary>
        [Column("ri_value"), Display(Name = "Value of Delivery")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ValueOfDelivery { get; set; }	// ri_value

        [Obsolete("Use property 'ValueOfDelivery' instead.", true), NotMapped()] public virtual decimal _ri_value { get; set; } // ri_value

        /// <summary>
        /// Status
        /// </summary>
        [Column("ri_status"), Display(Name = "Status")]
        public virtual string Status { get; set; }	// ri_status

        [Obsolete("Use property 'Status' instead.", true), NotMapped()] public virtual string _ri_status { get; set; } // ri_status

        /// <summary>
        /// Batch/Serial Nos
        /// </summary>
        [Column("ri_btchser"), Display(Name = "Batch/Serial Nos")]
        public virtual string BatchSerialNos { get; set; }	// ri_btchser

        [Obsolete("Use property 'BatchSerialNos' instead.", true), NotMapped()] public virtual string _ri_btchser { get; set; } // ri_btchser

        /// <summary>
        /// Date Created
        /// </summary>
        [Column("sq_crdate"), Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }	// sq_crdate

        [Obsolete("Use property 'DateCreated' instead.", true), NotMapped()] public virtual DateTime? _sq_crdate { get; set; } // sq_crdate

        /// <summary>
        /// Time Created
        /// </summary>
        [Column("sq_crtime"), Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }	// sq_crtime

        [Obsolete("Use property 'TimeCreated' instead.", true), NotMapped()] public virtual string _sq_crtime { get; set; } // sq_crtime

        /// <summary>
        /// User Created
        /// </summary>
        [Column("sq_cruser"), Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }	// sq_cruser

        [Obsolete("Use property 'UserCreated' instead.", true), NotMapped()] public virtual string _sq_cruser { get; set; } // sq_cruser

        /// <summary>
        /// Date Last Amendment
        /// </summary>
        [Column("sq_amdate"), Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }	// sq_amdate

        [Obsolete("Use property 'DateLastAmendment' instead.", true), NotMapped()] public virtual DateTime? _sq_amdate { get; set; } // sq_amdate

        /// <summary>
        /// Time Last Amendment
        /// </summary>
        [Column("sq_amtime"), Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }	// sq_amtime

        [Obsolete("Use property 'TimeLastAmendment' instead.", true), NotMapped()] public virtual string _sq_amtime { get; set; } // sq_amtime

        /// <summary>
        /// User Last Amended
        /// </summary>
        [Column("sq_amuser"), Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }	// sq_amuser

        [Obsolete("Use property 'UserLastAmended' instead.", true), NotMapped()] public virtual string _sq_amuser { get; set; } // sq_amuser

        /// <summary>
        /// Comments
        /// </summary>
        [Column("sq_memo"), Display(Name = "Comments")]
        public virtual string Comments { get; set; }	// sq_memo

        [Obsolete("Use property 'Comments' instead.", true), NotMapped()] public virtual string _sq_memo { get; set; } // sq_memo

        /// <summary>
        /// Date created
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }	// datecreated

        [Obsolete("Use property 'RecordCreationDate' instead.", true), NotMapped()] public virtual System.DateTime _datecreated { get; set; } // datecreated

        /// <summary>
        /// Date modified
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }	// datemodified

        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true), NotMapped()] public virtual System.DateTime _datemodified { get; set; } // datemodified

        /// <summary>
        /// State
        /// </summary>
        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }	// state

        [Obsolete("Use property 'RecordStatus' instead.", true), NotMapped()] public virtual short _state { get; set; } // state



        #endregion

        #region Navigation Properties

        /// <summary>
        /// Collection of Tracking of Items
        /// </summary>
        [Display(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; } 

        /// <summary>
        /// Accounts (PL)
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount { get; set; } 

        /// <summary>
        /// Names (Stk)
        /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; } 

        /// <summary>
        /// Warehouse
        /// </summary>
        [Display(Name = "Warehouse")]
        public virtual StockWarehouse WarehouseReturnedFrom { get; set; } 

        /// <summary>
        /// Foreign key field for crhead to crline - StockRTVHeader to StockRTVLines
        /// </summary>
        [Column("_fk_company_crline_crhead_rtv_rh_ref"), Display(Name = "Foreign key field for crhead to crline - StockRTVHeader to StockRTVLines")]		 
        public virtual string _VirtualForeignKeyForfkcompanycrlinecrheadrtvrhref { get; set; } 

        /// <summary>
        /// Same twin arrangement for the foreign-key column property; the Rtv getter treats a
        /// non-null value of that property as a reason not to query.
        /// </summary>
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycrlinecrheadrtvrhref' instead.", true), NotMapped()]
        public virtual string __fk_company_crline_crhead_rtv_rh_ref { get; set; }

        /// <summary>
        /// R.T.V. Header
        /// </summary>
        [Display(Name = "R.T.V. Header")]
       public virtual StockRTVHeader Rtv
       {
            // Lazy lookup that queries only when nothing has been fetched, no foreign-key value is
            // set and no header is cached.
            get
            {
                // If the foreign-key property holds a value, the lookup is skipped and the getter
                // returns whatever is cached, which is null unless a header was assigned.
                if ((!__FetchedRtv) && (_VirtualForeignKeyForfkcompanycrlinecrheadrtvrhref == null) && (__Rtv == null))
                {
                    CompanyDatabase _parent = (CompanyDatabase)ParentContext;
                    // Without a context there is nothing to query, so a line made by the
                    // parameterless constructor fails here on its first read.
                    if (_parent == null) { throw new Exception("Unable to obtain parent context"); }
                    // Matches on the line's current RtvReference and takes the first header found;
                    // changing RtvReference after this read does not refresh the cache.
                    __Rtv = _parent.StockRTVHeaders.FirstOrDefault(p => p.RtvReference == RtvReference);
                    // Marked as fetched even when no header matched, so a missing header returns
                    // null on later reads without another query.
                    __FetchedRtv = true;
                }
                
                return __Rtv;
            }
            // Any assignment, null included, marks the header as fetched, so the getter never
            // queries afterwards; a non-null header then sets RtvReference in PreSave.
            set
            {
                __FetchedRtv = true;    // Fetch late bound data once only
                __Rtv = value;
            }
        }

        /// <summary>
        /// G.R.N. Line
        /// </summary>
        [Display(Name = "G.R.N. Line")]
        public virtual StockGRNLine StockGRNLine { get; set; } 

        #endregion

        #region Computed Properties

        /// <summary>
        /// Not stored in the table; the value is worked out from RecordStatus on each read.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // State codes 1, 2 and 3 map to Active, Deleted and Transaction, and any other
                // number, 0 included, reads as UnknownType.
                short _Active = (short)1;
                short _Deleted = (short)2;
                short _Transaction = (short)3;

                if (RecordStatus == _Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == _Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == _Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code, 1 and 2; assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so reading back may not give the value assigned.
            // Example: a line in state 1 that is set to Transaction still reads Active.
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

        #endregion

    }

    #endregion
}
