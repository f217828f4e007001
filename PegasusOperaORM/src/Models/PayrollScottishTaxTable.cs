/*
 * Maps rows of the wpayes table to an entity with a tax number, a percentage, a cumulative
 * bandwidth and the shared creation, modification and state columns. The full constructor attaches
 * a CompanyDatabase context and can also stamp defaults and a fresh record id. CopyRecord starts a
 * fluent request in which WithFields and ExceptFields choose among the four Fields members. Into
 * then writes the chosen fields onto an existing entity, or AsPayrollScottishTaxTable builds a new
 * entity and fills it. Record dates and the record id are never copied.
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
    /// Keep this name in step with the literals returned by GetTableName and GetDatabaseTableName.
    /// The debugger shows only TaxNumber for this entity.
    /// </summary>
    [Table("wpayes")]
    [DebuggerDisplay("PayrollScottishTaxTable [TaxNumber={TaxNumber}]")]
    public class PayrollScottishTaxTable : CoreModelClass
    {

        public override string GetTableName()
        {
            return "wpayes";
        }

        public static string GetDatabaseTableName()
        {
            return "wpayes";
        }

        #region Constructors

        public PayrollScottishTaxTable() { }

        /// <summary>
        /// The context is stored before either optional step runs. The two flags are independent,
        /// so passing false, false gives an entity that has a context but no defaults and no id.
        /// </summary>
        public PayrollScottishTaxTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Both timestamps come from Now(), and state 1 reads back through RecordStatusType as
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
        /// Nothing is copied yet; the request only remembers this entity as the source.
        /// </summary>
        public PayrollScottishTaxTableCopyRecordRequest CopyRecord()
        {
            return new PayrollScottishTaxTableCopyRecordRequest(this);
        }

        /// <summary>
        /// Range is checked by data-annotation validation, not by the setter. A value of 150 can be
        /// assigned and is only rejected when the entity is validated.
        /// </summary>
        [Column("we_number")]
        [Display(Name = "Tax Number")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxNumber { get; set; }
        /// <summary>
        /// This unmapped alias is marked obsolete as an error, so any use of it fails to compile.
        /// The same holds for each underscore alias below.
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
                // Codes 1, 2 and 3 map to Active, Deleted and Transaction. A stored 0 or 7 reads
                // as UnknownType.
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
                // Only Active and Deleted are written, as 1 and 2; any other value leaves
                // RecordStatus as it was.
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


        public class PayrollScottishTaxTableCopyRecordRequest
        {
            #region Properties

            private PayrollScottishTaxTable ParentEntity { get; set; }
            private PayrollScottishTaxTable TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty. An empty include list lets every field through, and the
            /// exclude list is applied on top of it.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion

            #region Constructors

            public PayrollScottishTaxTableCopyRecordRequest(PayrollScottishTaxTable entity)
            {
                ParentEntity = entity;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The required first
            /// argument means at least one field is always named. For example,
            /// WithFields(Percentage, TaxNumber) copies just those two.
            /// </summary>
            public PayrollScottishTaxTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list. A field named here is skipped even if
            /// WithFields named it.
            /// </summary>
            public PayrollScottishTaxTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied only if it is not excluded and the include list is either empty or
            /// contains it. Fields that fail this test keep the target's existing value. For
            /// example, with ExceptFields(RecordStatus) alone, the other three fields are copied.
            /// </summary>
            public void Into(PayrollScottishTaxTable template)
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

            public PayrollScottishTaxTable AsPayrollScottishTaxTable()
            {
                PayrollScottishTaxTable result;

                // With a context, the new entity is created through that CompanyDatabase's
                // GetNewPayrollScottishTaxTable. Without one, the parameterless constructor leaves
                // ParentContext unset and runs neither the defaults step nor the id step.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollScottishTaxTable(false, true);
                else
                    result = new PayrollScottishTaxTable();

                // Selected fields are copied after creation, so they overwrite whatever values the
                // new entity started with.
                this.Into(result);

                return result;
            }

            #endregion
        }
    }
}
