using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq.Expressions;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The entity of the table 'crhead'.
    /// </summary>
    [Table("crhead")]
    [DebuggerDisplay("StockRTVHeader [RtvReference={RtvReference}]")]
    public class StockRTVHeader : CoreModelClass
    {
        /// <summary>
        /// Instance and static forms both return the mapped table name and must stay equal to the
        /// Table attribute.
        /// </summary>
        public override string GetTableName()
        {
            return "crhead";
        }

        public static string GetDatabaseTableName()
        {
            return "crhead";
        }

        public StockRTVHeader()
        {
        }

        /// <summary>
        /// Creates a new instance of the entity and optionally sets the default values from the associated database table's columns.
        /// </summary>
        /// <param name="parentContext">Parent context of the entity. Must not be null.</param>
        /// <param name="setDefaultValues">Set the class members to the default values as defined in the database.</param>
        /// <param name="setRecordNewId">Set a new record id.</param>
        public StockRTVHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before defaults and the id are set, since those steps may
            // depend on it.
            ParentContext = parentContext;
            // Defaults are applied before the record id, so SetDefaultValues never overwrites a
            // newly assigned id.
            if(setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Set the entity's members to their default database values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. The delivery date, the
            // nullable audit dates and the two amounts are left at their CLR defaults (null, null
            // and zero).
            RtvReference = "";
            Status = "";
            CarrierReference = "";
            PurchaseAccountCode = "";
            DeliveryTime = "";
            ReceiversUserId = "";
            DeliveryReference = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmended = "";
            Comments = "";
            // Creation and modification stamps both take the same "now" source, so a new record
            // starts with created and modified set to the current moment.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // A new header starts as active (1).
            RecordStatus = 1;
        }
        
        /// <summary>
        /// The pre-save event code of the entity to be executed before any save changes event occurs. This is an internal event and must not be called directly.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Lines are touched only when the collection is already loaded, so saving a header
            // never triggers a lazy load of its lines. If lines were not loaded, a changed
            // RtvReference is not passed down to them here.
            if(context.Entry(this).Collection(p => p.StockRTVLines).IsLoaded && StockRTVLines != null)
            {
                foreach(StockRTVLine line in StockRTVLines)
                {
                    // Every loaded line is given the header's reference so lines stay matched to
                    // their header after the reference changes. This runs before changes are
                    // saved, so the new value is written with the same save.
                    line.RtvReference = RtvReference;
                }
            }
        }

        /// <summary>
        /// Set a new record id.
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any existing RecordId, so calling it on a loaded record gives it a new
            // identity.
            RecordId = NewId();
        }

        /// <summary>
        /// This returns a builder. Nothing is copied until Into or AsStockRTVHeader is called, and
        /// with neither WithFields nor ExceptFields every listed field is copied.
        /// </summary>
        public StockRTVHeaderCopyRecordRequest CopyRecord()
        {
           return new StockRTVHeaderCopyRecordRequest(this);
        }
        #region MODEL PROPERTIES

        /// <summary>
        /// RTV Reference
        /// </summary>
        [Column("rh_ref")]
        [Display(Name ="RTV Reference")]
        [OperaRequired(ErrorMessage = "RTV Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string RtvReference { get; set; }
        
        /// <summary>
        /// RTV Reference
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RtvReference' instead.", true)]
        public virtual string _rh_ref { get; set; }
        
        /// <summary>
        /// Status
        /// </summary>
        [Column("rh_status")]
        [Display(Name ="Status")]
        public virtual string Status { get; set; }
        
        /// <summary>
        /// Status
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Status' instead.", true)]
        public virtual string _rh_status { get; set; }
        
        /// <summary>
        /// Carrier Ref
        /// </summary>
        [Column("rh_dcref")]
        [Display(Name ="Carrier Reference")]
        public virtual string CarrierReference { get; set; }
        
        /// <summary>
        /// Carrier Ref
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CarrierReference' instead.", true)]
        public virtual string _rh_dcref { get; set; }
        
        /// <summary>
        /// Account Code
        /// </summary>
        [Column("rh_account")]
        [Display(Name ="Supplier Account")]
        public virtual string PurchaseAccountCode { get; set; }
        
        /// <summary>
        /// Account Code
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _rh_account { get; set; }
        
        /// <summary>
        /// Delivery Date
        /// </summary>
        [Column("rh_date")]
        [Display(Name ="Delivery Date")]
        [OperaRequired(ErrorMessage = "Delivery Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime? DeliveryDate { get; set; }
        
        /// <summary>
        /// Delivery Date
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryDate' instead.", true)]
        public virtual DateTime? _rh_date { get; set; }
        
        /// <summary>
        /// Delivery Time (hh:mm)
        /// </summary>
        [Column("rh_time")]
        [Display(Name ="Delivery Time")]
        public virtual string DeliveryTime { get; set; }
        
        /// <summary>
        /// Delivery Time (hh:mm)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryTime' instead.", true)]
        public virtual string _rh_time { get; set; }
        
        /// <summary>
        /// Delivery Charge Amount
        /// </summary>
        [Column("rh_delchg")]
        [Display(Name ="Delivery Charge")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeliveryCharge { get; set; }
        
        /// <summary>
        /// Delivery Charge Amount
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryCharge' instead.", true)]
        public virtual decimal _rh_delchg { get; set; }
        
        /// <summary>
        /// Delivery VAT
        /// </summary>
        [Column("rh_vat")]
        [Display(Name ="Delivery VAT")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeliveryVat { get; set; }
        
        /// <summary>
        /// Delivery VAT
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryVat' instead.", true)]
        public virtual decimal _rh_vat { get; set; }
        
        /// <summary>
        /// Receivers User ID
        /// </summary>
        [Column("rh_user")]
        [Display(Name = "Receiver's User Id")]
        [OperaRequired(ErrorMessage = "Receiver's User Id must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReceiversUserId { get; set; }
        
        /// <summary>
        /// Receivers User ID
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReceiversUserId' instead.", true)]
        public virtual string _rh_user { get; set; }
        
        /// <summary>
        /// Delivery Receipt Reference
        /// </summary>
        [Column("rh_dref")]
        [Display(Name = "Delivery Ref.")]
        [OperaRequired(ErrorMessage = "Delivery Ref. must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DeliveryReference { get; set; }
        
        /// <summary>
        /// Delivery Receipt Reference
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryReference' instead.", true)]
        public virtual string _rh_dref { get; set; }
        
        /// <summary>
        /// Date Record Created
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name ="Date Created")]
        public virtual DateTime? DateCreated { get; set; }
        
        /// <summary>
        /// Date Record Created
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        
        /// <summary>
        /// Time Record Created
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name ="Time Created")]
        public virtual string TimeCreated { get; set; }
        
        /// <summary>
        /// Time Record Created
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        
        /// <summary>
        /// User ID who Created Record
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name ="User Created")]
        public virtual string UserCreated { get; set; }
        
        /// <summary>
        /// User ID who Created Record
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        
        /// <summary>
        /// Date Record Last Amended
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name ="Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        
        /// <summary>
        /// Date Record Last Amended
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }
        
        /// <summary>
        /// Time Record Last Amended
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name ="Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }
        
        /// <summary>
        /// Time Record Last Amended
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }
        
        /// <summary>
        /// User ID who Last Amended Record
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }
        
        /// <summary>
        /// User ID who Last Amended Record
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }
        
        /// <summary>
        /// Record Memo Field
        /// </summary>
        [Column("sq_memo")]
        [Display(Name ="Comments")]
        public virtual string Comments { get; set; }
        
        /// <summary>
        /// Record Memo Field
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }
        
        /// <summary>
        /// This field records the date and time a given record is created. This information is written once at the time the record is initially created.
        /// </summary>
        [Column("datecreated")]
        [Display(Name ="Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        
        /// <summary>
        /// This field records the date and time a given record is created. This information is written once at the time the record is initially created.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
        /// <summary>
        /// The record last modified date. This is the date and time the record was last edited.
        /// </summary>
        [Column("datemodified")]
        [Display(Name ="Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        /// <summary>
        /// The record last modified date. This is the date and time the record was last edited.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
        /// <summary>
        /// State: This is the master property that shows the status of a record. If set to 1 the record is active, if set to 2 the record is deleted, and if set to 3 it is a transaction.
        /// </summary>
        [Column("state")]
        [Display(Name ="State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        
        /// <summary>
        /// State: This is the master property that shows the status of a record. If set to 1 the record is active, if set to 2 the record is deleted, and if set to 3 it is a transaction.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        
        /// <summary>
        /// These lines are passed the header's RtvReference in PreSave whenever they are loaded.
        /// </summary>
        [Display(Name = "Collection of R.T.V. Lines")]
        public virtual ICollection<StockRTVLine> StockRTVLines { get; set; }

        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount { get; set; }

        [Display(Name = "Carrier")]
        public virtual StockCarrier Carrier { get; set; }
        #endregion

        #region REFLECTED PROPERTIES
        /// <summary>
        /// State: This is the master property that shows the status of a record. If set to 1 the record is active, if set to 2 the record is deleted, and if set to 3 it is a transaction.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These codes match the RecordStatus column: 1 active, 2 deleted, 3 transaction.
                // Any other stored value reads as UnknownType rather than throwing.
                const short RECORD_STATUS_ACTIVE = 1;
                const short RECORD_STATUS_DELETED = 2;
                const short RECORD_STATUS_TRANSACTION = 3;
                if (RecordStatus == RECORD_STATUS_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == RECORD_STATUS_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == RECORD_STATUS_TRANSACTION) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back; setting Transaction or UnknownType
                // leaves RecordStatus unchanged, so the getter and setter do not round-trip for
                // those values.
                switch(value)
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

        #region COPY RECORD

        public class StockRTVHeaderCopyRecordRequest
        {
            private StockRTVHeader ParentEntity { get; set; }
            /// <summary>
            /// This property is never read or written within the class.
            /// </summary>
            private StockRTVHeader TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            public StockRTVHeaderCopyRecordRequest(StockRTVHeader entity)
            {
                ParentEntity = entity;
            }

            public StockRTVHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the include list rather than adding to it, so only the last
                // WithFields call counts. The first field is appended after the rest, e.g.
                // WithFields(Status, Comments, DeliveryDate) yields [Comments, DeliveryDate,
                // Status]; order does not affect which fields are copied.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            public StockRTVHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, each call replaces the exclude list, so chaining two
                // ExceptFields calls keeps only the second set of fields.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(StockRTVHeader template)
            {
				// A field is copied only when it is not excluded and either no include list was
				// given or it is on that list; the exclude list wins when a field is on both.
				// RecordId, the audit dates RecordCreationDate and RecordLastModifiedDate, and the
				// navigation properties are never copied, so the new header keeps its own id and
				// timestamps.
				if (!ExcludedFields.Contains(Fields.CarrierReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarrierReference))) template.CarrierReference = ParentEntity.CarrierReference;
				if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments))) template.Comments = ParentEntity.Comments;
				if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
				if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
				if (!ExcludedFields.Contains(Fields.DeliveryCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryCharge))) template.DeliveryCharge = ParentEntity.DeliveryCharge;
				if (!ExcludedFields.Contains(Fields.DeliveryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryDate))) template.DeliveryDate = ParentEntity.DeliveryDate;
				if (!ExcludedFields.Contains(Fields.DeliveryReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryReference))) template.DeliveryReference = ParentEntity.DeliveryReference;
				if (!ExcludedFields.Contains(Fields.DeliveryTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryTime))) template.DeliveryTime = ParentEntity.DeliveryTime;
				if (!ExcludedFields.Contains(Fields.DeliveryVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryVat))) template.DeliveryVat = ParentEntity.DeliveryVat;
				if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
				if (!ExcludedFields.Contains(Fields.ReceiversUserId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReceiversUserId))) template.ReceiversUserId = ParentEntity.ReceiversUserId;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.RtvReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RtvReference))) template.RtvReference = ParentEntity.RtvReference;
				if (!ExcludedFields.Contains(Fields.Status) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Status))) template.Status = ParentEntity.Status;
				if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
				if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
				if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
				if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = ParentEntity.UserLastAmended;
            }
            
            public StockRTVHeader AsStockRTVHeader()
            {
                // With a context the new header comes from GetNewStockRTVHeader(false, true),
                // which is asked for no database defaults and a new record id. Without a context
                // the parameterless constructor is used, so the copy has no RecordId and any field
                // not copied stays at its CLR default (null strings, zero amounts, default dates).
                StockRTVHeader template = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockRTVHeader(false, true)
                    : new StockRTVHeader();

                // Into runs after the template is created, so copied fields overwrite whatever
                // values the template was given.
                Into(template);

                return template;
            }
        }
        /// <summary>
        /// Lists the fields the copy request can select, one per copyable column. Adding a mapped
        /// property needs both a member here and a matching line in Into, or the new field is never
        /// copied.
        /// </summary>
        public enum Fields
        {
            CarrierReference,
            Comments,
            DateCreated,
            DateLastAmendment,
            DeliveryCharge,
            DeliveryDate,
            DeliveryReference,
            DeliveryTime,
            DeliveryVat,
            PurchaseAccountCode,
            ReceiversUserId,
            RecordStatus,
            RtvReference,
            Status,
            TimeCreated,
            TimeLastAmendment,
            UserCreated,
            UserLastAmended,         
        }
        #endregion

    }
}
