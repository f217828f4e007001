using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the one returned by GetTableName and GetDatabaseTableName.
    /// </summary>
    [Table("abatch")]
    public class CashbookBatchNo : CoreModelClass
    {
        /// Get the table name for this model
        public override string GetTableName()
        {
            return "abatch";
        }

        /// Get table name
        public static string GetDatabaseTableName()
        {
            return "abatch";
        }

        /// Default Constructor
        public CashbookBatchNo() : base()
        {
        }

        /// <summary>
        /// Constructor setting database and methods to run on create
        /// </summary>
        /// <param name="parentContext">Database Context</param>
        /// <param name="setDefaultValues">Set the default values on the model object creation</param>
        /// <param name="setRecordNewId">Set a new record Guid on the model object creation</param>
        public CashbookBatchNo(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Make the context easily available
            ParentContext = parentContext;

            // Optional parameters for additional features
            if (setDefaultValues) SetDefaultValues();
            // When both flags are set, defaults are applied first and then the id. They set
            // disjoint properties.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Set the default values
        /// </summary>
        public void SetDefaultValues()
        {
            // Text columns default to empty strings. CompletedFlag is not set here, so it keeps
            // the bool default of false.
            BankAccountCode = "";
            BankCostCentreCode = "";
            CashbookTypeCode = "";
            CashbookBatchNumber = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 reads back as Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set any new Guid record ids
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// Copy a record request
        public CashbookBatchNoCopyRecordRequest CopyRecord()
        {
            // Returns a builder. Copying happens only in Into or AsCashbookBatchNo.
            return new CashbookBatchNoCopyRecordRequest(this);
        }

        /// <summary>
        /// Bank Account Code
        /// Col Name: ab_account
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("ab_account"), Display(Name = "Bank Account Name")]
        public virtual string BankAccountCode { get; set; }
        /// <summary>
        /// This is a compile-time error alias for the raw column name and is not mapped. The same
        /// pattern repeats below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '" + nameof(BankAccountCode) + "' instead.", true)]
        public virtual string _ab_account { get; set; }

        /// <summary>
        /// Bank Cost Centre Code
        /// Col Name: ab_centre
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("ab_centre"), Display(Name = "Bank Cost Centre")]
        public virtual string BankCostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(BankCostCentreCode) + "' instead.", true)]
        public virtual string _ab_centre { get; set; }

        /// <summary>
        /// Cashbook Type Code
        /// Col Name: ab_type
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("ab_type"), Display(Name = "Cashbook Type")]
        public virtual string CashbookTypeCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(CashbookTypeCode) + "' instead.", true)]
        public virtual string _ab_type { get; set; }

        /// <summary>
        /// Cashbook Batch Number
        /// Col Name: ab_entry
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("ab_entry"), Display(Name = "Cashbook Batch Number")]
        public virtual string CashbookBatchNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(CashbookBatchNumber) + "' instead.", true)]
        public virtual string _ab_entry { get; set; }

        /// <summary>
        /// Completed Flag
        /// Col Name: ab_complet
        /// Data type: Bit
        /// Default Value: 
        /// </summary>
        [Column("ab_complet"), Display(Name = "Completed Flag")]
        public virtual bool CompletedFlag { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(CompletedFlag) + "' instead.", true)]
        public virtual bool _ab_complet { get; set; }

        /// <summary>
        /// Created
        /// Col Name: datecreated
        /// Data type: Date
        /// Default Value: 
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(RecordCreationDate) + "' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Amended
        /// Col Name: datemodified
        /// Data type: Date
        /// Default Value: 
        /// </summary>
        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(RecordLastModifiedDate) + "' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State
        /// Col Name: state
        /// Data type: SmallInt
        /// Default Value: 
        /// </summary>
        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(RecordStatus) + "' instead.", true)]
        public virtual short _state { get; set; }


        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // 1 maps to Active, 2 to Deleted and 3 to Transaction. Every other number reads as
                // UnknownType.
                if (RecordStatus == 1)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == 2)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == 3)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back. Other enum values leave RecordStatus
                // as it was.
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


        /// <summary>
        /// Copy the record class
        /// </summary>
        public class CashbookBatchNoCopyRecordRequest
        {
            CashbookBatchNo ParentEntity { get; }
            CashbookBatchNo TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means all fields are included. An empty exclude list removes
            /// none.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Constructor - Use IncludedFields & ExcludedFields lists to populate fields to set fields on the copied class
            /// </summary>
            /// <param name="entity">The parent entity</param>
            public CashbookBatchNoCopyRecordRequest(CashbookBatchNo entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Set the fields on the copied class
            /// </summary>
            /// <param name="field">The first field</param>
            /// <param name="fields">Any following fields</param>
            /// <returns></returns>
            public CashbookBatchNoCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier include list. The first field is appended last, so the
                // list always holds at least one entry after the call.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Excludes fields when setting fields on the copied class
            /// </summary>
            /// <param name="field">The first field</param>
            /// <param name="fields">Any following fields</param>
            /// <returns></returns>
            public CashbookBatchNoCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier exclude list. Exclusion wins over inclusion for the
                // same field.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Transfer the values (copy) to the template object
            /// </summary>
            /// <param name="template">The copied record</param>
            public void Into(CashbookBatchNo template)
            {

                // A field is copied when it is not excluded and the include list is empty or
                // contains it. RecordId and both record dates are never copied.
                if (!ExcludedFields.Contains(Fields.BankAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode)))
                    template.BankAccountCode = ParentEntity.BankAccountCode;

                if (!ExcludedFields.Contains(Fields.BankCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankCostCentreCode)))
                    template.BankCostCentreCode = ParentEntity.BankCostCentreCode;

                if (!ExcludedFields.Contains(Fields.CashbookBatchNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookBatchNumber)))
                    template.CashbookBatchNumber = ParentEntity.CashbookBatchNumber;

                if (!ExcludedFields.Contains(Fields.CashbookTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashbookTypeCode)))
                    template.CashbookTypeCode = ParentEntity.CashbookTypeCode;

                // CompletedFlag is copied like the other fields. If it is left out, the target
                // keeps its own value, which is false on a new instance.
                if (!ExcludedFields.Contains(Fields.CompletedFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompletedFlag)))
                    template.CompletedFlag = ParentEntity.CompletedFlag;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Create the copied record
            /// </summary>
            public CashbookBatchNo AsCashbookBatchNo()
            {
                // With a context, the new record comes from the context's factory. Without one, a
                // plain instance is used, with no defaults and no new id.
                var copiedRecord = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookBatchNo(false, true) : new CashbookBatchNo();
                Into(copiedRecord);
                return copiedRecord;
            }
        }


        /// <summary>
        /// Each entry names one copyable property. Adding a property here also needs a matching
        /// check in Into.
        /// </summary>
        public enum Fields
        {
            BankAccountCode,
            BankCostCentreCode,
            CashbookBatchNumber,
            CashbookTypeCode,
            CompletedFlag,
            RecordStatus
        }
    }
}
