/*
 * Maps one row of the dmsgroup table onto an entity whose properties carry column attributes, and
 * offers a fluent way to copy its values onto another instance. A new record is built either bare
 * or through the context constructor, which can fill defaults and then assign a record id.
 * RecordStatus holds the raw small integer, and RecordStatusType translates it to and from
 * RecordStatusTypes. CopyRecord hands the entity to a request object that collects include and
 * exclude lists of Fields members. The request then applies those lists either onto a given
 * instance with Into or onto a newly made one with AsZaltatoServiceContractGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [System.ComponentModel.DataAnnotations.Schema.Table("dmsgroup")]
    public partial class ZaltatoServiceContractGroup : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// change together or instance and static lookups would point at different tables.
        /// </summary>
        public override string GetTableName()
        {
            return "dmsgroup";
        }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance at hand.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmsgroup";
        }
        
        /// <summary>
        /// Leaves ParentContext and every property declared here untouched.
        /// AsZaltatoServiceContractGroup falls back to this constructor when the source entity has
        /// no context.
        /// </summary>
        public ZaltatoServiceContractGroup()
        {
        }

        /// <summary>
        /// The context is stored before either step runs so that both can see it. Defaults go first
        /// and the record id second, since SetDefaultValues never touches RecordId. Passing false
        /// for both yields an instance tied to the context with nothing filled in.
        /// </summary>
        public ZaltatoServiceContractGroup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Fills a new record: dmsgroupItem from JxNewId, every string column with an empty string,
        /// both audit dates from Now, and RecordStatus with 1, which RecordStatusType reads as
        /// Active. The contact, owner and creator ids and the two nullable dates are not assigned
        /// here and keep whatever they held before the call.
        /// </summary>
        public void SetDefaultValues()
        {
            this.dmsgroupItem = JxNewId();
            this.dmsgroupCode = @"";
            this.dmsgroupDescription = @"";
            this.ServiceGroupNotes = @"";
            this.dmsgroupContractDescription = @"";
            this.ContractAddressLine1 = @"";
            this.ContractAddressLine2 = @"";
            this.ContractAddressLine3 = @"";
            this.ContractAddressLine4 = @"";
            this.ContractPostCode = @"";
            this.ContractSiteName1 = @"";
            this.ContractSiteName2 = @"";
            this.dmsgroupServiceArea = @"";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = (short)1;
        }

        /// <summary>
        /// Sets only RecordId, from NewId, which is a separate value from the dmsgroupItem chosen
        /// in SetDefaultValues.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy. Narrow it with WithFields or ExceptFields, then finish with Into
        /// or AsZaltatoServiceContractGroup.
        /// </summary>
        public ZaltatoServiceContractGroupCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServiceContractGroupCopyRecordRequest(this);
        }


        /// <summary>
        /// Maps column sgroupid. Into copies it like any other field, so a copy made without
        /// excluding it carries the source's value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sgroupid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "sgroupid")]
		public virtual int dmsgroupItem { get; set; }

        /// <summary>
        /// Each underscore-named property like this one keeps the raw column name only as a
        /// compile-time error. The Obsolete flag is set to error, and NotMapped keeps the property
        /// out of the table mapping.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupItem' instead.", true)]
        public virtual int _sgroupid { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("groupcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "groupcode")]
		public virtual string dmsgroupCode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupCode' instead.", true)]
        public virtual string _groupcode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("groupdesc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "groupdesc")]
		public virtual string dmsgroupDescription { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupDescription' instead.", true)]
        public virtual string _groupdesc { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("groupnotes")]
        [System.ComponentModel.DataAnnotations.Display(Name = "groupnotes")]
		public virtual string ServiceGroupNotes { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ServiceGroupNotes' instead.", true)]
        public virtual string _groupnotes { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contrdesc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contrdesc")]
		public virtual string dmsgroupContractDescription { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupContractDescription' instead.", true)]
        public virtual string _contrdesc { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contradd1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contradd1")]
		public virtual string ContractAddressLine1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ContractAddressLine1' instead.", true)]
        public virtual string _contradd1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contradd2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contradd2")]
		public virtual string ContractAddressLine2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ContractAddressLine2' instead.", true)]
        public virtual string _contradd2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contradd3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contradd3")]
		public virtual string ContractAddressLine3 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ContractAddressLine3' instead.", true)]
        public virtual string _contradd3 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contradd4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contradd4")]
		public virtual string ContractAddressLine4 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ContractAddressLine4' instead.", true)]
        public virtual string _contradd4 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contrpcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contrpcode")]
		public virtual string ContractPostCode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ContractPostCode' instead.", true)]
        public virtual string _contrpcode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contrsite1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contrsite1")]
		public virtual string ContractSiteName1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ContractSiteName1' instead.", true)]
        public virtual string _contrsite1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("contrsite2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contrsite2")]
		public virtual string ContractSiteName2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ContractSiteName2' instead.", true)]
        public virtual string _contrsite2 { get; set; }

        /// <summary>
        /// Neither this id nor the owner and creator ids below get a value in SetDefaultValues.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("contid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "contid")]
		public virtual int dmsgroupContactId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupContactId' instead.", true)]
        public virtual int _contid { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("ownerid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ownerid")]
		public virtual int dmsgroupOwnerId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupOwnerId' instead.", true)]
        public virtual int _ownerid { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("createdid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "createdid")]
		public virtual int dmsgroupCreatedId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupCreatedId' instead.", true)]
        public virtual int _createdid { get; set; }

        /// <summary>
        /// Being nullable, this date, unlike RecordCreationDate, may hold no value, and
        /// SetDefaultValues leaves it unset.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("createdon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "createdon")]
		public virtual DateTime? dmsgroupCreatedOn { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupCreatedOn' instead.", true)]
        public virtual DateTime? _createdon { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("changedon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "changedon")]
		public virtual DateTime? dmsgroupChangedOn { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupChangedOn' instead.", true)]
        public virtual DateTime? _changedon { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("servarea")]
        [System.ComponentModel.DataAnnotations.Display(Name = "servarea")]
		public virtual string dmsgroupServiceArea { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmsgroupServiceArea' instead.", true)]
        public virtual string _servarea { get; set; }

        /// <summary>
        /// Required by the OperaRequired check and absent from the Fields enum, so Into never
        /// copies it. The same holds for RecordLastModifiedDate.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw status stored in column state. Use RecordStatusType to read or write it as
        /// RecordStatusTypes.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #region Fields of Enum type RecordStatusTypes

        /// <summary>
        /// Computed from RecordStatus rather than stored, because NotMapped keeps it out of the
        /// table.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // 1, 2 and 3 are the raw values read as Active, Deleted and Transaction. Any other
                // value, such as 0, reads as UnknownType.
                var ACTIVE = (short) 1;
                var DELETED = (short) 2;
                var TRANSACTION = (short) 3;

                if (this.RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == TRANSACTION)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Writes only Active as 1 and Deleted as 2. Assigning Transaction or UnknownType falls
            // to the default branch and leaves RecordStatus as it was. For example, with
            // RecordStatus at 1, setting Transaction still reads back as Active.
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
                    default:
                        break;
                }
            }
        }

        #endregion


    }

    public partial class ZaltatoServiceContractGroup
    {
        public partial class ZaltatoServiceContractGroupCopyRecordRequest
        {
            /// <summary>
            /// The source entity whose values Into reads, set once by the constructor.
            /// </summary>
            private ZaltatoServiceContractGroup ParentEntity { get; set; }
            private ZaltatoServiceContractGroup TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, and Into treats empty as no restriction. An empty include
            /// list copies every field in Fields, and an empty exclude list removes none.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoServiceContractGroupCopyRecordRequest(ZaltatoServiceContractGroup entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than extending it, so a second call drops the
            /// fields of the first. The separate first parameter forces at least one field and is
            /// appended after the params array. Duplicates are harmless because Into only tests
            /// membership.
            /// </summary>
            public ZaltatoServiceContractGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way as WithFields and likewise requires at
            /// least one field.
            /// </summary>
            public ZaltatoServiceContractGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// For each member of Fields, copies the matching property from the source onto
            /// template when the field is not excluded and either no include list was given or the
            /// field is on it, so exclusion wins over inclusion. For example,
            /// WithFields(dmsgroupCode, dmsgroupDescription).ExceptFields(dmsgroupCode) copies only
            /// dmsgroupDescription. Properties not in Fields, such as RecordId and both audit
            /// dates, are never written. Template is dereferenced only when some field passes the
            /// filter.
            /// </summary>
            public void Into(ZaltatoServiceContractGroup template)
            {
                if (!ExcludedFields.Contains(Fields.ContractAddressLine1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractAddressLine1)))
                    template.ContractAddressLine1 = this.ParentEntity.ContractAddressLine1;

                if (!ExcludedFields.Contains(Fields.ContractAddressLine2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractAddressLine2)))
                    template.ContractAddressLine2 = this.ParentEntity.ContractAddressLine2;

                if (!ExcludedFields.Contains(Fields.ContractAddressLine3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractAddressLine3)))
                    template.ContractAddressLine3 = this.ParentEntity.ContractAddressLine3;

                if (!ExcludedFields.Contains(Fields.ContractAddressLine4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractAddressLine4)))
                    template.ContractAddressLine4 = this.ParentEntity.ContractAddressLine4;

                if (!ExcludedFields.Contains(Fields.ContractPostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractPostCode)))
                    template.ContractPostCode = this.ParentEntity.ContractPostCode;

                if (!ExcludedFields.Contains(Fields.ContractSiteName1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractSiteName1)))
                    template.ContractSiteName1 = this.ParentEntity.ContractSiteName1;

                if (!ExcludedFields.Contains(Fields.ContractSiteName2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractSiteName2)))
                    template.ContractSiteName2 = this.ParentEntity.ContractSiteName2;

                if (!ExcludedFields.Contains(Fields.dmsgroupChangedOn) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupChangedOn)))
                    template.dmsgroupChangedOn = this.ParentEntity.dmsgroupChangedOn;

                if (!ExcludedFields.Contains(Fields.dmsgroupCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupCode)))
                    template.dmsgroupCode = this.ParentEntity.dmsgroupCode;

                if (!ExcludedFields.Contains(Fields.dmsgroupContactId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupContactId)))
                    template.dmsgroupContactId = this.ParentEntity.dmsgroupContactId;

                if (!ExcludedFields.Contains(Fields.dmsgroupContractDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupContractDescription)))
                    template.dmsgroupContractDescription = this.ParentEntity.dmsgroupContractDescription;

                if (!ExcludedFields.Contains(Fields.dmsgroupCreatedId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupCreatedId)))
                    template.dmsgroupCreatedId = this.ParentEntity.dmsgroupCreatedId;

                if (!ExcludedFields.Contains(Fields.dmsgroupCreatedOn) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupCreatedOn)))
                    template.dmsgroupCreatedOn = this.ParentEntity.dmsgroupCreatedOn;

                if (!ExcludedFields.Contains(Fields.dmsgroupDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupDescription)))
                    template.dmsgroupDescription = this.ParentEntity.dmsgroupDescription;

                // With no lists given, this copies the source's sgroupid as well, so source and
                // copy share the value unless dmsgroupItem is excluded.
                if (!ExcludedFields.Contains(Fields.dmsgroupItem) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupItem)))
                    template.dmsgroupItem = this.ParentEntity.dmsgroupItem;

                if (!ExcludedFields.Contains(Fields.dmsgroupOwnerId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupOwnerId)))
                    template.dmsgroupOwnerId = this.ParentEntity.dmsgroupOwnerId;

                if (!ExcludedFields.Contains(Fields.dmsgroupServiceArea) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmsgroupServiceArea)))
                    template.dmsgroupServiceArea = this.ParentEntity.dmsgroupServiceArea;

                // Copies the raw status, so a Deleted source gives a Deleted copy unless
                // RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ServiceGroupNotes) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServiceGroupNotes)))
                    template.ServiceGroupNotes = this.ParentEntity.ServiceGroupNotes;

            }

            /// <summary>
            /// Builds the target first, then runs the same filtered copy as Into on it and returns
            /// it.
            /// </summary>
            public ZaltatoServiceContractGroup AsZaltatoServiceContractGroup()
            {
                ZaltatoServiceContractGroup Template;

                // A present context is cast to CompanyDatabase, so a context of another type
                // throws InvalidCastException. The context factory is asked not to initialise
                // values but to assign a record id. Without a context the bare constructor is
                // used, which sets neither RecordId nor ParentContext.
                if (this.ParentEntity.ParentContext != null)
                    Template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServiceContractGroup(initialiseValues: false, initialiseRecordId: true);
                else
                    Template = new ZaltatoServiceContractGroup();

                this.Into(Template);

                return Template;
            }
        }

        /// <summary>
        /// Names the properties Into can copy, one member per property with the same name. A new
        /// member here has effect only once Into has a matching check for it.
        /// </summary>
        public enum Fields
        {
            ContractAddressLine1,
            ContractAddressLine2,
            ContractAddressLine3,
            ContractAddressLine4,
            ContractPostCode,
            ContractSiteName1,
            ContractSiteName2,
            dmsgroupChangedOn,
            dmsgroupCode,
            dmsgroupContactId,
            dmsgroupContractDescription,
            dmsgroupCreatedId,
            dmsgroupCreatedOn,
            dmsgroupDescription,
            dmsgroupItem,
            dmsgroupOwnerId,
            dmsgroupServiceArea,
            RecordStatus,
            ServiceGroupNotes,
        }
    }
}
