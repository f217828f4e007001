/*
 * Maps one row of the dmknowl table to an entity with one column-mapped property per field, plus
 * hidden obsolete aliases named after the raw column names. The two-flag constructor is the normal
 * way to create a row: it attaches the owning CompanyDatabase and can fill defaults and assign a
 * record id. CopyRecord returns a builder that records which fields to include or exclude. The
 * builder's Into then copies the chosen values from the source entity onto another instance, or
 * AsZaltatoKnowledgeBase copies them onto a new instance it creates.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System;

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears three times: here, in GetTableName and in GetDatabaseTableName. All
    /// three must be changed together.
    /// </summary>
    [Table("dmknowl")]
    public class ZaltatoKnowledgeBase : CoreModelClass
    {
        /// <summary>
        /// Gives the table name through an instance, for callers that hold a CoreModelClass
        /// reference.
        /// </summary>
        public override string GetTableName() {
            return "dmknowl";
        }

        /// <summary>
        /// Static form of the table name, for callers that have no instance.
        /// </summary>
        public static string GetDatabaseTableName() {
            return "dmknowl"; 
        }

        /// <summary>
        /// Leaves every property at its CLR default, so strings are null and ParentContext is
        /// unset. AsZaltatoKnowledgeBase uses this constructor when the source has no context.
        /// </summary>
        public ZaltatoKnowledgeBase()
        {
        }

        /// <summary>
        /// Assigns ParentContext before anything else. A copy made later through
        /// AsZaltatoKnowledgeBase depends on it, because it uses the context to build its new row.
        /// </summary>
        public ZaltatoKnowledgeBase(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            // With the flag false, strings stay null and the three required columns keep their CLR
            // defaults; in particular RecordStatus stays 0, which RecordStatusType reports as
            // UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            // Runs after the defaults, so the record id is set last. The defaults do not include
            // RecordId, so the two flags are independent.
            if (setRecordNewId)
                SetNewRecordId();

        }

        /// <summary>
        /// Sets the strings to empty rather than null and sets RecordStatus to 1, which
        /// RecordStatusType reads as Active. dmknowlItem is taken from JxNewId, which is a separate
        /// source from the NewId used for RecordId.
        /// </summary>
        public void SetDefaultValues()
        {
            // A second call replaces dmknowlItem with a fresh value, so this method should be
            // called only once on a new row.
            dmknowlItem = JxNewId();
            dmknowlStockReference = "";
            Type = "";
            dmknowlDescription = "";
            dmknowlNotesPlainText = "";
            KeyWords = "";
            NotesRtf = "";
            //Setting required but not populated fields with default values
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Assigns only RecordId and leaves every other property unchanged.
        /// </summary>
        public void SetNewRecordId()
        {
            //Return New Record Id
            RecordId = NewId();
        }

        //Partial transfer of one record into another
        public ZaltatoKnowledgeBase.ZaltatoKnowledgeBaseCopyRecordRequest CopyRecord()
        {
            // Return an Action Request which allows the fields to be selected
            return new ZaltatoKnowledgeBase.ZaltatoKnowledgeBaseCopyRecordRequest(this);
        }

        #region Fields

        /// <summary>
        /// The Column name is the database column and the property name is what code uses. Into and
        /// the Fields enum refer to the property name.
        /// </summary>
        [Column("knowlid")]
        [Display(Name = "Knowledge Base Id")]
        public virtual int dmknowlItem { get; set; }
        /// <summary>
        /// The error flag on Obsolete makes any use of this alias a compile error, and NotMapped
        /// keeps it out of the table mapping. Every underscore-prefixed property below follows the
        /// same pattern.
        /// </summary>
        [NotMapped, Obsolete("Use property 'dmknowlItem' instead.", true)]
        public virtual int _knowlid { get; set; }


        [Column("helpid")]
        [Display(Name = "helpid")]
        public virtual int dmknowlHelpdeskId { get; set; }
        [NotMapped, Obsolete("Use property 'dmknowlHelpdeskId' instead.", true)]
        public virtual int _helpid { get; set; }


        [Column("pstk")]
        [Display(Name = "Part Code")]
        public virtual string dmknowlStockReference { get; set; }
        [NotMapped, Obsolete("Use property 'dmknowlStockReference' instead.", true)]
        public virtual string _pstk { get; set; }


        [Column("knowltype")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }
        [NotMapped, Obsolete("Use property 'Type' instead.", true)]
        public virtual string _knowltype { get; set; }


        [Column("knowldesc")]
        [Display(Name = "Description")]
        public virtual string dmknowlDescription { get; set; }
        [NotMapped, Obsolete("Use property 'dmknowlDescription' instead.", true)]
        public virtual string _knowldesc { get; set; }


        [Column("knowlnotes")]
        [Display(Name = "Notes")]
        public virtual string dmknowlNotesPlainText { get; set; }
        [NotMapped, Obsolete("Use property 'dmknowlNotesPlainText' instead.", true)]
        public virtual string _knowlnotes { get; set; }


        [Column("keywords")]
        [Display(Name = "Key Words")]
        public virtual string KeyWords { get; set; }
        [NotMapped, Obsolete("Use property 'KeyWords' instead.", true)]
        public virtual string _keywords { get; set; }


        [Column("lastedit")]
        [Display(Name = "lastedit")]
        public virtual DateTime? LastEdited { get; set; }
        [NotMapped, Obsolete("Use property 'LastEdited' instead.", true)]
        public virtual DateTime? _lastedit { get; set; }


        [Column("createdid")]
        [Display(Name = "createdid")]
        public virtual int dmknowlCreatedId { get; set; }
        [NotMapped, Obsolete("Use property 'dmknowlCreatedId' instead.", true)]
        public virtual int _createdid { get; set; }


        [Column("changedid")]
        [Display(Name = "changedid")]
        public virtual int ChangedId { get; set; }
        [NotMapped, Obsolete("Use property 'ChangedId' instead.", true)]
        public virtual int _changedid { get; set; }


        [Column("eregid")]
        [Display(Name = "eregid")]
        public virtual int dmknowlEquipmentId { get; set; }
        [NotMapped, Obsolete("Use property 'dmknowlEquipmentId' instead.", true)]
        public virtual int _eregid { get; set; }


        [Column("knowlrtf")]
        [Display(Name = "Notes (RTF)")]
        public virtual string NotesRtf { get; set; }
        [NotMapped, Obsolete("Use property 'NotesRtf' instead.", true)]
        public virtual string _knowlrtf { get; set; }


        /// <summary>
        /// This is one of three required columns. SetDefaultValues fills it, but Into never copies
        /// it because Fields has no member for either date column.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// The value is derived from RecordStatus and is not stored. The getter maps 1 to Active, 2
        /// to Deleted and 3 to Transaction; any other value, such as 0, gives UnknownType.
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local shorts are used so that each comparison is between two short values.
                short _active = 1;
                short _deleted = 2;
                short _transaction = 3;
                if (this.RecordStatus == _active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == _deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == _transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted write RecordStatus, as 1 and 2. Assigning any other enum
            // value leaves the current RecordStatus unchanged.
            set
            {
                if(value == RecordStatusTypes.Active)
                    this.RecordStatus = 1;

                if (value == RecordStatusTypes.Deleted)
                    this.RecordStatus = 2;

            }
        }
        
        #endregion

        /// <summary>
        /// Builder for a partial copy: pick fields with WithFields or ExceptFields, then write them
        /// with Into or AsZaltatoKnowledgeBase. With neither list set every field in Fields is copied.
        /// </summary>
        public class ZaltatoKnowledgeBaseCopyRecordRequest
        {

            private ZaltatoKnowledgeBase ParentEntity { get; set; }
            private ZaltatoKnowledgeBase TemplateSalesAccount { get; set; }

            public ZaltatoKnowledgeBaseCopyRecordRequest(ZaltatoKnowledgeBase entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it. The required first
            /// argument guarantees the list is never empty after a call, so the copy-everything
            /// default can no longer apply.
            /// </summary>
            public ZaltatoKnowledgeBase.ZaltatoKnowledgeBaseCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Add the specified fields that we will copy
                // --------------------------------------------
                IncludedFields = fields.ToList();
                // The single argument is appended after the params array, so the order in the list
                // differs from the call order. Into only tests whether a field is in the list, so
                // the order has no effect.
                IncludedFields.Add(field);


                return this;
            }

            /// <summary>
            /// Each call also replaces the exclude list. Exclusion is tested before inclusion in
            /// Into, so a field named in both lists is not copied.
            /// </summary>
            public ZaltatoKnowledgeBase.ZaltatoKnowledgeBaseCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Add the specified fields that we will exclude for the copy
                // ----------------------------------------------------------
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;

            }

            /// <summary>
            /// Writes only onto template and never changes the source entity. Fields that are not
            /// copied keep whatever value template already held.
            /// </summary>
            public void Into(ZaltatoKnowledgeBase template)
            {
                // Each block below applies the same rule: a field is copied when it is not
                // excluded and the include list is either empty or contains it. For example, with
                // WithFields(Type, KeyWords) and ExceptFields(KeyWords), only Type is copied.
                if (!this.ExcludedFields.Contains(Fields.ChangedId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChangedId)))
                    template.ChangedId = this.ParentEntity.ChangedId;

                if (!this.ExcludedFields.Contains(Fields.dmknowlCreatedId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmknowlCreatedId)))
                    template.dmknowlCreatedId = this.ParentEntity.dmknowlCreatedId;

                if (!this.ExcludedFields.Contains(Fields.dmknowlDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmknowlDescription)))
                    template.dmknowlDescription = this.ParentEntity.dmknowlDescription;

                if (!this.ExcludedFields.Contains(Fields.dmknowlEquipmentId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmknowlEquipmentId)))
                    template.dmknowlEquipmentId = this.ParentEntity.dmknowlEquipmentId;

                if (!this.ExcludedFields.Contains(Fields.dmknowlHelpdeskId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmknowlHelpdeskId)))
                    template.dmknowlHelpdeskId = this.ParentEntity.dmknowlHelpdeskId;

                // Copying dmknowlItem gives the target the same knowledge base id as the source.
                // To keep an id assigned by SetDefaultValues, exclude this field.
                if (!this.ExcludedFields.Contains(Fields.dmknowlItem) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmknowlItem)))
                    template.dmknowlItem = this.ParentEntity.dmknowlItem;

                if (!this.ExcludedFields.Contains(Fields.dmknowlNotesPlainText) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmknowlNotesPlainText)))
                    template.dmknowlNotesPlainText = this.ParentEntity.dmknowlNotesPlainText;

                if (!this.ExcludedFields.Contains(Fields.dmknowlStockReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmknowlStockReference)))
                    template.dmknowlStockReference = this.ParentEntity.dmknowlStockReference;

                if (!this.ExcludedFields.Contains(Fields.KeyWords) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.KeyWords)))
                    template.KeyWords = this.ParentEntity.KeyWords;

                if (!this.ExcludedFields.Contains(Fields.LastEdited) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LastEdited)))
                    template.LastEdited = this.ParentEntity.LastEdited;

                if (!this.ExcludedFields.Contains(Fields.NotesRtf) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NotesRtf)))
                    template.NotesRtf = this.ParentEntity.NotesRtf;

                // Copies the raw short value. Status 3 is therefore carried over even though the
                // RecordStatusType setter cannot set it.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!this.ExcludedFields.Contains(Fields.Type) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Type)))
                    template.Type = this.ParentEntity.Type;
            }

            /// <summary>
            /// With a context the new row comes from GetNewZaltatoKnowledgeBase(false, true), which
            /// per the constructor flags means no defaults but a new record id; without a context
            /// it is a bare instance with no defaults and no id, so unset strings stay null.
            /// </summary>
            public ZaltatoKnowledgeBase AsZaltatoKnowledgeBase()
            {
                ZaltatoKnowledgeBase instance;
                // Retrieve a new row and return
                if (this.ParentEntity.ParentContext != null)
                    instance = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoKnowledgeBase(false, true);
                else
                    instance = new ZaltatoKnowledgeBase();


                // Into runs after the new row is built, so the copied values overwrite anything
                // the context produced. Only RecordId, which is not in Fields, stays as the
                // context set it.
                Into(instance);

                return instance;
            }


            // Collections for storing fields that should be included or excluded
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Both lists start empty. With no call to WithFields or ExceptFields, Into copies all
            /// 13 Fields members.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
        }

        /// <summary>
        /// Lists the properties the copy builder can select, one member for each Into check. A
        /// property that is left out here is never copied.
        /// </summary>
        public enum Fields
        {
            ChangedId,
            dmknowlCreatedId,
            dmknowlDescription,
            dmknowlEquipmentId,
            dmknowlHelpdeskId,
            dmknowlItem,
            dmknowlNotesPlainText,
            dmknowlStockReference,
            KeyWords,
            LastEdited,
            NotesRtf,
            RecordStatus,
            Type,

        }
    }
}
