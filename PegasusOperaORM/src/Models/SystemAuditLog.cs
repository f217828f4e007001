/*
 * Maps one row of the audlog table: text columns describing a change (type, module, process, user,
 * table, field, two keys, old and new values, version), a decimal record number, nullable date and
 * date-time columns, a time held as text, and the shared created, modified and state columns. The
 * context-aware constructor can fill defaults and a new record id, while the parameterless one
 * leaves every property at its type default. CopyRecord opens a fluent request where WithFields
 * and ExceptFields choose which of the sixteen Fields members Into copies, and AsSystemAuditLog
 * creates the target. RecordStatusType converts the numeric state to and from RecordStatusTypes.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("audlog")]
    public partial class SystemAuditLog : CoreModelClass 
    {
        // Constructors start here
        public SystemAuditLog() {        }

        /// <summary>
        /// The context is assigned first, and a copy request made from this record later reads it
        /// to create its target. Defaults and a new id are applied only when their own flag is
        /// true, so each can be chosen alone.
        /// </summary>
        public SystemAuditLog(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Sets the twelve text columns to empty strings so that none is null. ChangeDate, DateTime
        /// and RecordNumber are left as they are, which on a newly constructed record means null,
        /// null and 0.
        /// </summary>
        public void SetDefaultValues()
        {
            #region Generic Non-Passable Default Values
            ChangeType = "";
            ModuleId = "";
            ChangingProcess = "";
            ChangingUser = "";
            ChangeTime = "";
            Table = "";
            Field = "";
            Key1 = "";
            Key2 = "";
            OldValue = "";
            NewValue = "";
            VersionInformation = "";
            
            // Each date comes from its own Now() call, giving both OperaRequired date columns a
            // value before the record is saved.
            RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();

            // State 1 reads back through RecordStatusType as Active.
            RecordStatus = 1;
            #endregion
        }
        
        public void SetNewRecordId() {
            RecordId = NewId();
        }

        /// <summary>
        /// The request keeps a reference to this record and copies nothing until Into or
        /// AsSystemAuditLog runs, so changes made to the source in between are the values that get
        /// copied.
        /// </summary>
        public SystemAuditLogCopyRecordRequest CopyRecord() {
            return new SystemAuditLogCopyRecordRequest(this);
        }

        // Constructors end here

        public override string GetTableName() {
            return ("audlog");
        }

        /// <summary>
        /// Static twin of GetTableName for callers without an instance; both return the name used
        /// in the Table attribute.
        /// </summary>
        public static string GetDatabaseTableName() {
            return "audlog";
        }

        /// <summary>
        /// NotMapped keeps this underscore alias out of the table, and the Obsolete error flag
        /// turns any use into a compile error pointing to ChangeType; every underscore property
        /// below repeats this pattern for its mapped partner.
        /// </summary>
        [Column("al_type")]
        [Display(Name = "Change Type")]
        public virtual String ChangeType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ChangeType' instead.", true)]
        public virtual String _al_type { get; set; }
        
        [Column("al_module")]
        [Display(Name = "Module Id")]
        public virtual String ModuleId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ModuleId' instead.", true)]
        public virtual String _al_module { get; set; }
        
        [Column("al_process")]
        [Display(Name = "Changing Process")]
        public virtual String ChangingProcess { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ChangingProcess' instead.", true)]
        public virtual String _al_process { get; set; }
        
        [Column("al_user")]
        [Display(Name = "Changing User")]
        public virtual String ChangingUser { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ChangingUser' instead.", true)]
        public virtual String _al_user { get; set; }
        
        /// <summary>
        /// Nullable and not set by SetDefaultValues, so a default record has no change date; the
        /// time of change lives separately as text in ChangeTime, and Into copies the two
        /// independently.
        /// </summary>
        [Column("al_date")]
        [Display(Name = "Change Date")]
        public virtual DateTime? ChangeDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ChangeDate' instead.", true)]
        public virtual DateTime? _al_date { get; set; }
        
        /// <summary>
        /// Held as a string and defaulted to empty, so it is never combined with ChangeDate by this
        /// class.
        /// </summary>
        [Column("al_time")]
        [Display(Name = "Change Time")]
        public virtual String ChangeTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ChangeTime' instead.", true)]
        public virtual String _al_time { get; set; }
        
        [Column("al_table")]
        [Display(Name = "Table")]
        public virtual String Table { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Table' instead.", true)]
        public virtual String _al_table { get; set; }
        
        [Column("al_field")]
        [Display(Name = "Field")]
        public virtual String Field { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Field' instead.", true)]
        public virtual String _al_field { get; set; }
        
        [Column("al_key1")]
        [Display(Name = "Key 1")]
        public virtual String Key1 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Key1' instead.", true)]
        public virtual String _al_key1 { get; set; }
        
        [Column("al_key2")]
        [Display(Name = "Key 2")]
        public virtual String Key2 { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Key2' instead.", true)]
        public virtual String _al_key2 { get; set; }
        
        [Column("al_oldval")]
        [Display(Name = "Old Value")]
        public virtual String OldValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'OldValue' instead.", true)]
        public virtual String _al_oldval { get; set; }
        
        [Column("al_newval")]
        [Display(Name = "New Value")]
        public virtual String NewValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NewValue' instead.", true)]
        public virtual String _al_newval { get; set; }
        
        /// <summary>
        /// Validation accepts values from -999999999 to 9999999999; SetDefaultValues leaves this
        /// column alone, so a fresh record holds 0, which lies inside that range.
        /// </summary>
        [Column("al_recno")]
        [Display(Name = "Record Number")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal RecordNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordNumber' instead.", true)]
        public virtual Decimal _al_recno { get; set; }
        
        [Column("al_version")]
        [Display(Name = "Version Information")]
        public virtual String VersionInformation { get; set; }
        [NotMapped]
        [Obsolete("Use property 'VersionInformation' instead.", true)]
        public virtual String _al_version { get; set; }
        
        /// <summary>
        /// Nullable like ChangeDate and likewise left unset by SetDefaultValues; it is an
        /// independent column and is copied by its own guard in Into.
        /// </summary>
        [Column("al_dttime")]
        [Display(Name = "Date Time")]
        public virtual DateTime? DateTime { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateTime' instead.", true)]
        public virtual DateTime? _al_dttime { get; set; }
        
        /// <summary>
        /// OperaRequired demands a date here; SetDefaultValues fills it, but the parameterless
        /// constructor does not, which leaves the type's default value.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
        /// <summary>
        /// Required small integer; only 1, 2 and 3 have names through RecordStatusType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        // Computed columns start here
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps 1 to Active, 2 to Deleted and 3 to Transaction; any other value, such as 0 on a
            // record built without defaults, reads as UnknownType.
            get
            {
                if (RecordStatus == 1) return RecordStatusTypes.Active;
                else if (RecordStatus == 2) return RecordStatusTypes.Deleted;
                else if (RecordStatus == 3) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a number; assigning Transaction or UnknownType changes
            // nothing, so a record holding 3 keeps it.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    default:
                        break;
                }
            }
        }
        // Computed columns end here

        public class SystemAuditLogCopyRecordRequest
        {
            /// <summary>
            /// The source record whose current values Into reads; it is held by reference, so later
            /// edits to that record show up in the copy.
            /// </summary>
            private SystemAuditLog ParentEntity { get; set; }
            private SystemAuditLog TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, meaning no include filter and no exclusions, so a bare
            /// CopyRecord().Into(target) copies all sixteen fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SystemAuditLogCopyRecordRequest(SystemAuditLog entity) {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces rather than extends the include list. The first argument is appended after
            /// the params array, so WithFields(Key1, Key2) stores Key2 then Key1, which does not
            /// matter because Into only tests membership.
            /// </summary>
            public SystemAuditLogCopyRecordRequest WithFields(Fields field, params Fields[] fields) {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclusion list the same way; calling it twice keeps only the second
            /// call's fields.
            /// </summary>
            public SystemAuditLogCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Runs one guard per Fields member, in alphabetical order of name: a field is copied
            /// when it is absent from the exclusions and either no include list was given or the
            /// list names it. For example, WithFields(OldValue, NewValue).ExceptFields(NewValue)
            /// copies only OldValue. RecordId and both record dates have no member, so the target
            /// keeps its own.
            /// </summary>
            public void Into(SystemAuditLog template) {
                if (!this.ExcludedFields.Contains(Fields.ChangeDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChangeDate)))
                    template.ChangeDate = this.ParentEntity.ChangeDate;
                if (!this.ExcludedFields.Contains(Fields.ChangeTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChangeTime)))
                    template.ChangeTime = this.ParentEntity.ChangeTime;
                if (!this.ExcludedFields.Contains(Fields.ChangeType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChangeType)))
                    template.ChangeType = this.ParentEntity.ChangeType;
                if (!this.ExcludedFields.Contains(Fields.ChangingProcess) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChangingProcess)))
                    template.ChangingProcess = this.ParentEntity.ChangingProcess;
                if (!this.ExcludedFields.Contains(Fields.ChangingUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ChangingUser)))
                    template.ChangingUser = this.ParentEntity.ChangingUser;
                if (!this.ExcludedFields.Contains(Fields.DateTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateTime)))
                    template.DateTime = this.ParentEntity.DateTime;
                if (!this.ExcludedFields.Contains(Fields.Field) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Field)))
                    template.Field = this.ParentEntity.Field;
                if (!this.ExcludedFields.Contains(Fields.Key1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Key1)))
                    template.Key1 = this.ParentEntity.Key1;
                if (!this.ExcludedFields.Contains(Fields.Key2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Key2)))
                    template.Key2 = this.ParentEntity.Key2;
                if (!this.ExcludedFields.Contains(Fields.ModuleId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ModuleId)))
                    template.ModuleId = this.ParentEntity.ModuleId;
                if (!this.ExcludedFields.Contains(Fields.NewValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NewValue)))
                    template.NewValue = this.ParentEntity.NewValue;
                if (!this.ExcludedFields.Contains(Fields.OldValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OldValue)))
                    template.OldValue = this.ParentEntity.OldValue;
                // RecordNumber is copied like any other field, so a copy shares the source's
                // record number unless it is excluded or left out of the include list.
                if (!this.ExcludedFields.Contains(Fields.RecordNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordNumber)))
                    template.RecordNumber = this.ParentEntity.RecordNumber;
                // Copies the raw state number, including values such as 3 that the
                // RecordStatusType setter cannot write.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.Table) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Table)))
                    template.Table = this.ParentEntity.Table;
                // Last guard; a field added to the enum is copied only after a matching guard is
                // added here.
                if (!this.ExcludedFields.Contains(Fields.VersionInformation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionInformation)))
                    template.VersionInformation = this.ParentEntity.VersionInformation;
            }

            /// <summary>
            /// With a context, the target comes from GetNewSystemAuditLog(false, true), and the
            /// cast throws if the context is not a CompanyDatabase. Otherwise the parameterless
            /// constructor is used. Into then overwrites the selected fields, so the new record's
            /// own values remain only in fields that are not copied.
            /// </summary>
            public SystemAuditLog AsSystemAuditLog() {
                var toReturn = (this.ParentEntity.ParentContext != null)
                ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSystemAuditLog(false, true)
                : new SystemAuditLog();
                Into(toReturn);
                return toReturn;
            }
        }

        /// <summary>
        /// Each member names one copyable property and is tested by exactly one guard in Into;
        /// these members are what WithFields and ExceptFields accept.
        /// </summary>
        public enum Fields
        {
            ChangeDate,
            ChangeTime,
            ChangeType,
            ChangingProcess,
            ChangingUser,
            DateTime,
            Field,
            Key1,
            Key2,
            ModuleId,
            NewValue,
            OldValue,
            RecordNumber,
            RecordStatus,
            Table,
            VersionInformation,
        }
    }
}
