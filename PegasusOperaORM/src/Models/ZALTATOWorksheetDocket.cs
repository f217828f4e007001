/*
 * Maps one row of the dmdocket table to a model object and lets callers build new rows or copies
 * of existing ones. The three-argument constructor ties a record to a company database context and
 * can fill defaults and a new record id. The nested copy request copies a chosen subset of the
 * Fields members from one record into another. It can also copy into a fresh record taken from
 * that context when the source has one. Each persisted property has a hidden twin marked obsolete
 * as an error, and RecordStatusType translates the short state column to and from a status enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and
    /// GetDatabaseTableName; changing one without the others points the model and the name lookups
    /// at different tables.
    /// </summary>
    [Table("dmdocket")]
    public class ZALTATOWorksheetDocket : Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
      
        public override String GetTableName()
        {
            return "dmdocket";
        }

        /// <summary>
        /// Static twin of GetTableName, usable where no instance exists; both return the same
        /// literal.
        /// </summary>
        public static String GetDatabaseTableName()
        {
            return "dmdocket";
        }

        /// <summary>
        /// Leaves every property at its language default: strings null, ints 0, RecordStatus 0,
        /// dates DateTime.MinValue, nullable dates null, and no ParentContext.
        /// AsZALTATOWorksheetDocket uses this when the source record has no context.
        /// </summary>
        public ZALTATOWorksheetDocket()
        {

        }

        public ZALTATOWorksheetDocket(Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            // Assigned first so that later code, such as AsZALTATOWorksheetDocket, can reach the
            // context through this record.
            this.ParentContext = parentContext;

            // The two flags are independent, and defaults are set before the record id; passing
            // false for both yields a record with nothing but the context assigned here.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        public void SetDefaultValues()
        {
      
            // docketid gets its value from JxNewId at default time, not from NewId as RecordId
            // does. Into copies dmdocketItem too, so a copy shares the source's docketid unless
            // the caller excludes Fields.dmdocketItem.
            this.dmdocketItem = JxNewId();
            this.DocketDescription = "";
            this.DocketNumber = "";
            // Only the creation and modification stamps are set here; DocketDate,
            // dmdocketCreatedOn and the contact, creator and engineer ids stay null or 0.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads as Active.
            this.RecordStatus = 1;

        }

        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        #region Copy Record

        /// <summary>
        /// Starts a fluent copy from this record. Chain WithFields or ExceptFields, then finish
        /// with Into or AsZALTATOWorksheetDocket.
        /// </summary>
        public ZALTATOWorksheetDocketCopyRecordRequest CopyRecord()
        {
            return new ZALTATOWorksheetDocketCopyRecordRequest(this);
        }

        public class ZALTATOWorksheetDocketCopyRecordRequest
        {
            private ZALTATOWorksheetDocket ParentEntity { get; set; }
            private ZALTATOWorksheetDocket TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZALTATOWorksheetDocketCopyRecordRequest(ZALTATOWorksheetDocket entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it, so
            /// WithFields(A).WithFields(B) copies only B. The required first argument means the
            /// list is never empty after a call, so from then on only the listed fields are copied.
            /// </summary>
            public ZALTATOWorksheetDocketCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list the same way. Exclusion wins over inclusion in Into:
            /// WithFields(DocketNumber, DocketDate).ExceptFields(DocketDate) copies only
            /// DocketNumber.
            /// </summary>
            public ZALTATOWorksheetDocketCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies into an existing record the fields that pass both lists: an empty include
            /// list means every Fields member, and then any excluded member is skipped. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and ParentContext have no Fields member,
            /// so the target keeps its own values for them, as it does for every skipped field.
            /// </summary>
            public void Into(ZALTATOWorksheetDocket template)
            {
                if (!this.ExcludedFields.Contains(Fields.dmdocketContactId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmdocketContactId)))
                    template.dmdocketContactId = this.ParentEntity.dmdocketContactId;

                if (!this.ExcludedFields.Contains(Fields.dmdocketCreatedId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmdocketCreatedId)))
                    template.dmdocketCreatedId = this.ParentEntity.dmdocketCreatedId;

                if (!this.ExcludedFields.Contains(Fields.dmdocketCreatedOn) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmdocketCreatedOn)))
                    template.dmdocketCreatedOn = this.ParentEntity.dmdocketCreatedOn;

                if (!this.ExcludedFields.Contains(Fields.dmdocketEngineerId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmdocketEngineerId)))
                    template.dmdocketEngineerId = this.ParentEntity.dmdocketEngineerId;

                if (!this.ExcludedFields.Contains(Fields.dmdocketItem) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmdocketItem)))
                    template.dmdocketItem = this.ParentEntity.dmdocketItem;

                if (!this.ExcludedFields.Contains(Fields.DocketDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocketDate)))
                    template.DocketDate = this.ParentEntity.DocketDate;

                if (!this.ExcludedFields.Contains(Fields.DocketDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocketDescription)))
                    template.DocketDescription = this.ParentEntity.DocketDescription;

                if (!this.ExcludedFields.Contains(Fields.DocketNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocketNumber)))
                    template.DocketNumber = this.ParentEntity.DocketNumber;

                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;


            }

            /// <summary>
            /// Builds the target and fills it with Into. With a context the new record comes from
            /// the context's GetNewZALTATOWorksheetDocket(false, true). Without one it comes from
            /// the parameterless constructor, so nothing but the copied fields is set, and
            /// RecordCreationDate and RecordLastModifiedDate stay DateTime.MinValue.
            /// </summary>
            public ZALTATOWorksheetDocket AsZALTATOWorksheetDocket()
            {
                ZALTATOWorksheetDocket template;

                if (this.ParentEntity.ParentContext != null)
                    template = ((Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)this.ParentEntity.ParentContext).GetNewZALTATOWorksheetDocket(false, true);
                else
                    template = new ZALTATOWorksheetDocket();

                this.Into(template);

                return template;
            }
        }

        #endregion



        #region Entity Fields

        /// <summary>
        /// Names the properties the copy request can select; a new property needs both a member
        /// here and a matching block in Into before it can be copied.
        /// </summary>
        public enum Fields
        {
            dmdocketContactId,
            dmdocketCreatedId,
            dmdocketCreatedOn,
            dmdocketEngineerId,
            dmdocketItem,
            DocketDate,
            DocketDescription,
            DocketNumber,
            RecordStatus
        }

        #endregion

        #region Properties

        [Column("docketid")]
        [Display(Name = "docketid")]
        public virtual int dmdocketItem { get; set; }

        /// <summary>
        /// The Obsolete error flag is true, so any use fails to compile, and NotMapped keeps it out
        /// of the table mapping. Each underscore property below follows this pattern for the column
        /// named after it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmdocketItem' instead.", true)]
        public virtual int _docketid { get; set; }


        [Column("docketdesc")]
        [Display(Name = "Docket Description")]
        public virtual string DocketDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DocketDescription' instead.", true)]
        public virtual string _docketdesc { get; set; }


        /// <summary>
        /// Nullable, unlike RecordCreationDate, so a docket can exist without a date.
        /// </summary>
        [Column("docketdate")]
        [Display(Name = "Docket Date")]
        public virtual Nullable<DateTime> DocketDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DocketDate' instead.", true)]
        public virtual Nullable<DateTime> _docketdate { get; set; }


        [Column("contid")]
        [Display(Name = "Contact Id")]
        public virtual int dmdocketContactId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmdocketContactId' instead.", true)]
        public virtual int _contid { get; set; }


        [Column("createdid")]
        [Display(Name = "Created Id")]
        public virtual int dmdocketCreatedId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmdocketCreatedId' instead.", true)]
        public virtual int _createdid { get; set; }


        [Column("engineerid")]
        [Display(Name = "Engineer Id")]
        public virtual int dmdocketEngineerId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmdocketEngineerId' instead.", true)]
        public virtual int _engineerid { get; set; }


        [Column("createdon")]
        [Display(Name = "Created On")]
        public virtual Nullable<DateTime> dmdocketCreatedOn { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmdocketCreatedOn' instead.", true)]
        public virtual Nullable<DateTime> _createdon { get; set; }


        [Column("docketno")]
        [Display(Name = "Docket No.")]
        public virtual string DocketNumber { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DocketNumber' instead.", true)]
        public virtual string _docketno { get; set; }


        /// <summary>
        /// Not in Fields, so Into never carries it over from the source.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        [Column("state")]
        [Display(Name = "State")]
        [Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        /// <summary>
        /// Computed from RecordStatus and not stored. The getter maps 1, 2 and 3 to Active, Deleted
        /// and Transaction, and any other value, including the 0 left by the parameterless
        /// constructor, to UnknownType.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.ComputedAttribute]

        public Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType {
            get
            {
                const short RECORD_ACTIVE = 1;
                const short RECORD_DELETED = 2;
                const short RECORD_TRANSACTION = 3;

                if (this.RecordStatus == RECORD_ACTIVE)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (this.RecordStatus == RECORD_DELETED)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (this.RecordStatus == RECORD_TRANSACTION)
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written back. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so setting Transaction on a record with state 1 still
            // reads back as Active.
            set
            {
                switch (value)
                {
                    case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }


        #endregion



    }
}
