/*
 * Maps rows of the "jcntr" table onto a typed entity through Entity Framework column attributes,
 * with range and required-value attributes for validation. Each mapped property is paired with an
 * underscore-named twin that is excluded from mapping and marked obsolete as an error, so any code
 * written against the raw column names fails to compile. A new record is prepared by the
 * context-taking constructor, which can fill defaults through SetDefaultValues and assign an id
 * through SetNewRecordId. Copying runs through the nested request class: CopyRecord wraps the
 * source, WithFields and ExceptFields choose which Fields values to copy, and Into or
 * AsCostingContract writes them onto a target. RecordStatusType translates the numeric
 * RecordStatus column to and from the RecordStatusTypes enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The table name here must match the literal returned by GetTableName and
	/// GetDatabaseTableName, since all three name the same table independently.
	/// </summary>
	[Table("jcntr")]
	[DebuggerDisplay("CostingContract [ContractReference={ContractReference}, Description={Description}]")]
	public class CostingContract : CoreModelClass
	{
		

		/// <summary>
		/// Instance override for the base class; it returns the same literal as the static method
		/// below.
		/// </summary>
		public override string GetTableName()
		{
			return "jcntr";
		}

		/// <summary>
		/// Static form so callers can get the table name without creating an entity.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "jcntr";
		}
		
		/// <summary>
		/// Leaves every property at its language default: strings null, decimals zero, dates null
		/// or DateTime.MinValue, and RecordStatus 0, which RecordStatusType reports as UnknownType.
		/// Entity Framework needs a parameterless constructor to materialise rows, and
		/// AsCostingContract uses it when the source has no context.
		/// </summary>
		public CostingContract()
		{
		}
		
		/// <param name="parentContext">The parent context to which this entity belongs.</param>
		/// <param name="setDefaultValues">If this value is true then creation of a new entity instance will automatically trigger the settings of the default values provided by SetDefaultValues() method call.</param>
		/// <param name="setRecordNewId">If this value is true then creation of a new entity instance will automatically trigger the settings of new (unique) record id value provided by SetNewRecordId() method call.</param>  
		public CostingContract(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) 
		{
			// The context is stored before either optional step runs. Defaults come before the id,
			// and each step can be skipped on its own; with both flags false the entity is only
			// linked to the context.
			this.ParentContext = parentContext; 
			if(setDefaultValues) SetDefaultValues();
			if(setRecordNewId) SetNewRecordId(); 
		}
 
		/// <summary>
		/// Call this method to set all fields in the entity to their default values
		/// </summary>
		public void SetDefaultValues()
		{			// Initialise Character Fields
			// Text columns are set to empty strings rather than left null. The nullable dates
			// (StartDate, DateCreated and the others) stay null, and every decimal stays zero
			// because none is assigned here.
			this.ContractReference = "";
			this.SalesAccountCode = "";
			this.ProjectLeaderReference = "";
			this.Description = "";
			this.Reference = "";
			this.ContractTerms = "";
			this.Memo = "";
			this.TimeCreated = "";
			this.UserCreated = "";
			this.UserLastAmendment = "";
			this.TimeLastAmendment = "";

			//Initialise Date Fields
			this.RecordCreationDate = Now();
			// Both record dates are filled so the OperaRequired checks on RecordCreationDate and
			// RecordLastModifiedDate pass. RecordStatus is then set to 1, which RecordStatusType
			// reads as Active.
			this.RecordLastModifiedDate = Now();

			// Initialise Numeric Fields

			this.RecordStatus = 1;
		}

		/// <summary>
		/// Call this method to set new unique record id on this entity
		/// </summary>
		public void SetNewRecordId() 
		{ 
			// Replaces any RecordId the entity already has with the value from NewId.
			RecordId = NewId(); 
		}

		/// <summary>
		/// Factory method to create a copy record request from this entity instance.
		/// </summary>
		public CostingContractCopyRecordRequest CopyRecord()
		{
			// The request keeps a reference to this entity rather than a snapshot, so Into reads
			// whatever values the source holds at the time Into runs.
			return new CostingContractCopyRecordRequest(this);
		}

		/// <summary>
		/// Each column follows the same pattern: a virtual property carrying the column name and
		/// display label, then an unmapped twin named after the raw column.
		/// </summary>
		[Column("jc_cntract"),Display(Name="Contract")]
		public virtual string ContractReference { get; set; }
		/// <summary>
		/// NotMapped keeps Entity Framework from looking for a second column, and Obsolete with
		/// true turns any use of this name into a compile error.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ContractReference' instead.", true)]
		public virtual string _jc_cntract { get; set; }

		[Column("jc_account"),Display(Name="Account")]
		public virtual string SalesAccountCode { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SalesAccountCode' instead.", true)]
		public virtual string _jc_account { get; set; }

		[Column("jc_leader"),Display(Name="Proj Leader")]
		public virtual string ProjectLeaderReference { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ProjectLeaderReference' instead.", true)]
		public virtual string _jc_leader { get; set; }

		[Column("jc_desc"),Display(Name="Description")]
		public virtual string Description { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _jc_desc { get; set; }

		[Column("jc_custref"),Display(Name="Reference")]
		public virtual string Reference { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Reference' instead.", true)]
		public virtual string _jc_custref { get; set; }

		[Column("jc_terms"),Display(Name="Contract Terms")]
		public virtual string ContractTerms { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ContractTerms' instead.", true)]
		public virtual string _jc_terms { get; set; }

		/// <summary>
		/// Range with typeof(decimal) converts the two strings to decimals, so validation accepts
		/// CostRate values from -99 to 999 inclusive.
		/// </summary>
		[Column("jc_rate"),Display(Name="Cost Rate")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostRate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostRate' instead.", true)]
		public virtual decimal _jc_rate { get; set; }

		/// <summary>
		/// Nullable, so the column may hold no start date; SetDefaultValues leaves it null.
		/// </summary>
		[Column("jc_stdate"),Display(Name="Start Date")]
		public virtual DateTime? StartDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'StartDate' instead.", true)]
		public virtual DateTime? _jc_stdate { get; set; }

		/// <summary>
		/// Accepted range is -999 to 9999, checked only when validation runs, not on assignment.
		/// </summary>
		[Column("jc_length"),Display(Name="Length in Days")]
		[Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LengthInDays { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LengthInDays' instead.", true)]
		public virtual decimal _jc_length { get; set; }

		[Column("jc_xcmp"),Display(Name="Expected Completion")]
		public virtual DateTime? ExpectedCompletion { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ExpectedCompletion' instead.", true)]
		public virtual DateTime? _jc_xcmp { get; set; }

		[Column("jc_astdate"),Display(Name="Actual Start Date")]
		public virtual DateTime? ActualStartDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ActualStartDate' instead.", true)]
		public virtual DateTime? _jc_astdate { get; set; }

		[Column("jc_cmdate"),Display(Name="Actual Completion")]
		public virtual DateTime? ActualCompletion { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ActualCompletion' instead.", true)]
		public virtual DateTime? _jc_cmdate { get; set; }

		/// <summary>
		/// The four cost and write-off budgets share the range -99999999999 to 999999999999.
		/// </summary>
		[Column("jc_ttcstbg"),Display(Name="Cost Budget")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostBudget { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CostBudget' instead.", true)]
		public virtual decimal _jc_ttcstbg { get; set; }

		[Column("jc_ttcstrv"),Display(Name="Rev. Cost Budget")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal RevCostBudget { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RevCostBudget' instead.", true)]
		public virtual decimal _jc_ttcstrv { get; set; }

		[Column("jc_ttwofbg"),Display(Name="Write Off Budget")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WriteOffBudget { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WriteOffBudget' instead.", true)]
		public virtual decimal _jc_ttwofbg { get; set; }

		[Column("jc_ttwofrv"),Display(Name="Rev.Write Off Budget")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal RevWriteOffBudget { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RevWriteOffBudget' instead.", true)]
		public virtual decimal _jc_ttwofrv { get; set; }

		/// <summary>
		/// Both revenue budgets allow one more digit than the cost budgets: -999999999999 to
		/// 9999999999999.
		/// </summary>
		[Column("jc_ttrevbg"),Display(Name="Revenue Budget")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal RevenueBudget { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RevenueBudget' instead.", true)]
		public virtual decimal _jc_ttrevbg { get; set; }

		[Column("jc_ttrevrv"),Display(Name="Rev. Revenue Budget")]
		[Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal RevRevenueBudget { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RevRevenueBudget' instead.", true)]
		public virtual decimal _jc_ttrevrv { get; set; }

		/// <summary>
		/// This column uses the sq_ prefix, unlike the jc_ columns above.
		/// </summary>
		[Column("sq_memo"),Display(Name="Memo")]
		public virtual string Memo { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _sq_memo { get; set; }

		[Column("jc_comitval"),Display(Name="Commitment Value")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CommitmentValue { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CommitmentValue' instead.", true)]
		public virtual decimal _jc_comitval { get; set; }

		/// <summary>
		/// Distinct from RecordCreationDate: SetDefaultValues fills RecordCreationDate but leaves
		/// DateCreated null, and only DateCreated takes part in copying.
		/// </summary>
		[Column("sq_crdate"),Display(Name="Date Created")]
		public virtual DateTime? DateCreated { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		[Column("sq_crtime"),Display(Name="Time Created")]
		public virtual string TimeCreated { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		[Column("sq_cruser"),Display(Name="User Created")]
		public virtual string UserCreated { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UserCreated' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		[Column("sq_amdate"),Display(Name="Date Last Amendment")]
		public virtual DateTime? DateLastAmendment { get; set; }
		[NotMapped]
		[Obsolete("Use property 'DateLastAmendment' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }

		[Column("sq_amuser"),Display(Name="User Last Amendment")]
		public virtual string UserLastAmendment { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UserLastAmendment' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		[Column("sq_amtime"),Display(Name="Time Last Amendment")]
		public virtual string TimeLastAmendment { get; set; }
		[NotMapped]
		[Obsolete("Use property 'TimeLastAmendment' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		/// <summary>
		/// OperaRequired with DateType marks this date as mandatory, with the message reported when
		/// it is missing.
		/// </summary>
		[Column("datecreated"),Display(Name="Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified"),Display(Name="Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Stored as a short; 1, 2 and 3 are the values RecordStatusType recognises.
		/// </summary>
		[Column("state"),Display(Name="State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
		
		/// <summary>
		/// Virtual navigation collections allow Entity Framework proxies to lazy-load them. Neither
		/// constructor creates them, so they stay null until loaded or assigned.
		/// </summary>
		[Display(Name="Collection of Estimate Headers")]
		public virtual ICollection<CostingEstimateHeader> CostingEstimateHeaders { get; set; }

		[Display(Name="Collection of Job Headers")]
		public virtual ICollection<CostingJobHeader> CostingJobHeaders { get; set; }

		/// <summary>
		/// Navigation to the sales account, kept beside the SalesAccountCode column; copying
		/// touches only the code, never this reference.
		/// </summary>
		[Display(Name="Accounts (SL)")]
		public virtual SalesAccount SalesAccount { get; set; }


		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType 
		{ 
			get 
			{
				// Example: RecordStatus 3 yields Transaction, while 0 (the value left by the
				// parameterless constructor) or any other number yields UnknownType.
				short activeState = 1; 
				short deletedState = 2;
				short oprTranState = 3; 
				
				if (RecordStatus == activeState) return RecordStatusTypes.Active; 
				else if (RecordStatus == deletedState) return RecordStatusTypes.Deleted; 
				else if (RecordStatus == oprTranState) return RecordStatusTypes.Transaction; 
				else return RecordStatusTypes.UnknownType;
			} 
			set 
			{ 
				// Only Active (1) and Deleted (2) are written. Assigning Transaction or
				// UnknownType leaves RecordStatus as it was.
				switch (value)
				{
					case RecordStatusTypes.Active:
						this.RecordStatus = 1;
						break;
					case RecordStatusTypes.Deleted:
						this.RecordStatus = 2;
						break;
				}
			} 
		}	
		/// <summary>
		/// Builder returned by CopyRecord; the source entity is fixed at construction, and the
		/// field filters are set before Into or AsCostingContract is called.
		/// </summary>
		public class CostingContractCopyRecordRequest 
		{
			private CostingContract ParentEntity { get; set; }
			private CostingContract TemplateSalesAccount { get; set; }

			/// <summary>
			/// Both lists start empty. An empty inclusion list means every field in Fields is
			/// eligible, so a request with no filters copies all of them.
			/// </summary>
			private List<CostingContract.Fields> IncludedFields { get; set; } = new List<CostingContract.Fields>();
			private List<CostingContract.Fields> ExcludedFields { get; set; } = new List<CostingContract.Fields>();

			public CostingContractCopyRecordRequest(CostingContract entity) 
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier inclusion list instead of adding to it, so only the last call
			/// counts. The separate first parameter forces at least one field. Example:
			/// WithFields(Memo, Description) leaves the list holding Description then Memo.
			/// </summary>
			public CostingContractCopyRecordRequest WithFields(CostingContract.Fields field, params CostingContract.Fields[] fields)
			{
				this.IncludedFields = fields.ToList(); 
				this.IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Also replaces the earlier exclusion list. Exclusion outranks inclusion in Into, so a
			/// field named in both is not copied.
			/// </summary>
			public CostingContractCopyRecordRequest ExceptFields(CostingContract.Fields field, params CostingContract.Fields[] fields)
			{
				this.ExcludedFields = fields.ToList(); 
				this.ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// A field is copied when it is not excluded and the inclusion list is empty or
			/// contains it. Example: WithFields(CostRate, Memo).ExceptFields(Memo) copies CostRate
			/// alone. Fields that are not copied keep the target's own values. RecordId,
			/// RecordCreationDate, RecordLastModifiedDate and the navigation properties have no
			/// Fields entry and are never copied.
			/// </summary>
			public void Into(CostingContract template)
			{
						if (!ExcludedFields.Contains(CostingContract.Fields.ActualCompletion) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.ActualCompletion))) template.ActualCompletion = ParentEntity.ActualCompletion; 
						if (!ExcludedFields.Contains(CostingContract.Fields.ActualStartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.ActualStartDate))) template.ActualStartDate = ParentEntity.ActualStartDate; 
						if (!ExcludedFields.Contains(CostingContract.Fields.CommitmentValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.CommitmentValue))) template.CommitmentValue = ParentEntity.CommitmentValue; 
						if (!ExcludedFields.Contains(CostingContract.Fields.ContractReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.ContractReference))) template.ContractReference = ParentEntity.ContractReference; 
						if (!ExcludedFields.Contains(CostingContract.Fields.ContractTerms) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.ContractTerms))) template.ContractTerms = ParentEntity.ContractTerms; 
						if (!ExcludedFields.Contains(CostingContract.Fields.CostBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.CostBudget))) template.CostBudget = ParentEntity.CostBudget; 
						if (!ExcludedFields.Contains(CostingContract.Fields.CostRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.CostRate))) template.CostRate = ParentEntity.CostRate; 
						if (!ExcludedFields.Contains(CostingContract.Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated; 
						if (!ExcludedFields.Contains(CostingContract.Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment; 
						if (!ExcludedFields.Contains(CostingContract.Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.Description))) template.Description = ParentEntity.Description; 
						if (!ExcludedFields.Contains(CostingContract.Fields.ExpectedCompletion) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.ExpectedCompletion))) template.ExpectedCompletion = ParentEntity.ExpectedCompletion; 
						if (!ExcludedFields.Contains(CostingContract.Fields.LengthInDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.LengthInDays))) template.LengthInDays = ParentEntity.LengthInDays; 
						if (!ExcludedFields.Contains(CostingContract.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.Memo))) template.Memo = ParentEntity.Memo; 
						if (!ExcludedFields.Contains(CostingContract.Fields.ProjectLeaderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.ProjectLeaderReference))) template.ProjectLeaderReference = ParentEntity.ProjectLeaderReference; 
						// Status is copied like any other field, so a Deleted source gives a
						// Deleted copy unless RecordStatus is excluded.
						if (!ExcludedFields.Contains(CostingContract.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus; 
						if (!ExcludedFields.Contains(CostingContract.Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.Reference))) template.Reference = ParentEntity.Reference; 
						if (!ExcludedFields.Contains(CostingContract.Fields.RevCostBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.RevCostBudget))) template.RevCostBudget = ParentEntity.RevCostBudget; 
						if (!ExcludedFields.Contains(CostingContract.Fields.RevenueBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.RevenueBudget))) template.RevenueBudget = ParentEntity.RevenueBudget; 
						if (!ExcludedFields.Contains(CostingContract.Fields.RevRevenueBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.RevRevenueBudget))) template.RevRevenueBudget = ParentEntity.RevRevenueBudget; 
						if (!ExcludedFields.Contains(CostingContract.Fields.RevWriteOffBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.RevWriteOffBudget))) template.RevWriteOffBudget = ParentEntity.RevWriteOffBudget; 
						if (!ExcludedFields.Contains(CostingContract.Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.SalesAccountCode))) template.SalesAccountCode = ParentEntity.SalesAccountCode; 
						if (!ExcludedFields.Contains(CostingContract.Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.StartDate))) template.StartDate = ParentEntity.StartDate; 
						if (!ExcludedFields.Contains(CostingContract.Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated; 
						if (!ExcludedFields.Contains(CostingContract.Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment; 
						if (!ExcludedFields.Contains(CostingContract.Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated; 
						if (!ExcludedFields.Contains(CostingContract.Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.UserLastAmendment))) template.UserLastAmendment = ParentEntity.UserLastAmendment; 
						if (!ExcludedFields.Contains(CostingContract.Fields.WriteOffBudget) && (IncludedFields.Count == 0 || IncludedFields.Contains(CostingContract.Fields.WriteOffBudget))) template.WriteOffBudget = ParentEntity.WriteOffBudget; 
			}

			public CostingContract AsCostingContract()
			{
				// With a context, the copy comes from the context's GetNewCostingContract with
				// false and true as arguments. Without one, the plain constructor is used, so
				// RecordId and the record dates stay unset and any excluded string stays null.
				CostingContract copiedEntity = (ParentEntity.ParentContext != null) ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCostingContract(false, true) : new CostingContract();
				Into(copiedEntity);
				return copiedEntity;
			} 
		} 
		
		/// <summary>
		/// Lists exactly the properties Into knows how to copy; a new copyable property needs both
		/// an entry here and a matching line in Into.
		/// </summary>
		public enum Fields
		{
			ActualCompletion,ActualStartDate,CommitmentValue,ContractReference,ContractTerms,CostBudget,CostRate,DateCreated,DateLastAmendment,Description,
			ExpectedCompletion,LengthInDays,Memo,ProjectLeaderReference,RecordStatus,Reference,RevCostBudget,RevenueBudget,RevRevenueBudget,RevWriteOffBudget,
			SalesAccountCode,StartDate,TimeCreated,TimeLastAmendment,UserCreated,UserLastAmendment,WriteOffBudget
		}
	}
}
