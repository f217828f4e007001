/*
 * Maps each row of the salloc table to an Entity Framework Core entity. Each scalar property is
 * bound by [Column] to a column name, RecordId is the key, and three reference properties without
 * [Column] are left to EF Core as navigations. The class holds no logic, so every value is exactly
 * what was read from, or will be written to, the store. All members are virtual so that a proxy
 * subclass can override them, which EF Core's proxy features need. The [Display] names come from
 * nameof, so renaming a property also renames its label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key is named twice: here as a string literal and on the property with [Key]. Renaming
    /// RecordId without editing this literal leaves [PrimaryKey] naming a property that does not
    /// exist, and EF Core rejects the model when it is built.
    /// </summary>
    [Table(@"salloc")]
    [PrimaryKey(@"RecordId")]
    public class SalesAllocation
    {
        [Column(@"al_account")]
        [Display(Name=nameof(SalesAccountCode))]
        public virtual string SalesAccountCode
        {
            get;
            set;
        }

        [Column(@"id")]
        [Key]
        [Display(Name=nameof(RecordId))]
        public virtual int RecordId
        {
            get;
            set;
        }

        [Column(@"al_date")]
        [Display(Name=nameof(Date))]
        public virtual DateTime Date
        {
            get;
            set;
        }

        /// <summary>
        /// Date, RecordCreationDate, RecordLastModifiedDate, RecordStatus and RecordId use
        /// non-nullable types, so a NULL in their columns cannot be read into them. PaidDate and
        /// the other nullable fields keep null apart from a default value.
        /// </summary>
        [Column(@"datecreated")]
        [Display(Name=nameof(RecordCreationDate))]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [Column(@"datemodified")]
        [Display(Name=nameof(RecordLastModifiedDate))]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [Column(@"state")]
        [Display(Name=nameof(RecordStatus))]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        [Column(@"al_ref1")]
        [Display(Name=nameof(Reference))]
        public virtual string Reference
        {
            get;
            set;
        }

        [Column(@"al_ref2")]
        [Display(Name=nameof(SecondReference))]
        public virtual string SecondReference
        {
            get;
            set;
        }

        [Column(@"al_type")]
        [Display(Name=nameof(Type))]
        public virtual string Type
        {
            get;
            set;
        }

        /// <summary>
        /// Columns with the _Calculation_enumdisplay_ prefix are mapped exactly like the stored
        /// code beside them. Nothing in this class derives this text from Type, so the two can
        /// disagree if only one is set.
        /// </summary>
        [Column(@"_Calculation_enumdisplay_salloc_TypeDisplayText")]
        [Display(Name=nameof(TypeDisplayText))]
        public virtual string TypeDisplayText
        {
            get;
            set;
        }

        /// <summary>
        /// Null here means no value and is distinct from 0, so any total over Value has to decide
        /// how to treat null rows.
        /// </summary>
        [Column(@"al_val")]
        [Display(Name=nameof(Value))]
        public virtual decimal? Value
        {
            get;
            set;
        }

        [Column(@"al_payind")]
        [Display(Name=nameof(PaidIndicator))]
        public virtual string PaidIndicator
        {
            get;
            set;
        }

        [Column(@"_Calculation_enumdisplay_salloc_PaidIndicatorDisplayText")]
        [Display(Name=nameof(PaidIndicatorDisplayText))]
        public virtual string PaidIndicatorDisplayText
        {
            get;
            set;
        }

        [Column(@"al_payflag")]
        [Display(Name=nameof(PaidFlag))]
        public virtual decimal? PaidFlag
        {
            get;
            set;
        }

        [Column(@"al_payday")]
        [Display(Name=nameof(PaidDate))]
        public virtual DateTime? PaidDate
        {
            get;
            set;
        }

        [Column(@"al_fcurr")]
        [Display(Name=nameof(CurrencyCode))]
        public virtual string CurrencyCode
        {
            get;
            set;
        }

        [Column(@"al_fval")]
        [Display(Name=nameof(ForeignValue))]
        public virtual decimal? ForeignValue
        {
            get;
            set;
        }

        [Column(@"al_fdec")]
        [Display(Name=nameof(ForeignDecimalPlc))]
        public virtual decimal? ForeignDecimalPlc
        {
            get;
            set;
        }

        [Column(@"al_advind")]
        [Display(Name=nameof(AdvancedIndicator))]
        public virtual bool? AdvancedIndicator
        {
            get;
            set;
        }

        [Column(@"al_acnt")]
        [Display(Name=nameof(BankAccountCode))]
        public virtual string BankAccountCode
        {
            get;
            set;
        }

        [Column(@"al_cntr")]
        [Display(Name=nameof(CostCentreCode))]
        public virtual string CostCentreCode
        {
            get;
            set;
        }

        [Column(@"al_preprd")]
        [Display(Name=nameof(PreviousPeriodIndicator))]
        public virtual bool? PreviousPeriodIndicator
        {
            get;
            set;
        }

        [Column(@"al_unique")]
        [Display(Name=nameof(UniqueField))]
        public virtual int? UniqueField
        {
            get;
            set;
        }

        [Column(@"al_adjsv")]
        [Display(Name=nameof(SettlementDiscountVatAdjustment))]
        public virtual decimal? SettlementDiscountVatAdjustment
        {
            get;
            set;
        }

        [Column(@"_Calculation_enumdisplay_salloc_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name=nameof(SettlementDiscountVatAdjustmentDisplayText))]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            get;
            set;
        }

        /// <summary>
        /// These are navigation properties, not columns. Each holds a related entity only once EF
        /// Core has loaded it, for example through Include, and nothing here fills it from
        /// SalesAccountCode.
        /// </summary>
        public virtual SalesAccount SalesAccountsSl
        {
            get;
            set;
        }

        public virtual SystemExchangeRate SystemExchangeRate
        {
            get;
            set;
        }

        public virtual SalesTransaction SalesTransaction
        {
            get;
            set;
        }
    }
}
