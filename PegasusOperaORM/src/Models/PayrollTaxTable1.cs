/*
 * Maps rows of the wpaye table to an entity holding a tax number, a percentage and a cumulative
 * bandwidth, along with the creation, modification and state columns. Through the full
 * constructor, the entity can be tied to a CompanyDatabase context and optionally given defaults
 * and a new record id. CopyRecord returns a fluent request in which WithFields and ExceptFields
 * narrow the four Fields members. Into then applies them to an existing entity, or
 * AsPayrollTaxTable1 creates a new entity and fills it. The record id and both dates are never
 * part of a copy.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

    /// <summary>
    /// This table name must match the literals returned by GetTableName and GetDatabaseTableName.
    /// The debugger display shows TaxNumber only.
    /// </summary>
    [Table("wpaye")]
    [DebuggerDisplay("PayrollTaxTable1 [TaxNumber={TaxNumber}]")]
    public class PayrollTaxTable1 : CoreModelClass
    {       
        public override string GetTableName()
        {
            return "wpaye";
        }

        public static string GetDatabaseTableName()
        {
            return "wpaye";
        }

        #region Constructors

        public PayrollTaxTable1() { }

        /// <summary>
        /// ParentContext is set first, and the two flags then act independently. Passing false,
        /// false leaves an entity that has a context but carries no defaults and no id.
        /// </summary>
        public PayrollTaxTable1(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Both timestamps are taken from Now(). State 1 is what RecordStatusType reports as
        /// Active.
        /// </summary>
        public void SetDefaultValues()
        {
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Only binds this entity as the source; nothing is copied until Into or AsPayrollTaxTable1
        /// is called.
        /// </summary>
        public PayrollTaxTable1CopyRecordRequest CopyRecord()
        {
            return new PayrollTaxTable1CopyRecordRequest(this);
        }

        /// <summary>
        /// The setter does not enforce Range; data-annotation validation does. Assigning 150
        /// succeeds, and the value only fails when the entity is validated.
        /// </summary>
        [Column("we_number")]
        [Display(Name = "Tax Number")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxNumber { get; set; }
        /// <summary>
        /// Unmapped, and obsolete with the error flag set, so referencing it stops compilation.
        /// Every underscore alias in this class works the same way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TaxNumber' instead.", true)]
        public virtual decimal _we_number { get; set; }

        [Column("we_intx")]
        [Display(Name = "Percentage")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Percentage { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Percentage' instead.", true)]
        public virtual decimal _we_intx { get; set; }

        [Column("we_cmbw")]
        [Display(Name = "Cumulative Bandwidth")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CumulativeBandwidth { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CumulativeBandwidth' instead.", true)]
        public virtual decimal _we_cmbw { get; set; }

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
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [NotMapped()]
        [Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Stored 1, 2 and 3 become Active, Deleted and Transaction. Anything else, such as
                // 0 or 7, becomes UnknownType.
                short xRecordStatus_Active = 1;
                short xRecordStatus_Deleted = 2;
                short xRecordStatus_Transaction = 3;

                if (RecordStatus == xRecordStatus_Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == xRecordStatus_Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == xRecordStatus_Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Writes 1 for Active and 2 for Deleted; any other status leaves RecordStatus
                // untouched.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1;
                        break;

                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;
                        break;
                }
            }
        }

        #endregion

        #region Enums

        public enum Fields
        {
            CumulativeBandwidth,
            Percentage,
            RecordStatus,
            TaxNumber,
        }
        #endregion


        public class PayrollTaxTable1CopyRecordRequest
        {
            #region Properties

            private PayrollTaxTable1 ParentEntity { get; set; }
            private PayrollTaxTable1 TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start out empty. With no include list every field qualifies, and
            /// exclusions are still applied on top.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion

            #region Constructors

            public PayrollTaxTable1CopyRecordRequest(PayrollTaxTable1 entity)
            {
                ParentEntity = entity;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Overwrites any earlier include list instead of appending to it. Because the first
            /// argument is required, at least one field is always named. For example,
            /// WithFields(TaxNumber) copies TaxNumber alone.
            /// </summary>
            public PayrollTaxTable1CopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Likewise overwrites any earlier exclude list. Exclusion takes priority, so a field
            /// named in both lists is not copied.
            /// </summary>
            public PayrollTaxTable1CopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each field is copied only when it is not excluded and the include list is either
            /// empty or contains it; skipped fields keep the target's current value. For example,
            /// WithFields(Percentage, RecordStatus) together with ExceptFields(RecordStatus) copies
            /// Percentage only.
            /// </summary>
            public void Into(PayrollTaxTable1 template)
            {
                if (!ExcludedFields.Contains(Fields.CumulativeBandwidth)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CumulativeBandwidth)))
                    template.CumulativeBandwidth = ParentEntity.CumulativeBandwidth;

                if (!ExcludedFields.Contains(Fields.Percentage)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Percentage)))
                    template.Percentage = ParentEntity.Percentage;

                if (!ExcludedFields.Contains(Fields.RecordStatus)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.TaxNumber)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxNumber)))
                    template.TaxNumber = ParentEntity.TaxNumber;
            }

            public PayrollTaxTable1 AsPayrollTaxTable1()
            {
                PayrollTaxTable1 result;

                // With a context, creation goes through that CompanyDatabase's
                // GetNewPayrollTaxTable1. Without one, the parameterless constructor produces an
                // entity with no ParentContext, no defaults and no new id.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollTaxTable1(false, true);
                else
                    result = new PayrollTaxTable1();

                // Copying runs after creation, so the chosen fields replace the new entity's
                // starting values.
                this.Into(result);

                return result;
            }

            #endregion
        }
    }
}
