using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmcname")]
    public class ZALTATOStockField : CoreModelClass
    {
        #region Table

        /// <summary>
        /// Returns the Database-Table name associated with this Entity.
        /// </summary>
        /// <returns>Database-Table name.</returns>
        public override string GetTableName() { return "dmcname"; }

        /// <summary>
        /// Returns the Database-Table name associated with this Entity.
        /// </summary>
        /// <returns>Database-Table name.</returns>
        public new static string GetDatabaseTableName() { return "dmcname"; }

        #endregion

        #region Construction

        /// <summary>
        /// Creates a new instance of this type of Entity, initialised with default values.
        /// </summary>
        public ZALTATOStockField() 
        {
        }

        /// <summary>
        /// Creates a new instance of this type of Entity.
        /// </summary>
        /// <param name="parentContext">The "parent" Data-Context that instantiated this Entity-Model.</param>
        public ZALTATOStockField(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            // Defaults are applied before the id, so SetDefaultValues never touches RecordId and
            // the two flags act independently.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #endregion

        #region Initialisation

        /// <summary>
        /// Initialises this instance with default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings rather than null are used for the text columns, which carry no
            // required attribute.
            dmcnameStockReference = "";
            EquipmentModelCode = "";
            EquipmentProductType = "";
            // Now() is called twice, so the creation and modification times may differ slightly.
            // Both are OperaRequired, so a record built without defaults must have them set before
            // validation.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the Active code, matching RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Sets this Model's Id to a new value.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion

        #region Copy Fields Utilities

        /// <summary>
        /// Used to initiate a "Copy Record" operation, copying the property-Fields in this instance.
        /// </summary>
        public ZALTATOStockFieldCopyRecordRequest CopyRecord()
        {
            // This returns a builder. Nothing is copied until Into or AsZALTATOStockField is called.
            return new ZALTATOStockFieldCopyRecordRequest(this);
        }

        /// <summary>
        /// Encapsulates all of the Parameters for a "Copy Record" request operation, copying the property-Fields in this instance.
        /// </summary>
        public class ZALTATOStockFieldCopyRecordRequest
        {
            private ZALTATOStockField ParentEntity { get; set; }
            /// <summary>
            /// TemplateSalesAccount is not read anywhere in this class.
            /// </summary>
            private ZALTATOStockField TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Encapsulates all of the Parameters for a Parameters for a "Copy Record" request operation, 
            /// copying the property-Fields in the provided instance.
            /// </summary>
            public ZALTATOStockFieldCopyRecordRequest(ZALTATOStockField entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify that, only the provided list of property-Fields are to be copied onto "this request's underlying" 
            /// instance's corresponding property-Fields.
            /// </summary>
            public ZALTATOStockFieldCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier inclusion list rather than adding to it. The
                // required first argument means the list is never empty after this call, which
                // switches Into from "copy all" to "copy only these".
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Specify that, whilst copying all the property-Fields, do not copy the ones as listed in the provided 
            /// list of property-Fields.
            /// </summary>
            public ZALTATOStockFieldCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier exclusion list. Duplicate entries are harmless
                // because Into only tests membership.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copy this request's underlying instance's property-Fields into the provided instance's property-fields.
            /// </summary>
            public void Into(ZALTATOStockField template)
            {
                // A field is copied only when it is not excluded and either no inclusion list was
                // given or the field is in it. Exclusion therefore wins:
                // WithFields(A).ExceptFields(A) copies nothing for A. With neither list set, every
                // field below is copied.
                if (!ExcludedFields.Contains(Fields.dmcnameStockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmcnameStockReference))) template.dmcnameStockReference = ParentEntity.dmcnameStockReference;
                if (!ExcludedFields.Contains(Fields.EquipmentModelCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentModelCode))) template.EquipmentModelCode = ParentEntity.EquipmentModelCode;
                if (!ExcludedFields.Contains(Fields.EquipmentProductType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentProductType))) template.EquipmentProductType = ParentEntity.EquipmentProductType;
                if (!ExcludedFields.Contains(Fields.EquipmentRegisterImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EquipmentRegisterImport))) template.EquipmentRegisterImport = ParentEntity.EquipmentRegisterImport;
                // Only the fields named in the Fields enum are copied. RecordId,
                // RecordCreationDate and RecordLastModifiedDate always keep the target's own
                // values.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }
            
            /// <summary>
            /// Copy this request's underlying instance's property-Fields into a new ZALTATOStockField instance's property-fields.
            /// </summary>
            public ZALTATOStockField AsZALTATOStockField()
            {
                // With a context, the new record is created without defaults but with a fresh id
                // (false, true). Without one, the parameterless constructor leaves every field at
                // its CLR default, so RecordId and the dates stay unset apart from copied fields.
                ZALTATOStockField template = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewZALTATOStockField(false, true) : new ZALTATOStockField();
                Into(template);

                return template;
            }
        }

        #endregion

        #region Fields
        [Column("cn_ref"), Display(Name = "Stock Code")]
        public virtual string dmcnameStockReference { get; set; }
        /// <summary>
        /// The Obsolete attribute with error set to true makes any use of this column-named alias a
        /// compile error. NotMapped keeps it out of the table mapping, so cn_ref is bound only
        /// once.
        /// </summary>
        [NotMapped, Obsolete("Use property 'dmcnameStockReference' instead.", error: true)]
        public virtual string _cn_ref { get; set; }

        [Column("cn_eimport"), Display(Name = "Equipment Register Import")]
        public virtual bool EquipmentRegisterImport { get; set; }
        [NotMapped, Obsolete("Use property 'EquipmentRegisterImport' instead.", error: true)]
        public virtual bool _cn_eimport { get; set; }

        [Column("cn_modcode"), Display(Name = "Equipment Model Code")]
        public virtual string EquipmentModelCode { get; set; }
        [NotMapped, Obsolete("Use property 'EquipmentModelCode' instead.", error: true)]
        public virtual string _cn_modcode { get; set; }

        [Column("cn_prodtpe"), Display(Name = "Equipment Product Type")]
        public virtual string EquipmentProductType { get; set; }
        [NotMapped, Obsolete("Use property 'EquipmentProductType' instead.", error: true)]
        public virtual string _cn_prodtpe { get; set; }

        [Column("datecreated"), Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", error: true)]
        public virtual short _state { get; set; }

        #endregion

        #region Enumerations

        /// <summary>
        /// Status of the Record e.g. Active, Deleted etc.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These codes must match the values written by the setter and by SetDefaultValues,
                // which uses 1 for Active.
                const short STATUS_ACTIVE = 1;
                const short STATUS_DELETED = 2;
                const short STATUS_TRANSACTION = 3;

                // Any stored value other than 1, 2 or 3, such as 0, reads as UnknownType rather
                // than throwing.
                if (RecordStatus == STATUS_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == STATUS_DELETED) return RecordStatusTypes.Deleted;
                else if (RecordStatus == STATUS_TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back. Any other value leaves RecordStatus
            // unchanged.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Every member here needs a matching line in Into, or that field will silently not be
        /// copied.
        /// </summary>
        public enum Fields
        {
            dmcnameStockReference,
            EquipmentModelCode,
            EquipmentProductType,
            EquipmentRegisterImport,
            RecordStatus
        }
    }
}
