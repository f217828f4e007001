/*
 * Maps rows of the ddept table to POPPurchasingDepartment records carrying a code, name, location
 * and comments. The context-taking constructor may set defaults and then a new RecordId.
 * CopyRecord opens a copy request whose WithFields and ExceptFields filters decide which Fields
 * members Into or AsPOPPurchasingDepartment transfer to a target. RecordStatusType reads and
 * writes the numeric state through RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// This table name is duplicated as string literals in GetTableName and GetDatabaseTableName
    /// and must match them.
    /// </summary>
    [Table("ddept")]
    [DebuggerDisplay("POPPurchasingDepartment [POPPurchasingDepartmentCode={POPPurchasingDepartmentCode}, Name={Name}]")]
    public class POPPurchasingDepartment : CoreModelClass
    {
        #region Methods

        /// <summary>
        /// Instance override returning the same name as the static method and the Table attribute.
        /// </summary>
        public override string GetTableName()
        {
            return "ddept";
        }

        /// <summary>
        /// Lets callers obtain the table name without creating a record.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ddept";
        }

        public POPPurchasingDepartment()
        {

        }

        /// <summary>
        /// The flags run in a fixed order, defaults before id, so RecordId is never reset by
        /// SetDefaultValues.
        /// </summary>
        public POPPurchasingDepartment(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// All four text columns become empty strings rather than null, the audit dates take the
        /// base Now(), and state 1 is what RecordStatusType reports as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            POPPurchasingDepartmentCode = "";
            Name = "";
            Location = "";
            Comments = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing RecordId with a value from the base NewId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion Methods

        #region Copy Conctructor 

        /// <summary>
        /// Copy builder for this record. It keeps the source and two filter lists, and Into or
        /// AsPOPPurchasingDepartment consume them.
        /// </summary>
        public class POPPurchasingDepartmentCopyRecordRequest
        {
            #region Properties

            private POPPurchasingDepartment ParentEntity { get; set; }
            private POPPurchasingDepartment TemplateSalesAccount { get; set; }

            /// <summary>
            /// Left empty, it imposes no inclusion filter, so all Fields members are eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Checked before the inclusion list in Into, so exclusion always wins.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion Properties

            #region Constructors

            public POPPurchasingDepartmentCopyRecordRequest(POPPurchasingDepartment entity)
            {
                ParentEntity = entity;
            }
            #endregion Constructors

            #region Methods

            /// <summary>
            /// Assigns a new list instead of appending, so only the fields from the latest call
            /// count. The first parameter cannot be omitted, so after a call the list always has at
            /// least one entry and restricts the copy.
            /// </summary>
            public POPPurchasingDepartmentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces the previous exclusion list; repeating a field has no extra effect.
            /// </summary>
            public POPPurchasingDepartmentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and either the inclusion list is empty or
            /// contains it. Example: WithFields(Name, Location).ExceptFields(Location) copies Name
            /// only. Comments, code and RecordStatus keep the target's values, as do RecordId and
            /// the audit dates, which are not Fields members.
            /// </summary>
            public void Into(POPPurchasingDepartment template)
            {
                if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments))) template.Comments = ParentEntity.Comments;
                if (!ExcludedFields.Contains(Fields.Location) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Location))) template.Location = ParentEntity.Location;
                if (!ExcludedFields.Contains(Fields.Name) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Name))) template.Name = ParentEntity.Name;
                if (!ExcludedFields.Contains(Fields.POPPurchasingDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.POPPurchasingDepartmentCode))) template.POPPurchasingDepartmentCode = ParentEntity.POPPurchasingDepartmentCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// A source with a context gets its target from
            /// CompanyDatabase.GetNewPOPPurchasingDepartment(false, true), and the cast fails if
            /// the context is another type. A source without a context uses the bare constructor,
            /// so filtered-out strings stay null there.
            /// </summary>
            public POPPurchasingDepartment AsPOPPurchasingDepartment()
            {
                var template = ParentEntity.ParentContext != null
                ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPOPPurchasingDepartment(false, true)
                : new POPPurchasingDepartment();

                Into(template);

                return template;
            }
            #endregion Methods
        }

        /// <summary>
        /// Copyable columns. A new column must be added here and given its own line in Into before
        /// copies carry it.
        /// </summary>
        public enum Fields
        {
            Comments,
            Location,
            Name,
            POPPurchasingDepartmentCode,
            RecordStatus,
        }

        /// <summary>
        /// Starts a copy, for example
        /// source.CopyRecord().ExceptFields(Fields.POPPurchasingDepartmentCode).AsPOPPurchasingDepartment()
        /// to duplicate a department under a code the caller sets afterwards.
        /// </summary>
        public POPPurchasingDepartmentCopyRecordRequest CopyRecord() => new POPPurchasingDepartmentCopyRecordRequest(this);
        #endregion Copy Conctructor

        #region Columns

        /// <summary>
        /// dd_ref
        /// </summary>
        [Column("dd_ref")]
        [Display(Name = "Department")]
        public virtual string POPPurchasingDepartmentCode { get; set; }


        /// <summary>
        /// Obsolete, use "POPPurchasingDepartmentCode" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'POPPurchasingDepartmentCode' instead.", true)]
        public virtual string _dd_ref { get; set; }


        /// <summary>
        /// dd_name
        /// </summary>
        [Column("dd_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }


        /// <summary>
        /// Obsolete, use "Name" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Name' instead.", true)]
        public virtual string _dd_name { get; set; }


        /// <summary>
        /// dd_locatio
        /// </summary>
        [Column("dd_locatio")]
        [Display(Name = "Location")]
        public virtual string Location { get; set; }


        /// <summary>
        /// Obsolete, use "Location" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Location' instead.", true)]
        public virtual string _dd_locatio { get; set; }


        /// <summary>
        /// sq_memo
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }


        /// <summary>
        /// Obsolete, use "Comments" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }


        /// <summary>
        /// datecreated
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }


        /// <summary>
        /// Obsolete, use "RecordCreationDate" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// datemodified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }


        /// <summary>
        /// Obsolete, use "RecordLastModifiedDate" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// state
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }


        /// <summary>
        /// Obsolete, use "RecordStatus" instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        #endregion Columns

        #region Enums

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;
                // Example: a stored 2 reads as Deleted, and 0 or 4 read as UnknownType.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Writes 1 for Active and 2 for Deleted. Other values, including Transaction,
                // leave RecordStatus unchanged, so a read after setting Transaction returns
                // whatever was stored before.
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

        #endregion Enums

    }
}
