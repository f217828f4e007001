/*
 * Maps one row of the frwpayec table to an entity object with three decimal columns, creation and
 * modification dates, and a small-integer state. A row can be built with a context and, on
 * request, given default dates, an active state and a new RecordId. CopyRecord opens a fluent copy
 * request tied to the source row. WithFields or ExceptFields can narrow that request before Into
 * writes the selected fields to an existing row, or AsPayrollWelshPAYERate writes them to a new
 * one. RecordStatusType reads and writes the state column through an enumeration.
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
    /// GetTableName and GetDatabaseTableName return this same name, so a table rename needs all
    /// three changed together.
    /// </summary>
    [Table("frwpayec")]
    public class PayrollWelshPAYERate : CoreModelClass
    {
        #region The Model

        public override string GetTableName() { return "frwpayec"; }
        public static string GetDatabaseTableName() { return "frwpayec"; }

        /// <summary>
        /// Columns stay at their type defaults: no ParentContext, DateTime.MinValue dates and state
        /// 0, read as UnknownType. AsPayrollWelshPAYERate relies on this constructor when the
        /// source row has no context.
        /// </summary>
        public PayrollWelshPAYERate(){}

        /// <summary>
        /// ParentContext is set before the optional steps. The two flags do not depend on each
        /// other, so passing false and true gives a new RecordId with default dates and state 0.
        /// </summary>
        public PayrollWelshPAYERate(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Fills both dates from the inherited Now helper and sets the state to 1, the Active
        /// value; RecordId and the decimal columns keep whatever they held.
        /// </summary>
        public void SetDefaultValues()
        {
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();

            RecordStatus = 1;
        }

        /// <summary>
        /// Any RecordId already present is replaced by a value from the inherited NewId helper, so
        /// an existing row would get a different id.
        /// </summary>
        public void SetNewRecordId() { RecordId = NewId(); }

        #endregion

        #region The Extensions

        #region CopyRecord

        //example:
        //    PayrollWelshPAYERateRecord.CopyRecord().Into(TargetPayrollWelshPAYERateRecord);   copies all fields into the target entity

        //        or
        //    var result = PayrollWelshPAYERateRecord.CopyRecord().AsPayrollWelshPAYERate();   returns the target entity

        public PayrollWelshPAYERateCopyRecordRequest CopyRecord()
        {
            // Returns a new request each time, with both filter lists empty, so one copy's filters
            // never affect another.
            return new PayrollWelshPAYERateCopyRecordRequest(this);
        }

        /// <summary>
        /// Stores the source row and the filter lists. Fields are read from the source only when
        /// Into runs, so later changes to the source before that call are copied.
        /// </summary>
        public class PayrollWelshPAYERateCopyRecordRequest
        {
            private PayrollWelshPAYERate ParentEntity { get; set; }
            private PayrollWelshPAYERate TemplateSalesAccount { get; set; }
            /// <summary>
            /// Left empty, this list allows every field; Into treats Count == 0 as no inclusion
            /// filter.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollWelshPAYERateCopyRecordRequest(PayrollWelshPAYERate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any previous inclusion list, so only the last WithFields call counts:
            /// WithFields(WeIntx).WithFields(WeNumber) copies WeNumber alone. The required first
            /// argument keeps the list from ever becoming empty through this call.
            /// </summary>
            public PayrollWelshPAYERateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any previous exclusion list. In Into, exclusion wins over inclusion, so
            /// naming WeCmbw in both lists means WeCmbw is not copied.
            /// </summary>
            public PayrollWelshPAYERateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each line copies a field only if it is absent from the exclusion list and the
            /// inclusion list is empty or holds it. For example, WithFields(RecordStatus,
            /// WeIntx).ExceptFields(WeIntx) copies RecordStatus only. RecordId and both dates are
            /// never copied, so the target keeps its own.
            /// </summary>
            public void Into(PayrollWelshPAYERate template)
            {
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WeCmbw) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeCmbw))) template.WeCmbw = ParentEntity.WeCmbw;
                if (!ExcludedFields.Contains(Fields.WeIntx) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeIntx))) template.WeIntx = ParentEntity.WeIntx;
                if (!ExcludedFields.Contains(Fields.WeNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeNumber))) template.WeNumber = ParentEntity.WeNumber;
            }

            public PayrollWelshPAYERate AsPayrollWelshPAYERate()
            {
                // With a context, the new row comes from the context's GetNewPayrollWelshPAYERate
                // called with false and true; without one, the parameterless constructor leaves
                // the id, dates and state at their defaults. The cast throws InvalidCastException
                // if ParentContext is not a SystemDatabase.
                PayrollWelshPAYERate result = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext).GetNewPayrollWelshPAYERate(false, true) : new PayrollWelshPAYERate();

                // Writes the state and decimal columns into the new row, honouring any filters set
                // before this call.
                Into(result);

                return result;
            }
        }

        /// <summary>
        /// Names the four columns Into can copy. Adding a column to the model needs a member here
        /// and a line in Into, or that column is never copied.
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
        /// Validation allows -9 to 99 inclusive, so 100 or -10 fails with the shared message; the
        /// string bounds are read as Decimal.
        /// </summary>
        [Column("we_number")]
        [Display(Name = "We_number")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeNumber { get; set; }

        /// <summary>
        /// Obsolete with error set to true makes any use of this alias a build error, and NotMapped
        /// keeps it out of the mapping, so WeNumber alone maps to we_number.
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
        /// Validation allows -999999999 to 9999999999 inclusive; the upper bound has one more digit
        /// than the lower.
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
        /// Set to 1 by SetDefaultValues, translated by RecordStatusType, and copied by Into unless
        /// it is excluded.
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
        /// Has no storage of its own: it is computed from RecordStatus, and NotMapped keeps it out
        /// of the table.
        /// </summary>
        [NotMapped()]
        [Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Maps 1, 2 and 3 to Active, Deleted and Transaction; any other number, such as
                // the 0 on a row from the parameterless constructor, gives UnknownType.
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
                // Only Active and Deleted are written, as 1 and 2. Assigning Transaction or
                // UnknownType leaves RecordStatus untouched, so the getter keeps returning the
                // earlier state.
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
