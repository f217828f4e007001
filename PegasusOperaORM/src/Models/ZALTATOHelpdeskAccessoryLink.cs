/*
 * Maps one row of the dmcallxs table, which ties a helpdesk ID to an accessory code and a serial
 * number. Every stored property has a Column attribute and an Obsolete, NotMapped alias under its
 * raw column name. Construction, default filling, and the fluent copy request behave as in the
 * other entity models: select with WithFields or ExceptFields, then copy with Into or
 * AsZALTATOHelpdeskAccessoryLink. RecordStatusType translates the short RecordStatus code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    
    /// <summary>
    /// Table attribute and both name methods below all carry the literal dmcallxs and have to stay
    /// in step.
    /// </summary>
    [Table("dmcallxs")]
    public class ZALTATOHelpdeskAccessoryLink : CoreModelClass
    {
        public override string GetTableName() { return "dmcallxs"; }
    
        public static string GetDatabaseTableName() { return "dmcallxs"; }
    
        #region Constructors and Destructors
    
        /// <summary>
        /// Bare construction leaves strings null, numbers zero and ParentContext unset; it is the
        /// fallback target for a copy whose source has no context.
        /// </summary>
        public ZALTATOHelpdeskAccessoryLink() { }
        
        /// <summary>
        /// The two flags are independent; with both false the entity only records its context.
        /// </summary>
        public ZALTATOHelpdeskAccessoryLink(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Assigned before the initialisers run, so the context is already set when they call
            // the base helpers.
            this.ParentContext = parentContext;
    
            if (setDefaultValues)
                SetDefaultValues();
    
            if (setRecordNewId)
                SetNewRecordId();
        }
    
        /// <summary>
        /// Fills the item ID, empty text columns, both date stamps and status 1 (read as Active).
        /// dmcallxsHelpdeskId is not assigned, so on a fresh instance it stays 0 until the caller
        /// links a helpdesk.
        /// </summary>
        public void SetDefaultValues()
        {
            // The item ID comes from JxNewId and is separate from the RecordId that SetNewRecordId
            // assigns.
            dmcallxsItem = JxNewId();
            AccessoryCode = "";
            dmcallxsSerialNumber = "";
            // Each stamp gets its own Now() call.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)1;
        }
    
        /// <summary>
        /// Can also be called after construction to give an existing instance, such as a copy, a
        /// new RecordId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
    
        #endregion Constructors and Destructors
    
        #region Copy record functionality
    
        /// <summary>
        /// Returns a request bound to this instance; no values move until Into or
        /// AsZALTATOHelpdeskAccessoryLink runs.
        /// </summary>
        public ZALTATOHelpdeskAccessoryLinkCopyRecordRequest CopyRecord() { return new ZALTATOHelpdeskAccessoryLinkCopyRecordRequest(this); }
    
        /// <summary>Identifies which fields to copy from this entity instance when copying a record.</summary>
        public enum Fields
        {
            /// <summary>
            /// Five copyable properties; the date stamps and RecordId have no member, so a copy
            /// never carries them.
            /// </summary>
            AccessoryCode = 0,
            dmcallxsHelpdeskId = 1,
            dmcallxsItem = 2,
            dmcallxsSerialNumber = 3,
            RecordStatus = 4,
        }
    
        /// <summary>Workflow for copying a record to create new or update an existing ZALTATOHelpdeskAccessoryLink instance.</summary>
        public class ZALTATOHelpdeskAccessoryLinkCopyRecordRequest
        {
            private ZALTATOHelpdeskAccessoryLink ParentEntity { get; set; }
            private ZALTATOHelpdeskAccessoryLink TemplateSalesAccount { get; set; }
            /// <summary>
            /// Empty means copy every field; WithFields replaces it with a non-empty list.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusion wins over inclusion in Into.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
    
            public ZALTATOHelpdeskAccessoryLinkCopyRecordRequest(ZALTATOHelpdeskAccessoryLink entity) { ParentEntity = entity; }
    
    
            /// <summary>Option to specify only the entity fields that are to be copied from the current ZALTATOHelpdeskAccessoryLink instance.</summary>
            public ZALTATOHelpdeskAccessoryLinkCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier list, so chained WithFields calls keep only the last one's
                // fields.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
    
            /// <summary>Option to specify the fields to be excluded when copying the current ZALTATOHelpdeskAccessoryLink instance.</summary>
            public ZALTATOHelpdeskAccessoryLinkCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces rather than accumulates.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
    
            /// <summary>Specify the target ZALTATOHelpdeskAccessoryLink instance to copy the record to, and initiates the copy.</summary>
            public void Into(ZALTATOHelpdeskAccessoryLink template)
            {
                // Same rule for each field: copy if not excluded and the include list is empty or
                // contains it. Example: ExceptFields(dmcallxsItem) copies the other four, so the
                // target keeps its own item ID.
                if (!ExcludedFields.Contains(Fields.AccessoryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AccessoryCode))) template.AccessoryCode = ParentEntity.AccessoryCode;
                // Copying the helpdesk ID keeps the new row attached to the same helpdesk unless
                // it is excluded.
                if (!ExcludedFields.Contains(Fields.dmcallxsHelpdeskId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmcallxsHelpdeskId))) template.dmcallxsHelpdeskId = ParentEntity.dmcallxsHelpdeskId;
                if (!ExcludedFields.Contains(Fields.dmcallxsItem) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmcallxsItem))) template.dmcallxsItem = ParentEntity.dmcallxsItem;
                if (!ExcludedFields.Contains(Fields.dmcallxsSerialNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmcallxsSerialNumber))) template.dmcallxsSerialNumber = ParentEntity.dmcallxsSerialNumber;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }
    
            /// <summary>Specify to target new ZALTATOHelpdeskAccessoryLink as the destination of the record copied.</summary>
            public ZALTATOHelpdeskAccessoryLink AsZALTATOHelpdeskAccessoryLink()
            {
                // With a context, the target comes from the context's factory with
                // initialiseValues false and initialiseRecordId true; otherwise the bare
                // constructor supplies a target without context or new RecordId.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext)
                                                                             .GetNewZALTATOHelpdeskAccessoryLink(initialiseValues: false, initialiseRecordId: true)
                                                                  : new ZALTATOHelpdeskAccessoryLink();
                // Unselected fields keep whatever the new target was created with.
                this.Into(template);
                return template;
            }
        }
    
        #endregion
    
        #region Database mapping fields
    
        /// <summary>Internal record number.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "ID")]
        [Column("callxsid")]
        public virtual int dmcallxsItem { get; set; }
    
        /// <summary>Internal record number.</summary>
        [NotMapped]
        [System.Obsolete("Use property 'dmcallxsItem' instead.", true)]
        public virtual int _callxsid { get; set; }
    
        /// <summary>Helpdesk. Link Field.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Helpdesk ID")]
        [Column("helpid")]
        public virtual int dmcallxsHelpdeskId { get; set; }
    
        /// <summary>Helpdesk. Link Field.</summary>
        [NotMapped]
        [System.Obsolete("Use property 'dmcallxsHelpdeskId' instead.", true)]
        public virtual int _helpid { get; set; }
    
        /// <summary>Sales Accessory. Link Field.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Accessory Code")]
        [Column("xscode")]
        public virtual string AccessoryCode { get; set; }
    
        /// <summary>Sales Accessory. Link Field.</summary>
        [NotMapped]
        [System.Obsolete("Use property 'AccessoryCode' instead.", true)]
        public virtual string _xscode { get; set; }
    
        /// <summary>Goods Item Serial no. Link Field.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Serial Number")]
        [Column("serialno")]
        public virtual string dmcallxsSerialNumber { get; set; }
    
        /// <summary>Goods Item Serial no. Link Field.</summary>
        [NotMapped]
        [System.Obsolete("Use property 'dmcallxsSerialNumber' instead.", true)]
        public virtual string _serialno { get; set; }
    
        /// <summary>The date that the record was created. Default: Now</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
    
        /// <summary>The date that the record was created. Default: Now</summary>
        [NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }
    
        /// <summary>The date that the record was last modified. Default: Now</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
    
        /// <summary>The date that the record was last modified. Default: Now</summary>
        [NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }
    
        /// <summary>Option state. Default: 1</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
    
        /// <summary>Option state. Default: 1</summary>
        [NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
    
        #endregion Database mapping fields
    
        #region Computed properties and functions
    
        /// <summary>This wrapper property should be used instead of the RecordStatus property.</summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Stored 1, 2 and 3 read as Active, Deleted and Transaction; any other value, for
            // example 0 on an instance built without defaults, reads as UnknownType.
            get
            {
                const short active = 1, deleted = 2, transaction = 3;
    
                if      (RecordStatus == active)      return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)     return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else                                  return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) write a value; Transaction and UnknownType match no
            // case and leave RecordStatus unchanged.
            set
            {
                switch (value) {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
    
        #endregion Computed properties and functions
    
        #region Other entity methods
        #endregion Other entity methods
    }
    
}
