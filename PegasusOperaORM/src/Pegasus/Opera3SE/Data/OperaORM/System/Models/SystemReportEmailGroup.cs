/*
 * Maps rows of the seqegrp table to an entity that holds a report reference, a field group, its
 * text, an order number and a modules string, plus creation and modification dates and a short
 * status code. The context-aware constructor can store its SystemDatabase, fill defaults and take
 * a new record id. CopyRecord returns a fluent request whose WithFields and ExceptFields choose
 * members of Fields. Into or AsSystemReportEmailGroup then copies the selected values from the
 * source. RecordStatusType converts the status code to RecordStatusTypes and back. Obsolete,
 * unmapped underscore-named twins make any use of old column names a compile error.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The table name in this attribute must match the strings returned by both GetTableName and
    /// GetDatabaseTableName.
    /// </summary>
    [Table("seqegrp")]
    public class SystemReportEmailGroup : CoreModelClass
    {
        public override string GetTableName()
        {
            return "seqegrp";
        }

        /// <summary>
        /// The static form gives the table name without an instance and returns the same literal as
        /// the override above it.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "seqegrp";
        }

        public SystemReportEmailGroup()
        {

        }

        /// <summary>
        /// The context is stored before the optional steps so that copies made later through
        /// AsSystemReportEmailGroup can be created by this SystemDatabase. Defaults come before the
        /// id. If neither flag is set, only ParentContext changes.
        /// </summary>
        public SystemReportEmailGroup(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        #region Functions (3)



        /// <summary>
        /// The four strings start empty and status 1 reads as Active. GroupOrder is not set, so it
        /// stays at 0.
        /// </summary>
        public void SetDefaultValues()
        {
            Report = "";
            FieldGroup = "";
            GroupText = "";
            Modules = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// A fresh NewId value overwrites whatever id the record held.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Creating the request copies nothing. Values are read from this instance only when Into
        /// runs, so the copy reflects the source as it is at that moment.
        /// </summary>
        public SystemReportEmailGroupCopyRecordRequest CopyRecord()
        {
            return new SystemReportEmailGroupCopyRecordRequest(this);
        }

        public class SystemReportEmailGroupCopyRecordRequest
        {
            #region Constructor

            public SystemReportEmailGroupCopyRecordRequest(SystemReportEmailGroup entity)
            {
                ParentEntity = entity;
            }

            #endregion Constructor

            #region Functions (4)

            /// <summary>
            /// Requiring one argument keeps the include list non-empty once this is called. A
            /// second call discards the first list.
            /// </summary>
            public SystemReportEmailGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A second call discards the earlier exclude list. Any field named here is skipped
            /// even if WithFields also named it.
            /// </summary>
            public SystemReportEmailGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field passes when it is absent from the exclude list and the include list is
            /// empty or contains it. For example, ExceptFields(Report) alone copies FieldGroup,
            /// GroupOrder, GroupText, Modules and RecordStatus, leaving the target's Report
            /// untouched. The id and dates are outside the enum and never copied.
            /// </summary>
            public void Into(SystemReportEmailGroup template)
            {
                // Each block checks one Fields member, so a new property needs both an enum entry
                // and a block here.
                if (!ExcludedFields.Contains(Fields.FieldGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FieldGroup)))
                    template.FieldGroup = ParentEntity.FieldGroup;

                if (!ExcludedFields.Contains(Fields.GroupOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupOrder)))
                    template.GroupOrder = ParentEntity.GroupOrder;

                if (!ExcludedFields.Contains(Fields.GroupText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupText)))
                    template.GroupText = ParentEntity.GroupText;

                if (!ExcludedFields.Contains(Fields.Modules) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Modules)))
                    template.Modules = ParentEntity.Modules;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Report) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Report)))
                    template.Report = ParentEntity.Report;
            }

            /// <summary>
            /// When the source has a context, the target comes from
            /// GetNewSystemReportEmailGroup(false, true). Otherwise the bare constructor leaves
            /// properties unset, so anything not copied stays null or zero, and a RecordStatus of 0
            /// reads as UnknownType.
            /// </summary>
            public SystemReportEmailGroup AsSystemReportEmailGroup()
            {
                SystemReportEmailGroup template;

                if (ParentEntity.ParentContext != null)
                    template = ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemReportEmailGroup(false, true);
                else
                    template = new SystemReportEmailGroup();

                Into(template);

                return template;
            }

            #endregion Functions

            #region Properties (4)

            private SystemReportEmailGroup ParentEntity { get; set; }
            private SystemReportEmailGroup TemplateSalesAccount { get; set; }

            /// <summary>
            /// Empty lists mean copy everything. They are initialised here so that Into can run
            /// without WithFields or ExceptFields having been called.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion Properties
        }



        #endregion Functions

        #region Enumerations (1)



        /// <summary>
        /// Only these six properties can be chosen for copying. The record id and both dates have
        /// no entry.
        /// </summary>
        public enum Fields
        {
            FieldGroup,
            GroupOrder,
            GroupText,
            Modules,
            RecordStatus,
            Report
        }

        #endregion Enumerations

        #region Properties (17)

        // upgraded
        [Column("eg_reptid")]
        [Display(Name = "Report")]
        public virtual string Report { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'Report' instead.", true)]
        [NotMapped]
        public virtual string _eg_reptid { get; set; }


        // upgraded
        [Column("eg_group")]
        [Display(Name = "Field group")]
        public virtual string FieldGroup { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'FieldGroup' instead.", true)]
        [NotMapped]
        public virtual string _eg_group { get; set; }


        // upgraded
        [Column("eg_grptext")]
        [Display(Name = "Group text")]
        public virtual string GroupText { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'GroupText' instead.", true)]
        [NotMapped]
        public virtual string _eg_grptext { get; set; }


        // upgraded
        [Column("eg_order")]
        [Display(Name = "Group Order")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal GroupOrder { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'GroupOrder' instead.", true)]
        [NotMapped]
        public virtual decimal _eg_order { get; set; }


        // upgraded
        [Column("eg_modules")]
        [Display(Name = "Modules")]
        public virtual string Modules { get; set; }

        // temporary property
        [ObsoleteAttribute("Use property 'Modules' instead.", true)]
        [NotMapped]
        public virtual string _eg_modules { get; set; }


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

                // For example, a RecordStatus of 2 gives Deleted, and a RecordStatus of 0 or 4
                // gives UnknownType.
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
                // Active writes 1 and Deleted writes 2, matching the codes the getter checks.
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
