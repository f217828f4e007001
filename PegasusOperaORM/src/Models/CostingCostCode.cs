/*
 * Maps one row of the jccode table to an Entity Framework entity and adds helpers to create,
 * interpret and copy it. The stored decimal CostType is read and written through CostTypeEnum, and
 * shown through CostTypeDisplayText. The stored short RecordStatus is handled the same way through
 * RecordStatusType. A new record gets its owning context, then blank defaults, then a fresh
 * RecordId. Before a save, PreSave pushes the cost code into any loaded rate rows. CopyRecord
 * starts a builder that copies a chosen set of columns into another instance or into a newly
 * created one.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Data.Entity;
    using DelegateDecompiler;

    /// <summary>
    /// Named values for CostType; these are the same numbers that CostTypeEnum and
    /// CostTypeDisplayText test, so a new code must be added in all three places.
    /// </summary>
    public static class CostingCostCodeCostTypeCodes
    {
		/// <summary>
		/// The codes are not contiguous: costs use 1 to 7, revenues 11 to 13 and write up/off 21,
		/// so values such as 8 or 14 have no meaning here and read back as Unknown.
		/// </summary>
		public static readonly decimal StockCost = 1.000000M;
		public static readonly decimal LabourCost = 2.000000M;
		public static readonly decimal Narrative = 3.000000M;
		public static readonly decimal DirectExpenseCost = 4.000000M;
		public static readonly decimal RechargeExpenseCost = 5.000000M;
		public static readonly decimal ContractorCost = 6.000000M;
		public static readonly decimal OverheadCost = 7.000000M;
		public static readonly decimal InterimBillingRevenue = 11.000000M;
		public static readonly decimal FinalBillingRevenue = 12.000000M;
		public static readonly decimal RetentionRevenue = 13.000000M;
		public static readonly decimal WriteUpOff = 21.000000M;
    }

    /// <summary>
    /// The table name here must match the string returned by GetDatabaseTableName, because the two
    /// are kept separately.
    /// </summary>
    [Table("jccode")]
    [System.Diagnostics.DebuggerDisplay("CostingCostCode [CostCode={CostCode}, Description={Description}]")]
    public class CostingCostCode : CoreModelClass
    {
        #region Standard properties

        // REQUIRED: override GetTableName() so that we can access the table name without instantiating the class
        public override string GetTableName()
        {
            // Delegates to the static method so the instance and static paths always return the
            // same name.
            return CostingCostCode.GetDatabaseTableName();
        }
        /// <summary>
        /// Static so callers can get the table name without creating an entity.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "jccode";
        }

        #endregion

        #region CONSTRUCTOR

        // REQUIRED: we want to be able to prepare a new instance of this class from either the CompanyContext or
        // from an instance of the this class.
        // If we are creating a new instance from the CompanyContext then the ParentContext needs to be set.
        // If we are creating a new instance as a result of adding a child to the parent with which it is associated then the
        // ParentContext does NOT need to be set.
        public CostingCostCode()
        {
            // NOTE: the constructor can NOT set the ParentContext (like the 'GetNewCostingCostCode' method does) because it does not know
            // if a instance of this class is being instantiated as the primary instance of this class from the CompanyContext or if it is
            // being instantiated as a result of adding a child to the parent with which it is associated.
        }
        /// <summary>
        /// Steps run in a fixed order: the context is stored first, then defaults, then the id, so
        /// SetDefaultValues runs before RecordId is assigned and cannot overwrite it.
        /// </summary>
        public CostingCostCode(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            // When false, strings stay null and dates stay at DateTime.MinValue rather than blank
            // and now.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #endregion

        /// <summary>
        /// Each mapped property pairs with a [NotMapped] twin named after the raw column; the twin
        /// is marked Obsolete with error set to true, so any use of it fails to compile and points
        /// to the mapped name.
        /// </summary>
        [Column("ja_ccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _ja_ccode { get; set; }

        [Column("ja_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _ja_desc { get; set; }

        /// <summary>
        /// Validation allows -9 to 99, a wider range than the defined codes (1 to 21); in-range
        /// values without a named code read back as Unknown.
        /// </summary>
        [Column("ja_csttype")]
        [Display(Name = "Cost Type")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostType { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostType' instead.", true)]
        public virtual decimal _ja_csttype { get; set; }

        [Column("ja_scode")]
        [Display(Name = "Sales Code")]
        public virtual string SalesCodeId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalesCodeId' instead.", true)]
        public virtual string _ja_scode { get; set; }

        [Column("ja_pcode")]
        [Display(Name = "Purchase Code")]
        public virtual string PurchaseCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseCode' instead.", true)]
        public virtual string _ja_pcode { get; set; }

        [Column("ja_stref")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _ja_stref { get; set; }

        /// <summary>
        /// Validation range is -99999 to 999999; checks run only where data-annotation validation
        /// is invoked, not on plain assignment.
        /// </summary>
        [Column("ja_factor")]
        [Display(Name = "Factor")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Factor { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Factor' instead.", true)]
        public virtual decimal _ja_factor { get; set; }

        /// <summary>
        /// Limited to 0 through 9 decimal places.
        /// </summary>
        [Column("ja_factdps")]
        [Display(Name = "Qty Decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityDecimals { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityDecimals' instead.", true)]
        public virtual decimal _ja_factdps { get; set; }

        [Column("ja_factdsc")]
        [Display(Name = "Unit Desc")]
        public virtual string UnitDesc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UnitDesc' instead.", true)]
        public virtual string _ja_factdsc { get; set; }

        /// <summary>
        /// Accepts -999999999 up to 9999999999, so the upper bound has one more digit than the
        /// lower.
        /// </summary>
        [Column("ja_qty")]
        [Display(Name = "Quantity")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Quantity { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Quantity' instead.", true)]
        public virtual decimal _ja_qty { get; set; }

        [Column("ja_used")]
        [Display(Name = "Used in System")]
        public virtual bool UsedInSystem { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UsedInSystem' instead.", true)]
        public virtual bool _ja_used { get; set; }

        [Column("ja_wgval")]
        [Display(Name = "Payroll Transfer")]
        public virtual bool PayrollTransfer { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollTransfer' instead.", true)]
        public virtual bool _ja_wgval { get; set; }

        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sq_memo { get; set; }

        /// <summary>
        /// Nullable, unlike RecordCreationDate, so SetDefaultValues leaves it null; the time of day
        /// is kept apart in the TimeCreated string.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "User Last Amendment")]
        public virtual string UserLastAmendment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("ja_empyee")]
        [Display(Name = "Employee")]
        public virtual string Employee { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Employee' instead.", true)]
        public virtual string _ja_empyee { get; set; }

        /// <summary>
        /// Non-nullable and marked OperaRequired; SetDefaultValues fills it with Now(), and the
        /// parameterless constructor leaves it at DateTime.MinValue.
        /// </summary>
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

        /// <summary>
        /// Raw status code; read it through RecordStatusType, which maps 1, 2 and 3 and reports
        /// anything else as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Child collections; only CostingCostCodeRates is touched by PreSave, and only when it is
        /// already loaded.
        /// </summary>
        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }
        [Display(Name = "Collection of Cost Code Rates")]
        public virtual ICollection<CostingCostCodeRate> CostingCostCodeRates { get; set; }
        [Display(Name = "Collection of Estimate Details")]
        public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails { get; set; }
        [Display(Name = "Collection of Framework Details")]
        public virtual ICollection<CostingFrameworkDetail> CostingFrameworkDetails { get; set; }

        /// <summary>
        /// Single related records reached from this code; none of them is assigned by the methods
        /// shown here.
        /// </summary>
        [Display(Name = "Costing Type")]
        public virtual CostingType CostingType { get; set; }
        [Display(Name = "Supply Code")]
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }
        [Display(Name = "Sales Code")]
        public virtual SalesCode SalesCode { get; set; }
        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }

        #region RecordStatusType Computed Properties and Helper Methods
        /// <summary>
        /// Gets or sets the computed RecordStatusTypes value.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Reads the status and maps it; for example, RecordStatus 3 gives Transaction and
            // RecordStatus 0 or 4 gives UnknownType.
            get
            {
                // Local constants mirror the raw values that the setter writes as literals 1 and
                // 2.
                const short ActiveState = 1;
                const short DeletedState = 2;
                const short TransactionState = 3;

                if (RecordStatus == ActiveState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DeletedState)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == TransactionState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
            // RecordStatus unchanged.
            set
            {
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
        #region CostTypeEnum Computed Properties and Helper Methods
        /// <summary>
        /// Typed view over the decimal CostType column; it holds no state of its own.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Cost Type")]
        public CostingCostCodeCostTypeEnums CostTypeEnum
        {
            get
            {
                // Decimal equality compares value, not scale, so a stored 3 or 3.0 also matches
                // 3.000000M and returns Narrative, while 8 falls through to Unknown.
                if (CostType == 1.000000M)
                    return CostingCostCodeCostTypeEnums.StockCost;

				else if (CostType == 2.000000M)
                    return CostingCostCodeCostTypeEnums.LabourCost;

				else if (CostType == 3.000000M)
                    return CostingCostCodeCostTypeEnums.Narrative;

				else if (CostType == 4.000000M)
                    return CostingCostCodeCostTypeEnums.DirectExpenseCost;

				else if (CostType == 5.000000M)
                    return CostingCostCodeCostTypeEnums.RechargeExpenseCost;

				else if (CostType == 6.000000M)
                    return CostingCostCodeCostTypeEnums.ContractorCost;

				else if (CostType == 7.000000M)
                    return CostingCostCodeCostTypeEnums.OverheadCost;

				else if (CostType == 11.000000M)
                    return CostingCostCodeCostTypeEnums.InterimBillingRevenue;

				else if (CostType == 12.000000M)
                    return CostingCostCodeCostTypeEnums.FinalBillingRevenue;

				else if (CostType == 13.000000M)
                    return CostingCostCodeCostTypeEnums.RetentionRevenue;

				else if (CostType == 21.000000M)
                    return CostingCostCodeCostTypeEnums.WriteUpOff;

                else
                    return CostingCostCodeCostTypeEnums.Unknown;
            }
            // Writes the matching code; for example, setting ContractorCost stores 6.000000M.
            set
            {
                // Unknown and any unlisted member have no case, so the existing CostType is kept.
                switch (value)
                {
                    case CostingCostCodeCostTypeEnums.StockCost:
                        CostType = 1.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.LabourCost:
                        CostType = 2.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.Narrative:
                        CostType = 3.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.DirectExpenseCost:
                        CostType = 4.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.RechargeExpenseCost:
                        CostType = 5.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.ContractorCost:
                        CostType = 6.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.OverheadCost:
                        CostType = 7.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.InterimBillingRevenue:
                        CostType = 11.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.FinalBillingRevenue:
                        CostType = 12.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.RetentionRevenue:
                        CostType = 13.000000M;
                        break;

					case CostingCostCodeCostTypeEnums.WriteUpOff:
                        CostType = 21.000000M;
                        break;

                }
            }
        }
        /// <summary>
        /// Label text for CostType, using the same code-to-value tests as CostTypeEnum; it has only
        /// a getter.
        /// </summary>
        [Computed]
        [Display(Name = "Cost Type")]
        public virtual string CostTypeDisplayText
        {
            get
            {
                // A code with no label, such as 0 on an entity built by the parameterless
                // constructor, returns an empty string.
                if (CostType == 1.000000M)
                    return "Stock (Cost)";

				else if (CostType == 2.000000M)
                    return "Labour (Cost)";

				else if (CostType == 3.000000M)
                    return "Narrative";

				else if (CostType == 4.000000M)
                    return "Direct Expense (Cost)";

				else if (CostType == 5.000000M)
                    return "Recharge Expense (Cost)";

				else if (CostType == 6.000000M)
                    return "Contractor (Cost)";

				else if (CostType == 7.000000M)
                    return "Overhead (Cost)";

				else if (CostType == 11.000000M)
                    return "Interim Billing (Revenue)";

				else if (CostType == 12.000000M)
                    return "Final Billing (Revenue)";

				else if (CostType == 13.000000M)
                    return "Retention (Revenue)";

				else if (CostType == 21.000000M)
                    return "Write Up/Off";

                else
                    return "";
            }
        }
        #endregion

        #region InitialiseObject
        /// <summary>
        /// Blanks every string column and stamps both record dates with one Now() call each.
        /// Numeric and bool columns stay at 0 and false, and the nullable audit dates stay null.
        /// </summary>
        public void SetDefaultValues()
        {
            CostCode = "";
            Description = "";
            SalesCodeId = "";
            PurchaseCode = "";
            StockReference = "";
            UnitDesc = "";
            Memo = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmendment = "";
            Employee = "";
            // The two Now() calls are separate, so the creation and modified stamps can differ
            // slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 reads back as RecordStatusTypes.Active.
            RecordStatus = 1;
        }
        #endregion

        /// <summary>
        /// Runs before this entity is saved through the given context and keeps each loaded rate
        /// row carrying the same CostCode as this record.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // IsLoaded is tested first, and && short-circuits, so the collection property is read
            // only when EF has already loaded it. Rates that are not loaded are left as they are.
            if (context.Entry(this).Collection(p => p.CostingCostCodeRates).IsLoaded && CostingCostCodeRates != null)
            {
                foreach (CostingCostCodeRate item in CostingCostCodeRates)
                {
                    // Overwrites the rate's CostCode with this record's value, so a change to
                    // CostCode reaches its loaded rates.
                    item.CostCode = CostCode;
                }
            }
        }

        /// <summary>
        /// Replaces any existing RecordId with the value from NewId(); call it only for records
        /// that are meant to be new.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #region CopyRecord code

        /// <summary>
        /// Columns that the copy builder can move; RecordId, RecordCreationDate,
        /// RecordLastModifiedDate and the navigation properties are not listed, so a copy never
        /// carries them.
        /// </summary>
        public enum Fields
        {
			CostCode,
			CostType,
			DateCreated,
			DateLastAmendment,
			Description,
			Employee,
			Factor,
			Memo,
			PayrollTransfer,
			PurchaseCode,
			Quantity,
			QuantityDecimals,
			RecordStatus,
			SalesCodeId,
			StockReference,
			TimeCreated,
			TimeLastAmendment,
			UnitDesc,
			UsedInSystem,
			UserCreated,
			UserLastAmendment,
        } // used for CopyRecord function

        /// <summary>
        /// Entry point for a fluent copy, for example
        /// CopyRecord().ExceptFields(Fields.Memo).Into(other), which copies every listed column
        /// except Memo.
        /// </summary>
        public CostingCostCodeCopyRecordRequest CopyRecord()
        {
            return new CostingCostCodeCopyRecordRequest(this);
        }
        /// <summary>
        /// Holds the source entity and the include and exclude lists; nothing is copied until Into
        /// or AsCostingCostCode runs.
        /// </summary>
        public class CostingCostCodeCopyRecordRequest
        {
            /// <summary>
            /// An empty IncludedFields means every field is included.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            CostingCostCode ParentEntity { get; set; }
            CostingCostCode TemplateSalesAccount { get; set; }

            public CostingCostCodeCopyRecordRequest(CostingCostCode entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list rather than adding to it, so
            /// WithFields(A).WithFields(B) includes only B; the first parameter ensures the list is
            /// never left empty.
            /// </summary>
            public CostingCostCodeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Also replaces the list on each call; exclusions win over inclusions when Into runs.
            /// </summary>
            public CostingCostCodeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Copies each field that passes two tests: it is not excluded, and either no include
            /// list is set or the field is in it. For example, WithFields(Description, Memo) with
            /// ExceptFields(Memo) copies only Description.
            /// </summary>
            public void Into(CostingCostCode template)
            {
                // Values are assigned directly; strings are shared references, which is harmless
                // because strings are immutable.
                if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode))) template.CostCode = ParentEntity.CostCode;
                if (!ExcludedFields.Contains(Fields.CostType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostType))) template.CostType = ParentEntity.CostType;
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Employee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Employee))) template.Employee = ParentEntity.Employee;
                if (!ExcludedFields.Contains(Fields.Factor) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Factor))) template.Factor = ParentEntity.Factor;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.PayrollTransfer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollTransfer))) template.PayrollTransfer = ParentEntity.PayrollTransfer;
                if (!ExcludedFields.Contains(Fields.PurchaseCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseCode))) template.PurchaseCode = ParentEntity.PurchaseCode;
                if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity))) template.Quantity = ParentEntity.Quantity;
                if (!ExcludedFields.Contains(Fields.QuantityDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityDecimals))) template.QuantityDecimals = ParentEntity.QuantityDecimals;
                // RecordStatus is copied as a raw value unless excluded, so a copy made from a
                // deleted record (2) is also marked deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SalesCodeId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesCodeId))) template.SalesCodeId = ParentEntity.SalesCodeId;
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))) template.StockReference = ParentEntity.StockReference;
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.UnitDesc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnitDesc))) template.UnitDesc = ParentEntity.UnitDesc;
                if (!ExcludedFields.Contains(Fields.UsedInSystem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UsedInSystem))) template.UsedInSystem = ParentEntity.UsedInSystem;
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment))) template.UserLastAmendment = ParentEntity.UserLastAmendment;
			}
            /// <summary>
            /// Builds a target, copies the selected fields into it and returns it; the result is
            /// not added to any context here.
            /// </summary>
            public CostingCostCode AsCostingCostCode()
            {
                CostingCostCode newEntity;
                // With a context, the new entity comes from the context's
                // GetNewCostingCostCode(false, true); otherwise it is built without one.
                if (ParentEntity.ParentContext != null)
                {
                    newEntity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingCostCode(false, true);
                }
                else
                {
                    // This path sets no defaults and no RecordId, so any field not copied stays
                    // null, zero or DateTime.MinValue.
                    newEntity = new CostingCostCode();
                }
                // Field selection is applied after the target is created, so copied values
                // overwrite anything the factory set.
                Into(newEntity);
                return newEntity;
            }
        }
        #endregion
    }
}
