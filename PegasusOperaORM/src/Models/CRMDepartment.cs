/*
 * Maps one row of the dmdept table to a department with a code, a description, the shared
 * creation, modification and state columns, and a collection of related CRMContact entities.
 * Construction, defaults and record identifiers follow the usual pattern. The fluent copy request
 * works as follows: CopyRecord creates it, WithFields and ExceptFields choose from the three
 * entries in Fields, and Into or AsCRMDepartment writes the chosen values onto a target.
 * RecordStatusType presents the numeric state column as an enumeration.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// CRM
    /// </summary>
    [Table("dmdept")]
    public class CRMDepartment : CoreModelClass
    {
        /// <summary>
        /// Must stay equal to the Table attribute and to the static method below, which both use
        /// the "dmdept" name.
        /// </summary>
        public override string GetTableName() { return "dmdept"; }
        public static string GetDatabaseTableName() { return "dmdept"; }

        /// <summary>
        /// Specify public parameterless constructor for Linq queries to work.
        /// </summary>
        public CRMDepartment() : base() { }

        /// <summary>
        /// The public constructor for this class.
        /// </summary>
        /// <param name="parentContext">Opera 3 database context</param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param> 
        public CRMDepartment(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored so that AsCRMDepartment can request a new entity from the context. When the
            // context is null, that method falls back to the parameterless constructor.
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            // Runs after the defaults when both flags are true.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Both text columns start as empty strings, not null.
            this.DepartmentCode = "";
            this.DepartmentDescription = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // State 1 is the value that RecordStatusType reads back as Active.
            this.RecordStatus = ((short)1);
        }

        /// <summary>
        /// Sets the new record identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            // Calling this again overwrites the current RecordId with the value from NewId().
            this.RecordId = NewId();
        }

        /// <summary>
        /// Copy
        /// </summary>
        /// <returns></returns>
        public CRMDepartmentCopyRecordRequest CopyRecord()
        {
            // A new request has empty include and exclude lists, so calling Into with no other
            // calls copies the code, the description and the state.
            return new CRMDepartmentCopyRecordRequest(this);
        }
        /// <summary>
        /// Available fields for the CopyRecord method
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// DepartmentCode
            /// </summary>
            DepartmentCode,
            /// <summary>
            /// DepartmentDescription
            /// </summary>
            DepartmentDescription,
            /// <summary>
            /// RecordStatus
            /// </summary>
            RecordStatus
        }

        /// <summary>
        /// Copy fields from current entity into a template entity that holds default values
        /// </summary>
        public class CRMDepartmentCopyRecordRequest
        {
            /// <summary>
            /// Parent entity
            /// </summary>
            CRMDepartment ParentEntity { get; set; }

            /// <summary>
            /// Template record
            /// </summary>
            CRMDepartment TemplateSalesAccount { get; set; }

            /// <summary>
            /// Include fields
            /// </summary>
            List<CRMDepartment.Fields> IncludedFields { get; set; } = new List<CRMDepartment.Fields>();

            /// <summary>
            /// Exclude fields
            /// </summary>
            List<CRMDepartment.Fields> ExcludedFields { get; set; } = new List<CRMDepartment.Fields>();

            /// <summary>
            /// Creates a copy request for the given entity.
            /// </summary>
            /// <param name="entity"></param>
            public CRMDepartmentCopyRecordRequest(CRMDepartment entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Specify which fields should be copied
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public CRMDepartmentCopyRecordRequest WithFields(CRMDepartment.Fields field, params CRMDepartment.Fields[] fields)
            {
                // Replaces any previous inclusion list. For example, WithFields(DepartmentCode,
                // RecordStatus) gives [RecordStatus, DepartmentCode]; the order does not matter
                // because Into only checks membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                // Returns the same request so that calls can be chained.
                return this;
            }

            /// <summary>
            /// Specify which fields should be excluded
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public CRMDepartmentCopyRecordRequest ExceptFields(CRMDepartment.Fields field, params CRMDepartment.Fields[] fields)
            {
                // Replaces any previous exclusion list. Into tests exclusions first, so a field in
                // both lists is skipped.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy fields into template
            /// </summary>
            /// <param name="template"></param>
            public void Into(CRMDepartment template)
            {
                // Each field is copied when it is not excluded and either the inclusion list is
                // empty or contains it. For example, ExceptFields(DepartmentCode) copies the
                // description and the state but leaves the target's code as it was. The dates,
                // RecordId and CRMContacts are not in Fields and are never copied.
                if (!ExcludedFields.Contains(CRMDepartment.Fields.DepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMDepartment.Fields.DepartmentCode))) template.DepartmentCode = ParentEntity.DepartmentCode;
                if (!ExcludedFields.Contains(CRMDepartment.Fields.DepartmentDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMDepartment.Fields.DepartmentDescription))) template.DepartmentDescription = ParentEntity.DepartmentDescription;
                if (!ExcludedFields.Contains(CRMDepartment.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMDepartment.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// As CRMDepartment
            /// </summary>
            /// <returns></returns>
            public CRMDepartment AsCRMDepartment()
            {
                CRMDepartment template;
                // With a context, the new department is requested with initialiseValues false and
                // initialiseRecordId true. Otherwise, the parameterless constructor gives one with
                // no defaults and no identifier.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMDepartment(initialiseValues: false, initialiseRecordId: true);
                else
                    template = new CRMDepartment();
                // Fields outside the selection keep the template's starting values, and the source
                // department is only read.
                Into(template);
                return template;
            }
        }
        //
        // From Table
        // 

        /// <summary>
        /// (Char 6)
        /// </summary>
        [Column("code")]
        [Display(Name = "Department Code")]
        [OperaRequired(ErrorMessage = "Department Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DepartmentCode { get; set; }

        /// <summary>
        /// NotMapped leaves this alias out of the mapping, and Obsolete with true turns any use of
        /// it into a compile error. Each column below has the same pair.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DepartmentCode' instead.", true)]
        public virtual string _code { get; set; }

        /// <summary>
        /// (Char 30)
        /// </summary>
        [Column("descript")]
        [Display(Name = "Department Description")]
        [OperaRequired(ErrorMessage = "Department Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DepartmentDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DepartmentDescription' instead.", true)]
        public virtual string _descript { get; set; }

        /// <summary>
        /// (DateTime)
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// (DateTime)
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// (Small Integer)
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Not listed in Fields, so the copy request never carries related contacts over to a new
        /// department.
        /// </summary>
        [Display(Name = "Collection of Contact Details")]
        public virtual ICollection<Pegasus.Opera3SE.Data.OperaORM.Company.Models.CRMContact> CRMContacts { get; set; }

        /// <summary>
        /// Not mapped to a column; it is worked out from RecordStatus each time it is read or set.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short Active = 1;
                const short Deleted = 2;
                // This local constant hides the System namespace alias, but only within this
                // getter.
                const short System = 3;

                // For example, state 1 gives Active, 2 gives Deleted, 3 gives Transaction, and any
                // other value gives UnknownType.
                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == System) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Any other value, including
                // Transaction, leaves the state as it was, so reading back what was set gives the
                // same value only for states 1 and 2.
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
    }
}
