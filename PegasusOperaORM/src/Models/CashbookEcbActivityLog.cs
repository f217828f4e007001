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
    /// The table name here must match the one returned by GetTableName and GetDatabaseTableName;
    /// all three are kept as separate literals.
    /// </summary>
    [Table("aalog")]
    public class CashbookEcbActivityLog : CoreModelClass
    {
        /// Get the table name for this model
        public override string GetTableName()
        {
            return "aalog";
        }

        /// Get table name
        public static string GetDatabaseTableName()
        {
            return "aalog";
        }

        /// Default Constructor
        public CashbookEcbActivityLog() : base()
        {
        }

        /// <summary>
        /// Constructor setting database and methods to run on create
        /// </summary>
        /// <param name="parentContext">Database Context</param>
        /// <param name="setDefaultValues">Set the default values on the model object creation</param>
        /// <param name="setRecordNewId">Set a new record Guid on the model object creation</param>
        public CashbookEcbActivityLog(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Make the context easily available
            ParentContext = parentContext;

            // Optional parameters for additional features
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Set the default values
        /// </summary>
        public void SetDefaultValues()
        {
            // String columns start as empty strings rather than null. DateOfActivity is not set
            // here, so it stays null.
            BankAccountCode = "";
            CostCentreCode = "";
            UserId = "";
            TimeOfActivity = "";
            BankingSoftwareCode = "";
            FunctionCode = "";
            ExtraData = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the stored value that RecordStatusType reads back as Active.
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
        public CashbookEcbActivityLogCopyRecordRequest CopyRecord()
        {
            // Returns a builder. Nothing is copied until Into or AsCashbookEcbActivityLog is
            // called.
            return new CashbookEcbActivityLogCopyRecordRequest(this);
        }

        /// <summary>
        /// Bank Account Code
        /// Col Name: aa_acnt
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("aa_acnt"), Display(Name = "Bank Account")]
        public virtual string BankAccountCode { get; set; }
        /// <summary>
        /// This is a compile-time error alias for the raw column name. It is not mapped, so it
        /// never reaches the database. The same pattern repeats for each column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '" + nameof(BankAccountCode) + "' instead.", true)]
        public virtual string _aa_acnt { get; set; }

        /// <summary>
        /// Cost Centre Code
        /// Col Name: aa_cntr
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("aa_cntr"), Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(CostCentreCode) + "' instead.", true)]
        public virtual string _aa_cntr { get; set; }

        /// <summary>
        /// User ID
        /// Col Name: aa_user
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("aa_user"), Display(Name = "User ID")]
        public virtual string UserId { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(UserId) + "' instead.", true)]
        public virtual string _aa_user { get; set; }

        /// <summary>
        /// Date Of Activity
        /// Col Name: aa_date
        /// Data type: Date
        /// Default Value: 
        /// </summary>
        [Column("aa_date"), Display(Name = "Date of Activity")]
        public virtual DateTime? DateOfActivity { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DateOfActivity) + "' instead.", true)]
        public virtual DateTime? _aa_date { get; set; }

        /// <summary>
        /// Time Of Activity
        /// Col Name: aa_time
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("aa_time"), Display(Name = "Time of Activity")]
        public virtual string TimeOfActivity { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(TimeOfActivity) + "' instead.", true)]
        public virtual string _aa_time { get; set; }

        /// <summary>
        /// Banking Software Code
        /// Col Name: aa_bksoft
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("aa_bksoft"), Display(Name = "Banking Software")]
        public virtual string BankingSoftwareCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(BankingSoftwareCode) + "' instead.", true)]
        public virtual string _aa_bksoft { get; set; }

        /// <summary>
        /// Function Code
        /// Col Name: aa_func
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("aa_func"), Display(Name = "Function Code")]
        public virtual string FunctionCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(FunctionCode) + "' instead.", true)]
        public virtual string _aa_func { get; set; }

        /// <summary>
        /// Extra Data
        /// Col Name: aa_extra
        /// Data type: Char
        /// Default Value: 
        /// </summary>
        [Column("aa_extra"), Display(Name = "Extra Data")]
        public virtual string ExtraData { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(ExtraData) + "' instead.", true)]
        public virtual string _aa_extra { get; set; }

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
                // 1 maps to Active, 2 to Deleted and 3 to Transaction. Any other value, including
                // 0, reads as UnknownType. For example, 3 gives Transaction, and 7 gives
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
                // Only Active (1) and Deleted (2) write a value. Assigning any other enum value
                // leaves RecordStatus unchanged, so a round trip through this property does not
                // always set Transaction.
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
        public class CashbookEcbActivityLogCopyRecordRequest
        {
            CashbookEcbActivityLog ParentEntity { get; }
            CashbookEcbActivityLog TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every copyable field is included. An empty exclude list
            /// means nothing is removed.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Constructor - Use IncludedFields & ExcludedFields lists to populate fields to set fields on the copied class
            /// </summary>
            /// <param name="entity">The parent entity</param>
            public CashbookEcbActivityLogCopyRecordRequest(CashbookEcbActivityLog entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Set the fields on the copied class
            /// </summary>
            /// <param name="field">The first field</param>
            /// <param name="fields">Any following fields</param>
            /// <returns></returns>
            public CashbookEcbActivityLogCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier include list rather than adding to it. The
                // required first field is appended after the rest, so the list is never empty
                // after this call. For example, WithFields(A, B) stores [B, A].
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
            public CashbookEcbActivityLogCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This also replaces any earlier exclude list. An exclusion takes priority over an
                // inclusion of the same field.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Transfer the values (copy) to the template object
            /// </summary>
            /// <param name="template">The copied record</param>
            public void Into(CashbookEcbActivityLog template)
            {

                // A field is copied only when it is not excluded and the include list is either
                // empty or names it. RecordId, RecordCreationDate and RecordLastModifiedDate are
                // never copied, so the target keeps its own values for those.
                if (!ExcludedFields.Contains(Fields.BankAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountCode)))
                    template.BankAccountCode = ParentEntity.BankAccountCode;

                if (!ExcludedFields.Contains(Fields.BankingSoftwareCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankingSoftwareCode)))
                    template.BankingSoftwareCode = ParentEntity.BankingSoftwareCode;

                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                if (!ExcludedFields.Contains(Fields.DateOfActivity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateOfActivity)))
                    template.DateOfActivity = ParentEntity.DateOfActivity;

                if (!ExcludedFields.Contains(Fields.ExtraData) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraData)))
                    template.ExtraData = ParentEntity.ExtraData;

                if (!ExcludedFields.Contains(Fields.FunctionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FunctionCode)))
                    template.FunctionCode = ParentEntity.FunctionCode;

                // RecordStatus is copied as the raw number, so values with no matching enum case,
                // such as 3 or unknown values, carry over unchanged.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.TimeOfActivity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeOfActivity)))
                    template.TimeOfActivity = ParentEntity.TimeOfActivity;

                if (!ExcludedFields.Contains(Fields.UserId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserId)))
                    template.UserId = ParentEntity.UserId;
            }

            /// <summary>
            /// Create the copied record
            /// </summary>
            public CashbookEcbActivityLog AsCashbookEcbActivityLog()
            {
                // With a context, the new record is obtained from the context. Without one, a bare
                // instance is used, so no defaults and no new record id are set before the copy.
                var copiedRecord = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbActivityLog(false, true) : new CashbookEcbActivityLog();
                // Fields that are not copied keep whatever the new instance already holds.
                Into(copiedRecord);
                return copiedRecord;
            }
        }


        /// <summary>
        /// These names match the copyable properties one to one. A new copyable property needs a
        /// value here and a matching branch in Into.
        /// </summary>
        public enum Fields
        {
            BankAccountCode,
            BankingSoftwareCode,
            CostCentreCode,
            DateOfActivity,
            ExtraData,
            FunctionCode,
            RecordStatus,
            TimeOfActivity,
            UserId
        }
    }
}
