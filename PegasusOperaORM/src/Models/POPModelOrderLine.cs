/*
 * Maps one row of the dmline table to an Entity Framework entity with typed, validated properties
 * and a set of navigation properties. A new line is built either bare or through the
 * context-taking constructor, which can fill defaults and assign a record id. Nominal department
 * and project are not mapped: their getters look them up lazily through the context's
 * PurchaseToNominalCompany and cache them in private fields, and PreSave writes their codes back
 * into the code columns. The nested copy request copies chosen scalar columns from this line onto
 * another line, or onto a fresh one it creates.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name given here must match the literals returned by GetTableName and
    /// GetDatabaseTableName. All three are separate strings, so renaming the table means changing
    /// each one.
    /// </summary>
    [Table("dmline")]
    [DebuggerDisplay("POPModelOrderLine [ModelReference={ModelReference}, ModelLine={ModelLine}, StockReference={StockReference}, Description={Description}]")]
    public class POPModelOrderLine : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name, for code that holds an entity. GetDatabaseTableName
        /// returns the same value without one.
        /// </summary>
        public override string GetTableName()
        {
            return "dmline";
        }
        /// <summary>
        /// Static form of the same name, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmline";
        }

        /// <summary>
        /// Entity Framework needs a parameterless constructor to materialize rows. Here every
        /// property keeps its CLR default: strings are null, numbers zero, bools false, nullable
        /// dates null, RecordStatus 0 (read as UnknownType) and the record dates DateTime.MinValue.
        /// No context is set, so NominalDepartment and NominalProject return null without any
        /// lookup.
        /// </summary>
        public POPModelOrderLine()
        {

        }

        /// <summary>
        /// ParentContext is assigned before either optional step, so both run with the context in
        /// place and the lazy nominal lookups can use it later. Passing false for both flags gives
        /// an entity with only the context set.
        /// </summary>
        public POPModelOrderLine(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Gives every string column an empty string, so a fresh line holds empty strings rather
        /// than nulls, and stamps both record dates. Decimal, int and bool columns keep zero or
        /// false. The nullable dates DateRequired, DateQuoteObtained, DateCreated and
        /// DateLastAmendment stay null.
        /// </summary>
        public void SetDefaultValues()
        {
            this.ModelReference = "";
            this.PurchaseAccountCode = "";
            this.LedgerAccountCode = "";
            this.SuppliersStockReference = "";
            this.StockReference = "";
            this.Description = "";
            this.ExtendedWarehouse = "";
            this.IntendedWarehouseReference = "";
            this.JobNumber = "";
            this.Phase = "";
            this.CostCode = "";
            this.JobLineNumber = "";
            this.QualityRequired = "";
            this.CurrencyCode = "";
            this.TimeCreated = "";
            this.UserCreated = "";
            this.TimeLastAmendment = "";
            this.UserLastAmended = "";
            this.Comments = "";
            this.SupplyCode = "";
            this.DeliveryReference = "";
            this.CommentForReceipt = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            this.CostCentreCode = "";
            // Only the record dates are stamped here; DateCreated and DateLastAmendment are
            // separate columns and are not set.
            this.RecordCreationDate = base.Now();
            this.RecordLastModifiedDate = base.Now();
            // 1 is the code that RecordStatusType reads back as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Copies the cached nominal objects back into their code columns; the context argument is
        /// not read. A code is overwritten only when its object was fetched or assigned and is
        /// non-null, so assigning null to NominalDepartment leaves NominalDepartmentCode as it was.
        /// The cache is not cleared when the code changes. So a line whose department was read
        /// under code A, and whose NominalDepartmentCode was then set to B, gets A back here.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedNominalDepartment && __NominalDepartment != null)
            {
                this.NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
            }
            if (__FetchedNominalProject && __NominalProject != null)
            {
                this.NominalProjectCode = __NominalProject.NominalProjectCode;
            }
        }

        /// <summary>
        /// Overwrites any RecordId already held with a value from base.NewId().
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = base.NewId();
        }


        /// <summary>
        /// Starts a fluent copy: narrow it with WithFields or ExceptFields, then finish with
        /// Into(target) or AsPOPModelOrderLine(). The request keeps a reference to this line, so
        /// values are read when Into runs, not when CopyRecord is called.
        /// </summary>
        public POPModelOrderLineCopyRecordRequest CopyRecord()
        {
            return new POPModelOrderLineCopyRecordRequest(this);
        }

        /// <summary>
        /// Each mapped property names its column with Column and its label with Display. The
        /// properties are virtual so that Entity Framework proxies can override them.
        /// </summary>
        [Column("do_dmref")]
        [Display(Name = "Model Reference")]
        public virtual string ModelReference
        {
            get;
            set;
        }

        /// <summary>
        /// The underscore properties repeat the column names. NotMapped keeps them out of the
        /// table, and Obsolete with error set to true makes any use a compile error that names the
        /// property to use instead, so they hold no data at run time.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ModelReference' instead.", true)]
        public virtual string _do_dmref
        {
            get;
            set;
        }

        /// <summary>
        /// Range checks apply only when DataAnnotations validation runs; they do not clamp a value
        /// set in code. Here a ModelLine of 9999999 passes and 10000000 fails.
        /// </summary>
        [Column("do_dmline")]
        [Display(Name = "Model Line")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal ModelLine
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ModelLine' instead.", true)]
        public virtual decimal _do_dmline
        {
            get;
            set;
        }

        [Column("do_account")]
        [Display(Name = "Supplier Account")]
        public virtual string PurchaseAccountCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _do_account
        {
            get;
            set;
        }

        [Column("do_ledger")]
        [Display(Name = "Ledger Account")]
        public virtual string LedgerAccountCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'LedgerAccountCode' instead.", true)]
        public virtual string _do_ledger
        {
            get;
            set;
        }

        [Column("do_supref")]
        [Display(Name = "Supplier's Stock Ref")]
        public virtual string SuppliersStockReference
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'SuppliersStockReference' instead.", true)]
        public virtual string _do_supref
        {
            get;
            set;
        }

        [Column("do_cnref")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _do_cnref
        {
            get;
            set;
        }

        [Column("do_desc")]
        [Display(Name = "Description")]
        public virtual string Description
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _do_desc
        {
            get;
            set;
        }

        [Column("do_extend")]
        [Display(Name = "Extended Warehouse")]
        public virtual string ExtendedWarehouse
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ExtendedWarehouse' instead.", true)]
        public virtual string _do_extend
        {
            get;
            set;
        }

        [Column("do_cwcode")]
        [Display(Name = "Intended Warehouse")]
        public virtual string IntendedWarehouseReference
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
        public virtual string _do_cwcode
        {
            get;
            set;
        }

        [Column("do_jcstdoc")]
        [Display(Name = "Job")]
        public virtual string JobNumber
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _do_jcstdoc
        {
            get;
            set;
        }

        [Column("do_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'Phase' instead.", true)]
        public virtual string _do_jphase
        {
            get;
            set;
        }

        [Column("do_jccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _do_jccode
        {
            get;
            set;
        }

        [Column("do_jline")]
        [Display(Name = "Job Line")]
        public virtual string JobLineNumber
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual string _do_jline
        {
            get;
            set;
        }

        /// <summary>
        /// Validation accepts -99999999 up to 999999999; SetDefaultValues leaves the value at 0.
        /// </summary>
        [Column("do_reqqty")]
        [Display(Name = "Quantity Required")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal QuantityRequired
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'QuantityRequired' instead.", true)]
        public virtual decimal _do_reqqty
        {
            get;
            set;
        }

        [Column("do_reqqua")]
        [Display(Name = "Quality Required")]
        public virtual string QualityRequired
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'QualityRequired' instead.", true)]
        public virtual string _do_reqqua
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a line with no required date stores null; SetDefaultValues does not set it.
        /// </summary>
        [Column("do_reqdat")]
        [Display(Name = "Date Required")]
        public virtual DateTime? DateRequired
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DateRequired' instead.", true)]
        public virtual DateTime? _do_reqdat
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to false on both construction paths.
        /// </summary>
        [Column("do_quoted")]
        [Display(Name = "Quote Obtained")]
        public virtual bool QuoteObtained
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'QuoteObtained' instead.", true)]
        public virtual bool _do_quoted
        {
            get;
            set;
        }

        [Column("do_quodat")]
        [Display(Name = "Date Quote Obtained")]
        public virtual DateTime? DateQuoteObtained
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DateQuoteObtained' instead.", true)]
        public virtual DateTime? _do_quodat
        {
            get;
            set;
        }

        [Column("do_price")]
        [Display(Name = "Price")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal Price
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'Price' instead.", true)]
        public virtual decimal _do_price
        {
            get;
            set;
        }

        [Column("do_value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal Value
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _do_value
        {
            get;
            set;
        }

        /// <summary>
        /// Validation accepts -9999 up to 99999, so a value of 100000 fails while 12.5 passes.
        /// </summary>
        [Column("do_discp")]
        [Display(Name = "Discount Percentage")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal DiscountPercentage
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DiscountPercentage' instead.", true)]
        public virtual decimal _do_discp
        {
            get;
            set;
        }

        [Column("do_discv")]
        [Display(Name = "Discounted Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal DiscountedValue
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DiscountedValue' instead.", true)]
        public virtual decimal _do_discv
        {
            get;
            set;
        }

        [Column("do_orddso")]
        [Display(Name = "Apply Overall Disc.")]
        public virtual bool ApplyOverallDiscount
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ApplyOverallDiscount' instead.", true)]
        public virtual bool _do_orddso
        {
            get;
            set;
        }

        [Column("do_currcy")]
        [Display(Name = "Currency")]
        public virtual string CurrencyCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _do_currcy
        {
            get;
            set;
        }

        /// <summary>
        /// Limited to 0 through 9 by validation, the same range as ForeignUnitDecimal.
        /// </summary>
        [Column("do_dplace")]
        [Display(Name = "Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal DecimalPlaces
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DecimalPlaces' instead.", true)]
        public virtual decimal _do_dplace
        {
            get;
            set;
        }

        /// <summary>
        /// This sq_crdate column is distinct from RecordCreationDate (datecreated). The copy
        /// request copies this one but never RecordCreationDate.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate
        {
            get;
            set;
        }

        /// <summary>
        /// Time is held as a string beside the DateCreated date; SetDefaultValues sets it empty.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime
        {
            get;
            set;
        }

        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser
        {
            get;
            set;
        }

        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate
        {
            get;
            set;
        }

        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime
        {
            get;
            set;
        }

        [Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual string UserLastAmended
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser
        {
            get;
            set;
        }

        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo
        {
            get;
            set;
        }

        [Column("do_suppcde")]
        [Display(Name = "Supply Code")]
        public virtual string SupplyCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'SupplyCode' instead.", true)]
        public virtual string _do_suppcde
        {
            get;
            set;
        }

        [Column("do_delref")]
        [Display(Name = "Delivery Reference")]
        public virtual string DeliveryReference
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DeliveryReference' instead.", true)]
        public virtual string _do_delref
        {
            get;
            set;
        }

        [Column("do_comment")]
        [Display(Name = "Comment For Receipt")]
        public virtual string CommentForReceipt
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'CommentForReceipt' instead.", true)]
        public virtual string _do_comment
        {
            get;
            set;
        }

        [Column("do_fundec")]
        [Display(Name = "Foreign Unit Decimal")]
        [Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal ForeignUnitDecimal
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ForeignUnitDecimal' instead.", true)]
        public virtual decimal _do_fundec
        {
            get;
            set;
        }

        /// <summary>
        /// An int column, so it reads as 0 when never set; it is listed in Fields and copied like
        /// the string job columns.
        /// </summary>
        [Column("do_jlineid")]
        [Display(Name = "Job Line ID")]
        public virtual int JobLineId
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'JobLineId' instead.", true)]
        public virtual int _do_jlineid
        {
            get;
            set;
        }

        /// <summary>
        /// PreSave may replace this value with the code of a cached NominalProject.
        /// </summary>
        [Column("do_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _do_project
        {
            get;
            set;
        }

        /// <summary>
        /// Stored in column do_job. PreSave may replace this value with the code of a cached
        /// NominalDepartment.
        /// </summary>
        [Column("do_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _do_job
        {
            get;
            set;
        }

        [Column("do_cntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _do_cntr
        {
            get;
            set;
        }

        /// <summary>
        /// Marked required for validation. SetDefaultValues fills it, but a bare-constructed line
        /// holds DateTime.MinValue. The copy request never copies it, so a line from
        /// AsPOPModelOrderLine without a context keeps that value.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        {
            get;
            set;
        }

        /// <summary>
        /// Like RecordCreationDate, it is set by SetDefaultValues, never copied, and not refreshed
        /// by anything in this class on later edits.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        {
            get;
            set;
        }

        /// <summary>
        /// Raw status code behind RecordStatusType: 1 is Active, 2 Deleted, 3 Transaction, and any
        /// other value UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state
        {
            get;
            set;
        }

        /// <summary>
        /// Cache for the NominalDepartment lookup. The flag records that a lookup or assignment
        /// happened, so a lookup that found nothing leaves null cached and is not repeated.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        private bool __FetchedNominalDepartment = false;

        /// <summary>
        /// Same cache-and-flag pair for NominalProject.
        /// </summary>
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;

        /// <summary>
        /// Mapped navigation properties; being virtual, Entity Framework proxies can lazy-load
        /// them. The copy request copies none of them.
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.PurchaseAccount PurchaseAccount
        {
            get;
            set;
        }

        [Display(Name = "Names (Stk)")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockItem StockItem
        {
            get;
            set;
        }

        [Display(Name = "Exchange Rate")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.SystemExchangeRate Currency
        {
            get;
            set;
        }

        [Display(Name = "Warehouse")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockWarehouse IntendedWarehouse
        {
            get;
            set;
        }

        [Display(Name = "Model Order Header")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.POPModelOrderHeader Model
        {
            get;
            set;
        }

        /// <summary>
        /// NotMapped, so Entity Framework neither loads nor saves it. The getter looks it up, and
        /// PreSave saves it through NominalDepartmentCode.
        /// </summary>
        [Display(Name = "Nominal Department")]
        [NotMapped]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.NominalDepartment NominalDepartment
        {
            get
            {
                // The lookup runs only when nothing is cached and a context with a
                // PurchaseToNominalCompany exists. Otherwise the getter returns null and leaves
                // the flag false, so a later read with a context can still look it up.
                // ParentContext must be a CompanyDatabase, or the cast in this condition throws.
                if (__FetchedNominalDepartment == false && ParentContext != null && (((CompanyDatabase)ParentContext).PurchaseToNominalCompany != null) && __NominalDepartment == null)
                {
                    CompanyDatabase i = ((CompanyDatabase)ParentContext);
                    if (i == null)
                        throw new Exception("Unable to obtain parent context");
                    // Matches on the current NominalDepartmentCode. FirstOrDefault gives null when
                    // nothing matches, and the flag is set anyway. For example, a code with no
                    // such department caches null, and changing the code to a valid one afterwards
                    // still returns null.
                    __NominalDepartment = i.PurchaseToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == NominalDepartmentCode);
                    __FetchedNominalDepartment = true;
                }

                return __NominalDepartment;
            }
            // Entity Framework does not track NotMapped properties, so an Unchanged entry is
            // marked Modified here to get the row saved; Added, Modified and Detached entries are
            // left alone. The value is cached with the flag set, so reads return it without a
            // lookup, and PreSave copies its code when it is not null.
            set
            {
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;

                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        [Display(Name = "Nominal Project")]
        [NotMapped]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.NominalProject NominalProject
        {
            get
            {
                // Same conditions as the department getter: no cached value, a context, and a
                // PurchaseToNominalCompany; the context must be a CompanyDatabase.
                if (__FetchedNominalProject == false && ParentContext != null && (((CompanyDatabase)ParentContext).PurchaseToNominalCompany != null) && __NominalProject == null)
                {
                    CompanyDatabase i = ((CompanyDatabase)ParentContext);
                    if (i == null)
                        throw new Exception("Unable to obtain parent context");
                    // Matches on the current NominalProjectCode. A miss caches null and is not
                    // retried, even if the code changes afterwards.
                    __NominalProject = i.PurchaseToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == NominalProjectCode);
                    __FetchedNominalProject = true;
                }

                return __NominalProject;
            }
            // Marks an Unchanged entry Modified, since this NotMapped change is otherwise
            // invisible to the change tracker, then caches the value for reads and PreSave.
            set
            {
                if (ParentContext != null && ParentContext.Entry(this).State == System.Data.Entity.EntityState.Unchanged)
                    ParentContext.Entry(this).State = System.Data.Entity.EntityState.Modified;

                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        /// <summary>
        /// Mapped navigations like those above, also not copied by the copy request.
        /// </summary>
        [Display(Name = "Job Detail")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.CostingJobDetail CostingJobDetail
        {
            get;
            set;
        }

        [Display(Name = "Stock Per Warehouse")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockPerWarehouse StockPerWarehouse
        {
            get;
            set;
        }

        /// <summary>
        /// Typed view of RecordStatus; NotMapped, so it has no column of its own.
        /// </summary>
        [NotMapped]
        [ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The codes are local constants compared with RecordStatus. For example, a stored
                // 3 reads as Transaction, and the 0 left by the bare constructor reads as
                // UnknownType.
                short __RecordStatusType_Active = ((short)(1));
                short __RecordStatusType_Deleted = ((short)(2));
                short __RecordStatusType_Transaction = ((short)(3));
                
                if (this.RecordStatus == __RecordStatusType_Active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == __RecordStatusType_Deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == __RecordStatusType_Transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code. Setting Transaction or UnknownType leaves
            // RecordStatus unchanged, so reading back may not return the value just set.
            set
            {
                switch (value)  
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = ((short)(1));
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = ((short)(2));
                        break;
                }
            }
        }

        /// <summary>
        /// Names each scalar column the copy request can copy, in alphabetical order, and Into has
        /// one check per member. RecordCreationDate, RecordLastModifiedDate, RecordId, the
        /// navigations and the nominal object properties are absent, so they are never copied.
        /// </summary>
        public enum Fields
        {
            ApplyOverallDiscount,
            CommentForReceipt,
            Comments,
            CostCentreCode,
            CostCode,
            CurrencyCode,
            DateCreated,
            DateLastAmendment,
            DateQuoteObtained,
            DateRequired,
            DecimalPlaces,
            DeliveryReference,
            Description,
            DiscountedValue,
            DiscountPercentage,
            ExtendedWarehouse,
            ForeignUnitDecimal,
            IntendedWarehouseReference,
            JobLineId,
            JobLineNumber,
            JobNumber,
            LedgerAccountCode,
            ModelLine,
            ModelReference,
            NominalDepartmentCode,
            NominalProjectCode,
            Phase,
            Price,
            PurchaseAccountCode,
            QualityRequired,
            QuantityRequired,
            QuoteObtained,
            RecordStatus,
            StockReference,
            SuppliersStockReference,
            SupplyCode,
            TimeCreated,
            TimeLastAmendment,
            UserCreated,
            UserLastAmended,
            Value,
        }

        /// <summary>
        /// Holds the source line and two field filters. A field is copied when it is not excluded
        /// and either no include list was given or it is on that list, so exclusion wins over
        /// inclusion. Example: WithFields(Price, Value).ExceptFields(Value) copies only Price,
        /// while ExceptFields(Comments) alone copies the other 40 fields.
        /// </summary>
        public class POPModelOrderLineCopyRecordRequest
        {
            private POPModelOrderLine ParentEntity { get; set; }
            private POPModelOrderLine TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means no restriction rather than nothing, so a request with no
            /// WithFields call copies every listed field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public POPModelOrderLineCopyRecordRequest(POPModelOrderLine entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The first field is a separate parameter, so at least one field is always named. Each
            /// call replaces the include list instead of adding to it:
            /// WithFields(Price).WithFields(Value) copies only Value. The single field is appended
            /// after the params array, which has no effect on the Contains checks.
            /// </summary>
            public POPModelOrderLineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace rule as WithFields: only the last ExceptFields call counts.
            /// </summary>
            public POPModelOrderLineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes the selected values of ParentEntity onto template, overwriting what it held;
            /// unselected fields keep their old values. Only scalar properties are set, so
            /// template's RecordId, record dates, navigations and cached nominal objects are
            /// untouched.
            /// </summary>
            public void Into(POPModelOrderLine template)
            {
                if (ExcludedFields.Contains(Fields.ApplyOverallDiscount) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApplyOverallDiscount) == true))
                    template.ApplyOverallDiscount = ParentEntity.ApplyOverallDiscount;
                if (ExcludedFields.Contains(Fields.CommentForReceipt) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommentForReceipt) == true))
                    template.CommentForReceipt = ParentEntity.CommentForReceipt;
                if (ExcludedFields.Contains(Fields.Comments) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments) == true))
                    template.Comments = ParentEntity.Comments;
                if (ExcludedFields.Contains(Fields.CostCentreCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode) == true))
                    template.CostCentreCode = ParentEntity.CostCentreCode;
                if (ExcludedFields.Contains(Fields.CostCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode) == true))
                    template.CostCode = ParentEntity.CostCode;
                if (ExcludedFields.Contains(Fields.CurrencyCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode) == true))
                    template.CurrencyCode = ParentEntity.CurrencyCode;
                if (ExcludedFields.Contains(Fields.DateCreated) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated) == true))
                    template.DateCreated = ParentEntity.DateCreated;
                if (ExcludedFields.Contains(Fields.DateLastAmendment) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment) == true))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (ExcludedFields.Contains(Fields.DateQuoteObtained) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateQuoteObtained) == true))
                    template.DateQuoteObtained = ParentEntity.DateQuoteObtained;
                if (ExcludedFields.Contains(Fields.DateRequired) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateRequired) == true))
                    template.DateRequired = ParentEntity.DateRequired;
                if (ExcludedFields.Contains(Fields.DecimalPlaces) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DecimalPlaces) == true))
                    template.DecimalPlaces = ParentEntity.DecimalPlaces;
                if (ExcludedFields.Contains(Fields.DeliveryReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryReference) == true))
                    template.DeliveryReference = ParentEntity.DeliveryReference;
                if (ExcludedFields.Contains(Fields.Description) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description) == true))
                    template.Description = ParentEntity.Description;
                if (ExcludedFields.Contains(Fields.DiscountedValue) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountedValue) == true))
                    template.DiscountedValue = ParentEntity.DiscountedValue;
                if (ExcludedFields.Contains(Fields.DiscountPercentage) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountPercentage) == true))
                    template.DiscountPercentage = ParentEntity.DiscountPercentage;
                if (ExcludedFields.Contains(Fields.ExtendedWarehouse) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedWarehouse) == true))
                    template.ExtendedWarehouse = ParentEntity.ExtendedWarehouse;
                if (ExcludedFields.Contains(Fields.ForeignUnitDecimal) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignUnitDecimal) == true))
                    template.ForeignUnitDecimal = ParentEntity.ForeignUnitDecimal;
                if (ExcludedFields.Contains(Fields.IntendedWarehouseReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IntendedWarehouseReference) == true))
                    template.IntendedWarehouseReference = ParentEntity.IntendedWarehouseReference;
                if (ExcludedFields.Contains(Fields.JobLineId) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineId) == true))
                    template.JobLineId = ParentEntity.JobLineId;
                if (ExcludedFields.Contains(Fields.JobLineNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineNumber) == true))
                    template.JobLineNumber = ParentEntity.JobLineNumber;
                if (ExcludedFields.Contains(Fields.JobNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber) == true))
                    template.JobNumber = ParentEntity.JobNumber;
                if (ExcludedFields.Contains(Fields.LedgerAccountCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LedgerAccountCode) == true))
                    template.LedgerAccountCode = ParentEntity.LedgerAccountCode;
                if (ExcludedFields.Contains(Fields.ModelLine) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelLine) == true))
                    template.ModelLine = ParentEntity.ModelLine;
                if (ExcludedFields.Contains(Fields.ModelReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelReference) == true))
                    template.ModelReference = ParentEntity.ModelReference;
                // If template has already cached a NominalDepartment or NominalProject, its
                // PreSave will replace these copied codes with the cached object's code.
                if (ExcludedFields.Contains(Fields.NominalDepartmentCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode) == true))
                    template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (ExcludedFields.Contains(Fields.NominalProjectCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode) == true))
                    template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (ExcludedFields.Contains(Fields.Phase) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase) == true))
                    template.Phase = ParentEntity.Phase;
                if (ExcludedFields.Contains(Fields.Price) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Price) == true))
                    template.Price = ParentEntity.Price;
                if (ExcludedFields.Contains(Fields.PurchaseAccountCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode) == true))
                    template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (ExcludedFields.Contains(Fields.QualityRequired) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualityRequired) == true))
                    template.QualityRequired = ParentEntity.QualityRequired;
                if (ExcludedFields.Contains(Fields.QuantityRequired) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityRequired) == true))
                    template.QuantityRequired = ParentEntity.QuantityRequired;
                if (ExcludedFields.Contains(Fields.QuoteObtained) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuoteObtained) == true))
                    template.QuoteObtained = ParentEntity.QuoteObtained;
                // RecordStatus is copied with the rest, so copying a deleted source gives a
                // deleted copy unless the field is excluded.
                if (ExcludedFields.Contains(Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus) == true))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (ExcludedFields.Contains(Fields.StockReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference) == true))
                    template.StockReference = ParentEntity.StockReference;
                if (ExcludedFields.Contains(Fields.SuppliersStockReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppliersStockReference) == true))
                    template.SuppliersStockReference = ParentEntity.SuppliersStockReference;
                if (ExcludedFields.Contains(Fields.SupplyCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplyCode) == true))
                    template.SupplyCode = ParentEntity.SupplyCode;
                if (ExcludedFields.Contains(Fields.TimeCreated) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated) == true))
                    template.TimeCreated = ParentEntity.TimeCreated;
                if (ExcludedFields.Contains(Fields.TimeLastAmendment) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment) == true))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (ExcludedFields.Contains(Fields.UserCreated) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated) == true))
                    template.UserCreated = ParentEntity.UserCreated;
                if (ExcludedFields.Contains(Fields.UserLastAmended) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended) == true))
                    template.UserLastAmended = ParentEntity.UserLastAmended;
                if (ExcludedFields.Contains(Fields.Value) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value) == true))
                    template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// With a context, the new line comes from the context's GetNewPOPModelOrderLine with
            /// the arguments false and true. Without one, the bare constructor gives a line with
            /// null strings, a zero status, DateTime.MinValue record dates and no context for
            /// nominal lookups. Into then fills the selected fields, so the id and record dates
            /// come only from that first step.
            /// </summary>
            public POPModelOrderLine AsPOPModelOrderLine()
            {
                POPModelOrderLine result;
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPOPModelOrderLine(false, true);
                else
                    result = new POPModelOrderLine();

                Into(result);
                return result;
            }
        }
    }
}
