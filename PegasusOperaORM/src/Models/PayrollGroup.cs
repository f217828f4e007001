/*
 * Entity mapped to table "wgrup" for a payroll group record: code, name, checksum, a GUID-style
 * id, creation and modification dates and a status, plus links to employees, archives and control.
 * The context-aware constructor can fill defaults and assign a new record id. Before saving,
 * PreSave writes the group code into any loaded archive children. RecordStatusType converts the
 * short status to an enum and back. CopyRecord returns a nested builder that copies chosen fields
 * into an existing group or into a new one made through the context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("wgrup")]
    [DebuggerDisplay("PayrollGroup [PayrollGroupCode={PayrollGroupCode}, GroupName={GroupName}]")]
    public class PayrollGroup: CoreModelClass
    {
        // Table name
        public override string GetTableName()
        {
            // Must stay equal to the Table attribute and to GetDatabaseTableName, since all three
            // name the same table.
            return "wgrup";
        }

        /// <summary>
        /// Static so the table name can be read without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wgrup";
        }

        // Constructor
        public PayrollGroup()
        { }

        /// <summary>
        /// The context is stored before defaults or ids are set, and each step is optional, so
        /// either can be requested without the other.
        /// </summary>
        public PayrollGroup(CompanyDatabase parentContext,
            bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            // SetDefaultValues
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            // Code and name start as empty strings rather than null.
            PayrollGroupCode = "";
            GroupName = "";
            PwxUniqueId = GetPwxGuid();
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 reads back as Active through RecordStatusType.
            RecordStatus = 1;
        }

        // Overridables
        internal override void PreSave(CoreContext context)
        {

            // Archives are only touched when their collection is already loaded and not null, so
            // archives never loaded are not walked here.
            if (context.Entry(this).Collection(p => p.PayrollGroupArchives).IsLoaded &&
                PayrollGroupArchives != null)
            {
                foreach (var item in PayrollGroupArchives)
                {
                    // Keeps each loaded archive's code equal to the group's, e.g. changing the
                    // code from "A" to "B" rewrites those archives to "B" before saving.
                    item.PayrollGroupCode = PayrollGroupCode;
                }
            }

        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        public PayrollGroupCopyRecordRequest CopyRecord()
        {
            return new PayrollGroupCopyRecordRequest(this);
        }

        // Properties

        // Primary Key
        [Column("wg_group")]
        [Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }
        /// <summary>
        /// Error-level Obsolete makes any use fail to compile, and NotMapped keeps it out of the
        /// table mapping.
        /// </summary>
        [NotMapped, Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _wg_group { get; set; }

        [Column("wg_name")]
        [Display(Name = "Group Name")]
        public virtual string GroupName { get; set; }
        [NotMapped, Obsolete("Use property 'GroupName' instead.", true)]
        public virtual string _wg_name { get; set; }

        /// <summary>
        /// Validation accepts values from -9999 to 99999 inclusive.
        /// </summary>
        [Column("wg_refp")]
        [Display(Name = "Checksum"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Checksum { get; set; }
        [NotMapped, Obsolete("Use property 'Checksum' instead.", true)]
        public virtual decimal _wg_refp { get; set; }

        // GUID support
        [Column("pwxid")]
        [Display(Name = "PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }
        [NotMapped, Obsolete("Use property 'PwxUniqueId' instead.", true)]
        public virtual string _pwxid { get; set; }

        /// <summary>
        /// OperaRequired with a date type marks the creation date as required during validation.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created"),
        OperaRequired(ErrorMessage = "Date created must be specified",
            DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified"),
        OperaRequired(ErrorMessage = "Date modified must be specified",
            DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State"),
        OperaRequired(ErrorMessage = "State must be specified",
            DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Display(Name = "Collection of Employees")]
        public virtual ICollection<PayrollEmployee> PayrollEmployees { get; set; }

        [Display(Name = "Collection of Group Archives")]
        public virtual ICollection<PayrollGroupArchive> PayrollGroupArchives { get; set; }

        [Display(Name = "Control")]
        public virtual PayrollControl PayrollControl { get; set; }

        // Method returns RecordStatus as the enum RecordStatusType
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // 1 maps to Active, 2 to Deleted, 3 to Transaction; any other value, such as 0, gives
            // UnknownType.
            get
            {
                short recordStatus = 1;
                short recordStatus1 = 2;
                short recordStatus2 = 3;
                if (RecordStatus == recordStatus)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == recordStatus1)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == recordStatus2)
                    return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted change the stored value; assigning Transaction or
            // UnknownType leaves RecordStatus unchanged, so a status of 1 still reads Active
            // afterwards.
            set
            {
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

        /// <summary>
        /// Fluent builder: pick fields with WithFields or ExceptFields, then call Into or
        /// AsPayrollGroup to copy from the source group.
        /// </summary>
        public class PayrollGroupCopyRecordRequest
        {
            private PayrollGroup ParentEntity { get; set; }

            private PayrollGroup TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollGroupCopyRecordRequest(PayrollGroup entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it, so only the last call's
            /// fields count.
            /// </summary>
            public PayrollGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces the earlier exclude list, so repeated calls do not build up
            /// exclusions.
            /// </summary>
            public PayrollGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Exclusion wins over inclusion, and an empty include list means all five fields. For
            /// example, WithFields(GroupName).ExceptFields(GroupName) copies nothing. Dates and
            /// RecordId are never copied, so the target keeps its own.
            /// </summary>
            public void Into(PayrollGroup template)
            {
                if (!ExcludedFields.Contains(Fields.Checksum) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Checksum)))
                    template.Checksum = ParentEntity.Checksum;
                if (!ExcludedFields.Contains(Fields.GroupName) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupName)))
                    template.GroupName = ParentEntity.GroupName;
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId)))
                    template.PwxUniqueId = ParentEntity.PwxUniqueId;
                if (!ExcludedFields.Contains(Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a parent context, the new group comes from the context's GetNewPayrollGroup;
            /// without one, the parameterless constructor sets no defaults, so fields not copied
            /// keep type defaults such as null strings and zero.
            /// </summary>
            public PayrollGroup AsPayrollGroup()
            {
                PayrollGroup template;

                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollGroup(false, true);
                else
                    template = new PayrollGroup();

                Into(template);
                return template;
            }

        }

        /// <summary>
        /// Lists the copyable fields; a new member has no effect until Into gets a matching branch.
        /// </summary>
        public enum Fields
        {
            Checksum,
            GroupName,
            PayrollGroupCode,
            PwxUniqueId,
            RecordStatus
        }
    }
}
