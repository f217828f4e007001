/*
 * Maps the dmjobt table to a job-title entity with a code, a description, creation and
 * modification dates, a short status and a collection of contacts. The three-argument constructor
 * attaches a parent context and can then fill defaults and a new record id, in that order.
 * CopyRecord starts a chainable copy request whose include and exclude lists decide which of three
 * fields Into writes onto another instance. AsCRMJobTitle builds that target, through the context
 * when one is attached. RecordStatusType gives an enum view over the numeric RecordStatus.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmjobt")]
    public class CRMJobTitle : CoreModelClass
    {
        /// <summary>
        /// GetTableName
        /// </summary>
        public override string GetTableName()
        {
            // Same literal as the Table attribute and GetDatabaseTableName, so all three have to
            // change together.
            return "dmjobt";
        }
        /// <summary>
        /// GetDatabaseTableName
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName, callable without an instance.
            return "dmjobt";
        }
        /// <summary>
        /// SetDefaultValues is not called here, so the strings stay null and RecordStatus stays 0,
        /// which RecordStatusType reports as UnknownType.
        /// </summary>
        public CRMJobTitle() { }
        public CRMJobTitle(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The two flags are independent; (false, true) gives a record with an id but no
            // defaults, which is the combination AsCRMJobTitle asks the context for.
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// SetDefaultValues
        /// </summary>
        public void SetDefaultValues()
        {
            // Text fields start as empty strings rather than null.
            JobTitleCode = "";
            JobTitleDescription = "";
            // Now() is called once per date, so the two timestamps can differ slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// SetNewRecordId
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any RecordId already held.
            RecordId = NewId();
        }

        /// <summary>
        /// CopyRecord
        /// </summary>
        public CRMJobTitleCopyRecordRequest CopyRecord()
        {
            // Nothing is copied yet; each call returns a fresh request with empty field lists.
            return new CRMJobTitleCopyRecordRequest(this);
        }

        /// <summary>
        /// CRM Job Title Code
        /// </summary>
        [Column("code")]
        [Display(Name = "Job Title Code")]
        [OperaRequired(ErrorMessage = "Job Title Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string JobTitleCode { get; set; }
        /// <summary>
        /// The true flag on Obsolete makes any use of this alias a compile error, and NotMapped
        /// keeps it out of the table mapping; it has its own storage, separate from JobTitleCode.
        /// </summary>
        [NotMapped, Obsolete("Use property 'JobTitleCode' instead.", true)]
        public virtual string _code { get; set; }
        /// <summary>
        /// CRM Job Title Description
        /// </summary>
        [Column("descript")]
        [Display(Name = "Job Title Description")]
        [OperaRequired(ErrorMessage = "Job Title Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string JobTitleDescription { get; set; }
        [NotMapped, Obsolete("Use property 'JobTitleDescription' instead.", true)]
        public virtual string _descript { get; set; }
        /// <summary>
        /// Record Creation Date
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Date Last Modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Record State
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// CRM Contacts
        /// </summary>
        [Display(Name = "Collection of Contact Details")]
        public virtual ICollection<CRMContact> CRMContacts { get; set; }
        /// <summary>
        /// RecordStatusType
        /// </summary>
        [NotMapped]
        [Computed]
        public OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // Maps 1, 2 and 3 to Active, Deleted and Transaction; any other value, such as the 0
            // of an unset record, becomes UnknownType.
            get
            {
                const short _active = 1;
                const short _deleted = 2;
                const short _transaction = 3;

                if (RecordStatus == _active)
                    return OperaORM.Core.RecordStatusTypes.Active;
                else if (RecordStatus == _deleted)
                    return OperaORM.Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == _transaction)
                    return OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) are written; assigning Transaction or
                // UnknownType leaves RecordStatus unchanged, so a read can then return a different
                // value.
                switch (value)
                {
                    case OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the source entity and the two field lists; its configuration methods return the
        /// same instance so calls can be chained.
        /// </summary>
        public class CRMJobTitleCopyRecordRequest
        {
            private CRMJobTitle ParentEntity { get; set; }
            private CRMJobTitle TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty inclusion list means every field is eligible for copying.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMJobTitleCopyRecordRequest(CRMJobTitle entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces rather than extends the list, so WithFields(A).WithFields(B) keeps only B;
            /// the required first argument means the list is never empty afterwards.
            /// </summary>
            public CRMJobTitleCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Same replacement rule as WithFields: only the latest call's fields are excluded.
            /// </summary>
            public CRMJobTitleCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied only when it is not excluded and the inclusion list is empty or
            /// names it, so exclusion wins. For example, WithFields(JobTitleCode,
            /// RecordStatus).ExceptFields(RecordStatus) copies only JobTitleCode. RecordId and both
            /// dates are never copied, so the target keeps its own.
            /// </summary>
            public void Into(CRMJobTitle template)
            {
                if (!ExcludedFields.Contains(Fields.JobTitleCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobTitleCode))) template.JobTitleCode = ParentEntity.JobTitleCode;
                if (!ExcludedFields.Contains(Fields.JobTitleDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobTitleDescription))) template.JobTitleDescription = ParentEntity.JobTitleDescription;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public CRMJobTitle AsCRMJobTitle()
            {
                // With a context, the new record comes from the context asked for no defaults and
                // a new id; without one it is a bare instance whose id is not set here.
                var newEntity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMJobTitle(false, true) : new CRMJobTitle();
                Into(newEntity);
                return newEntity;
            }
        }

        /// <summary>
        /// Names the fields a copy request can select; the values serve only as list entries for
        /// WithFields, ExceptFields and Into.
        /// </summary>
        public enum Fields
        {
            JobTitleCode,
            JobTitleDescription,
            RecordStatus,
        }
    }
}
#pragma warning restore CS1591
