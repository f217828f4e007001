/*
 * Maps one row of the frwpayes table to an entity object with three decimal columns, two date
 * stamps and a small-integer state. New rows can be built through the constructor that takes a
 * context; it can apply default dates and an active state, and assign a fresh RecordId. CopyRecord
 * begins a fluent request that keeps the source row. WithFields and ExceptFields narrow that
 * request, which then either fills an existing row through Into or builds a new one through
 * AsPayrollScottishPAYERate. RecordStatusType presents the state column as an enumeration in both
 * directions.
 */
#pragma warning disable 109
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity.Spatial;
using System.Data.Entity;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// GetTableName and GetDatabaseTableName return this same name, so a table rename has to change
    /// all three places.
    /// </summary>
    [Table("frwpayes")]
    public class PayrollScottishPAYERate : CoreModelClass
    {
        #region The Model

        public override string GetTableName() { return "frwpayes"; }
        public static string GetDatabaseTableName() { return "frwpayes"; }

        /// <summary>
        /// Every column keeps its type default: no ParentContext, DateTime.MinValue dates and state
        /// 0, which RecordStatusType reports as UnknownType. AsPayrollScottishPAYERate uses this
        /// constructor when the source row has no context.
        /// </summary>
        public PayrollScottishPAYERate(){}

        /// <summary>
        /// The context is stored before either optional step runs. The flags are independent, so
        /// passing false and true yields a row with a new RecordId but default dates and state 0.
        /// </summary>
        public PayrollScottishPAYERate(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets both dates from the inherited Now helper and the state to 1, which RecordStatusType
        /// reads as Active; RecordId and the decimal columns are not touched.
        /// </summary>
        public void SetDefaultValues()
        {
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();

            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId with a value from the inherited NewId helper, so
        /// calling it on a loaded row changes that row's id.
        /// </summary>
        public void SetNewRecordId() { RecordId = NewId(); }

        #endregion

        #region The Extensions

        #region CopyRecord

        //example:
        //    PayrollScottishPAYERateRecord.CopyRecord().Into(TargetPayrollScottishPAYERateRecord);   copies all fields into the target entity

        //        or
        //    var result = PayrollScottishPAYERateRecord.CopyRecord().AsPayrollScottishPAYERate();   returns the target entity

        public PayrollScottishPAYERateCopyRecordRequest CopyRecord()
        {
            // A new request starts with empty inclusion and exclusion lists on every call, so
            // earlier filters never leak into a later copy.
            return new PayrollScottishPAYERateCopyRecordRequest(this);
        }

        /// <summary>
        /// Keeps a reference to the source row plus the two filter lists. The source is read only
        /// inside Into, so edits made to it between CopyRecord and Into are also copied.
        /// </summary>
        public class PayrollScottishPAYERateCopyRecordRequest
        {
            private PayrollScottishPAYERate ParentEntity { get; set; }
            private PayrollScottishPAYERate TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty inclusion list means no restriction; Into checks Count == 0 before looking
            /// for a field here.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollScottishPAYERateCopyRecordRequest(PayrollScottishPAYERate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the whole inclusion list rather than adding to it, so
            /// WithFields(WeIntx).WithFields(WeNumber) copies only WeNumber. The required first
            /// argument means a call can never leave the list empty and so turn it into copy
            /// everything.
            /// </summary>
            public PayrollScottishPAYERateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces the exclusion list on each call. Exclusion takes priority in Into, so
            /// a field that is both included and excluded, as in
            /// WithFields(WeCmbw).ExceptFields(WeCmbw), is not copied.
            /// </summary>
            public PayrollScottishPAYERateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// For each field, the copy happens only when the field is not excluded and the
            /// inclusion list is empty or names it. For example, ExceptFields(RecordStatus) copies
            /// the three decimals only, while WithFields(WeIntx) copies WeIntx alone. RecordId and
            /// both dates are never copied, so the target keeps its own.
            /// </summary>
            public void Into(PayrollScottishPAYERate template)
            {
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WeCmbw) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeCmbw))) template.WeCmbw = ParentEntity.WeCmbw;
                if (!ExcludedFields.Contains(Fields.WeIntx) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeIntx))) template.WeIntx = ParentEntity.WeIntx;
                if (!ExcludedFields.Contains(Fields.WeNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeNumber))) template.WeNumber = ParentEntity.WeNumber;
            }

            public PayrollScottishPAYERate AsPayrollScottishPAYERate()
            {
                // With a context, the new row comes from the context's
                // GetNewPayrollScottishPAYERate called with false and true; otherwise the
                // parameterless constructor leaves the id, dates and state at their defaults. The
                // cast throws InvalidCastException if ParentContext holds any other type.
                PayrollScottishPAYERate result = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext).GetNewPayrollScottishPAYERate(false, true) : new PayrollScottishPAYERate();

                // Fills the new row's state and decimal columns, honouring whatever filters were
                // set before this call.
                Into(result);

                return result;
            }
        }

        /// <summary>
        /// The columns Into knows how to copy. A column added to the model needs a member here and
        /// a matching line in Into, or copies will skip it.
        /// </summary>
        public enum Fields
        {
            RecordStatus,
            WeCmbw,
            WeIntx,
            WeNumber,
        }
        #endregion


        #endregion

        #region The Data

        #region Columns
        /// <summary>
        /// Validation allows -9 to 99 inclusive, so a value of 100 or -10 is rejected with the
        /// shared message; the bounds are parsed as Decimal.
        /// </summary>
        [Column("we_number")]
        [Display(Name = "We_number")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeNumber { get; set; }

        /// <summary>
        /// Obsolete with error set to true turns any use of this alias into a build error, and
        /// NotMapped keeps it unmapped, so only WeNumber maps to we_number.
        /// </summary>
        [NotMapped()]
        [global::System.Obsolete("Use property 'WeNumber' instead.", true)]
        public virtual Decimal _we_number { get; set; }
        /// <summary>
        /// Validation allows -9999 to 99999 inclusive.
        /// </summary>
        [Column("we_intx")]
        [Display(Name = "We_intx")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeIntx { get; set; }

        [NotMapped()]
        [global::System.Obsolete("Use property 'WeIntx' instead.", true)]
        public virtual Decimal _we_intx { get; set; }
        /// <summary>
        /// Validation allows -999999999 to 9999999999 inclusive; the upper bound carries one more
        /// digit than the lower.
        /// </summary>
        [Column("we_cmbw")]
        [Display(Name = "We_cmbw")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeCmbw { get; set; }

        [NotMapped()]
        [global::System.Obsolete("Use property 'WeCmbw' instead.", true)]
        public virtual Decimal _we_cmbw { get; set; }
        /// <summary>
        /// Record creation date time
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped()]
        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Record last modfied date time
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped()]
        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// SetDefaultValues sets it to 1, the RecordStatusType property converts it in both
        /// directions, and Into copies it unless it is excluded.
        /// </summary>
        [Column("state")]
        [Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped()]
        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }
        #endregion


        #region Computed Columns

        /// <summary>
        /// Derived only from RecordStatus and held nowhere else; NotMapped keeps it out of the
        /// table.
        /// </summary>
        [NotMapped()]
        [Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Maps 1, 2 and 3 to Active, Deleted and Transaction; anything else, including the
                // 0 of a row built by the parameterless constructor, returns UnknownType.
                short RECORD_ACTIVE = 1;                       //Normal active record
                short RECORD_DELETED = 2;                      //Record marked for deletion
                short RECORD_TRANSACTION = 3;					//Record subject to period end para processing

                if (this.RecordStatus == RECORD_ACTIVE)
                {
                    return RecordStatusTypes.Active;
                }
                else if (this.RecordStatus == RECORD_DELETED)
                {
                    return RecordStatusTypes.Deleted;
                }
                else if (this.RecordStatus == RECORD_TRANSACTION)
                {
                    return RecordStatusTypes.Transaction;
                }
                return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted write to RecordStatus, as 1 and 2. Assigning Transaction
                // or UnknownType changes nothing, so a later read returns whatever the previous
                // state mapped to.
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

        #endregion
        #endregion
    }
}
