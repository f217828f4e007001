/*
 * Maps rows of the wpayec table to an entity carrying a tax number, a percentage and a cumulative
 * bandwidth, plus the common creation, modification and state columns. The full constructor links
 * the entity to a CompanyDatabase context and, on request, sets defaults and a new record id.
 * CopyRecord opens a fluent request where WithFields and ExceptFields select among the four Fields
 * members. Into then copies them onto an existing entity, or AsPayrollWelshTaxTable builds a fresh
 * entity and fills it. Dates and the record id are left out of every copy.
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
    /// Must stay equal to the literals returned by GetTableName and GetDatabaseTableName. In the
    /// debugger, only TaxNumber is shown.
    /// </summary>
    [Table("wpayec")]
    [DebuggerDisplay("PayrollWelshTaxTable [TaxNumber={TaxNumber}]")]
    public class PayrollWelshTaxTable : CoreModelClass
    {

        public override string GetTableName()
        {
            return "wpayec";
        }

        public static string GetDatabaseTableName()
        {
            return "wpayec";
        }

        #region Constructors

        public PayrollWelshTaxTable() { }

        /// <summary>
        /// The context is assigned before the optional steps, and each flag works on its own. With
        /// false, false the entity has a context but no defaults and no id.
        /// </summary>
        public PayrollWelshTaxTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Both timestamps are set from Now(), and state 1 reads as Active through
        /// RecordStatusType.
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
        /// Creates a request that only holds this entity as the copy source; no field moves yet.
        /// </summary>
        public PayrollWelshTaxTableCopyRecordRequest CopyRecord()
        {
            return new PayrollWelshTaxTableCopyRecordRequest(this);
        }

        /// <summary>
        /// Range applies at data-annotation validation, not on assignment. Setting 150 works, and
        /// the value only fails when the entity is validated.
        /// </summary>
        [Column("we_number")]
        [Display(Name = "Tax Number")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxNumber { get; set; }
        /// <summary>
        /// Not mapped, and obsolete as an error, so using it will not compile. The other underscore
        /// aliases follow the same rule.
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
                // 1, 2 and 3 give Active, Deleted and Transaction. Any other stored value, for
                // example 0 or 7, gives UnknownType.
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
                // Only Active and Deleted change the stored code, to 1 and 2; any other value
                // leaves RecordStatus unchanged.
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


        public class PayrollWelshTaxTableCopyRecordRequest
        {
            #region Properties

            private PayrollWelshTaxTable ParentEntity { get; set; }
            private PayrollWelshTaxTable TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists begin empty. An empty include list admits every field, and the exclude
            /// list always filters on top of it.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion

            #region Constructors

            public PayrollWelshTaxTableCopyRecordRequest(PayrollWelshTaxTable entity)
            {
                ParentEntity = entity;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Each call replaces the include list rather than extending it. The required first
            /// argument ensures at least one field is named. For example,
            /// WithFields(CumulativeBandwidth, Percentage) copies only those two.
            /// </summary>
            public PayrollWelshTaxTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each call replaces the exclude list too. Being excluded overrides being included.
            /// </summary>
            public PayrollWelshTaxTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied only if it is not excluded and the include list is either empty or
            /// lists it. Other fields keep whatever the target already holds. For example,
            /// ExceptFields(TaxNumber) with no include list copies the remaining three fields.
            /// </summary>
            public void Into(PayrollWelshTaxTable template)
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

            public PayrollWelshTaxTable AsPayrollWelshTaxTable()
            {
                PayrollWelshTaxTable result;

                // With a context, the entity is created through that CompanyDatabase's
                // GetNewPayrollWelshTaxTable. Without one, the parameterless constructor leaves
                // ParentContext unset and applies no defaults and no id.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollWelshTaxTable(false, true);
                else
                    result = new PayrollWelshTaxTable();

                // Copying follows creation, so the selected fields overwrite the new entity's
                // initial values.
                this.Into(result);

                return result;
            }

            #endregion
        }
    }
}
