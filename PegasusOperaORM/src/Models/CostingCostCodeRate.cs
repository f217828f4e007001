/*
 * Maps one row of the jccost table to an entity holding a cost code's rate, payment number,
 * overhead settings, an extended-cost selector and the shared audit and state columns. The
 * constructor that takes a context can fill in defaults and a new record id. The CostingCostCode
 * navigation property looks up the matching cost code row through that context on first read and
 * caches it, and PreSave copies the code of a fetched or assigned row back into CostCode before
 * saving. Computed properties turn the stored decimal and short codes into enums and display text.
 * The nested copy request copies a chosen set of fields from this record into another one, or into
 * a newly created one.
 */
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Stored values of UseExtCost. They are static readonly decimals rather than constants, so
    /// they cannot serve as case labels, and the getters below compare against them with == in
    /// if/else chains.
    /// </summary>
    public static class CostingCostCodeRateUseExtCostCodes
    {
        public static readonly decimal ByCostCode = 0M;
        public static readonly decimal Sell = 1M;
        public static readonly decimal Cost = 2M;
        public static readonly decimal Pay = 3M;
    }

    /// <summary>
    /// The Table attribute and both table-name methods all carry the same name, so a rename has to
    /// change all three.
    /// </summary>
    [Table("jccost")]
    [DebuggerDisplay("CostingCostCodeRate [CostCode={CostCode}, CostRate={CostRate}]")]
    public class CostingCostCodeRate : CoreModelClass
    {
        public override string GetTableName() { return "jccost"; }
        static public string GetDatabaseTableName() { return "jccost"; }

        /// <summary>
        /// Lazy cache for the CostingCostCode property. The flag becomes true once a lookup has run
        /// or the setter has been used, and after that the getter returns the cached value, even
        /// when it is null.
        /// </summary>
        CostingCostCode __CostingCostCode = null;
        bool __FetchedCostingCostCode = false;

        public CostingCostCodeRate() : base() { }

        /// <summary>
        /// ParentContext is assigned before the optional steps so it is already in place when they
        /// run. The parameterless constructor leaves it unset, and a later read of CostingCostCode
        /// then throws unless the cache has been set.
        /// </summary>
        public CostingCostCodeRate(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// String columns get empty strings instead of null, and both required record dates get
        /// Now(). RecordStatus 1 reads back as RecordStatusTypes.Active. DateCreated and
        /// DateLastAmendment stay null, and numeric columns stay 0, so UseExtCost reads as
        /// ByCostCode.
        /// </summary>
        public void SetDefaultValues()
        {
            CostCode = "";
            PaymentNumber = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmendment = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Keeps the key column in line with the navigation property. If a cost code row was
        /// fetched or assigned and is not null, its code replaces CostCode, so assigning
        /// CostingCostCode is enough to relink the rate. If the property was set to null, CostCode
        /// is left as it was.
        /// </summary>
        internal override void PreSave(Core.CoreContext context)
        {
            if (__FetchedCostingCostCode && __CostingCostCode != null)
            {
                CostCode = __CostingCostCode.CostCode;
            }
        }

        /// <summary>
        /// RecordId and NewId come from the base class. Call this only for a record that will be
        /// inserted, because it replaces any existing id.
        /// </summary>
        public void SetNewRecordId() { RecordId = NewId(); }

        /// <summary>
        /// Only creates the request. Nothing is copied until Into or AsCostingCostCodeRate is
        /// called on it.
        /// </summary>
        public CostingCostCodeRateCopyRecordRequest CopyRecord()
        {
            return new CostingCostCodeRateCopyRecordRequest(this);
        }

        [Column("jo_ccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }

        /// <summary>
        /// Each underscore-prefixed twin is NotMapped and marked Obsolete with error set to true,
        /// so any use of it fails to compile and it never reaches the database.
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _jo_ccode { get; set; }

        /// <summary>
        /// The Range limits here and on the other columns are applied by validation only. The
        /// setters accept any value.
        /// </summary>
        [Column("jo_rate")]
        [Display(Name = "Cost Rate")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostRate { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'CostRate' instead.", true)]
        public virtual decimal _jo_rate { get; set; }

        [Column("jo_wgpay")]
        [Display(Name = "Payment Number")]
        public virtual string PaymentNumber { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'PaymentNumber' instead.", true)]
        public virtual string _jo_wgpay { get; set; }

        /// <summary>
        /// Use Ext Cost?. This is a CostingCostCodeRateUseExtCostEnums type.
        /// </summary>
        [Column("jo_extcost")]
        [Display(Name = "Use Ext Cost?")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UseExtCost { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'UseExtCost' instead.", true)]
        public virtual decimal _jo_extcost { get; set; }

        [Column("jo_cstunit")]
        [Display(Name = "Cost")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Cost { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'Cost' instead.", true)]
        public virtual decimal _jo_cstunit { get; set; }

        [Column("jo_ohval")]
        [Display(Name = "Overhead Amount")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverheadAmount { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'OverheadAmount' instead.", true)]
        public virtual decimal _jo_ohval { get; set; }

        [Column("jo_ohmult")]
        [Display(Name = "Overhead Multiply?")]
        public virtual bool OverheadMultiply { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'OverheadMultiply' instead.", true)]
        public virtual bool _jo_ohmult { get; set; }

        [Column("jo_ohperc")]
        [Display(Name = "Overhead Percentage")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverheadPercentage { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'OverheadPercentage' instead.", true)]
        public virtual decimal _jo_ohperc { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "user Last Amendment")]
        public virtual string UserLastAmendment { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary>
        /// Non-nullable and marked OperaRequired. SetDefaultValues fills it, but the parameterless
        /// constructor leaves it at DateTime's default value.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State. This is a Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes type.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped()]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }


        /// <summary>
        /// Neither collection is initialised in this class, so each stays null until something
        /// assigns or loads it.
        /// </summary>
        [Display(Name = "Collection of Job Details")]
        public virtual ICollection<CostingJobDetail> CostingJobDetails { get; set; }

        [Display(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        /// <summary>
        /// Read by the CostingCostCode getter only to decide whether a lookup may run.
        /// </summary>
        [Column("_fk_company_jccost_jccode_costingcostcode_ja_ccode")]
        [Display(Name = "Foreign key field for jccode to jccost - CostingCostCode to CostingCostCodeRates")]
        public virtual string _VirtualForeignKeyForfkcompanyjccostjccodecostingcostcodejaccode { get; set; }

        [NotMapped()]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyjccostjccodecostingcostcodejaccode' instead.", true)]
        public virtual string __fk_company_jccost_jccode_costingcostcode_ja_ccode { get; set; }

        /// <summary>
        /// On the first read, and only while both the foreign key property and the cache are null,
        /// this queries CostingCostCodes for the first row whose CostCode equals this record's
        /// CostCode and sets the fetched flag. For example, with CostCode "A1" and no matching row,
        /// null is cached, and a later change to CostCode does not trigger a new query. When the
        /// foreign key property has a value, no query runs and the cached field is returned as it
        /// is.
        /// </summary>
        [Display(Name = "Cost Code")]
        public virtual CostingCostCode CostingCostCode
        {
            get
            {
                if (!__FetchedCostingCostCode)
                {
                    if (_VirtualForeignKeyForfkcompanyjccostjccodecostingcostcodejaccode == null && __CostingCostCode == null)
                    {
                        // A null ParentContext casts to null and hits the exception below. A
                        // context of another type makes the cast itself throw.
                        CompanyDatabase DB = (CompanyDatabase)ParentContext;
                        if (DB == null)
                            throw new Exception("Unable to obtain parent context");

                        __CostingCostCode = DB.CostingCostCodes.Where(p => p.CostCode == this.CostCode).FirstOrDefault();
                        __FetchedCostingCostCode = true;
                    }
                }
                return __CostingCostCode;
            }
            set
            {
                __FetchedCostingCostCode = true;
                __CostingCostCode = value;
            }
        }


        /// <summary>
        /// Read side: 1 is Active, 2 is Deleted, 3 is Transaction, and any other value is
        /// UnknownType. The setter handles only Active and Deleted. Assigning Transaction or
        /// UnknownType leaves RecordStatus unchanged, so the value read back may differ from the
        /// one assigned.
        /// </summary>
        [NotMapped()]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short ACTIVEVAL = (short)1;
                const short DELETEVAL = (short)2;
                const short TRANVAL = (short)3;

                if (RecordStatus == ACTIVEVAL)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DELETEVAL)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == TRANVAL)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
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


        /// <summary>
        /// Reads UseExtCost through the code table. For example, a stored 2 gives Cost. Values 4 to
        /// 9, which the Range attribute allows, read as Unknown. Assigning Unknown leaves
        /// UseExtCost unchanged.
        /// </summary>
        [NotMapped()]
        [Computed]
        [Display(Name = "Use Ext Cost?")]
        public CostingCostCodeRateUseExtCostEnums UseExtCostEnum
        {
            get
            {
                if (UseExtCost == CostingCostCodeRateUseExtCostCodes.ByCostCode)
                    return CostingCostCodeRateUseExtCostEnums.ByCostCode;
                else if (UseExtCost == CostingCostCodeRateUseExtCostCodes.Sell)
                    return CostingCostCodeRateUseExtCostEnums.Sell;
                else if (UseExtCost == CostingCostCodeRateUseExtCostCodes.Cost)
                    return CostingCostCodeRateUseExtCostEnums.Cost;
                else if (UseExtCost == CostingCostCodeRateUseExtCostCodes.Pay)
                    return CostingCostCodeRateUseExtCostEnums.Pay;
                else
                    return CostingCostCodeRateUseExtCostEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case CostingCostCodeRateUseExtCostEnums.ByCostCode:
                        UseExtCost = CostingCostCodeRateUseExtCostCodes.ByCostCode;
                        break;
                    case CostingCostCodeRateUseExtCostEnums.Sell:
                        UseExtCost = CostingCostCodeRateUseExtCostCodes.Sell;
                        break;
                    case CostingCostCodeRateUseExtCostEnums.Cost:
                        UseExtCost = CostingCostCodeRateUseExtCostCodes.Cost;
                        break;
                    case CostingCostCodeRateUseExtCostEnums.Pay:
                        UseExtCost = CostingCostCodeRateUseExtCostCodes.Pay;
                        break;
                }                
            }
        }



        /// <summary>
        /// Same mapping as UseExtCostEnum, but gives text: 0 yields "By Cost Code Definition", and
        /// any value outside 0 to 3 yields an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Use Ext Cost?")]
        public virtual string UseExtCostDisplayText
        {
            get
            {
                if (UseExtCost == CostingCostCodeRateUseExtCostCodes.ByCostCode)
                    return "By Cost Code Definition";
                else if (UseExtCost == CostingCostCodeRateUseExtCostCodes.Sell)
                    return "Sell";
                else if (UseExtCost == CostingCostCodeRateUseExtCostCodes.Cost)
                    return "Cost";
                else if (UseExtCost == CostingCostCodeRateUseExtCostCodes.Pay)
                    return "Pay";
                else
                    return "";
            }
        }

        /// <summary>
        /// Lists the columns the copy request can copy. RecordCreationDate, RecordLastModifiedDate,
        /// the foreign key column and the navigation property are not listed, so Into never copies
        /// them.
        /// </summary>
        public enum Fields
        {
            Cost,
            CostCode,
            CostRate,
            DateCreated,
            DateLastAmendment,
            OverheadAmount,
            OverheadMultiply,
            OverheadPercentage,
            PaymentNumber,
            RecordStatus,
            TimeCreated,
            TimeLastAmendment,
            UseExtCost,
            UserCreated,
            UserLastAmendment,
        }

        /// <summary>
        /// Fluent builder returned by CopyRecord. It holds the source record and optional include
        /// and exclude lists, and applies them in Into.
        /// </summary>
        public class CostingCostCodeRateCopyRecordRequest
        {
            CostingCostCodeRate ParentEntity { get; set; }

            CostingCostCodeRate TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty. An empty include list means every field is eligible.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingCostCodeRateCopyRecordRequest(CostingCostCodeRate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list instead of adding to it, so calling it twice keeps only
            /// the second call's fields. The first parameter makes at least one field required.
            /// Order does not matter, because Into only tests membership.
            /// </summary>
            public CostingCostCodeRateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way as WithFields. Exclusion takes precedence
            /// over inclusion in Into.
            /// </summary>
            public CostingCostCodeRateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each field from the source record to the target when the field is not
            /// excluded and the include list is empty or contains it. For example, WithFields(Cost,
            /// CostRate) followed by ExceptFields(Cost) copies only CostRate. The target's
            /// navigation cache is not touched, so if the target had already fetched a cost code
            /// row, its PreSave replaces the copied CostCode with that row's code.
            /// </summary>
            public void Into(CostingCostCodeRate template)
            {
                if (!ExcludedFields.Contains(Fields.Cost) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Cost)))
                    template.Cost = this.ParentEntity.Cost;

                if (!ExcludedFields.Contains(Fields.CostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostCode)))
                    template.CostCode = this.ParentEntity.CostCode;

                if (!ExcludedFields.Contains(Fields.CostRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CostRate)))
                    template.CostRate = this.ParentEntity.CostRate;

                if (!ExcludedFields.Contains(Fields.DateCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = this.ParentEntity.DateCreated;

                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = this.ParentEntity.DateLastAmendment;

                if (!ExcludedFields.Contains(Fields.OverheadAmount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OverheadAmount)))
                    template.OverheadAmount = this.ParentEntity.OverheadAmount;

                if (!ExcludedFields.Contains(Fields.OverheadMultiply) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OverheadMultiply)))
                    template.OverheadMultiply = this.ParentEntity.OverheadMultiply;

                if (!ExcludedFields.Contains(Fields.OverheadPercentage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OverheadPercentage)))
                    template.OverheadPercentage = this.ParentEntity.OverheadPercentage;

                if (!ExcludedFields.Contains(Fields.PaymentNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PaymentNumber)))
                    template.PaymentNumber = this.ParentEntity.PaymentNumber;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.TimeCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = this.ParentEntity.TimeCreated;

                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = this.ParentEntity.TimeLastAmendment;

                if (!ExcludedFields.Contains(Fields.UseExtCost) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UseExtCost)))
                    template.UseExtCost = this.ParentEntity.UseExtCost;

                if (!ExcludedFields.Contains(Fields.UserCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = this.ParentEntity.UserCreated;

                if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserLastAmendment)))
                    template.UserLastAmendment = this.ParentEntity.UserLastAmendment;
            }

            /// <summary>
            /// When the source has a context, the new record comes from the context's
            /// GetNewCostingCostCodeRate. Otherwise the parameterless constructor is used, so there
            /// are no defaults, no record id and no context, and any field not copied keeps its
            /// type default, which is null for strings.
            /// </summary>
            public CostingCostCodeRate AsCostingCostCodeRate()
            {
                CostingCostCodeRate newEntity;

                if (ParentEntity.ParentContext != null)
                    newEntity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingCostCodeRate(false, true);
                else
                    newEntity = new CostingCostCodeRate();

                // The copy runs after creation, so copied fields overwrite any values the
                // context's factory method set.
                Into(newEntity);
                return newEntity;
            }
        }
    }
}
