/*
 * Maps one personnel discipline row in the hdttrn table to a typed entity, with column attributes
 * linking each readable property to its column and obsolete unmapped aliases keeping the raw
 * column names. A constructor can attach the entity to a company database context, fill default
 * values and assign a fresh record id, in that order. CopyRecord starts a fluent request that
 * copies chosen fields from this record into another, either an existing instance or a newly
 * created one. RecordStatusType converts the stored numeric state to and from the shared status
 * enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and
    /// GetDatabaseTableName, since the three are kept separately and nothing links them.
    /// </summary>
    [Table("hdttrn")]
    [DebuggerDisplay("PersonnelDisciplineRecord [EmployeeReference={EmployeeReference}, DisciplineCode={DisciplineCode}]")]
    public class PersonnelDisciplineRecord : Core.CoreModelClass
    {
        /// <summary>
        /// Instance override of the base class lookup, so code holding only a CoreModelClass can
        /// find this entity's table.
        /// </summary>
        public override String GetTableName()
        {
            return "hdttrn";
        }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance yet.
        /// </summary>
        public static String GetDatabaseTableName()
        {
            return "hdttrn";
        }


        public PersonnelDisciplineRecord()
        {
        }


        /// <summary>
        /// ParentContext is assigned before anything else, so both optional steps already see the
        /// owning context.
        /// </summary>
        public PersonnelDisciplineRecord(Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            this.ParentContext = parentContext;

            // Defaults run before the id is set, so SetDefaultValues never overwrites RecordId.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }


        /// <summary>
        /// Text columns get empty strings rather than null, and the row is stamped as active with
        /// both record dates set to Now(). Date, ReviewDate, CreationDate and AmendmentDate stay
        /// null, and Completed keeps its false default.
        /// </summary>
        public void SetDefaultValues()
        {
            this.EmployeeReference = "";
            this.PayrollGroupCode = "";
            this.DisciplineCode = "";
            this.ExtendedDescription = "";
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // The value 1 is what RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }


        public void SetNewRecordId()
        {
            RecordId = NewId();
        }


        /// <summary>
        /// Nothing is copied until Into or AsPersonnelDisciplineRecord is called on the returned
        /// request.
        /// </summary>
        public PersonnelDisciplineRecordCopyRecordRequest CopyRecord()
        {
            return new PersonnelDisciplineRecordCopyRecordRequest(this);
        }


        /// <summary>
        /// Holds the source entity plus include and exclude lists of Fields. An empty include list
        /// means every field, and any field in the exclude list is skipped even when it is also
        /// included.
        /// </summary>
        public class PersonnelDisciplineRecordCopyRecordRequest
        {
            private PersonnelDisciplineRecord ParentEntity { get; set; }
            private PersonnelDisciplineRecord TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PersonnelDisciplineRecordCopyRecordRequest(PersonnelDisciplineRecord entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The leading required parameter ensures at least one field is named. A second call
            /// replaces the earlier selection instead of adding to it.
            /// </summary>
            public PersonnelDisciplineRecordCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array is copied first and the required field is appended, so for
                // WithFields(Date, ReviewDate) the list holds ReviewDate then Date; order does not
                // matter because only Contains is used.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append rule as WithFields. For example, ExceptFields(RecordStatus)
            /// with no WithFields call copies the other thirteen fields.
            /// </summary>
            public PersonnelDisciplineRecordCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each of the fourteen Fields members has one guarded assignment below. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate, ParentContext and the navigation
            /// properties are not copied, so the target keeps its own values for them.
            /// </summary>
            public void Into(PersonnelDisciplineRecord template)
            {
                // The guard is: not excluded, and either no include list or named in it. If
                // WithFields(Date) and ExceptFields(Date) are both used, Date is not copied.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.Completed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Completed))) template.Completed = ParentEntity.Completed;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.DisciplineCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisciplineCode))) template.DisciplineCode = ParentEntity.DisciplineCode;
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription))) template.ExtendedDescription = ParentEntity.ExtendedDescription;
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode))) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ReviewDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReviewDate))) template.ReviewDate = ParentEntity.ReviewDate;
            }

            /// <summary>
            /// Builds a new target and fills it through Into, so the include and exclude lists
            /// apply exactly as they do for an existing instance.
            /// </summary>
            public PersonnelDisciplineRecord AsPersonnelDisciplineRecord()
            {
                PersonnelDisciplineRecord template;

                // When the source is attached to a context, the new record comes from that
                // context's factory, called with false and true. Otherwise a bare instance is
                // built with no context, no defaults and no new id.
                if (ParentEntity.ParentContext != null)
                    template = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelDisciplineRecord(false, true);
                else
                    template = new PersonnelDisciplineRecord();

                // Because RecordStatus is copied unless excluded, the source's state normally
                // replaces whatever state the new record started with.
                Into(template);
                return template;
            }
        }


        /// <summary>
        /// One member per copyable property, used only by the copy request to name fields. Adding a
        /// property here also needs a matching guarded line in Into, or the field is silently never
        /// copied.
        /// </summary>
        public enum Fields
        {
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            Completed,
            CreationDate,
            CreationTime,
            CreationUser,
            Date,
            DisciplineCode,
            EmployeeReference,
            ExtendedDescription,
            PayrollGroupCode,
            RecordStatus,
            ReviewDate,
        }


        /// <summary>
        /// The only property marked OperaRequired as text, so a record is not valid without an
        /// employee reference.
        /// </summary>
        [Column("hp_ref")]
        [Display(Name = "Employee Reference")]
        [OperaRequired(ErrorMessage = "Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String EmployeeReference { get; set; }

        /// <summary>
        /// Obsolete with error set to true, so any use of this alias fails to compile, and
        /// NotMapped keeps it out of the column mapping; the same pattern repeats for every
        /// underscore alias below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual String _hp_ref { get; set; }


        [Column("hp_group")]
        [Display(Name = "Group Code")]
        public virtual String PayrollGroupCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual String _hp_group { get; set; }


        [Column("hp_code")]
        [Display(Name = "Discipline Code")]
        public virtual String DisciplineCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DisciplineCode' instead.", true)]
        public virtual String _hp_code { get; set; }


        [Column("hp_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _hp_date { get; set; }


        [Column("hp_rdate")]
        [Display(Name = "Review Date")]
        public virtual DateTime? ReviewDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReviewDate' instead.", true)]
        public virtual DateTime? _hp_rdate { get; set; }


        /// <summary>
        /// Non-nullable, so a record read or created without a value holds false rather than null.
        /// </summary>
        [Column("hp_complet")]
        [Display(Name = "Completed")]
        public virtual Boolean Completed { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Completed' instead.", true)]
        public virtual Boolean _hp_complet { get; set; }


        [Column("hp_memo")]
        [Display(Name = "Extended Description")]
        public virtual String ExtendedDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ExtendedDescription' instead.", true)]
        public virtual String _hp_memo { get; set; }


        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }


        /// <summary>
        /// Creation and amendment times are kept as strings, apart from their nullable DateTime
        /// date columns.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual String CreationTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual String _sq_crtime { get; set; }


        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual String CreationUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual String _sq_cruser { get; set; }


        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }


        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual String AmendmentTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual String _sq_amtime { get; set; }


        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual String AmendmentUser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual String _sq_amuser { get; set; }


        /// <summary>
        /// Non-nullable and required, and set by SetDefaultValues but never touched by the copy
        /// request.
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
        /// Raw state code behind RecordStatusType: 1 is active, 2 deleted and 3 transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not mapped to a column and derived entirely from RecordStatus, so setting it changes the
        /// stored state.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public Core.RecordStatusTypes RecordStatusType
        {
            get 
            { 
                // Local names for the stored codes. Any other value, for example 0 or 4, reads
                // back as UnknownType.
                var Active = (short)1;
                var Deleted = (short)2;
                var Transaction = (short)3;

                if (this.RecordStatus == Active)
                    return Core.RecordStatusTypes.Active;
                else if (this.RecordStatus == Deleted)
                    return Core.RecordStatusTypes.Deleted;
                else if (this.RecordStatus == Transaction)
                    return Core.RecordStatusTypes.Transaction;
                else
                    return Core.RecordStatusTypes.UnknownType; 
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading the property back can return a different value
            // from the one assigned.
            set
            { 
                switch (value)
                {
                    case Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case Core.RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }


        /// <summary>
        /// Related discipline, payroll option and employee entities; the copy request does not copy
        /// any of these references.
        /// </summary>
        [Display(Name = "Discipline")]
        public virtual PersonnelDiscipline Discipline { get; set; }

        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }

        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

    }
}
