/*
 * Maps one row of the "jscon" table to a CostingSubcontractor entity and lets its values be copied
 * into another instance. Construction can take a parent context, empty-string defaults and a new
 * record id. RecordStatusType turns the raw RecordStatus number into an enum and back. CopyRecord
 * starts a fluent request: WithFields and ExceptFields pick columns, then Into writes them to an
 * existing target, or AsCostingSubcontractor makes a fresh target and fills it. Each property has
 * a hidden, obsolete twin named after its column, and any use of that twin fails to compile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// Entity for the "jscon" table; the debugger shows each instance by its SubcontractorCode.
    /// </summary>
    [TableAttribute("jscon")]
    [DebuggerDisplay("CostingSubcontractor [SubcontractorCode={SubcontractorCode}]")]
    public class CostingSubcontractor : CoreModelClass
    {
        /// <summary>
        /// Gives the same table name as the TableAttribute and GetDatabaseTableName, so all three
        /// must be changed together if the table name changes.
        /// </summary>
        public override String GetTableName()
        {
            return "jscon";
        }

        /// <summary>
        /// Static form of the table name, for callers that have no instance; it must match
        /// GetTableName.
        /// </summary>
        public static String GetDatabaseTableName()
        {
            return "jscon";
        }

        /// <summary>
        /// Leaves every property at its CLR default: strings null, dates null or DateTime.MinValue,
        /// RecordStatus 0, and no ParentContext. AsCostingSubcontractor uses this constructor when
        /// the source has no context.
        /// </summary>
        public CostingSubcontractor() { }

        /// <summary>
        /// ParentContext is set before the two optional steps, so both already run with the context
        /// attached. Passing false for both flags gives an object whose only difference from one
        /// made by the parameterless constructor is the context.
        /// </summary>
        public CostingSubcontractor(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets every text column to an empty string and stamps both record dates from Now(). It
        /// leaves the nullable dates (StartDate, ExpiryDate, DateCreated, DateLastAmendment) null
        /// and the two decimals at 0.
        /// </summary>
        public void SetDefaultValues()
        {
            SubcontractorCode = ""; 	
            CertifyingCode = ""; 	
            TaxReference = ""; 	
            Memo = ""; 	
            NiCoRegistrationNumber = ""; 	
            UserCreated = ""; 	
            TimeLastAmendment = ""; 	
            UserLastAmendment = ""; 	
            SubcontractorsSearch = ""; 	
            TimeCreated = ""; 	
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // The value 1 is what RecordStatusType reads as Active, so a record with default
            // values starts as Active.
            RecordStatus = 1; 	
        }

        public void SetNewRecordId()
        {
            // Replaces any existing RecordId, so calling this on a loaded record gives it a
            // different identity.
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy with this object as the source; nothing is copied until Into or
        /// AsCostingSubcontractor is called on the request.
        /// </summary>
        public CostingSubcontractorCopyRecordRequest CopyRecord()
        {
            return new CostingSubcontractorCopyRecordRequest(this); 
        }

        [Column("js_subcnt")]
        [Display(Name = "Subcontractor")]
        public virtual String SubcontractorCode { get; set; }
        /// <summary>
        /// Each underscore twin is NotMapped and marked Obsolete with error set to true, so any
        /// code that still uses the column name stops compiling and points to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SubcontractorCode' instead.", true)]
        public virtual String _js_subcnt { get; set; }

        [Column("js_crtcode")]
        [Display(Name = "Certifying Code")]
        public virtual String CertifyingCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CertifyingCode' instead.", true)]
        public virtual String _js_crtcode { get; set; }

        [Column("js_crtregno")]
        [Display(Name = "Reg/Certification Number")]
        [Range(typeof(Decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal RegCertificationNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RegCertificationNumber' instead.", true)]
        public virtual Decimal _js_crtregno { get; set; }

        [Column("js_taxref")]
        [Display(Name = "Tax Reference")]
        public virtual String TaxReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TaxReference' instead.", true)]
        public virtual String _js_taxref { get; set; }

        [Column("js_taxrate")]
        [Display(Name = "Tax Rate")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal TaxRate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TaxRate' instead.", true)]
        public virtual Decimal _js_taxrate { get; set; }

        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual String Memo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual String _sq_memo { get; set; }

        [Column("js_nicomp")]
        [Display(Name = "Ni/Co Reg Number")]
        public virtual String NiCoRegistrationNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NiCoRegistrationNumber' instead.", true)]
        public virtual String _js_nicomp { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual String UserCreated { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual String _sq_cruser { get; set; }

        [Column("js_stdate")]
        [Display(Name = "Start Date")]
        public virtual Nullable<DateTime> StartDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StartDate' instead.", true)]
        public virtual Nullable<DateTime> _js_stdate { get; set; }

        [Column("js_expdate")]
        [Display(Name = "Expiry Date")]
        public virtual Nullable<DateTime> ExpiryDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ExpiryDate' instead.", true)]
        public virtual Nullable<DateTime> _js_expdate { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual Nullable<DateTime> DateLastAmendment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual Nullable<DateTime> _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual String TimeLastAmendment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual String _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "User Last Amendment")]
        public virtual String UserLastAmendment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual String _sq_amuser { get; set; }

        [Column("js_search")]
        [Display(Name = "Subcontractor's Search")]
        public virtual String SubcontractorsSearch { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SubcontractorsSearch' instead.", true)]
        public virtual String _js_search { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual Nullable<DateTime> DateCreated { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual Nullable<DateTime> _sq_crdate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual String TimeCreated { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual String _sq_crtime { get; set; }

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

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>	
        /// Related Batch Details
        /// </summary>	
        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
    
        /// <summary>	
        /// Related Subcontractor Trans
        /// </summary>	
        [Display(Name = "Collection of Subcontractor Trans")]
        public virtual ICollection<CostingSubcontractorTransaction> CostingSubcontractorTransactions { get; set; }
    
        /// <summary>	
        /// Related Work In Progress
        /// </summary>	
        [Display(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        /// <summary>
        /// A view of RecordStatus that is not stored as a column; reading and writing it changes
        /// only the numeric column.
        /// </summary>
        [NotMapped]
        [Computed]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                // These locals hold the same numbers that the setter below writes as literals, so
                // the two lists have to be changed together.
                Int16 RECORD_STATE_ACTIVE = 1;
                Int16 RECORD_STATE_DELETED = 2;
                Int16 RECORD_STATE_TRANSACTION = 3;
                // Any number other than 1, 2 or 3, including 0 from the parameterless constructor,
                // reads as UnknownType.
                if (RecordStatus == RECORD_STATE_ACTIVE)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (RecordStatus == RECORD_STATE_DELETED)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == RECORD_STATE_TRANSACTION)
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are handled. Assigning Transaction or UnknownType
                // matches no case and leaves RecordStatus as it was.
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1; // RECORD_STATE_ACTIVE;
                        break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2; // RECORD_STATE_DELETED;
                        break;
                }
            }
        }

        /// <summary>
        /// Fluent copy request that holds the source entity and two filter lists. The filters are
        /// read only when Into runs, so WithFields and ExceptFields can be called in any order
        /// before it.
        /// </summary>
        public class CostingSubcontractorCopyRecordRequest
        {
            private CostingSubcontractor ParentEntity { get; set; }
            private CostingSubcontractor TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no inclusion filter is set, so Into copies every field that is
            /// not excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingSubcontractorCopyRecordRequest(CostingSubcontractor entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it, so only the last call
            /// counts. The first argument is added after the params values, and the order of the
            /// list has no effect.
            /// </summary>
            public CostingSubcontractorCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusion list as well. In Into, exclusion wins over inclusion:
            /// WithFields(Memo, TaxRate).ExceptFields(TaxRate) copies only Memo.
            /// </summary>
            public CostingSubcontractorCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each member of Fields that passes both filters from the source onto the
            /// target and overwrites the target's values. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate, ParentContext and the related collections are never copied.
            /// A new mapped column therefore needs both a Fields member and a branch here.
            /// </summary>
            public void Into(CostingSubcontractor template)
            {
                // Every branch uses the same test: the field is not excluded, and either no
                // inclusion list is set or the field is on it.
                if (!ExcludedFields.Contains(Fields.CertifyingCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CertifyingCode)))
                    template.CertifyingCode = ParentEntity.CertifyingCode;
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.ExpiryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExpiryDate)))
                    template.ExpiryDate = ParentEntity.ExpiryDate;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.NiCoRegistrationNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiCoRegistrationNumber)))
                    template.NiCoRegistrationNumber = ParentEntity.NiCoRegistrationNumber;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RegCertificationNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RegCertificationNumber)))
                    template.RegCertificationNumber = ParentEntity.RegCertificationNumber;
                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate)))
                    template.StartDate = ParentEntity.StartDate;
                if (!ExcludedFields.Contains(Fields.SubcontractorCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubcontractorCode)))
                    template.SubcontractorCode = ParentEntity.SubcontractorCode;
                if (!ExcludedFields.Contains(Fields.SubcontractorsSearch) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubcontractorsSearch)))
                    template.SubcontractorsSearch = ParentEntity.SubcontractorsSearch;
                if (!ExcludedFields.Contains(Fields.TaxRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxRate)))
                    template.TaxRate = ParentEntity.TaxRate;
                if (!ExcludedFields.Contains(Fields.TaxReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxReference)))
                    template.TaxReference = ParentEntity.TaxReference;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment)))
                    template.UserLastAmendment = ParentEntity.UserLastAmendment;
            }

            /// <summary>
            /// Builds the target and then fills it through Into, so the filters set on the request
            /// also apply here.
            /// </summary>
            public CostingSubcontractor AsCostingSubcontractor()
            {
                CostingSubcontractor copiedCostingSubcontractor;
                // With a context, the new object comes from the context, asked for a fresh record
                // id but no initial values. Without a context, the parameterless constructor gives
                // an object with no context and no new id.
                if (ParentEntity.ParentContext != null)
                    copiedCostingSubcontractor = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCostingSubcontractor(initialiseValues: false, initialiseRecordId: true);
                else
                    copiedCostingSubcontractor = new CostingSubcontractor();

                // Because Into skips RecordCreationDate, RecordLastModifiedDate and RecordId, the
                // copy keeps whatever values the creation step gave those properties.
                Into(copiedCostingSubcontractor);
                return copiedCostingSubcontractor;
            }
        }

        /// <summary>
        /// Names the 17 columns that the copy request can include or exclude; each member has one
        /// matching branch in Into.
        /// </summary>
        public enum Fields
        {
            CertifyingCode,
            DateCreated,
            DateLastAmendment,
            ExpiryDate,
            Memo,
            NiCoRegistrationNumber,
            RecordStatus,
            RegCertificationNumber,
            StartDate,
            SubcontractorCode,
            SubcontractorsSearch,
            TaxRate,
            TaxReference,
            TimeCreated,
            TimeLastAmendment,
            UserCreated,
            UserLastAmendment,
        }
    }
}
