/*
 * Maps one row of the frwpaye table to an entity object with three decimal columns, two date
 * stamps and a small-integer state. The constructor that takes a context can fill in the dates and
 * an active state, and can assign a new RecordId. CopyRecord starts a fluent request that keeps a
 * reference to the source row. The request can be narrowed with WithFields or ExceptFields, then
 * writes the chosen fields into an existing row with Into or into a fresh one with
 * AsPayrollPAYERate. RecordStatusType reads and writes the same state column as an enumeration.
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
    /// GetTableName and GetDatabaseTableName return this same table name, so renaming the table
    /// means changing all three places.
    /// </summary>
    [Table("frwpaye")]
    public class PayrollPAYERate : CoreModelClass
    {
        #region The Model

        public override string GetTableName() { return "frwpaye"; }
        public static string GetDatabaseTableName() { return "frwpaye"; }

        /// <summary>
        /// Leaves every column at its type default: no ParentContext, DateTime.MinValue dates and a
        /// state of 0, which RecordStatusType reports as UnknownType. AsPayrollPAYERate falls back
        /// to this constructor when the source row has no context.
        /// </summary>
        public PayrollPAYERate(){}

        /// <summary>
        /// ParentContext is assigned first, and the two flags act independently, so passing false
        /// and true gives a row with a new RecordId but default dates and state 0.
        /// </summary>
        public PayrollPAYERate(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Stamps both dates from the inherited Now helper and sets state 1, which RecordStatusType
        /// reads as Active; RecordId and the three decimal columns are left as they were.
        /// </summary>
        public void SetDefaultValues()
        {
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();

            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces whatever RecordId the row held with a value from the inherited NewId helper, so
        /// calling it on an existing row changes its id.
        /// </summary>
        public void SetNewRecordId() { RecordId = NewId(); }

        #endregion

        #region The Extensions

        #region CopyRecord

        //example:
        //    PayrollPAYERateRecord.CopyRecord().Into(TargetPayrollPAYERateRecord);   copies all fields into the target entity

        //        or
        //    var result = PayrollPAYERateRecord.CopyRecord().AsPayrollPAYERate();   returns the target entity

        public PayrollPAYERateCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists, so filters
            // from an earlier copy do not carry over.
            return new PayrollPAYERateCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source row and two field lists. The source is read only when Into runs, so
        /// changes made to it after CopyRecord but before Into are also copied.
        /// </summary>
        public class PayrollPAYERateCopyRecordRequest
        {
            private PayrollPAYERate ParentEntity { get; set; }
            private PayrollPAYERate TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty inclusion list means every field in Fields is eligible; Into tests Count ==
            /// 0 for this case.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollPAYERateCopyRecordRequest(PayrollPAYERate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces, rather than extends, any earlier inclusion list, so
            /// WithFields(WeIntx).WithFields(WeNumber) copies only WeNumber. The required first
            /// parameter means a call always names at least one field, so it can never leave the
            /// list empty, which would mean copy everything.
            /// </summary>
            public PayrollPAYERateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclusion list. Exclusions win over inclusions in Into, so
            /// WithFields(WeCmbw).ExceptFields(WeCmbw) copies nothing.
            /// </summary>
            public PayrollPAYERateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied only if it is not excluded and the inclusion list is either empty
            /// or names it. For example, ExceptFields(WeIntx) alone copies RecordStatus, WeCmbw and
            /// WeNumber, while WithFields(WeNumber, WeCmbw) copies just those two. RecordId and
            /// both dates are never copied, so the target keeps its own.
            /// </summary>
            public void Into(PayrollPAYERate template)
            {
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.WeCmbw) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeCmbw))) template.WeCmbw = ParentEntity.WeCmbw;
                if (!ExcludedFields.Contains(Fields.WeIntx) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeIntx))) template.WeIntx = ParentEntity.WeIntx;
                if (!ExcludedFields.Contains(Fields.WeNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeNumber))) template.WeNumber = ParentEntity.WeNumber;
            }

            public PayrollPAYERate AsPayrollPAYERate()
            {
                // With a context, the new row comes from the context's GetNewPayrollPAYERate
                // called with false and true. Without one, the parameterless constructor leaves
                // the id, dates and state at their defaults. The cast throws InvalidCastException
                // if ParentContext is not a SystemDatabase.
                PayrollPAYERate result = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext).GetNewPayrollPAYERate(false, true) : new PayrollPAYERate();

                // Overwrites the fresh row's state and decimal columns under whatever filters were
                // set before this call.
                Into(result);

                return result;
            }
        }

        /// <summary>
        /// The four columns Into can copy. A new column needs both a member here and a matching
        /// line in Into, or it is left out of every copy.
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
        /// Validation accepts -9 to 99 inclusive, so 100 or -10 fails with the shared message; the
        /// string bounds are parsed as Decimal.
        /// </summary>
        [Column("we_number")]
        [Display(Name = "We_number")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeNumber { get; set; }

        /// <summary>
        /// Obsolete with error set to true makes any reference to this alias fail to build, and
        /// NotMapped keeps it out of the table mapping, so only WeNumber reaches we_number.
        /// </summary>
        [NotMapped()]
        [global::System.Obsolete("Use property 'WeNumber' instead.", true)]
        public virtual Decimal _we_number { get; set; }
        /// <summary>
        /// Validation accepts -9999 to 99999 inclusive.
        /// </summary>
        [Column("we_intx")]
        [Display(Name = "We_intx")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal WeIntx { get; set; }

        [NotMapped()]
        [global::System.Obsolete("Use property 'WeIntx' instead.", true)]
        public virtual Decimal _we_intx { get; set; }
        /// <summary>
        /// Validation accepts -999999999 to 9999999999 inclusive; the upper bound has one more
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
        /// SetDefaultValues sets this to 1, RecordStatusType maps to and from it, and Into copies
        /// it unless it is excluded.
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
        /// A view derived entirely from RecordStatus; NotMapped keeps it out of the table, and it
        /// stores nothing of its own.
        /// </summary>
        [NotMapped()]
        [Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Maps 1, 2 and 3 to Active, Deleted and Transaction; any other value, including
                // the 0 of a row built by the parameterless constructor, gives UnknownType.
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
                // Only Active and Deleted change RecordStatus, to 1 and 2. Setting Transaction or
                // UnknownType leaves the state as it was, so reading the property back returns the
                // earlier mapping.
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
