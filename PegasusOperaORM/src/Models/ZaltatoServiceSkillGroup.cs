/*
 * Maps the dmskills table to an entity holding a code, a description, two required dates and a
 * status code, and offers a field-selective copy. A record built with a context can get defaults
 * and then a new RecordId, in that order. RecordStatusType reads the stored short as a
 * RecordStatusTypes value and writes it back. CopyRecord starts a request on the source record.
 * WithFields and ExceptFields set include and exclude lists. Into or AsZaltatoServiceSkillGroup
 * then writes each field that passes both lists onto a target record.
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
    [System.ComponentModel.DataAnnotations.Schema.Table("dmskills")]
    public partial class ZaltatoServiceSkillGroup : CoreModelClass
    {
        /// <summary>
        /// Must match the Table attribute and GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "dmskills";
        }

        /// <summary>
        /// Static form for callers without an instance. It returns the same string as GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmskills";
        }
        
        /// <summary>
        /// Leaves strings null, dates at DateTime.MinValue and RecordStatus at 0, which reads as
        /// UnknownType.
        /// </summary>
        public ZaltatoServiceSkillGroup()
        {
        }

        /// <summary>
        /// Defaults are applied before the id is assigned.
        /// </summary>
        public ZaltatoServiceSkillGroup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext stays on the record. AsZaltatoServiceSkillGroup later checks it to
            // choose between the context factory and the parameterless constructor.
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();

            // With both flags false, the record matches one from the parameterless constructor
            // except that ParentContext is set.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// The required dates and the status are filled, so a defaulted record passes its
        /// OperaRequired checks.
        /// </summary>
        public void SetDefaultValues()
        {
            // Both strings start empty rather than null, which is what the parameterless
            // constructor leaves.
            this.dmskillsCode = @"";
            this.dmskillsDescription = @"";
            // Each date comes from its own Now() call, so the two values need not be identical.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = (short)1;
        }

        public void SetNewRecordId()
        {
            // RecordId is set only here. SetDefaultValues leaves it alone, so it changes only when
            // the constructor flag or a caller asks for it.
            RecordId = NewId();
        }

        public ZaltatoServiceSkillGroupCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this record, not a snapshot. Into reads the field
            // values as they are when it runs.
            return new ZaltatoServiceSkillGroupCopyRecordRequest(this);
        }


        [System.ComponentModel.DataAnnotations.Schema.Column("code")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Code")]
		public virtual string dmskillsCode { get; set; }

        /// <summary>
        /// Obsolete with error set to true, so any use fails to compile. It only redirects callers
        /// to the mapped property.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmskillsCode' instead.", true)]
        public virtual string _code { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("descript")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Description")]
		public virtual string dmskillsDescription { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'dmskillsDescription' instead.", true)]
        public virtual string _descript { get; set; }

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
        /// RecordStatus holds the raw code, and RecordStatusType is the typed view over it. A
        /// record built without defaults holds 0 here.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #region Fields of Enum type RecordStatusTypes

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These match the codes the setter writes: 1 for Active and 2 for Deleted. Code 3
                // is only ever read, never written.
                var ACTIVE = (short) 1;
                var DELETED = (short) 2;
                var TRANSACTION = (short) 3;

                // Codes other than 1, 2 or 3 map to UnknownType.
                if (this.RecordStatus == ACTIVE)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == DELETED)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == TRANSACTION)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Setting Transaction or UnknownType leaves RecordStatus as it was.
                switch (value)
                {
                    // For example, setting Deleted on a record with status 1 stores 2, and the
                    // getter then returns Deleted.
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

    public partial class ZaltatoServiceSkillGroup
    {
        public partial class ZaltatoServiceSkillGroupCopyRecordRequest
        {
            private ZaltatoServiceSkillGroup ParentEntity { get; set; }
            private ZaltatoServiceSkillGroup TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, so a request with neither WithFields nor ExceptFields copies
            /// every Fields member.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ZaltatoServiceSkillGroupCopyRecordRequest(ZaltatoServiceSkillGroup entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list, so only the last call counts. An empty list means all
            /// fields.
            /// </summary>
            public ZaltatoServiceSkillGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array becomes a new list and the single argument is appended, so
                // WithFields(A, B) gives [B, A]. Order does not matter because Into only calls
                // Contains.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Exclusions are checked before inclusions, so a field named in both is skipped.
            /// </summary>
            public ZaltatoServiceSkillGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, this discards the previous exclude list.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies only the selected fields. The dates have no Fields member and are never
            /// copied.
            /// </summary>
            public void Into(ZaltatoServiceSkillGroup template)
            {
                // Each block checks exclusion first, then passes if the include list is empty or
                // names the field. For example,
                // WithFields(dmskillsCode).ExceptFields(dmskillsCode) copies nothing at all, since
                // the other two fields are not included either.
                if (!ExcludedFields.Contains(Fields.dmskillsCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmskillsCode)))
                    template.dmskillsCode = this.ParentEntity.dmskillsCode;

                if (!ExcludedFields.Contains(Fields.dmskillsDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmskillsDescription)))
                    template.dmskillsDescription = this.ParentEntity.dmskillsDescription;

                // The raw code is copied, so a target can receive 3 or any other value that the
                // RecordStatusType setter would never write.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

            }

            /// <summary>
            /// Builds a new target and fills it through Into, so the same include and exclude lists
            /// apply as for a direct Into call.
            /// </summary>
            public ZaltatoServiceSkillGroup AsZaltatoServiceSkillGroup()
            {
                ZaltatoServiceSkillGroup Template;

                // With a context, the target gets a new RecordId but no defaults. Without one, it
                // gets neither.
                if (this.ParentEntity.ParentContext != null)
                    Template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServiceSkillGroup(initialiseValues: false, initialiseRecordId: true);
                else
                    Template = new ZaltatoServiceSkillGroup();

                // On the path without a context, fields that are left out keep null strings,
                // DateTime.MinValue dates and status 0, which reads as UnknownType.
                this.Into(Template);

                return Template;
            }
        }

        /// <summary>
        /// Has only three members. The two dates have none, so Into cannot copy them. A new
        /// copyable property needs a member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
            dmskillsCode,
            dmskillsDescription,
            RecordStatus,
        }
    }
}
