/*
 * Maps rows of the dmactres table to an entity holding a result code, a description, a record
 * type, creation and modification dates, a numeric state and the activities linked to it.
 * Constructors can attach a CompanyDatabase context and can optionally fill in defaults and a new
 * id. CopyRecord starts a fluent request where WithFields and ExceptFields narrow which of four
 * fields are copied, and Into or AsCRMActivityResult then applies the copy to a target record.
 * RecordStatusType translates the stored short state to and from an enum.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Diagnostics.CodeAnalysis;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region CRMActivityResult Model

    [Table("dmactres")] // Activity Result codes file
    public class CRMActivityResult : CoreModelClass
    {
        #region Overrides

        /// <summary>
        /// Gets the data table name that the current model maps to.
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // Delegates to the static method, so instance callers and static callers get the same
            // table name string that the Table attribute on the class uses.
            return GetDatabaseTableName();
        }

        /// <summary>
        /// Gets the table name that the current model maps to.
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            return "dmactres";
        }

        #endregion

        public CRMActivityResult() : base() { }

        /// <summary>
        /// Assigns the parent context first, then optionally applies defaults and a new id; passing
        /// false for both gives a record that has a context but no other values set.
        /// </summary>
        public CRMActivityResult(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext; // Set parent

            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #region Record Initialisation

        /// <summary>
        /// Sets the entity values to their default values (which is how they would be for a new entity, not yet saved to database)
        /// </summary>
        public void SetDefaultValues()
        {
            //Ref
            ResultCode = "";

            //Description
            ResultDescription = "";

            //Type
            RecordType = "";

            //Creation / modification dates
            RecordCreationDate = Now();
            // The two dates come from separate Now() calls, so they may differ slightly; the state
            // set next, 1, reads back as Active through RecordStatusType.
            RecordLastModifiedDate = Now();

            //State
            RecordStatus = 1;
        }

        /// <summary>
        /// Sets a new unique identifier for the record
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion

        #region Copy Record

        /// <summary>
        /// Only binds this record as the copy source; no values move until Into or
        /// AsCRMActivityResult is called on the returned request.
        /// </summary>
        public CRMActivityResultCopyRecordRequest CopyRecord()
        {
            return new CRMActivityResultCopyRecordRequest(this);
        }

        public class CRMActivityResultCopyRecordRequest
        {
            private CRMActivityResult ParentEntity { get; set; }
            private CRMActivityResult TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty included list makes all four fields eligible, and any field in the excluded
            /// list is skipped even if it is also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CRMActivityResultCopyRecordRequest(CRMActivityResult entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the previous included list rather than adding to it, and the
            /// required first argument means the list is never empty afterwards.
            /// </summary>
            public CRMActivityResultCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, this replaces any earlier exclusions instead of merging with them.
            /// </summary>
            public CRMActivityResultCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Example: with no WithFields or ExceptFields calls, all four fields are copied;
            /// WithFields(ResultCode).ExceptFields(ResultCode) copies nothing because the exclusion
            /// check comes first. The target's dates, id and activities are never touched here.
            /// </summary>
            public void Into(CRMActivityResult template)
            {
                if ((this.ExcludedFields.Contains(Fields.RecordStatus) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordStatus)))) { template.RecordStatus = this.ParentEntity.RecordStatus; }
                if ((this.ExcludedFields.Contains(Fields.RecordType) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordType)))) { template.RecordType = this.ParentEntity.RecordType; }
                if ((this.ExcludedFields.Contains(Fields.ResultCode) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ResultCode)))) { template.ResultCode = this.ParentEntity.ResultCode; }
                if ((this.ExcludedFields.Contains(Fields.ResultDescription) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ResultDescription)))) { template.ResultDescription = this.ParentEntity.ResultDescription; }
            }

            public CRMActivityResult AsCRMActivityResult()
            {
                // When the source has a context, the target comes from that context's
                // GetNewCRMActivityResult(false, true); without one, it is a bare instance with no
                // context. The selected fields are then copied onto it.
                var dto = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMActivityResult(false, true) : new CRMActivityResult();
                Into(dto);
                return dto;
            }
        }

        /// <summary>
        /// Lists the only properties that Into can copy; the other mapped properties have no entry
        /// here.
        /// </summary>
        public enum Fields
        {
            RecordStatus,
            RecordType,
            ResultCode,
            ResultDescription,
        }

        #endregion

        #region Database Model Definition

        [Display(Name = "Result Code")]
        [Column("code")]
        public virtual string ResultCode { get; set; }
        /// <summary>
        /// The NotMapped, error-level Obsolete twins of each mapped property keep the raw column
        /// names out of the mapping and make any code that uses them fail to compile.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ResultCode' instead.", true)]
        public virtual string _code { get; set; }

        [Display(Name = "Result Description")]
        [Column("descript")]
        public virtual string ResultDescription { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ResultDescription' instead.", true)]
        public virtual string _descript { get; set; }

        [Display(Name = "Record Type")]
        [Column("formtype")]
        public virtual string RecordType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordType' instead.", true)]
        public virtual string _formtype { get; set; }

        [Display(Name = "Date created")]
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Display(Name = "Date modified")]
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Display(Name = "State")]
        [Column("state")]
        //1 = Active, 2 = Deleted, 3 = Transaction
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Display(Name = "Collection of Activities")]
        public virtual ICollection<CRMActivity> CRMActivities { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // Example: a stored state of 3 reads as Transaction, while 0 or 4 falls through to
                // UnknownType.
                if (this.RecordStatus == active) { return RecordStatusTypes.Active; }
                else if (this.RecordStatus == deleted) { return RecordStatusTypes.Deleted; }
                else if (this.RecordStatus == transaction) { return RecordStatusTypes.Transaction; }
                else { return RecordStatusTypes.UnknownType; }
            }
            set
            {
                // Only Active and Deleted are written back as 1 and 2; assigning Transaction or
                // UnknownType leaves RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion
    }

    #endregion
}
