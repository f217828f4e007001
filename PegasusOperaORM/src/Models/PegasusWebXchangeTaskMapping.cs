/*
 * Maps one row of the zwxtskmp table to typed properties, with column names, display names and
 * validation rules carried by attributes. The constructors can tie an instance to a
 * CompanyDatabase context and then fill default values and a new record id, in that order.
 * CopyRecord starts a fluent request that copies a chosen subset of fields from this instance into
 * another instance or into a freshly built one. RecordStatusType reads and writes the short
 * RecordStatus column as an enum.
 */
using System;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    
    /// <summary>
    /// Table Name: zwxtskmp
    /// Repository: CompanyModels
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("zwxtskmp")]
    public class PegasusWebXchangeTaskMapping : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as GetDatabaseTableName and the Table attribute, so a change to
        /// the table name has to be made in all three places.
        /// </summary>
        public override string GetTableName()
        {
            return "zwxtskmp";
        }
        /// <summary>
        /// Static, so callers can get the table name without creating an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "zwxtskmp";
        }
        
        /// <summary>
        /// Leaves ParentContext null, every string null, both ids 0 and RecordStatus 0, which
        /// RecordStatusType reports as UnknownType. AsPegasusWebXchangeTaskMapping falls back to
        /// this constructor when the source has no context.
        /// </summary>
        public PegasusWebXchangeTaskMapping() {}
        
        /// <summary>
        /// Both flags are independent; passing false for both gives an instance that only differs
        /// from the parameterless one by having a context.
        /// </summary>
        public PegasusWebXchangeTaskMapping (CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either optional step runs, so both steps run on an
            // instance that already has its context.
            ParentContext = parentContext;
            
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }
        
        /// <summary>
        /// Strings become empty rather than null, the two record timestamps come from the base
        /// class Now(), and status 1 reads back through RecordStatusType as Active. TaskId and
        /// ShiftId keep 0, and CreationDate and UpdateDate stay null because this method does not
        /// touch them.
        /// </summary>
        public void SetDefaultValues()
        {
            /// Fields
            TaskName = "";
            ShiftName = "";
            PaymentDeductionCode = "";
            CreationTime = "";
            CreationUser = "";
            UpdateTime = "";
            UpdateUser = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = ((short)(1));
        }

        /// <summary>
        /// Overwrites any RecordId already set, so calling it on a loaded record gives it a
        /// different id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        
        /// <summary>
        /// Only binds this instance as the copy source; nothing is copied until Into or
        /// AsPegasusWebXchangeTaskMapping is called on the returned request.
        /// </summary>
        public PegasusWebXchangeTaskMappingCopyRecordRequest CopyRecord()
        {
            return new PegasusWebXchangeTaskMappingCopyRecordRequest(this);
        }

        /// <summary>
        /// Task ID
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("ztm_taskid")]
        [System.ComponentModel.DataAnnotations.Display(Name="Task ID")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaskId { get; set; }

        /// <summary>
        /// Each underscore property named after its column is marked NotMapped, so it has no column
        /// of its own, and marked Obsolete with error set to true, so any code that names it fails
        /// to compile; use the mapped property it points to.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TaskId' instead.", true)]
        public virtual decimal _ztm_taskid { get; set; }

        /// <summary>
        /// Task
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("ztm_task")]
        [System.ComponentModel.DataAnnotations.Display(Name="Task Name")]
        public virtual string TaskName { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'TaskName' instead.", true)]
        public virtual string _ztm_task { get; set; }

        /// <summary>
        /// Shift ID
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("ztm_shiftid")]
        [System.ComponentModel.DataAnnotations.Display(Name="Shift ID")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShiftId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ShiftId' instead.", true)]
        public virtual decimal _ztm_shiftid { get; set; }

        /// <summary>
        /// Shift
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("ztm_shift")]
        [System.ComponentModel.DataAnnotations.Display(Name="Shift Name")]
        public virtual string ShiftName { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'ShiftName' instead.", true)]
        public virtual string _ztm_shift { get; set; }

        /// <summary>
        /// P/D Code
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("ztm_payded")]
        [System.ComponentModel.DataAnnotations.Display(Name="Payment/Deduction Code")]
        public virtual string PaymentDeductionCode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'PaymentDeductionCode' instead.", true)]
        public virtual string _ztm_payded { get; set; }

        /// <summary>
        /// Creation Date
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name="Creation date")]
        public virtual System.Nullable<System.DateTime> CreationDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_crdate { get; set; }

        /// <summary>
        /// Creation Time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name="Creation time")]
        public virtual string CreationTime { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// Creation User
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name="Creation user")]
        public virtual string CreationUser { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// Update Date
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
        [System.ComponentModel.DataAnnotations.Display(Name="Update date")]
        public virtual System.Nullable<System.DateTime> UpdateDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'UpdateDate' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_amdate { get; set; }

        /// <summary>
        /// Update Time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
        [System.ComponentModel.DataAnnotations.Display(Name="Update time")]
        public virtual string UpdateTime { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'UpdateTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        /// <summary>
        /// Update User
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
        [System.ComponentModel.DataAnnotations.Display(Name="Update user")]
        public virtual string UpdateUser { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'UpdateUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// Record creation date and time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name="Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Record last modified date and time
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name="Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name="State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not mapped to any column; its value is derived entirely from RecordStatus, so saving the
        /// entity stores only the short value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                // Values 1, 2 and 3 map to Active, Deleted and Transaction. Any other value, for
                // example 0 on an instance built without defaults or 4, maps to UnknownType.
                const short active = (short)1;
                const short deleted = (short)2;
                const short transcation = (short)3;

                if (RecordStatus == active)
                    return Core.RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == transcation)
                    return Core.RecordStatusTypes.Transaction;
                else
                    return Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
            // leaves it as it was, so after RecordStatus = 1 and RecordStatusType = Transaction
            // the getter still returns Active.
            set
            {
                switch (value)
                {
                    case Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Fluent copy request created by CopyRecord. Configure it with WithFields and
        /// ExceptFields, then end with Into or AsPegasusWebXchangeTaskMapping.
        /// </summary>
        public class PegasusWebXchangeTaskMappingCopyRecordRequest
        {
            /// <summary>
            /// The instance whose values are read; set once by the constructor.
            /// </summary>
            private PegasusWebXchangeTaskMapping ParentEntity { get; set; }
            private PegasusWebXchangeTaskMapping TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no inclusion filter, so every field in Fields is a candidate for
            /// copying.
            /// </summary>
            private System.Collections.Generic.List<PegasusWebXchangeTaskMapping.Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<PegasusWebXchangeTaskMapping.Fields>();
            /// <summary>
            /// Checked first in Into, so a field listed here is skipped even when IncludedFields
            /// also names it.
            /// </summary>
            private System.Collections.Generic.List<PegasusWebXchangeTaskMapping.Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<PegasusWebXchangeTaskMapping.Fields>();

            public PegasusWebXchangeTaskMappingCopyRecordRequest(PegasusWebXchangeTaskMapping entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any list set by an earlier WithFields call instead of adding to it. The
            /// required first argument keeps the list non-empty, so calling this always narrows the
            /// copy. Order and duplicates have no effect because Into only tests membership.
            /// </summary>
            public PegasusWebXchangeTaskMappingCopyRecordRequest WithFields(PegasusWebXchangeTaskMapping.Fields field, params PegasusWebXchangeTaskMapping.Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, a second call replaces the earlier exclusion list rather than
            /// extending it.
            /// </summary>
            public PegasusWebXchangeTaskMappingCopyRecordRequest ExceptFields(PegasusWebXchangeTaskMapping.Fields field, params PegasusWebXchangeTaskMapping.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Runs one check per member of Fields and copies the property when it passes.
            /// RecordId, RecordCreationDate, RecordLastModifiedDate and ParentContext are not in
            /// Fields and are never copied, so the target keeps its own. For example,
            /// WithFields(TaskId, TaskName).ExceptFields(TaskName) copies only TaskId. The target
            /// must not be null if any field passes its check.
            /// </summary>
            public void Into(PegasusWebXchangeTaskMapping template)
            {
                // A field is copied when it is not excluded and either no inclusion list was given
                // or the list contains it; every later check uses the same rule.
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.CreationDate) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.CreationDate)))
                    template.CreationDate = this.ParentEntity.CreationDate;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.CreationTime) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.CreationTime)))
                    template.CreationTime = this.ParentEntity.CreationTime;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.CreationUser) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.CreationUser)))
                    template.CreationUser = this.ParentEntity.CreationUser;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.PaymentDeductionCode) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.PaymentDeductionCode)))
                    template.PaymentDeductionCode = this.ParentEntity.PaymentDeductionCode;
                // Copies the raw short value, so a status the RecordStatusType setter cannot
                // produce, such as 3, is carried over unchanged.
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.RecordStatus) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.ShiftId) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.ShiftId)))
                    template.ShiftId = this.ParentEntity.ShiftId;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.ShiftName) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.ShiftName)))
                    template.ShiftName = this.ParentEntity.ShiftName;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.TaskId) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.TaskId)))
                    template.TaskId = this.ParentEntity.TaskId;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.TaskName) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.TaskName)))
                    template.TaskName = this.ParentEntity.TaskName;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.UpdateDate) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.UpdateDate)))
                    template.UpdateDate = this.ParentEntity.UpdateDate;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.UpdateTime) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.UpdateTime)))
                    template.UpdateTime = this.ParentEntity.UpdateTime;
                if (!this.ExcludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.UpdateUser) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(PegasusWebXchangeTaskMapping.Fields.UpdateUser)))
                    template.UpdateUser = this.ParentEntity.UpdateUser;
            }

            /// <summary>
            /// Returns a new entity that holds the copied fields; the source instance itself is
            /// left unchanged.
            /// </summary>
            public PegasusWebXchangeTaskMapping AsPegasusWebXchangeTaskMapping()
            {
                // Without a source context the result comes from the parameterless constructor and
                // has no context, no defaults and RecordId 0, apart from the fields copied by
                // Into.
                var result = new PegasusWebXchangeTaskMapping();
                // The cast assumes the source's context is a CompanyDatabase; any other context
                // type throws InvalidCastException here.
                if (this.ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPegasusWebXchangeTaskMapping(false, true);

                // Runs after the result is built, so copied fields overwrite whatever values the
                // context factory set.
                this.Into(result);

                return result;
            }
        }

        /// <summary>
        /// Names the properties Into can copy. Adding a mapped property that should be copyable
        /// needs both a new member here and a matching check in Into, because Into tests each
        /// member by hand.
        /// </summary>
        public enum Fields
        {
            CreationDate,
            CreationTime,
            CreationUser,
            PaymentDeductionCode,
            RecordStatus,
            ShiftId,
            ShiftName,
            TaskId,
            TaskName,
            UpdateDate,
            UpdateTime,
            UpdateUser
        }
    }
}
