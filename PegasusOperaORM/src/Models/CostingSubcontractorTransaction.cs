using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// CostingSubcontractorTransaction
	/// </summary>
	[Table("jsctr")]
	[DebuggerDisplay("CostingSubcontractorTransaction [Code={Code}, JobNumber={JobNumber}, Phase={Phase}, CostingLine={CostingLine}]")]
	public class CostingSubcontractorTransaction: CoreModelClass
	{
		/// <summary>
		/// This must match the Table attribute and GetDatabaseTableName, because all three name the
		/// same table.
		/// </summary>
		public override string GetTableName()
		{
			return "jsctr";
		}

		/// <summary>
		/// This static form lets callers get the table name without an instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "jsctr";
		}

		#region Constructors

		/// <summary>
		/// The parameterless constructor is kept for Entity Framework materialisation. It sets no
		/// defaults and no id.
		/// </summary>
		public CostingSubcontractorTransaction() {}

		/// <summary>
		/// With both flags false, this only attaches the context, and every column keeps its CLR
		/// default. RecordStatus then stays at 0, which RecordStatusType reports as UnknownType.
		/// </summary>
		public CostingSubcontractorTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			// Defaults are applied before the id, so SetDefaultValues never touches RecordId,
			// whichever order the flags imply.
			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}
		
		/// <summary>
		/// Gives the text columns empty strings instead of null. It stamps both record dates with
		/// the same Now() moment and marks the record as Active (1). The numeric and boolean
		/// columns, and the nullable dates, keep their CLR defaults.
		/// </summary>
		public void SetDefaultValues()
		{
			// initialise empty strings
			Code = "";
			JobNumber = "";
			Phase = "";
			CostingLine = "";
			Memo = "";
			TimeCreated = "";
			UserCreated = "";
			TimeLastAmendment = "";
			UserLastAmendment = "";

			// set explicit default values
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// A value of 1 is what RecordStatusType reads as Active.
			RecordStatus = 1;
		}
	
		/// <summary>
		/// This replaces any existing RecordId. Calling it on a record that is already stored gives
		/// it a different identity.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		
		/// <summary>
		///		Copies the current record. You can copy all the fields or individually specific field from/into the current record.
		/// </summary>
		/// <returns>CostingSubcontractorTransactionCopyRecordRequest instance</returns>
		public CostingSubcontractorTransactionCopyRecordRequest CopyRecord()
		{
			// Each call returns a fresh request with empty include and exclude lists.
			return new CostingSubcontractorTransactionCopyRecordRequest(this);
		}

		#endregion

		#region Copy class

		/// <summary>
		///		Allows the developer to choose which fields to copy from/into a CostingSubcontractorTransaction record.
		///		It is faster and safer to use the copy command then to copy individually.
		/// </summary>
		public class CostingSubcontractorTransactionCopyRecordRequest
		{
			private CostingSubcontractorTransaction ParentEntity { get; set; }

			private CostingSubcontractorTransaction TemplateSalesAccount { get; set; }
			private List<CostingSubcontractorTransaction.Fields> IncludedFields { get; set; } = new List<CostingSubcontractorTransaction.Fields>();
			private List<CostingSubcontractorTransaction.Fields> ExcludedFields { get; set; } = new List<CostingSubcontractorTransaction.Fields>();

			/// <summary>
			/// The request holds a reference to the entity rather than a snapshot, so Into reads
			/// the field values as they are when it runs, not when CopyRecord was called.
			/// </summary>
			public CostingSubcontractorTransactionCopyRecordRequest(CostingSubcontractorTransaction entity)
            {
				ParentEntity = entity;
            }

			/// <summary>
			/// Returns the same request so the calls can be chained before Into or
			/// AsCostingSubcontractorTransaction.
			/// </summary>
			public CostingSubcontractorTransaction.CostingSubcontractorTransactionCopyRecordRequest WithFields(CostingSubcontractorTransaction.Fields field, params CostingSubcontractorTransaction.Fields[] fields)
			{
				// This replaces any earlier include list, so a second WithFields call discards the
				// first call's fields. The required first argument means the list can never be
				// left empty here; an empty include list is what "copy everything" means in Into.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			public CostingSubcontractorTransaction.CostingSubcontractorTransactionCopyRecordRequest ExceptFields(CostingSubcontractorTransaction.Fields field, params CostingSubcontractorTransaction.Fields[] fields)
			{
				// This replaces any earlier exclude list, in the same way as WithFields. Duplicate
				// entries are harmless because Into only tests membership.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Writes the selected fields of the source onto the given record. The source is read
			/// and never written, and the target must not be null.
			/// </summary>
			public void Into(CostingSubcontractorTransaction template)
			{
				// A field is copied only when it is not excluded and the include list is either
				// empty or names it. Exclusion always wins, so WithFields(Memo).ExceptFields(Memo)
				// copies nothing. With both lists empty, every field listed in Fields is copied.
				// RecordId, RecordCreationDate and RecordLastModifiedDate are not in Fields, so
				// the target keeps its own values for these.
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.Code)))
					template.Code = ParentEntity.Code;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.CostingLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.CostingLine)))
					template.CostingLine = ParentEntity.CostingLine;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.DateCreated)))
					template.DateCreated = ParentEntity.DateCreated;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.DateLastAmendment)))
					template.DateLastAmendment = ParentEntity.DateLastAmendment;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.JobNumber)))
					template.JobNumber = ParentEntity.JobNumber;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.Memo)))
					template.Memo = ParentEntity.Memo;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.PaymentValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.PaymentValue)))
					template.PaymentValue = ParentEntity.PaymentValue;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.Phase)))
					template.Phase = ParentEntity.Phase;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.TaxWithheld) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.TaxWithheld)))
					template.TaxWithheld = ParentEntity.TaxWithheld;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.ThisPeriodTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.ThisPeriodTax)))
					template.ThisPeriodTax = ParentEntity.ThisPeriodTax;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.ThisYearTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.ThisYearTax)))
					template.ThisYearTax = ParentEntity.ThisYearTax;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.TimeCreated)))
					template.TimeCreated = ParentEntity.TimeCreated;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.TimeLastAmendment)))
					template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.TransactionDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.TransactionDate)))
					template.TransactionDate = ParentEntity.TransactionDate;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.UserCreated)))
					template.UserCreated = ParentEntity.UserCreated;
				if (!ExcludedFields.Contains(CostingSubcontractorTransaction.Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingSubcontractorTransaction.Fields.UserLastAmendment)))
					template.UserLastAmendment = ParentEntity.UserLastAmendment;
			}

			/// <summary>
			/// Builds a new record holding the selected fields of the source. The source record
			/// itself is never modified.
			/// </summary>
			public CostingSubcontractorTransaction AsCostingSubcontractorTransaction()
			{
				CostingSubcontractorTransaction entity;

				// When the source is attached to a context, the new record comes from that context
				// with setDefaultValues false and setRecordNewId true. It therefore gets a fresh
				// RecordId, and the copied fields then overwrite its properties. Without a
				// context, only the copied fields are set, and RecordId is left at its type
				// default.
				if (ParentEntity.ParentContext != null)
					entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingSubcontractorTransaction(false, true);
				else
					entity = new CostingSubcontractorTransaction();

				// Into runs after the target is created, so copied values take precedence over
				// anything the context's factory put in those fields.
				Into(entity);

				return entity;
			}
		}

		/// <summary>
		/// These are the field selectors accepted by WithFields and ExceptFields. A column added to
		/// the model is not copied until it is listed here and handled in Into.
		/// </summary>
		public enum Fields
        {
			Code,
			CostingLine,
			DateCreated,
			DateLastAmendment,
            JobNumber,
            Memo,
            PaymentValue,
            Phase,
            RecordStatus,
            TaxWithheld,
            ThisPeriodTax,
            ThisYearTax,
            TimeCreated,
            TimeLastAmendment,
            TransactionDate,
            UserCreated,
            UserLastAmendment
        }

        #endregion

        #region Column Mappings

        /// <summary>
        ///		'Code' field in Opera schema is 'ju_subcnt'
        /// </summary>
		[Column("ju_subcnt")]
		[Display(Name = "Code")]
		public virtual string Code { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'Code' instead.", true)]
		public virtual string _ju_subcnt { get; set; }
				
		/// <summary>
		///		'JobNumber' field in Opera schema is 'ju_cstdoc'
		/// </summary>
		[Column("ju_cstdoc")]
		[Display(Name = "Job")]
		public virtual string JobNumber { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'JobNumber' instead.", true)]
		public virtual string _ju_cstdoc { get; set; }
				
		/// <summary>
		///		'Phase' field in Opera schema is 'ju_phase'
		/// </summary>
		[Column("ju_phase")]
		[Display(Name = "Phase")]
		public virtual string Phase { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'Phase' instead.", true)]
		public virtual string _ju_phase { get; set; }
				
		/// <summary>
		///		'CostingLine' field in Opera schema is 'ju_line'
		/// </summary>
		[Column("ju_line")]
		[Display(Name = "Costing Line")]
		public virtual string CostingLine { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'CostingLine' instead.", true)]
		public virtual string _ju_line { get; set; }
				
		/// <summary>
		///		'TransactionDate' field in Opera schema is 'ju_trdate'
		/// </summary>
		[Column("ju_trdate")]
		[Display(Name = "Transaction Date")]
		public virtual DateTime? TransactionDate { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'TransactionDate' instead.", true)]
		public virtual DateTime? _ju_trdate { get; set; }
				
		/// <summary>
		///		'PaymentValue' field in Opera schema is 'ju_payval'
		/// </summary>
		[Column("ju_payval")]
		[Display(Name = "Payment Value")]
		[Range (typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PaymentValue { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'PaymentValue' instead.", true)]
		public virtual decimal _ju_payval { get; set; }
				
		/// <summary>
		///		'TaxWithheld' field in Opera schema is 'ju_taxheld'
		/// </summary>
		[Column("ju_taxheld")]
		[Display(Name = "Tax Withheld")]
		[Range (typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal TaxWithheld { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'TaxWithheld' instead.", true)]
		public virtual decimal _ju_taxheld { get; set; }
				
		/// <summary>
		///		'ThisPeriodTax' field in Opera schema is 'ju_ptax'
		/// </summary>
		[Column("ju_ptax")]
		[Display(Name = "This Period Tax")]
		public virtual bool ThisPeriodTax { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'ThisPeriodTax' instead.", true)]
		public virtual bool _ju_ptax { get; set; }
				
		/// <summary>
		///		'Memo' field in Opera schema is 'sq_memo'
		/// </summary>
		[Column("sq_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _sq_memo { get; set; }
				
		/// <summary>
		///		'ThisYearTax' field in Opera schema is 'ju_ytax'
		/// </summary>
		[Column("ju_ytax")]
		[Display(Name = "This Year Tax")]
		public virtual bool ThisYearTax { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'ThisYearTax' instead.", true)]
		public virtual bool _ju_ytax { get; set; }
				
		/// <summary>
		///		'DateCreated' field in Opera schema is 'sq_crdate'
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "Date Created")]
		public virtual DateTime? DateCreated { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }
				
		/// <summary>
		///		'TimeCreated' field in Opera schema is 'sq_crtime'
		/// </summary>
		[Column("sq_crtime")]
		[Display(Name = "Time Created")]
		public virtual string TimeCreated { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual string _sq_crtime { get; set; }
				
		/// <summary>
		///		'UserCreated' field in Opera schema is 'sq_cruser'
		/// </summary>
		[Column("sq_cruser")]
		[Display(Name = "User Created")]
		public virtual string UserCreated { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'UserCreated' instead.", true)]
		public virtual string _sq_cruser { get; set; }
				
		/// <summary>
		///		'DateLastAmendment' field in Opera schema is 'sq_amdate'
		/// </summary>
		[Column("sq_amdate")]
		[Display(Name = "Date Last Amendment")]
		public virtual DateTime? DateLastAmendment { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'DateLastAmendment' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }
				
		/// <summary>
		///		'TimeLastAmendment' field in Opera schema is 'sq_amtime'
		/// </summary>
		[Column("sq_amtime")]
		[Display(Name = "Time Last Amendment")]
		public virtual string TimeLastAmendment { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'TimeLastAmendment' instead.", true)]
		public virtual string _sq_amtime { get; set; }
				
		/// <summary>
		///		'UserLastAmendment' field in Opera schema is 'sq_amuser'
		/// </summary>
		[Column("sq_amuser")]
		[Display(Name = "User Last Amendment")]
		public virtual string UserLastAmendment { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'UserLastAmendment' instead.", true)]
		public virtual string _sq_amuser { get; set; }
				
		/// <summary>
		///		'RecordCreationDate' field in Opera schema is 'datecreated'
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired (ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
				
		/// <summary>
		///		'RecordLastModifiedDate' field in Opera schema is 'datemodified'
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired (ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
				
		/// <summary>
		///		'RecordStatus' field in Opera schema is 'state'
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired (ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		/// <remarks>
		///		This field is obsolete! Use the corresponding property instead.
		/// </remarks>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		#endregion

		#region Relationships

		/// <summary>
		///		'CostingSubcontractor' relationship based on 'Code' to 'CostingSubcontractor.Code'
		/// </summary>
		[Display(Name = "Subcontractor")]
		public virtual CostingSubcontractor CostingSubcontractor{ get; set; }

		#endregion

		#region Computed Fields

		/// <summary>
		///		Returns one of the values defined in RecordStatusTypes
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{ 
			// Maps the stored short onto RecordStatusTypes: 1 is Active, 2 is Deleted and 3 is
			// Transaction. Any other value, including 0 on a record built with the parameterless
			// constructor, reads as UnknownType.
			get
			{
				const short active = 1;
				const short deleted = 2;
				const short transaction = 3;

				if (RecordStatus == active)
					return RecordStatusTypes.Active;

				if (RecordStatus == deleted)
					return RecordStatusTypes.Deleted;

				if (RecordStatus == transaction)
					return RecordStatusTypes.Transaction;

				return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
			// leaves the stored value as it was, so reading RecordStatusType back afterwards can
			// return a different value than the one assigned.
			set
			{
				// set 'RecordStatus' according to the corresponding RecordStatusType
				switch (value)
				{
					case RecordStatusTypes.Active:
							// 1 matches the active constant used by the getter.
							RecordStatus = 1;
							break;
					case RecordStatusTypes.Deleted:
							// 2 matches the deleted constant used by the getter.
							RecordStatus = 2;
							break;
				}
			}
		}

		#endregion
	}
}
