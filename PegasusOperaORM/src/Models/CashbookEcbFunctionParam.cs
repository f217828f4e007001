/*
 * Maps rows of the abprms table to a parameter entry holding a banking software code, a function
 * code, a numeric parameter id, a name, a type, two flags, two timestamps and a short status.
 * Construction with a context records that context and can fill blank strings, current timestamps
 * and status 1 and assign a fresh RecordId. CopyRecord opens a request whose include and exclude
 * lists pick which of the eight Fields members Into transfers to a target.
 * AsCashbookEcbFunctionParam creates that target first. RecordStatusType converts between the
 * stored short and RecordStatusTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using DelegateDecompiler;

    [Table("abprms")]
    public class CashbookEcbFunctionParam : CoreModelClass
    {
        /// <summary>
        /// Gives the same string as the static GetDatabaseTableName, so instance and static lookups
        /// agree.
        /// </summary>
        public override string GetTableName()
        {
            return "abprms";
        }
        
        public static string GetDatabaseTableName()
        {
            return "abprms";
        }
				
		/// <summary>
		/// Every shown property keeps its CLR default: strings null, ParameterId 0, both flags
		/// false, dates DateTime.MinValue and RecordStatus 0 (UnknownType).
		/// </summary>
		public CashbookEcbFunctionParam()
		{
		}
		
		/// <summary>
		/// The stored context is what AsCashbookEcbFunctionParam later uses to create copies;
		/// either flag can be false to skip that step.
		/// </summary>
		public CashbookEcbFunctionParam(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// ParameterId and the two flags are left alone, so a defaulted record still holds
        /// ParameterId 0 and both flags false. Each timestamp takes its own Now() call.
        /// </summary>
        public void SetDefaultValues()
        { 
            BankingSoftwareCode = "";
            FunctionCode = "";
            ParameterName = "";
            ParameterType = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        
        /// <summary>
        /// The request only records the source; values move when Into or AsCashbookEcbFunctionParam
        /// runs.
        /// </summary>
        public CashbookEcbFunctionParamCopyRecordRequest CopyRecord()
        {
            return new CashbookEcbFunctionParamCopyRecordRequest(this);
        }

        public class CashbookEcbFunctionParamCopyRecordRequest
        {
            private CashbookEcbFunctionParam ParentEntity { get; set; }
            private CashbookEcbFunctionParam TemplateSalesAccount { get; set; }
            /// <summary>
            /// While empty, the include list restricts nothing and Into copies every non-excluded
            /// field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            public CashbookEcbFunctionParamCopyRecordRequest(CashbookEcbFunctionParam entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// A second call discards the first list: WithFields(ParameterId) followed by
            /// WithFields(ParameterName) copies ParameterName only, given no exclusions.
            /// </summary>
            public CashbookEcbFunctionParamCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces earlier exclusions; repeated members are harmless because only Contains is
            /// checked.
            /// </summary>
            public CashbookEcbFunctionParamCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each of the eight fields is copied when it is not excluded and the include list is
            /// empty or names it, so exclusion beats inclusion. Example: ExceptFields(ParameterId)
            /// alone copies the other seven fields. The timestamps and RecordId are untouched, so
            /// the target keeps its own.
            /// </summary>
            public void Into(CashbookEcbFunctionParam template)
            {
                if (((!ExcludedFields.Contains(Fields.BankingSoftwareCode)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.BankingSoftwareCode)))))
                template.BankingSoftwareCode = ParentEntity.BankingSoftwareCode;;
                 if (((!ExcludedFields.Contains(Fields.FunctionCode)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.FunctionCode)))))
                template.FunctionCode = ParentEntity.FunctionCode;;
                 if (((!ExcludedFields.Contains(Fields.ParameterId)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ParameterId)))))
                template.ParameterId = ParentEntity.ParameterId;;
                 if (((!ExcludedFields.Contains(Fields.ParameterName)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ParameterName)))))
                template.ParameterName = ParentEntity.ParameterName;;
                 if (((!ExcludedFields.Contains(Fields.ParameterType)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ParameterType)))))
                template.ParameterType = ParentEntity.ParameterType;;
                 if (((!ExcludedFields.Contains(Fields.PointerFlag)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.PointerFlag)))))
                template.PointerFlag = ParentEntity.PointerFlag;;
                 if (((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.RecordStatus)))))
                template.RecordStatus = ParentEntity.RecordStatus;;
                 if (((!ExcludedFields.Contains(Fields.ReturnStructFlag)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ReturnStructFlag)))))
                template.ReturnStructFlag = ParentEntity.ReturnStructFlag;;
                
            }
            
            /// <summary>
            /// ParentContext must be a CompanyDatabase when set, or the cast throws
            /// InvalidCastException. With no context, the bare constructor supplies the target, so
            /// uncopied properties stay at CLR defaults.
            /// </summary>
            public CashbookEcbFunctionParam AsCashbookEcbFunctionParam()
            {
                CashbookEcbFunctionParam target;
                if (ParentEntity.ParentContext != null)
                    target = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbFunctionParam(false, true);
                else
                    target = new CashbookEcbFunctionParam();

                Into(target);
                return target;
            }
        }

        /// <summary>
        /// Used only for membership tests in the include and exclude lists.
        /// </summary>
        public enum Fields
        {
            BankingSoftwareCode = 0,
            FunctionCode = 1,
            ParameterId = 2,
            ParameterName = 3,
            ParameterType = 4,
            PointerFlag = 5,
            RecordStatus = 6,
            ReturnStructFlag = 7,
        }
                
		[Column("am_bksoft")]
	  	[Display(Name = "Banking Software")]
        public virtual string BankingSoftwareCode { get; set; }
        [NotMapped()][Obsolete("Use property 'BankingSoftwareCode' instead.", true)]
        public virtual string _am_bksoft { get; set; }
	  
		[Column("am_func")]
	  	[Display(Name = "Function Code")]
        public virtual string FunctionCode { get; set; }
        [NotMapped()][Obsolete("Use property 'FunctionCode' instead.", true)]
        public virtual string _am_func { get; set; }
	  
		/// <summary>
		/// The Range attribute is checked by data-annotation validation, not on assignment. It
		/// accepts -99 through 999 inclusive as decimals, so 12.5 passes while 1000 or -100 fails.
		/// </summary>
		[Column("am_parm")]
	  	[Display(Name = "Parameter ID")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ParameterId { get; set; }
        /// <summary>
        /// Passing true to Obsolete turns any use of this alias into a compile error, and NotMapped
        /// excludes it from the mapping, so only ParameterId maps to am_parm.
        /// </summary>
        [NotMapped()][Obsolete("Use property 'ParameterId' instead.", true)]
        public virtual decimal _am_parm { get; set; }
	  
		[Column("am_name")]
	  	[Display(Name = "Parameter Name")]
        public virtual string ParameterName { get; set; }
        [NotMapped()][Obsolete("Use property 'ParameterName' instead.", true)]
        public virtual string _am_name { get; set; }
	  
		[Column("am_type")]
	  	[Display(Name = "Parameter Type")]
        public virtual string ParameterType { get; set; }
        [NotMapped()][Obsolete("Use property 'ParameterType' instead.", true)]
        public virtual string _am_type { get; set; }
	  
		/// <summary>
		/// Nothing in this class sets this flag, so it stays false unless assigned or copied.
		/// </summary>
		[Column("am_ptr")]
	  	[Display(Name = "Pointer Flag")]
        public virtual bool PointerFlag { get; set; }
        [NotMapped()][Obsolete("Use property 'PointerFlag' instead.", true)]
        public virtual bool _am_ptr { get; set; }
	  
		[Column("am_retstru")]
	  	[Display(Name = "Return Struct. Flag")]
        public virtual bool ReturnStructFlag { get; set; }
        [NotMapped()][Obsolete("Use property 'ReturnStructFlag' instead.", true)]
        public virtual bool _am_retstru { get; set; }
	  
		[Column("datecreated")]
	  	[Display(Name = "Date created")]
	  	[OperaRequired(ErrorMessage="Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped()][Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
	  
		[Column("datemodified")]
	  	[Display(Name = "Date modified")]
	  	[OperaRequired(ErrorMessage="Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped()][Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
	  
		[Column("state")]
	  	[Display(Name = "State")]
	  	[OperaRequired(ErrorMessage="State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped()][Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

		[NotMapped]
		[Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The numbers 1, 2 and 3 match those the setter and SetDefaultValues write; any
                // other stored value, such as 0 on a bare instance, reads as UnknownType.
                var Active = (short)1;
                var Deleted = (short)2;
                var Transaction = (short)3;
                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written; Transaction or UnknownType leave
            // RecordStatus unchanged, so a Transaction status cannot be set through this property.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }
    }
}
