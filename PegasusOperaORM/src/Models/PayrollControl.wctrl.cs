/*
 * Maps a row of the wctrl table to an entity whose properties carry column, display and validation
 * attributes. Each property has a raw-column alias marked obsolete with the error flag, so any use
 * of the alias fails to compile. The constructor can bind a CompanyDatabase context, seed default
 * values and assign a new record id. CopyRecord starts a fluent request that copies a chosen
 * subset of the Fields values onto another instance. RecordStatusType converts the numeric status
 * to an enum value and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("wctrl")]
    [System.Diagnostics.DebuggerDisplay("PayrollControl [PayrollGroupCode={PayrollGroupCode}]")]
    public class PayrollControl : CoreModelClass
    {
        /// <summary>
        /// Returns the same string as the static GetDatabaseTableName, so code with or without an
        /// instance gets one table name.
        /// </summary>
        public override string GetTableName()
        {
            return GetDatabaseTableName();
        }

        public static string GetDatabaseTableName()
        {
            return "wctrl";
        }

        public PayrollControl()
        {
        }

        /// <summary>
        /// The context is stored before the optional steps. Defaults are applied before the id, and
        /// each step runs only when its flag is true.
        /// </summary>
        public PayrollControl(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Only the group code, both dates and the status are seeded. The two booleans stay false
        /// and the three decimals stay 0. Status 1 reads back as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            PayrollGroupCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Lists the columns that a copy request can select. The date columns and the record id are
        /// not members, so Into never copies them.
        /// </summary>
        public enum Fields
        {
            CalculationFlag,
            CashbookTransfer,
            NumberOfBacsRuns,
            NumberOfBobsRuns,
            NumberOfNominalLedgerTranfrs,
            PayrollGroupCode,
            RecordStatus
        }

        public PayrollControlCopyRecordRequest CopyRecord()
        {
            return new PayrollControlCopyRecordRequest(this);
        }

        public class PayrollControlCopyRecordRequest
        {
            PayrollControl ParentEntity { get; set; }
            PayrollControl TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means that every field is eligible for copying. The exclude
            /// list is empty until ExceptFields is called.
            /// </summary>
            List<PayrollControl.Fields> IncludedFields { get; set; } = new List<PayrollControl.Fields>();
            List<PayrollControl.Fields> ExcludedFields { get; set; } = new List<PayrollControl.Fields>();
            public PayrollControlCopyRecordRequest(PayrollControl entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it. The required first
            /// argument is appended after the params array, so the list always holds at least one
            /// entry. For example, WithFields(PayrollGroupCode, RecordStatus) stores [RecordStatus,
            /// PayrollGroupCode]. Only Contains is ever checked, so duplicates do no harm.
            /// </summary>
            public PayrollControlCopyRecordRequest WithFields(PayrollControl.Fields field, params PayrollControl.Fields[] fields)
            {
                IncludedFields = new List<Fields>(fields);
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list. In Into an exclusion wins over an inclusion,
            /// so a field named in both lists is not copied.
            /// </summary>
            public PayrollControlCopyRecordRequest ExceptFields(PayrollControl.Fields field, params PayrollControl.Fields[] fields)
            {
                ExcludedFields = new List<Fields>(fields);
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each of the seven fields is copied when it is not excluded and the include list is
            /// empty or names it. ExceptFields(PayrollGroupCode) alone copies the other six fields.
            /// WithFields(CalculationFlag).ExceptFields(CalculationFlag) copies nothing. The
            /// target's navigation properties, dates and id are left untouched.
            /// </summary>
            public void Into(PayrollControl template)
            {
                if (!ExcludedFields.Contains(PayrollControl.Fields.CalculationFlag) &&
                          (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollControl.Fields.CalculationFlag)))
                    template.CalculationFlag = ParentEntity.CalculationFlag;

                if (!ExcludedFields.Contains(PayrollControl.Fields.CashbookTransfer) &&
                          (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollControl.Fields.CashbookTransfer)))
                    template.CashbookTransfer = ParentEntity.CashbookTransfer;

                if (!ExcludedFields.Contains(PayrollControl.Fields.NumberOfBacsRuns) &&
                          (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollControl.Fields.NumberOfBacsRuns)))
                    template.NumberOfBacsRuns = ParentEntity.NumberOfBacsRuns;

                if (!ExcludedFields.Contains(PayrollControl.Fields.NumberOfBobsRuns) &&
                          (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollControl.Fields.NumberOfBobsRuns)))
                    template.NumberOfBobsRuns = ParentEntity.NumberOfBobsRuns;

                if (!ExcludedFields.Contains(PayrollControl.Fields.NumberOfNominalLedgerTranfrs) &&
                          (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollControl.Fields.NumberOfNominalLedgerTranfrs)))
                    template.NumberOfNominalLedgerTranfrs = ParentEntity.NumberOfNominalLedgerTranfrs;

                if (!ExcludedFields.Contains(PayrollControl.Fields.PayrollGroupCode) &&
                          (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollControl.Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;

                if (!ExcludedFields.Contains(PayrollControl.Fields.RecordStatus) &&
                          (IncludedFields.Count == 0 || IncludedFields.Contains(PayrollControl.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// With a bound context, the target comes from the context's
            /// GetNewPayrollControl(false, true). Without a context, the parameterless constructor
            /// is used, so no defaults or id are set. In both cases Into then overwrites the
            /// selected fields from the source.
            /// </summary>
            public PayrollControl AsPayrollControl()
            {
                PayrollControl template;
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollControl(false, true);
                else
                    template = new PayrollControl();
                Into(template);
                return template;
            }
        }

        [Column("wu_calc"), Display(Name = "Calculation Flag")]
        public virtual System.Boolean CalculationFlag { get; set; }
        [NotMapped, Obsolete("Use property 'CalculationFlag' instead.", true)]
        public virtual System.Boolean _wu_calc { get; set; }

        /// <summary>
        /// Validation that honours DataAnnotations limits this counter to between -9 and 99. The
        /// BOBS and nominal counters below carry the same range.
        /// </summary>
        [Column("wu_bacs"), Display(Name = "Number of BACS Runs"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal NumberOfBacsRuns { get; set; }
        [NotMapped, Obsolete("Use property 'NumberOfBacsRuns' instead.", true)]
        public virtual System.Decimal _wu_bacs { get; set; }

        [Column("wu_bobs"), Display(Name = "Number of BOBS Runs"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal NumberOfBobsRuns { get; set; }
        [NotMapped, Obsolete("Use property 'NumberOfBobsRuns' instead.", true)]
        public virtual System.Decimal _wu_bobs { get; set; }

        [Column("wu_nominal"), Display(Name = "Number of NL Tranfrs"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual System.Decimal NumberOfNominalLedgerTranfrs { get; set; }
        [NotMapped, Obsolete("Use property 'NumberOfNominalLedgerTranfrs' instead.", true)]
        public virtual System.Decimal _wu_nominal { get; set; }

        [Column("wu_group"), Display(Name = "Group Code")]
        public virtual System.String PayrollGroupCode { get; set; }
        [NotMapped, Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual System.String _wu_group { get; set; }

        [Column("wu_cbtrans"), Display(Name = "Cashbook Transfer")]
        public virtual System.Boolean CashbookTransfer { get; set; }
        [NotMapped, Obsolete("Use property 'CashbookTransfer' instead.", true)]
        public virtual System.Boolean _wu_cbtrans { get; set; }

        /// <summary>
        /// OperaRequired marks the two date columns and the state column as mandatory, and each is
        /// tagged with its data type for that check.
        /// </summary>
        [Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        [Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }

        [Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual System.Int16 RecordStatus { get; set; }
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }

        /// <summary>
        /// The group, option and transaction navigations are not part of Fields, so a copy request
        /// never carries them.
        /// </summary>
        [Display(Name = "Group")]
        public virtual PayrollGroup PayrollGroup { get; set; }
        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }
        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<PayrollTransaction> PayrollTransactions { get; set; }

        [DelegateDecompiler.Computed, NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            // Only the codes 1, 2 and 3 are recognised. An instance built with the parameterless
            // constructor has RecordStatus 0, so it reads as UnknownType until SetDefaultValues or
            // an assignment changes it.
            get
            {
                short recordStatusCurrent = 1;
                short recordStatusDeleted = 2;
                short recordStatusTransaction = 3;
                if (RecordStatus == recordStatusCurrent)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == recordStatusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == recordStatusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Assigning Transaction or
                // UnknownType leaves the stored code as it was, so reading the property back may
                // not return the value just assigned.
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
    }
}
