/*
 * Maps rows of the abfunc table to an entity with five text columns, two timestamps and a short
 * status, and gives it a fluent copier for its editable values. An instance is either bare, or
 * built with a context that can fill blank strings, current timestamps and status 1 and assign a
 * fresh RecordId. CopyRecord opens a request holding the source plus optional include and exclude
 * lists. Into writes the chosen values onto a target, and AsCashbookEcbFunction creates that
 * target first, through the source's context when it has one. RecordStatusType converts between
 * the stored short and RecordStatusTypes.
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

    [Table("abfunc")]
    public class CashbookEcbFunction : CoreModelClass
    {
        /// <summary>
        /// Returns the same string as the static GetDatabaseTableName, so callers with or without
        /// an instance get one table name.
        /// </summary>
        public override string GetTableName()
        {
            return "abfunc";
        }
        
        public static string GetDatabaseTableName()
        {
            return "abfunc";
        }
				
		/// <summary>
		/// Leaves every shown property at its CLR default: strings null, dates DateTime.MinValue
		/// and RecordStatus 0, which RecordStatusType reads as UnknownType.
		/// </summary>
		public CashbookEcbFunction()
		{
		}
		
		/// <summary>
		/// The context is stored so that a later AsCashbookEcbFunction on this entity creates its
		/// copy through the same database; either flag can be false to skip that step.
		/// </summary>
		public CashbookEcbFunction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Strings become empty rather than null, and each timestamp takes its own Now() call;
        /// status 1 reads back as Active.
        /// </summary>
        public void SetDefaultValues()
        { 
            BankingSoftwareCode = "";
            FunctionCode = "";
            FunctionName = "";
            SoftwareFileNumber = "";
            ReturnValueType = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
        
        /// <summary>
        /// Nothing is copied until Into or AsCashbookEcbFunction is called on the returned request.
        /// </summary>
        public CashbookEcbFunctionCopyRecordRequest CopyRecord()
        {
            return new CashbookEcbFunctionCopyRecordRequest(this);
        }

        public class CashbookEcbFunctionCopyRecordRequest
        {
            private CashbookEcbFunction ParentEntity { get; set; }
            private CashbookEcbFunction TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means no restriction, so Into copies every field that is not
            /// excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            public CashbookEcbFunctionCopyRecordRequest(CashbookEcbFunction entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the earlier include list rather than extending it, and the
            /// required first argument keeps the list non-empty. Example: WithFields(FunctionCode,
            /// FunctionName) stores FunctionName then FunctionCode.
            /// </summary>
            public CashbookEcbFunctionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusions; duplicates change nothing because only Contains is
            /// tested.
            /// </summary>
            public CashbookEcbFunctionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and the include list is empty or names it,
            /// so exclusion wins: WithFields(FunctionCode, FunctionName).ExceptFields(FunctionName)
            /// copies FunctionCode alone. The timestamps and RecordId are never copied, so the
            /// target keeps its own.
            /// </summary>
            public void Into(CashbookEcbFunction template)
            {
                if (((!ExcludedFields.Contains(Fields.BankingSoftwareCode)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.BankingSoftwareCode)))))
                template.BankingSoftwareCode = ParentEntity.BankingSoftwareCode;;
                 if (((!ExcludedFields.Contains(Fields.FunctionCode)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.FunctionCode)))))
                template.FunctionCode = ParentEntity.FunctionCode;;
                 if (((!ExcludedFields.Contains(Fields.FunctionName)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.FunctionName)))))
                template.FunctionName = ParentEntity.FunctionName;;
                 if (((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.RecordStatus)))))
                template.RecordStatus = ParentEntity.RecordStatus;;
                 if (((!ExcludedFields.Contains(Fields.ReturnValueType)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ReturnValueType)))))
                template.ReturnValueType = ParentEntity.ReturnValueType;;
                 if (((!ExcludedFields.Contains(Fields.SoftwareFileNumber)) && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.SoftwareFileNumber)))))
                template.SoftwareFileNumber = ParentEntity.SoftwareFileNumber;;
                
            }
            
            /// <summary>
            /// With a context, the target comes from CompanyDatabase, so ParentContext must be a
            /// CompanyDatabase or the cast throws InvalidCastException. Without one, the bare
            /// constructor is used, so uncopied properties stay at their CLR defaults.
            /// </summary>
            public CashbookEcbFunction AsCashbookEcbFunction()
            {
                CashbookEcbFunction target;
                if (ParentEntity.ParentContext != null)
                    target = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbFunction(false, true);
                else
                    target = new CashbookEcbFunction();

                Into(target);
                return target;
            }
        }

        /// <summary>
        /// These values serve only as membership tests in the copier's lists.
        /// </summary>
        public enum Fields
        {
            BankingSoftwareCode = 0,
            FunctionCode = 1,
            FunctionName = 2,
            RecordStatus = 3,
            ReturnValueType = 4,
            SoftwareFileNumber = 5,
        }
                
		[Column("af_bksoft")]
	  	[Display(Name = "Banking Software")]
        public virtual string BankingSoftwareCode { get; set; }
        /// <summary>
        /// Passing true to Obsolete makes any use of this alias a compile error, and NotMapped
        /// keeps it out of the table mapping.
        /// </summary>
        [NotMapped()][Obsolete("Use property 'BankingSoftwareCode' instead.", true)]
        public virtual string _af_bksoft { get; set; }
	  
		[Column("af_func")]
	  	[Display(Name = "Function Code")]
        public virtual string FunctionCode { get; set; }
        [NotMapped()][Obsolete("Use property 'FunctionCode' instead.", true)]
        public virtual string _af_func { get; set; }
	  
		[Column("af_name")]
	  	[Display(Name = "Function Name")]
        public virtual string FunctionName { get; set; }
        [NotMapped()][Obsolete("Use property 'FunctionName' instead.", true)]
        public virtual string _af_name { get; set; }
	  
		[Column("af_fileno")]
	  	[Display(Name = "Software File Number")]
        public virtual string SoftwareFileNumber { get; set; }
        [NotMapped()][Obsolete("Use property 'SoftwareFileNumber' instead.", true)]
        public virtual string _af_fileno { get; set; }
	  
		[Column("af_type")]
	  	[Display(Name = "Return Value Type")]
        public virtual string ReturnValueType { get; set; }
        [NotMapped()][Obsolete("Use property 'ReturnValueType' instead.", true)]
        public virtual string _af_type { get; set; }
	  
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
                // Any stored value other than 1, 2 or 3, such as 0 on a bare instance, reads as
                // UnknownType.
                var Active = (short)1;
                var Deleted = (short)2;
                var Transaction = (short)3;
                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Active writes 1 and Deleted writes 2; any other enumeration value leaves
            // RecordStatus as it was.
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
