/*
 * Maps one row of the fcatg table to an entity whose properties carry Column attributes naming its
 * columns, with range and required rules on some of them. The second constructor can attach a
 * CompanyDatabase context, fill default values and draw a new record id. Computed properties turn
 * the numeric DepreciationMethod and the short RecordStatus into enums and display text, using the
 * codes in FixedAssetsCategoryDepreciationMethodCodes. CopyRecord starts a fluent request:
 * WithFields and ExceptFields choose which Fields members to copy, then Into or
 * AsFixedAssetsCategory performs the copy. Creation and modification dates and the record id are
 * never copied by it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    // Enums and constants for manipulating Company/fcatg
    public static class FixedAssetsCategoryDepreciationMethodCodes
    {
        #region Constants

        /// <summary>
        /// These are the numeric codes stored in fc_depmeth. DepreciationMethodEnum and
        /// DepreciationMethodDisplayText compare DepreciationMethod against them, so changing a
        /// value here changes how existing rows are read.
        /// </summary>
        public static readonly decimal StraightLinePercentage = 1;
        public static readonly decimal StraightLineAmount = 2;
        public static readonly decimal ReducingBalance = 3;
        public static readonly decimal ImmediateWriteDown = 4;
        public static readonly decimal Manual = 5;

        #endregion Constants
    }

    /// <summary>
    /// Represents a single fcatg (Category) record.
    /// </summary>
    [Table("fcatg")]
    [DebuggerDisplay("FixedAssetsCategory [CategoryCode={CategoryCode}, Description={Description}]")]
    public class FixedAssetsCategory : Core.CoreModelClass
    {
        /// <summary>
        /// Returns the table name that this entity represents.
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // This must agree with the Table attribute on the class and with GetDatabaseTableName,
            // which hold the same name as separate literals.
            return "fcatg";
        }

        /// <summary>
        /// Returns the database table name that this entity represents.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static, so callers can get the table name without creating an entity.
            return "fcatg";
        }

        /// <summary>
        /// Construct a minimal entity (defaults not set)
        /// </summary>
        public FixedAssetsCategory()
            : base()
        {
        }

        /// <summary>
        /// Construct an entity, optionally setting default values or/and a record Id.
        /// </summary>
        public FixedAssetsCategory(Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
            : base()
        {
            // The context is stored even when both flags are false. AsFixedAssetsCategory later
            // checks it to decide whether a copy is built through the database context or as a
            // bare object.
            ParentContext = parentContext;

            // With both flags false the entity keeps only language defaults: null strings, zero
            // decimals, false bools and DateTime.MinValue dates.
            if (setDefaultValues == true)
                SetDefaultValues();
            // SetDefaultValues does not touch RecordId, so running it first has no effect on the
            // id drawn here.
            if (setRecordNewId == true)
                SetNewRecordId();
        }

        /// <summary>
        /// Set default field values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Only the strings, the two dates and the state are set here. BalanceSheetGroup,
            // DepreciationMethod, ExpectedLife, DeprRate and the three bool flags keep whatever
            // they held, which on a new entity is 0 or false, so DepreciationMethodEnum reads
            // Unknown until a method is chosen.
            CategoryCode = "";
            Description = "";
            CategoryGroupCode = "";
            OriginalCostAccountCode = "";
            DepreciationToDateAccountCode = "";
            DisposalAdjustmentAccountCode = "";
            DepreciationAccountCode = "";
            Memo = "";
            // Both dates get values here; left unset they would stay at DateTime.MinValue.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the code RecordStatusType reads back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Set record Id to a new unique value.
        /// </summary>
        public void SetNewRecordId()
        {
            // This overwrites any existing id. The constructor calls it only when setRecordNewId
            // is true.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy this record into another, according to specified rules.
        /// </summary>
        public FixedAssetsCategoryCopyRecordRequest CopyRecord()
        {
            // The request is bound to this entity as its source. Nothing is copied until Into or
            // AsFixedAssetsCategory is called on it.
            return new FixedAssetsCategoryCopyRecordRequest(this);
        }


        /// <summary>
        /// Each mapped property names its fcatg column in the Column attribute, and Display
        /// supplies the label shown for it.
        /// </summary>
        [Column("fc_catg"), Display(Name = "Category")]
        public virtual string CategoryCode { get; set; }
                
        /// <summary>
        /// Obsolete with its error flag set to true turns any reference to these column-named
        /// aliases into a compile error, and NotMapped keeps them out of the table mapping. Only
        /// the descriptive property names can be used.
        /// </summary>
        [NotMapped, Obsolete("Use property 'CategoryCode' instead.", true)]
        public virtual string _fc_catg { get; set; }

        [Column("fc_desc"), Display(Name = "Description")]
        public virtual string Description { get; set; }
                
        [NotMapped, Obsolete("Use property 'Description' instead.", true)]
        public virtual string _fc_desc { get; set; }

        /// <summary>
        /// Range rejects values below 0 or above 9. It is enforced only when data annotation
        /// validation runs, not when the property is assigned.
        /// </summary>
        [Column("fc_bsgrp"), Display(Name = "Bal.Sheet Group"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BalanceSheetGroup { get; set; }
                
        [NotMapped, Obsolete("Use property 'BalanceSheetGroup' instead.", true)]
        public virtual decimal _fc_bsgrp { get; set; }

        [Column("fc_cagrp"), Display(Name = "Category Group")]
        public virtual string CategoryGroupCode { get; set; }
                
        [NotMapped, Obsolete("Use property 'CategoryGroupCode' instead.", true)]
        public virtual string _fc_cagrp { get; set; }

        /// <summary>
        /// The range 0 to 9 is wider than the five defined codes. A value of 0 or 6 to 9 passes
        /// validation but reads back as Unknown, with empty display text.
        /// </summary>
        [Column("fc_depmeth"), Display(Name = "Depreciation Method"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DepreciationMethod { get; set; }
                
        [NotMapped, Obsolete("Use property 'DepreciationMethod' instead.", true)]
        public virtual decimal _fc_depmeth { get; set; }

        [Column("fc_dep1st"), Display(Name = "First Per. Depr.")]
        public virtual bool FirstPeriodDepr { get; set; }
                
        [NotMapped, Obsolete("Use property 'FirstPeriodDepr' instead.", true)]
        public virtual bool _fc_dep1st { get; set; }

        [Column("fc_deplst"), Display(Name = "Disposal Period Depr")]
        public virtual bool DisposalPeriodDepr { get; set; }
                
        [NotMapped, Obsolete("Use property 'DisposalPeriodDepr' instead.", true)]
        public virtual bool _fc_deplst { get; set; }

        [Column("fc_depfull"), Display(Name = "Full Periods Depr.")]
        public virtual bool FullPeriodsDepr { get; set; }
                
        [NotMapped, Obsolete("Use property 'FullPeriodsDepr' instead.", true)]
        public virtual bool _fc_depfull { get; set; }

        /// <summary>
        /// Negative values down to -999 pass validation.
        /// </summary>
        [Column("fc_explife"), Display(Name = "Expected Life"), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExpectedLife { get; set; }
                
        [NotMapped, Obsolete("Use property 'ExpectedLife' instead.", true)]
        public virtual decimal _fc_explife { get; set; }

        [Column("fc_deprate"), Display(Name = "Depr Rate"), Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeprRate { get; set; }
                
        [NotMapped, Obsolete("Use property 'DeprRate' instead.", true)]
        public virtual decimal _fc_deprate { get; set; }

        [Column("fc_nlca"), Display(Name = "Original Cost A/C")]
        public virtual string OriginalCostAccountCode { get; set; }
                
        [NotMapped, Obsolete("Use property 'OriginalCostAccountCode' instead.", true)]
        public virtual string _fc_nlca { get; set; }

        [Column("fc_nldt"), Display(Name = "Depreciation TD A/C")]
        public virtual string DepreciationToDateAccountCode { get; set; }
                
        [NotMapped, Obsolete("Use property 'DepreciationToDateAccountCode' instead.", true)]
        public virtual string _fc_nldt { get; set; }

        [Column("fc_nlda"), Display(Name = "Disposal Adj. A/C")]
        public virtual string DisposalAdjustmentAccountCode { get; set; }
                
        [NotMapped, Obsolete("Use property 'DisposalAdjustmentAccountCode' instead.", true)]
        public virtual string _fc_nlda { get; set; }

        [Column("fc_nldp"), Display(Name = "Depreciation Account")]
        public virtual string DepreciationAccountCode { get; set; }
                
        [NotMapped, Obsolete("Use property 'DepreciationAccountCode' instead.", true)]
        public virtual string _fc_nldp { get; set; }

        [Column("sq_memo"), Display(Name = "Memo")]
        public virtual string Memo { get; set; }
                
        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sq_memo { get; set; }

        /// <summary>
        /// OperaRequired with DateType marks this date as mandatory. SetDefaultValues fills both
        /// dates, while the copy request never touches them.
        /// </summary>
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datecreated"), Display(Name = "Date created")]
        public virtual DateTime RecordCreationDate { get; set; }
                
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datemodified"), Display(Name = "Date modified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
                
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as a short; RecordStatusType maps 1, 2 and 3 to Active, Deleted and Transaction.
        /// </summary>
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Column("state"), Display(Name = "State")]
        public virtual short RecordStatus { get; set; }
                
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        /// <summary>
        /// NotMapped keeps this out of the table; its value lives entirely in RecordStatus.
        /// </summary>
        [Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // These local constants repeat the codes written by the setter below and by
                // SetDefaultValues. They are not shared, so all three places must agree.
                const short ActiveStatus = 1;
                const short DeletedStatus = 2;
                const short TransactionStatus = 3;

                // Any other stored value reads as UnknownType, including the 0 of a new entity
                // built without defaults.
                if (RecordStatus == ActiveStatus)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DeletedStatus)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == TransactionStatus)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus as it was, so a stored 2, for example, stays 2.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // 1 and 2 match the constants the getter tests.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        [Display(Name = "Depreciation Method")]
        [NotMapped, Computed]
        public FixedAssetsCategoryDepreciationMethodEnums DepreciationMethodEnum
        {
            // Decimal equality compares numeric value, so a stored 3.0 matches ReducingBalance
            // just as 3 does. For example, DepreciationMethod 3 gives ReducingBalance here and
            // "Reducing Balance" from DepreciationMethodDisplayText.
            get
            {
                // Get simple value
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.StraightLinePercentage) return FixedAssetsCategoryDepreciationMethodEnums.StraightLinePercentage;
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.StraightLineAmount) return FixedAssetsCategoryDepreciationMethodEnums.StraightLineAmount;
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.ReducingBalance) return FixedAssetsCategoryDepreciationMethodEnums.ReducingBalance;
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.ImmediateWriteDown) return FixedAssetsCategoryDepreciationMethodEnums.ImmediateWriteDown;
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.Manual) return FixedAssetsCategoryDepreciationMethodEnums.Manual;

                // Reached for 0, for any code above 5, or for a fractional value such as 2.5.
                return FixedAssetsCategoryDepreciationMethodEnums.Unknown;
            }
            set
            {
                // Unknown has no case, so assigning it leaves DepreciationMethod unchanged instead
                // of clearing it.
                switch (value)
                {
                    case FixedAssetsCategoryDepreciationMethodEnums.StraightLinePercentage: DepreciationMethod = FixedAssetsCategoryDepreciationMethodCodes.StraightLinePercentage; break;
                    case FixedAssetsCategoryDepreciationMethodEnums.StraightLineAmount: DepreciationMethod = FixedAssetsCategoryDepreciationMethodCodes.StraightLineAmount; break;
                    case FixedAssetsCategoryDepreciationMethodEnums.ReducingBalance: DepreciationMethod = FixedAssetsCategoryDepreciationMethodCodes.ReducingBalance; break;
                    case FixedAssetsCategoryDepreciationMethodEnums.ImmediateWriteDown: DepreciationMethod = FixedAssetsCategoryDepreciationMethodCodes.ImmediateWriteDown; break;
                    case FixedAssetsCategoryDepreciationMethodEnums.Manual: DepreciationMethod = FixedAssetsCategoryDepreciationMethodCodes.Manual; break;
                }
            }
        }

        /// <summary>
        /// This is a read-only display counterpart of DepreciationMethodEnum. It repeats the same
        /// code comparisons instead of going through the enum, so when a code is added both
        /// properties must change together.
        /// </summary>
        [Computed]
        [Display(Name = "Depreciation Method")]
        public virtual string DepreciationMethodDisplayText
        {
            get
            {
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.StraightLinePercentage) return "Straight Line Percentage";
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.StraightLineAmount) return "Straight Line Amount";
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.ReducingBalance) return "Reducing Balance";
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.ImmediateWriteDown) return "Immediate Write Down";
                if (DepreciationMethod == FixedAssetsCategoryDepreciationMethodCodes.Manual) return "Manual";

                // A code outside 1 to 5 gives an empty string, not a placeholder.
                return "";
            }
        }


        /// <summary>
        /// Controls copying values from this entity into another entity of the same type.
        /// </summary>
        public class FixedAssetsCategoryCopyRecordRequest
        {
            /// <summary>
            /// The parent (Source) entity
            /// </summary>
            private FixedAssetsCategory ParentEntity { get; set; }
            private FixedAssetsCategory TemplateSalesAccount { get; set; }

            /// <summary>
            /// List of fields to include
            /// </summary>
            private List<FixedAssetsCategory.Fields> IncludedFields { get; set; } = new List<FixedAssetsCategory.Fields>();
            /// <summary>
            /// List of fields to exclude
            /// </summary>
            private List<FixedAssetsCategory.Fields> ExcludedFields { get; set; } = new List<FixedAssetsCategory.Fields>();

            /// <summary>
            /// The source entity is held by reference, so its values are read when Into runs, not
            /// when the request is created. Edits made to the source in between are copied.
            /// </summary>
            public FixedAssetsCategoryCopyRecordRequest(FixedAssetsCategory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Define the subset of fields that should include values copied from this entity.
            /// If the list of fields is empty, all values will be copied.
            /// </summary>
            public FixedAssetsCategoryCopyRecordRequest WithFields(FixedAssetsCategory.Fields field, params FixedAssetsCategory.Fields[] fields)
            {
                // Each call replaces, rather than extends, the list from any earlier WithFields
                // call. The first argument is appended after the params array, so WithFields(Memo,
                // Description) yields [Description, Memo]; order does not matter because Into only
                // tests membership. Because one argument is required, this call can never leave
                // the list empty.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Define the subset of fields that should EXCLUDE values copied from this entity.
            /// If the list of fields is empty, all values will be copied.
            /// </summary>
            public FixedAssetsCategoryCopyRecordRequest ExceptFields(FixedAssetsCategory.Fields field, params FixedAssetsCategory.Fields[] fields)
            {
                // Replaces the list in the same way as WithFields. In Into, exclusion wins over
                // inclusion: after WithFields(Description, Memo) and ExceptFields(Memo), only
                // Description is copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy data from this entity into a template entity.
            /// </summary>
            public void Into(FixedAssetsCategory template)
            {
                // Each block applies the same rule: copy when the field is not excluded and either
                // no inclusion list was given or the field is in it. With both lists empty, all
                // sixteen Fields members are copied. Members of the target that have no Fields
                // entry are left as they were.
                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.BalanceSheetGroup) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.BalanceSheetGroup)))
                    template.BalanceSheetGroup = ParentEntity.BalanceSheetGroup;

                // CategoryCode is copied by default too. A copy that must not share the source's
                // code needs ExceptFields(CategoryCode) or a later assignment.
                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.CategoryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.CategoryCode)))
                    template.CategoryCode = ParentEntity.CategoryCode;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.CategoryGroupCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.CategoryGroupCode)))
                    template.CategoryGroupCode = ParentEntity.CategoryGroupCode;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.DepreciationAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.DepreciationAccountCode)))
                    template.DepreciationAccountCode = ParentEntity.DepreciationAccountCode;

                // Only the stored code is copied; DepreciationMethodEnum and the display text on
                // the target follow from it.
                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.DepreciationMethod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.DepreciationMethod)))
                    template.DepreciationMethod = ParentEntity.DepreciationMethod;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.DepreciationToDateAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.DepreciationToDateAccountCode)))
                    template.DepreciationToDateAccountCode = ParentEntity.DepreciationToDateAccountCode;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.DeprRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.DeprRate)))
                    template.DeprRate = ParentEntity.DeprRate;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.DisposalAdjustmentAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.DisposalAdjustmentAccountCode)))
                    template.DisposalAdjustmentAccountCode = ParentEntity.DisposalAdjustmentAccountCode;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.DisposalPeriodDepr) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.DisposalPeriodDepr)))
                    template.DisposalPeriodDepr = ParentEntity.DisposalPeriodDepr;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.ExpectedLife) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.ExpectedLife)))
                    template.ExpectedLife = ParentEntity.ExpectedLife;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.FirstPeriodDepr) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.FirstPeriodDepr)))
                    template.FirstPeriodDepr = ParentEntity.FirstPeriodDepr;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.FullPeriodsDepr) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.FullPeriodsDepr)))
                    template.FullPeriodsDepr = ParentEntity.FullPeriodsDepr;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.OriginalCostAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.OriginalCostAccountCode)))
                    template.OriginalCostAccountCode = ParentEntity.OriginalCostAccountCode;

                // The raw short is copied. A Transaction status of 3, which the RecordStatusType
                // setter cannot write, still carries over this way.
                if (!this.ExcludedFields.Contains(FixedAssetsCategory.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(FixedAssetsCategory.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Create a new instance of this entity with populated fields using this instance as the template.
            /// </summary>
            public FixedAssetsCategory AsFixedAssetsCategory()
            {
                // Use the database-bound object if appropriate
                var newEntity = (ParentEntity.ParentContext != null)
                                ? ((Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewFixedAssetsCategory(initialiseValues: false, initialiseRecordId: true)
                                : new FixedAssetsCategory();

                // When the source has a context, the new entity comes from
                // CompanyDatabase.GetNewFixedAssetsCategory with initialiseValues false and
                // initialiseRecordId true. Without a context it is a bare entity with no defaults
                // and no record id, and its dates stay at DateTime.MinValue. Into runs afterwards,
                // so copied values overwrite whatever the creation step set on these fields.
                Into(newEntity);
                return newEntity;
            }
        }

        /// <summary>
        /// There is one member for each property the copy request can copy, and Into has a matching
        /// block for each. A new copyable property therefore needs both an enum member and a block.
        /// The dates and the record id have no member, so they can never be selected.
        /// </summary>
        public enum Fields
        {
            BalanceSheetGroup,
            CategoryCode,
            CategoryGroupCode,
            DepreciationAccountCode,
            DepreciationMethod,
            DepreciationToDateAccountCode,
            DeprRate,
            Description,
            DisposalAdjustmentAccountCode,
            DisposalPeriodDepr,
            ExpectedLife,
            FirstPeriodDepr,
            FullPeriodsDepr,
            Memo,
            OriginalCostAccountCode,
            RecordStatus
        }
    }
}
