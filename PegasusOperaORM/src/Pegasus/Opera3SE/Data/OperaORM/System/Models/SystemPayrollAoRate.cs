/*
 * Maps one row of the seqaort table to an entity. Each column is a virtual property, and each old
 * column name stays as an unmapped alias that fails to compile if used. Computed properties turn
 * the stored codes into enums and display text, and back again. CopyRecord starts a fluent request
 * that holds a reference to this record. That request copies a chosen set of the eleven Fields
 * members onto another instance, or onto a new one built through the parent context when the
 * source has one.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// The table name appears three times: in this attribute, in GetTableName and in
    /// GetDatabaseTableName. Change all three together, or the mapping and the two lookups will
    /// name different tables.
    /// </summary>
    [Table("seqaort")]
    public class SystemPayrollAoRate : Core.CoreModelClass
    {
        #region Overrides and Constructors

        /// <summary>
        /// Get the table name for this model object.
        /// </summary>
        /// <returns>The table name.</returns>
        public override string GetTableName()
        {
            return "seqaort";
        }

        /// <summary>
        /// Get the table name for this model object.
        /// </summary>
        /// <returns>The table name.</returns>
        public static string GetDatabaseTableName()
        {
            return "seqaort";
        }

        /// <summary>
        /// Leaves every property at its type default: PayFrequency null, RecordStatus 0 and the
        /// dates DateTime.MinValue. The enum properties therefore read Unknown and UnknownType
        /// until values are set.
        /// </summary>
        public SystemPayrollAoRate()
        {

        }

        /// <summary>
        /// Assigns the context first, then applies defaults, then the id, each step only when its
        /// flag is true. Passing false for both gives a record that is bound to the context but
        /// otherwise blank.
        /// </summary>
        public SystemPayrollAoRate(Context.SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        public void SetDefaultValues()
        {
			// An empty string matches none of D, M or W, so PayFrequencyEnum reads Unknown and
			// PayFrequencyDisplayText reads "" until a frequency is chosen.
			PayFrequency = "";
            // Both dates come from the same helper, so a new record starts with creation and
            // modification times that agree, which the OperaRequired date rules on both columns
            // expect.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 is the code that RecordStatusType reads as Active.
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            // Kept apart from SetDefaultValues so the constructor flags can apply defaults without
            // an id, or an id without defaults.
            RecordId = NewId();
        }

        public SystemPayrollAoRateCopyRecordRequest CopyRecord()
        {
            // Nothing is copied here. The request keeps a reference to this record, so the values
            // copied are those it holds when Into or AsSystemPayrollAoRate runs, not those it held
            // at this call.
            return new SystemPayrollAoRateCopyRecordRequest(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The range allows -9 to 99, but only 1 to 10 map to an AttachOrderTypeEnum member; any
        /// other value that passes validation reads as Unknown.
        /// </summary>
        [Column("war_type")]
        [Display(Name = "Attach. Order Type")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AttachOrderType { get; set; }

        /// <summary>
        /// Each underscore-prefixed alias is unmapped and obsolete with the error flag set, so any
        /// code still written against the raw column name stops compiling until it uses the named
        /// property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AttachOrderType' instead.", true)]
        public virtual decimal _war_type { get; set; }

        [Column("war_fromdt")]
        [Display(Name = "Date From Which Rate Applies")]
        public virtual DateTime? DateFromWhichRateApplies { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateFromWhichRateApplies' instead.", true)]
        public virtual DateTime? _war_fromdt { get; set; }

        [Column("war_todt")]
        [Display(Name = "Date To Which Rate Applies")]
        public virtual DateTime? DateToWhichRateApplies { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateToWhichRateApplies' instead.", true)]
        public virtual DateTime? _war_todt { get; set; }

        [Column("war_payfrq")]
        [Display(Name = "Pay Frequency")]
        public virtual string PayFrequency { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual string _war_payfrq { get; set; }

        /// <summary>
        /// The money columns share one range, from -999999.99 to 9999999.99.
        /// </summary>
        [Column("war_band")]
        [Display(Name = "Upper Bandwidth Amount")]
        [Range(typeof(decimal), "-999999.99", "9999999.99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UpperBandwidthAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UpperBandwidthAmount' instead.", true)]
        public virtual decimal _war_band { get; set; }

        [Column("war_rate")]
        [Display(Name = "Rate")]
        [Range(typeof(decimal), "-999999.99", "9999999.99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Rate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Rate' instead.", true)]
        public virtual decimal _war_rate { get; set; }

        [Column("war_rtperc")]
        [Display(Name = "Rate Percent Ind")]
        public virtual bool RatePercentIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RatePercentIndicator' instead.", true)]
        public virtual bool _war_rtperc { get; set; }

        [Column("war_rmdr")]
        [Display(Name = "Remainder for Bandwidth")]
        [Range(typeof(decimal), "-999999.99", "9999999.99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RemainderForBandwidth { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RemainderForBandwidth' instead.", true)]
        public virtual decimal _war_rmdr { get; set; }

        [Column("war_usebnd")]
        [Display(Name = "Use Bandwidth Earn")]
        public virtual bool UseBandwidthEarn { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseBandwidthEarn' instead.", true)]
        public virtual bool _war_usebnd { get; set; }

        [Column("war_min")]
        [Display(Name = "Min. Deduction Amount")]
        [Range(typeof(decimal), "-999999.99", "9999999.99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinDeductionAmount { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MinDeductionAmount' instead.", true)]
        public virtual decimal _war_min { get; set; }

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

        /// <summary>
        /// Translates the stored short into the enum, with no column of its own.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var Active = (short)1;
                var Deleted = (short)2;
                var Transaction = (short)3;

                // Only 1, 2 and 3 have names; for example, 0, the value after the parameterless
                // constructor, reads as UnknownType.
                if (RecordStatus == Active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value. Assigning Transaction or UnknownType
                // leaves RecordStatus unchanged, so a record cannot be moved into the Transaction
                // state through this property.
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

        [Computed]
        [NotMapped]
        [Display(Name = "Attach. Order Type")]
        public SystemPayrollAoRateAttachOrderTypeEnums AttachOrderTypeEnum
        {
            get
            {
                // The checks use exact decimal equality, so a value of 1.5 or 0 falls through to
                // Unknown rather than being rounded to a nearby code.
                if (AttachOrderType == 1)
                    return SystemPayrollAoRateAttachOrderTypeEnums.CCAEO;
                else if (AttachOrderType == 2)
                    return SystemPayrollAoRateAttachOrderTypeEnums.CcaeoCtaeo;
                else if (AttachOrderType == 3)
                    return SystemPayrollAoRateAttachOrderTypeEnums.CTAEO;
                else if (AttachOrderType == 4)
                    return SystemPayrollAoRateAttachOrderTypeEnums.EA;
                else if (AttachOrderType == 5)
                    return SystemPayrollAoRateAttachOrderTypeEnums.CMA;
                else if (AttachOrderType == 6)
                    return SystemPayrollAoRateAttachOrderTypeEnums.MCF;
                else if (AttachOrderType == 7)
                    return SystemPayrollAoRateAttachOrderTypeEnums.DEO2012;
                else if (AttachOrderType == 8)
                    return SystemPayrollAoRateAttachOrderTypeEnums.DEATable;
                else if (AttachOrderType == 9)
                    return SystemPayrollAoRateAttachOrderTypeEnums.DEAFixed;
                else if (AttachOrderType == 10)
                    return SystemPayrollAoRateAttachOrderTypeEnums.DEAHigher;
                else
                    return SystemPayrollAoRateAttachOrderTypeEnums.Unknown;
            }

            set
            {
                // Each member writes the same code that the getter reads back, for example DEO2012
                // writes 7. Unknown has no case, so assigning it leaves AttachOrderType unchanged.
                switch (value)
                {
                    case SystemPayrollAoRateAttachOrderTypeEnums.CCAEO:
                        AttachOrderType = 1;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.CcaeoCtaeo:
                        AttachOrderType = 2;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.CTAEO:
                        AttachOrderType = 3;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.EA:
                        AttachOrderType = 4;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.CMA:
                        AttachOrderType = 5;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.MCF:
                        AttachOrderType = 6;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.DEO2012:
                        AttachOrderType = 7;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.DEATable:
                        AttachOrderType = 8;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.DEAFixed:
                        AttachOrderType = 9;
                        break;
                    case SystemPayrollAoRateAttachOrderTypeEnums.DEAHigher:
                        AttachOrderType = 10;
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Attach. Order Type")]
        public virtual string AttachOrderTypeDisplayText
        {
            get
            {
                // Uses the same 1-to-10 codes as AttachOrderTypeEnum; keep both lists in step when
                // adding a code. For example, 7 gives "2012 DEO", and any unmapped value gives "".
                if (AttachOrderType == 1)
                    return "CCAEO";
                else if (AttachOrderType == 2)
                    return "CCAEO/CTAEO";
                else if (AttachOrderType == 3)
                    return "CTAEO";
                else if (AttachOrderType == 4)
                    return "EA";
                else if (AttachOrderType == 5)
                    return "CMA";
                else if (AttachOrderType == 6)
                    return "MCF";
                else if (AttachOrderType == 7)
                    return "2012 DEO";
                else if (AttachOrderType == 8)
                    return "DEA Table";
                else if (AttachOrderType == 9)
                    return "DEA Fixed";
                else if (AttachOrderType == 10)
                    return "DEA Higher";
                else
                    return "";
            }
        }

        [Computed]
        [NotMapped]
        [Display(Name = "Pay Frequency")]
        public SystemPayrollAoRatePayFrequencyEnums PayFrequencyEnum
        {
            get
            {
                // The string comparison is exact and case-sensitive, so "d", "", or null from the
                // parameterless constructor all read as Unknown.
                if (PayFrequency == "D")
                    return SystemPayrollAoRatePayFrequencyEnums.Daily;
                else if (PayFrequency == "M")
                    return SystemPayrollAoRatePayFrequencyEnums.Monthly;
                else if (PayFrequency == "W")
                    return SystemPayrollAoRatePayFrequencyEnums.Weekly;
                else
                    return SystemPayrollAoRatePayFrequencyEnums.Unknown;
            }

            set
            {
                // Writes single-letter codes that the getter and PayFrequencyDisplayText both
                // recognise. Unknown has no case and leaves PayFrequency as it was.
                switch (value)
                {
                    case SystemPayrollAoRatePayFrequencyEnums.Daily:
                        PayFrequency = "D";
                        break;
                    case SystemPayrollAoRatePayFrequencyEnums.Monthly:
                        PayFrequency = "M";
                        break;
                    case SystemPayrollAoRatePayFrequencyEnums.Weekly:
                        PayFrequency = "W";
                        break;
                }
            }
        }

        [Computed]
        [Display(Name = "Pay Frequency")]
        public virtual string PayFrequencyDisplayText
        {
            get
            {
                // Follows the same D, M and W codes as PayFrequencyEnum, and falls back to "" for
                // anything else, including null.
                if (PayFrequency == "D")
                    return "Daily";
                else if (PayFrequency == "M")
                    return "Monthly";
                else if (PayFrequency == "W")
                    return "Weekly";
                else
                    return "";
            }
        }

        #endregion

        #region Copy Data Methods

        /// <summary>
        /// Lists the only properties a copy request can transfer. RecordCreationDate and
        /// RecordLastModifiedDate are absent, so a copy never carries the source's dates, while
        /// RecordStatus is included. The order of the members has no effect, because Into tests
        /// each field by name.
        /// </summary>
        public enum Fields
        {
            AttachOrderType,
            DateFromWhichRateApplies,
            DateToWhichRateApplies,
            MinDeductionAmount,
            PayFrequency,
            Rate,
            RatePercentIndicator,
            RecordStatus,
            RemainderForBandwidth,
            UpperBandwidthAmount,
            UseBandwidthEarn
        }

        /// <summary>
        /// Built by CopyRecord. Optionally narrow it with WithFields and ExceptFields, which can be
        /// chained because each returns the same request. Then finish with Into for an existing
        /// target, or AsSystemPayrollAoRate for a new one.
        /// </summary>
        public class SystemPayrollAoRateCopyRecordRequest
        {
            /// <summary>
            /// The source record whose values are read when Into runs.
            /// </summary>
            private SystemPayrollAoRate ParentEntity { get; set; }
            private SystemPayrollAoRate TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means every field is included, so with no WithFields call all eleven
            /// fields are eligible.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();


            public SystemPayrollAoRateCopyRecordRequest(SystemPayrollAoRate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it. The required first
            /// argument ensures the list is never left empty by this call. For example,
            /// WithFields(Rate, PayFrequency) stores [PayFrequency, Rate], and a duplicate field is
            /// harmless because only Contains is used.
            /// </summary>
            public SystemPayrollAoRateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list. Exclusion takes precedence in Into, so a
            /// field named both here and in WithFields is not copied.
            /// </summary>
            public SystemPayrollAoRateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(SystemPayrollAoRate template)
            {
                // Every field follows one rule: copy it when it is not excluded and either the
                // include list is empty or the field is in it. For example,
                // WithFields(Rate).ExceptFields(Rate) copies nothing, while ExceptFields(Rate)
                // alone copies the other ten. Unselected target properties, the record id, the
                // dates and the context keep their existing values.
                if (!ExcludedFields.Contains(Fields.AttachOrderType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AttachOrderType)))
                    template.AttachOrderType = ParentEntity.AttachOrderType;

                if (!ExcludedFields.Contains(Fields.DateFromWhichRateApplies) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateFromWhichRateApplies)))
                    template.DateFromWhichRateApplies = ParentEntity.DateFromWhichRateApplies;

                if (!ExcludedFields.Contains(Fields.DateToWhichRateApplies) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateToWhichRateApplies)))
                    template.DateToWhichRateApplies = ParentEntity.DateToWhichRateApplies;

                if (!ExcludedFields.Contains(Fields.MinDeductionAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinDeductionAmount)))
                    template.MinDeductionAmount = ParentEntity.MinDeductionAmount;

                if (!ExcludedFields.Contains(Fields.PayFrequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayFrequency)))
                    template.PayFrequency = ParentEntity.PayFrequency;

                if (!ExcludedFields.Contains(Fields.Rate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rate)))
                    template.Rate = ParentEntity.Rate;

                if (!ExcludedFields.Contains(Fields.RatePercentIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RatePercentIndicator)))
                    template.RatePercentIndicator = ParentEntity.RatePercentIndicator;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.RemainderForBandwidth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RemainderForBandwidth)))
                    template.RemainderForBandwidth = ParentEntity.RemainderForBandwidth;

                if (!ExcludedFields.Contains(Fields.UpperBandwidthAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpperBandwidthAmount)))
                    template.UpperBandwidthAmount = ParentEntity.UpperBandwidthAmount;

                if (!ExcludedFields.Contains(Fields.UseBandwidthEarn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseBandwidthEarn)))
                    template.UseBandwidthEarn = ParentEntity.UseBandwidthEarn;

            }

            public SystemPayrollAoRate AsSystemPayrollAoRate()
            {
                // With a context, the new record comes from the context's factory with false and
                // true as arguments. Without one, the parameterless constructor is used, so the
                // result has no context, no defaults and no id set by this code.
                var entity = ParentEntity.ParentContext != null ? ((Context.SystemDatabase)ParentEntity.ParentContext).GetNewSystemPayrollAoRate(false, true) : new SystemPayrollAoRate();
                // Copying runs after creation, so the selected fields overwrite whatever the
                // factory or constructor set on those same properties.
                Into(entity);
                return entity;
            }
        }
        #endregion
    }
}
