/*
 * Maps one row of table "wcnvd" to a coinage entity holding a coinage number, description, amount,
 * two audit dates and a status. The constructors store the owning context and can fill defaults
 * and a new record id through base-class helpers. CopyRecord starts a builder that copies a chosen
 * set of the four business fields onto another instance, or onto a new one obtained from the
 * context. RecordStatusType is not stored; it reads and writes the stored RecordStatus code as an
 * enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Payroll Coinage
    /// </summary>
    [Table("wcnvd")]
    [DebuggerDisplay("PayrollCoinage [CoinageNumber={CoinageNumber}, Description={Description}]")]
    public class PayrollCoinage : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// be changed together.
        /// </summary>
        public override string GetTableName()
        {
            return "wcnvd";
        }

        public static string GetDatabaseTableName()
        {
            return "wcnvd";
        }

        #region Constructors

        public PayrollCoinage()
        {
        }

        /// <summary>
        /// Stores the context first, so a later AsPayrollCoinage on this instance asks that context
        /// for new copies instead of using the bare constructor.
        /// </summary>
        public PayrollCoinage(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the status to 1, which RecordStatusType reads as Active, and gives Description an
        /// empty string rather than null.
        /// </summary>
        public void SetDefaultValues()
        {
            Description = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only creates the builder; no value moves until Into or AsPayrollCoinage is called on it.
        /// </summary>
        public PayrollCoinageCopyRecordRequest CopyRecord()
        {
            return new PayrollCoinageCopyRecordRequest(this);
        }

        /// <summary>
        /// Copy Record Request
        /// </summary>
        public class PayrollCoinageCopyRecordRequest
        {

            private PayrollCoinage ParentEntity { get; set; }
            private PayrollCoinage TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field passes the include test; an empty exclude
            /// list blocks nothing.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollCoinageCopyRecordRequest(PayrollCoinage entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it, and the required first
            /// argument guarantees the list is never left empty. A field given twice is harmless
            /// because Into only tests membership.
            /// </summary>
            public PayrollCoinageCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like WithFields, this replaces the previous exclude list on every call.
            /// </summary>
            public PayrollCoinageCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies a field only when it is not excluded and the include list is empty or names
            /// it, so exclusion wins. For example, WithFields(Amount,
            /// Description).ExceptFields(Description) copies Amount alone. RecordId and both dates
            /// are never copied.
            /// </summary>
            public void Into(PayrollCoinage template)
            {
                if (!ExcludedFields.Contains(Fields.Amount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Amount))) template.Amount = ParentEntity.Amount;
                if (!ExcludedFields.Contains(Fields.CoinageNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CoinageNumber))) template.CoinageNumber = ParentEntity.CoinageNumber;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            public PayrollCoinage AsPayrollCoinage()
            {
                // With a context, requests an instance from it with initialiseValues false and
                // initialiseRecordId true. Without one, it uses the parameterless constructor,
                // which sets neither defaults nor an id. In both cases Into then overwrites the
                // selected fields.
                PayrollCoinage newTemplate = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollCoinage(initialiseValues: false, initialiseRecordId: true) : new PayrollCoinage();
                Into(newTemplate);
                return newTemplate;
            }
        }
        
        /// <summary>
        /// Specified fields for methods like Copy etc
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member has a matching check in Into, so a new member copies nothing until Into
            /// tests it.
            /// </summary>
            Amount,
            CoinageNumber,
            Description,
            RecordStatus
        };

        #endregion

        #region Entity Fields

        /// <summary>
        /// The Coinage Number
        /// [Max Digits=2]
        /// </summary>
        [Column("wc_number")]
        [Display(Name = "Coinage Number")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CoinageNumber { get; set; }
        /// <summary>
        /// This alias, like the other underscore properties, is not mapped to a column. Its
        /// Obsolete attribute has error set to true, so any use fails to compile and points to the
        /// named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CoinageNumber' instead.", true)]
        public virtual decimal _wc_number { get; set; }

        /// <summary>
        /// The Coinage Description
        /// </summary>
        [Column("wc_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _wc_desc { get; set; }

        /// <summary>
        /// The Coinage Amount
        /// [Max Digits=10]
        /// </summary>
        [Column("wc_amt")]
        [Display(Name = "Amount")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Amount { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Amount' instead.", true)]
        public virtual decimal _wc_amt { get; set; }

        /// <summary>
        /// The date/time that this record was created
        /// [Not NULL]
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// The date/time that this record was last modified
        /// [Not NULL]
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Is the record active or has it been marked as deleted
        /// [Not NULL]
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Calculated Fields

        /// <summary>
        /// Calculated from RecordStatus on every read and not stored in its own column.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Maps 1 to Active, 2 to Deleted and 3 to Transaction. Any other code, for example
                // 0 on an instance built without defaults, reads as UnknownType.
                short statusAsActive = 1;
                short statusAsDeleted = 2;
                short statusAsTransaction = 3;

                if (RecordStatus == statusAsActive)
                    return RecordStatusTypes.Active;

                else if (RecordStatus == statusAsDeleted)
                    return RecordStatusTypes.Deleted;

                else if (RecordStatus == statusAsTransaction)
                    return RecordStatusTypes.Transaction;

                else
                    return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted write a code. Assigning Transaction or UnknownType
                // leaves RecordStatus unchanged, so reading it back can return a different value
                // than the one assigned.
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

        #endregion
    }
}
