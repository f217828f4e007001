using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("drline")]    
    [DebuggerDisplay("POPRequisitionLine [DocumentReference={DocumentReference}, LineNumber={LineNumber}, StockReference={StockReference}]")]
    public class POPRequisitionLine : CoreModelClass
    {
        public override string GetTableName()
        {
            return "drline";
        }

        public static string GetDatabaseTableName()
        {
            return "drline";
        }

        /// <summary>
        /// This function will create a new instance of the POPRequisitionLine entity class
        /// NOTE: Don't call this function directly, instead use the GetNewPOPRequisitionLine OR CreateNewPOPRequisitionLine on the parent context CompanyDatabase
        /// </summary>
        public POPRequisitionLine()
        {
        }

        /// <summary>
        /// This function will create a new instance of the POPRequisitionLine entity class
        /// NOTE: Don't call this function directly, instead use the GetNewPOPRequisitionLine OR CreateNewPOPRequisitionLine on the parent context CompanyDatabase
        /// </summary>
        public POPRequisitionLine(Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the setup steps below, so they can rely on it. NewId
            // and Now come from the base class.
            ParentContext = parentContext;            

            // The defaults and the new id are separate switches. AsPOPRequisitionLine uses (false,
            // true), so it gets an id but no defaults before the copied values overwrite it.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        public void SetDefaultValues()
        {        
            // Every text column starts as an empty string rather than null, so a new line saves
            // blanks and the string comparisons used elsewhere do not meet null. The nullable date
            // columns are left null, and the decimal and bool columns stay 0 and false.
            DocumentReference = "";
            PurchaseAccountCode = "";
            SupplierName = "";
            SuppliersStockReference = "";
            StockReference = "";
            Description = "";
            ExtendedDescription = "";
            QualityRequired = "";
            JobNumber = "";
            Phase = "";
            CostCode = "";
            JobLineNumber = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmended = "";
            Comments = "";
            SupplyCode = "";
            // Now is called twice, so the creation and modification stamps can differ by a tick on
            // a new line.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the Active state according to RecordStatusType. The value satisfies the
            // OperaRequired check on the state column.
            RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing RecordId. Calling this on a line that is already saved gives it a
        /// new identity.
        /// </summary>
        public void SetNewRecordId()
        {            
            RecordId = NewId();
        }

        /// <summary>
        /// This function is used to make a copy of any POPRequisitionLine instance
        /// </summary>
        public POPRequisitionLineCopyRecordRequest CopyRecord()
        {
            return new POPRequisitionLineCopyRecordRequest(this);
        }

        [Column("dl_dhref")]
        [Display(Name = "Document Reference")]
        public virtual string DocumentReference { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by DocumentReference
        /// </summary>
        [NotMapped, Obsolete("Use property 'DocumentReference' instead.", true)]
        public virtual string _dl_dhref { get; set; }
        /// <summary>
        /// The allowed range is not symmetric: it goes to 7 digits upward but only 6 downward. The
        /// other numeric ranges here follow the same pattern, one digit fewer on the negative side.
        /// </summary>
        [Column("dl_lineno")]
        [Display(Name = "Line Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineNumber { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by LineNumber
        /// </summary>
        [NotMapped, Obsolete("Use property 'LineNumber' instead.", true)]
        public virtual decimal _dl_lineno { get; set; }
        /// <summary>
        /// A single-digit state code. Only 1 to 4 have names; see OnOrderEnum.
        /// </summary>
        [Column("dl_onorder")]
        [Display(Name = "On Order")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OnOrder { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by OnOrder
        /// </summary>
        [NotMapped, Obsolete("Use property 'OnOrder' instead.", true)]
        public virtual decimal _dl_onorder { get; set; }
        [Column("dl_account")]
        [Display(Name = "Supplier")]
        public virtual string PurchaseAccountCode { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by PurchaseAccountCode
        /// </summary>
        [NotMapped, Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _dl_account { get; set; }
        [Column("dl_supname")]
        [Display(Name = "Supplier Name")]
        public virtual string SupplierName { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by SupplierName
        /// </summary>
        [NotMapped, Obsolete("Use property 'SupplierName' instead.", true)]
        public virtual string _dl_supname { get; set; }
        [Column("dl_supref")]
        [Display(Name = "Supplier's Stock Ref")]
        public virtual string SuppliersStockReference { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by SuppliersStockReference
        /// </summary>
        [NotMapped, Obsolete("Use property 'SuppliersStockReference' instead.", true)]
        public virtual string _dl_supref { get; set; }
        [Column("dl_cnref")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by StockReference
        /// </summary>
        [NotMapped, Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _dl_cnref { get; set; }
        [Column("dl_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by Description
        /// </summary>
        [NotMapped, Obsolete("Use property 'Description' instead.", true)]
        public virtual string _dl_desc { get; set; }
        [Column("dl_extend")]
        [Display(Name = "Extended Description")]
        public virtual string ExtendedDescription { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by ExtendedDescription
        /// </summary>
        [NotMapped, Obsolete("Use property 'ExtendedDescription' instead.", true)]
        public virtual string _dl_extend { get; set; }
        [Column("dl_reqqty")]
        [Display(Name = "Quantity Required")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityRequired { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by QuantityRequired
        /// </summary>
        [NotMapped, Obsolete("Use property 'QuantityRequired' instead.", true)]
        public virtual decimal _dl_reqqty { get; set; }
        [Column("dl_price")]
        [Display(Name = "Price")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Price { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by Price
        /// </summary>
        [NotMapped, Obsolete("Use property 'Price' instead.", true)]
        public virtual decimal _dl_price { get; set; }
        [Column("dl_value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by Value
        /// </summary>
        [NotMapped, Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _dl_value { get; set; }
        /// <summary>
        /// The range check allows percentages far above 100 and also negative values. No relation
        /// between Price, Value, DiscountPercentage and DiscountedValue is enforced in this class,
        /// so callers must keep them consistent.
        /// </summary>
        [Column("dl_discp")]
        [Display(Name = "Discount %")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountPercentage { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by DiscountPercentage
        /// </summary>
        [NotMapped, Obsolete("Use property 'DiscountPercentage' instead.", true)]
        public virtual decimal _dl_discp { get; set; }
        [Column("dl_discv")]
        [Display(Name = "Discounted Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DiscountedValue { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by DiscountedValue
        /// </summary>
        [NotMapped, Obsolete("Use property 'DiscountedValue' instead.", true)]
        public virtual decimal _dl_discv { get; set; }
        [Column("dl_minqty")]
        [Display(Name = "Minimum Required")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinimumRequired { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by MinimumRequired
        /// </summary>
        [NotMapped, Obsolete("Use property 'MinimumRequired' instead.", true)]
        public virtual decimal _dl_minqty { get; set; }
        [Column("dl_reqqua")]
        [Display(Name = "Quality Required")]
        public virtual string QualityRequired { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by QualityRequired
        /// </summary>
        [NotMapped, Obsolete("Use property 'QualityRequired' instead.", true)]
        public virtual string _dl_reqqua { get; set; }
        [Column("dl_reqdate")]
        [Display(Name = "Date Required")]
        public virtual DateTime? DateRequired { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by DateRequired
        /// </summary>
        [NotMapped, Obsolete("Use property 'DateRequired' instead.", true)]
        public virtual DateTime? _dl_reqdate { get; set; }
        [Column("dl_quoted")]
        [Display(Name = "Quote Obtained")]
        public virtual bool QuoteObtained { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by QuoteObtained
        /// </summary>
        [NotMapped, Obsolete("Use property 'QuoteObtained' instead.", true)]
        public virtual bool _dl_quoted { get; set; }
        [Column("dl_quodate")]
        [Display(Name = "Date Quote Obtained")]
        public virtual DateTime? DateQuoteObtained { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by DateQuoteObtained
        /// </summary>
        [NotMapped, Obsolete("Use property 'DateQuoteObtained' instead.", true)]
        public virtual DateTime? _dl_quodate { get; set; }
        [Column("dl_jcstdoc")]
        [Display(Name = "Job")]
        public virtual string JobNumber { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by JobNumber
        /// </summary>
        [NotMapped, Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _dl_jcstdoc { get; set; }
        [Column("dl_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by Phase
        /// </summary>
        [NotMapped, Obsolete("Use property 'Phase' instead.", true)]
        public virtual string _dl_jphase { get; set; }
        [Column("dl_jccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by CostCode
        /// </summary>
        [NotMapped, Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _dl_jccode { get; set; }
        [Column("dl_jline")]
        [Display(Name = "Job Line")]
        public virtual string JobLineNumber { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by JobLineNumber
        /// </summary>
        [NotMapped, Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual string _dl_jline { get; set; }
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by DateCreated
        /// </summary>
        [NotMapped, Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by TimeCreated
        /// </summary>
        [NotMapped, Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by UserCreated
        /// </summary>
        [NotMapped, Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by DateLastAmendment
        /// </summary>
        [NotMapped, Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }
        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by TimeLastAmendment
        /// </summary>
        [NotMapped, Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }
        [Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by UserLastAmended
        /// </summary>
        [NotMapped, Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }
        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by Comments
        /// </summary>
        [NotMapped, Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }
        [Column("dl_suppcde")]
        [Display(Name = "Supply Code")]
        public virtual string SupplyCode { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by SupplyCode
        /// </summary>
        [NotMapped, Obsolete("Use property 'SupplyCode' instead.", true)]
        public virtual string _dl_suppcde { get; set; }
        /// <summary>
        /// Declared as non-nullable DateTime, so a line created without SetDefaultValues carries
        /// DateTime.MinValue here, which OperaRequired is there to check.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by RecordCreationDate
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by RecordLastModifiedDate
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }        

        /// <summary>
        /// This property is a direct map to the database column, it is obsolete and has been replaced by RecordStatus
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Navigation properties. They are set by Entity Framework and are not copied by the copy
        /// request.
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.PurchaseAccount PurchaseAccount { get; set; }

        [Display(Name = "Names (Stk)")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockItem StockItem { get; set; }

        [NotMapped]
        [Computed]        
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Maps the stored state to the enum: 1 is Active, 2 is Deleted, 3 is Transaction.
                // Any other value, including 0 on a line built without defaults, reads as
                // UnknownType.
                if (RecordStatus == 1)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == 2)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == 3)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                {
                // Only Active and Deleted are handled; setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so the getter can still report the old state.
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
        }

        [NotMapped]
        [Computed]
        [Display(Name = "On Order")]
        public POPRequisitionLineOnOrderEnums OnOrderEnum
        {
            get
            {
                // OnOrder is stored as a decimal in the range 0 to 9, but only 1 to 4 have names
                // here. 0 and 5 to 9 read as Unknown, and a fractional value such as 1.5 also
                // reads as Unknown because only exact equality matches.
                if (OnOrder == 1)
                    return POPRequisitionLineOnOrderEnums.Progress;
                else if (OnOrder == 2)
                    return POPRequisitionLineOnOrderEnums.Ordered;
                else if (OnOrder == 3)
                    return POPRequisitionLineOnOrderEnums.PProgressed;
                else if (OnOrder == 4)
                    return POPRequisitionLineOnOrderEnums.PurchaseOrdered;
                else
                    return POPRequisitionLineOnOrderEnums.Unknown;
            }
            set
            {
                {
                // Setting Unknown matches no case and leaves OnOrder unchanged, so reading
                // OnOrderEnum afterwards returns the previous state rather than Unknown.
                switch (value)
                	{
                		case POPRequisitionLineOnOrderEnums.Progress:
                			OnOrder = 1;
                			break;
                		case POPRequisitionLineOnOrderEnums.Ordered:
                			OnOrder = 2;
                			break;
                		case POPRequisitionLineOnOrderEnums.PProgressed:
                			OnOrder = 3;
                			break;
                		case POPRequisitionLineOnOrderEnums.PurchaseOrdered:
                			OnOrder = 4;
                			break;
                	}
                }
            }
        }

        /// <summary>
        /// Not marked NotMapped, unlike the two enum properties. It is a get-only view over
        /// OnOrder.
        /// </summary>
        [Computed]
        [Display(Name="On Order")]
        public virtual string OnOrderDisplayText
        {
            get
            {
                // The labels follow the same 1 to 4 mapping as OnOrderEnum. Any other value gives
                // an empty string, so a blank label means the state is unset or unnamed, not
                // missing data.
                if (OnOrder == 1)
                    return "Progress";
                else if (OnOrder == 2)
                    return "Ordered";
                else if (OnOrder == 3)
                    return "P/Progressed";
                else if (OnOrder == 4)
                    return "Purchase Ordered";
                else
                    return "";
            }
        }
        
        
        /// <summary>
        /// This class provides a copy of all properties to any other instance
        /// </summary>
        public class POPRequisitionLineCopyRecordRequest
        {
            /// <summary>
            /// The source line for every copy. The constructor stores the reference, not a
            /// snapshot, so changes made to the source before Into runs are picked up.
            /// </summary>
            private POPRequisitionLine ParentEntity { get; set; }
            /// <summary>
            /// Never assigned or read in this class.
            /// </summary>
            private POPRequisitionLine TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, which means copy everything. Because of the initialisers,
            /// Into never sees a null list.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            public POPRequisitionLineCopyRecordRequest(POPRequisitionLine entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list instead of adding to it, so chaining WithFields
            /// twice keeps only the second set. Duplicates are harmless, since only membership is
            /// tested.
            /// </summary>
            public POPRequisitionLineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The required first argument is appended after the params array, which guarantees
                // the list is never empty once this method has been called.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each call replaces the exclude list instead of adding to it, so chaining
            /// ExceptFields twice keeps only the second set.
            /// </summary>
            public POPRequisitionLineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This function is used to make a copy of the common properties from the POPRequisitionLine entity instance instance to the specified POPRequisitionLine instance instance
            /// </summary>
            public void Into(POPRequisitionLine template)
            {                                                                                                 
                // A field is copied only if it is not excluded, and either no include list was
                // given or the field is in it. An exclusion therefore wins over an inclusion of
                // the same field. With both lists empty, every field in the enum is copied.
                if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
                    template.Comments = ParentEntity.Comments;
                    
                if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode)))
                    template.CostCode = ParentEntity.CostCode;
                    
                if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;
                    
                if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;
                    
                if (!ExcludedFields.Contains(Fields.DateQuoteObtained) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateQuoteObtained)))
                    template.DateQuoteObtained = ParentEntity.DateQuoteObtained;
                    
                if (!ExcludedFields.Contains(Fields.DateRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateRequired)))
                    template.DateRequired = ParentEntity.DateRequired;
                    
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                    
                if (!ExcludedFields.Contains(Fields.DiscountedValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountedValue)))
                    template.DiscountedValue = ParentEntity.DiscountedValue;
                    
                if (!ExcludedFields.Contains(Fields.DiscountPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DiscountPercentage)))
                    template.DiscountPercentage = ParentEntity.DiscountPercentage;
                    
                if (!ExcludedFields.Contains(Fields.DocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentReference)))
                    template.DocumentReference = ParentEntity.DocumentReference;
                    
                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription)))
                    template.ExtendedDescription = ParentEntity.ExtendedDescription;
                    
                if (!ExcludedFields.Contains(Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobLineNumber)))
                    template.JobLineNumber = ParentEntity.JobLineNumber;
                    
                if (!ExcludedFields.Contains(Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobNumber)))
                    template.JobNumber = ParentEntity.JobNumber;
                    
                if (!ExcludedFields.Contains(Fields.LineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumber)))
                    template.LineNumber = ParentEntity.LineNumber;
                    
                if (!ExcludedFields.Contains(Fields.MinimumRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumRequired)))
                    template.MinimumRequired = ParentEntity.MinimumRequired;
                    
                if (!ExcludedFields.Contains(Fields.OnOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OnOrder)))
                    template.OnOrder = ParentEntity.OnOrder;
                    
                if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase)))
                    template.Phase = ParentEntity.Phase;
                    
                if (!ExcludedFields.Contains(Fields.Price) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Price)))
                    template.Price = ParentEntity.Price;
                    
                if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                    
                if (!ExcludedFields.Contains(Fields.QualityRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualityRequired)))
                    template.QualityRequired = ParentEntity.QualityRequired;
                    
                if (!ExcludedFields.Contains(Fields.QuantityRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityRequired)))
                    template.QuantityRequired = ParentEntity.QuantityRequired;
                    
                if (!ExcludedFields.Contains(Fields.QuoteObtained) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuoteObtained)))
                    template.QuoteObtained = ParentEntity.QuoteObtained;
                    
                // RecordStatus is copied by default, so copying a deleted line (state 2) into a
                // fresh line also marks the fresh line as deleted unless this field is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                    
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;
                    
                if (!ExcludedFields.Contains(Fields.SupplierName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierName)))
                    template.SupplierName = ParentEntity.SupplierName;
                    
                if (!ExcludedFields.Contains(Fields.SuppliersStockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppliersStockReference)))
                    template.SuppliersStockReference = ParentEntity.SuppliersStockReference;
                    
                if (!ExcludedFields.Contains(Fields.SupplyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplyCode)))
                    template.SupplyCode = ParentEntity.SupplyCode;
                    
                if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;
                    
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                    
                if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;
                    
                if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended)))
                    template.UserLastAmended = ParentEntity.UserLastAmended;
                    
                // RecordId, RecordCreationDate, RecordLastModifiedDate and the PurchaseAccount and
                // StockItem navigation properties are never copied, whatever the lists say,
                // because they have no entry in Fields. The target keeps its own identity and
                // record dates.
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value)))
                    template.Value = ParentEntity.Value;
								                
            }

            /// <summary>
            /// This function is used to return a copy of the original POPRequisitionLine entity instance instance
            /// </summary>
            public POPRequisitionLine AsPOPRequisitionLine()
            {
                POPRequisitionLine template;
                
                // With a context, the new line comes from GetNewPOPRequisitionLine(false, true),
                // which skips the defaults but gets a new RecordId. Without a context, the
                // parameterless constructor sets neither, so RecordId, RecordCreationDate and
                // RecordLastModifiedDate stay at their type defaults and RecordStatus stays 0
                // unless it is copied.
                if(ParentEntity.ParentContext != null) 
                    template = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewPOPRequisitionLine(false, true);
                else
                    template = new POPRequisitionLine();

                // Copying happens after the new line is created, so the copied fields overwrite
                // anything the context put in. Fields filtered out by the include or exclude lists
                // keep whatever the new line started with.
                Into(template);

                return template;
            }
        }

        /// <summary>
        /// This enumeration contains a list of all properties in the POPRequisitionLine entity
        /// </summary>
        public enum Fields
        {
            Comments,
CostCode,
DateCreated,
DateLastAmendment,
DateQuoteObtained,
DateRequired,
Description,
DiscountedValue,
DiscountPercentage,
DocumentReference,
ExtendedDescription,
JobLineNumber,
JobNumber,
LineNumber,
MinimumRequired,
OnOrder,
Phase,
Price,
PurchaseAccountCode,
QualityRequired,
QuantityRequired,
QuoteObtained,
RecordStatus,
StockReference,
SupplierName,
SuppliersStockReference,
SupplyCode,
TimeCreated,
TimeLastAmendment,
UserCreated,
UserLastAmended,
Value
        }
    }
}
