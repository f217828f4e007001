/*
 * Maps rows of the seqefld table to an entity that holds a field's group, name, caption, default
 * expression and number within its group, plus creation and modification dates and a short status
 * code. The constructor that takes a SystemDatabase keeps it as ParentContext and can fill
 * defaults and a new record id. CopyRecord starts a fluent request: WithFields and ExceptFields
 * choose members of Fields, then Into copies the chosen values onto an existing instance, or
 * AsSystemReportEmailField builds a new one (through the context when the source has one) and
 * copies into it. RecordStatusType converts the status code to RecordStatusTypes and back. Each
 * mapped column also has an unmapped underscore-named twin marked obsolete as an error, so any use
 * of the old name fails to compile.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and
    /// GetDatabaseTableName; nothing ties the three together, so a rename must touch all of them.
    /// </summary>
    [Table("seqefld")]
    [DebuggerDisplay("SystemReportEmailField [FieldGroup={FieldGroup}, FieldName={FieldName}]")]
    public class SystemReportEmailField : CoreModelClass
    {
        /// <summary>
        /// The override gives the table name through the CoreModelClass contract, and the static
        /// method below returns the same name when no instance is at hand.
        /// </summary>
        public override string GetTableName()
        {
            return "seqefld";
        }

        public static string GetDatabaseTableName()
        {
            return "seqefld";
        }

        public SystemReportEmailField()
        {

        }

        /// <summary>
        /// ParentContext is stored first so that AsSystemReportEmailField can later create copies
        /// through the same SystemDatabase. Defaults are applied before the id. With both flags
        /// false, only the context is set.
        /// </summary>
        public SystemReportEmailField(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        #region Functions (3)



        /// <summary>
        /// Strings start empty rather than null, and status 1 reads back as Active through
        /// RecordStatusType. GroupFieldNumber is not assigned here, so it keeps the decimal default
        /// of 0.
        /// </summary>
        public void SetDefaultValues()
        {
            FieldGroup = "";
            FieldName = "";
            FieldCaption = "";
            FieldDefaultExpression = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Each call takes a fresh value from NewId and replaces any id already held.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied yet. The returned request keeps a reference to this instance and reads
        /// its values only when Into runs, so later edits to the source still show up in the copy.
        /// </summary>
        public SystemReportEmailFieldCopyRecordRequest CopyRecord()
        {
            return new SystemReportEmailFieldCopyRecordRequest(this);
        }

        public class SystemReportEmailFieldCopyRecordRequest
        {
            #region Constructor

            public SystemReportEmailFieldCopyRecordRequest(SystemReportEmailField entity)
            {
                ParentEntity = entity;
            }

            #endregion Constructor

            #region Functions (4)

            /// <summary>
            /// The single required argument means the list is never empty after this call. Each
            /// call replaces any earlier include list instead of adding to it. Duplicates do no
            /// harm, because Into only tests membership.
            /// </summary>
            public SystemReportEmailFieldCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, each call replaces the earlier exclude list. In Into, exclusion
            /// wins over inclusion.
            /// </summary>
            public SystemReportEmailFieldCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and the include list is empty or names it.
            /// For example, WithFields(FieldName, FieldGroup).ExceptFields(FieldGroup) copies only
            /// FieldName, while a bare CopyRecord().Into(x) copies all six. The id and the dates
            /// are never copied.
            /// </summary>
            public void Into(SystemReportEmailField template)
            {
                // Every block repeats the same test for one Fields member. A new property needs
                // both an enum member and a block here, or it is silently left out.
                if (!ExcludedFields.Contains(Fields.FieldCaption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldCaption)))
                    template.FieldCaption = ParentEntity.FieldCaption;

                if (!ExcludedFields.Contains(Fields.FieldDefaultExpression) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldDefaultExpression)))
                    template.FieldDefaultExpression = ParentEntity.FieldDefaultExpression;

                if (!ExcludedFields.Contains(Fields.FieldGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldGroup)))
                    template.FieldGroup = ParentEntity.FieldGroup;

                if (!ExcludedFields.Contains(Fields.FieldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldName)))
                    template.FieldName = ParentEntity.FieldName;

                if (!ExcludedFields.Contains(Fields.GroupFieldNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupFieldNumber)))
                    template.GroupFieldNumber = ParentEntity.GroupFieldNumber;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a context, the new record comes from GetNewSystemReportEmailField(false, true).
            /// Without one, this class's parameterless constructor assigns nothing, so fields that
            /// are not copied keep their type defaults: null strings, zero numbers, and
            /// RecordStatus 0, which reads as UnknownType.
            /// </summary>
            public SystemReportEmailField AsSystemReportEmailField()
            {
                SystemReportEmailField template;

                if (ParentEntity.ParentContext != null)
                    template = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemReportEmailField(false, true);
                else
                    template = new SystemReportEmailField();

                Into(template);

                return template;
            }

            #endregion Functions

            #region Properties (4)

            private SystemReportEmailField ParentEntity { get; set; }
            private SystemReportEmailField TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, so Into works even when neither WithFields nor ExceptFields
            /// was called. An empty include list means no restriction.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion Properties
        }



        #endregion Functions

        #region Enumerations (1)



        /// <summary>
        /// These are only the properties that the copy request can select. RecordId,
        /// RecordCreationDate and RecordLastModifiedDate have no member, so a copy never carries
        /// them.
        /// </summary>
        public enum Fields
        {
            FieldCaption,
            FieldDefaultExpression,
            FieldGroup,
            FieldName,
            GroupFieldNumber,
            RecordStatus
        }

        #endregion Enumerations

        #region Properties (17)

        // upgraded
        [Column("ef_group")]
        [Display(Name = "Field group")]
        public virtual string FieldGroup { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'FieldGroup' instead.", true)]
        [NotMapped]
        public virtual string _ef_group { get; set; }


        // upgraded
        [Column("ef_fldname")]
        [Display(Name = "Field name")]
        public virtual string FieldName { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'FieldName' instead.", true)]
        [NotMapped]
        public virtual string _ef_fldname { get; set; }


        // upgraded
        [Column("ef_fldtext")]
        [Display(Name = "Field caption")]
        public virtual string FieldCaption { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'FieldCaption' instead.", true)]
        [NotMapped]
        public virtual string _ef_fldtext { get; set; }


        // upgraded
        [Column("ef_defexpr")]
        [Display(Name = "Field default expression")]
        public virtual string FieldDefaultExpression { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'FieldDefaultExpression' instead.", true)]
        [NotMapped]
        public virtual string _ef_defexpr { get; set; }


        // upgraded
        [Column("ef_fldno")]
        [Display(Name = "Group field number")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GroupFieldNumber { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'GroupFieldNumber' instead.", true)]
        [NotMapped]
        public virtual decimal _ef_fldno { get; set; }


        // upgraded
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }


        // upgraded
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }


        // upgraded
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }


        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short statusActive = 1;
                short statusDeleted = 2;
                short statusTransaction = 3;

                // The codes map as 1 to Active, 2 to Deleted and 3 to Transaction. Any other
                // value, such as the 0 of a record created without defaults, gives UnknownType.
                if (RecordStatus == statusActive)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == statusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == statusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Active and Deleted are written as the same codes that the getter reads back, so
                // setting and then reading either one round-trips.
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



        #endregion Properties

    }
}
