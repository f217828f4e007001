/*
 * Maps rows of the clndcg table to StockLandedCostGroup objects, with one property per column and
 * each raw column name kept as a NotMapped obsolete alias that fails the build if used. New
 * records are built through the context-taking constructor, which applies defaults and then an id
 * as its flags ask. The short status column is exposed both raw and as RecordStatusTypes.
 * CopyRecord starts a fluent request: WithFields and ExceptFields choose which Fields to copy, and
 * Into or AsStockLandedCostGroup applies the copy to an existing or a fresh record.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Collections.Generic;
using System.Linq;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Table 'clndcg'
	/// </summary>
	[Table("clndcg")]
	[System.Diagnostics.DebuggerDisplay("StockLandedCostGroup [Code={Code}, Description={Description}]")]
	public class StockLandedCostGroup : CoreModelClass
	{
		/// <summary>
		/// Instance form of the table name; it returns the same literal as the static
		/// GetDatabaseTableName and the Table attribute, so all three must change together.
		/// </summary>
		public override string GetTableName()
		{
			return "clndcg";
		}

		public static string GetDatabaseTableName()
		{
			return "clndcg";
		}

		/// <summary>
		/// Sets nothing, so every property declared here keeps its type default and no context is
		/// attached.
		/// </summary>
		public StockLandedCostGroup()
		{
		}

		/// <summary>
		/// The context is stored first; the two flags are independent, so passing false then true
		/// gives a record with an id whose text columns are still null.
		/// </summary>
		public StockLandedCostGroup(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;

			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// Uses empty strings rather than null for every text column, stamps both dates with
		/// separate Now() calls, and sets status 1, which RecordStatusType reads as Active.
		/// </summary>
		public void SetDefaultValues()
		{
		this.Code = "";
		this.Description = "";
		this.Memo = "";
		this.LandedCostInAccountCode = "";
		this.LandedCostOutAccountCode = "";
		this.StockLandedCostAccountCode = "";
		this.RecordCreationDate = Now();
		this.RecordLastModifiedDate = Now();
		this.RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
		this.RecordId = NewId();
		}

		/// <summary>
		/// Returns a request bound to this record as the source; nothing is copied until Into or
		/// AsStockLandedCostGroup is called.
		/// </summary>
		public StockLandedCostGroupCopyRecordRequest CopyRecord()
		{
			return new StockLandedCostGroupCopyRecordRequest(this);
		}

		[Column("clg_code")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Code")]
		[OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Code { get; set; }

		/// <summary>
		/// Obsolete with error set to true, so any use of the raw column name fails to compile, and
		/// NotMapped keeps it out of the table mapping; the same pattern repeats for every column
		/// below.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Code' instead.", true)]
		public virtual string _clg_code { get; set; }

		[Column("clg_desc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Description")]
		[OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Description { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _clg_desc { get; set; }

		[Column("clg_memo")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Memo")]
		public virtual string Memo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _clg_memo { get; set; }

		[Column("clg_lcin")]
		[System.ComponentModel.DataAnnotations.Display(Name = "LC In A/C")]
		public virtual string LandedCostInAccountCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LandedCostInAccountCode' instead.", true)]
		public virtual string _clg_lcin { get; set; }

		[Column("clg_lcout")]
		[System.ComponentModel.DataAnnotations.Display(Name = "LC Out A/C")]
		public virtual string LandedCostOutAccountCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'LandedCostOutAccountCode' instead.", true)]
		public virtual string _clg_lcout { get; set; }

		[Column("clg_lcst")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Stock LC A/C")]
		public virtual string StockLandedCostAccountCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'StockLandedCostAccountCode' instead.", true)]
		public virtual string _clg_lcst { get; set; }

		[Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		[Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Child StockLandedCostType rows of this group; SetDefaultValues does not set it and
		/// CopyRecord does not copy it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Collection of Stock LC Types")]
		public virtual ICollection<Models.StockLandedCostType> StockLandedCostTypes { get; set; }

		[DelegateDecompiler.Computed]
		[NotMapped]
		public RecordStatusTypes RecordStatusType
		{
			// Example: RecordStatus 3 gives Transaction, while 0 or 4 gives UnknownType.
			get
			{
				short active = 1;
				short deleted = 2;
				short transaction = 3;
				
				if (this.RecordStatus == active) return RecordStatusTypes.Active;
				else if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;
				else if (this.RecordStatus == transaction) return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType;	
			}
			// Only Active and Deleted change the column; assigning Transaction or UnknownType
			// leaves RecordStatus as it was.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active: this.RecordStatus = 1; break;
					case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
				}
			}
		}

		/// <summary>
		/// Holds the copy options, with ParentEntity as the source record for every copy.
		/// </summary>
		public class StockLandedCostGroupCopyRecordRequest
		{
        	private StockLandedCostGroup ParentEntity { get; set; }
        	private StockLandedCostGroup TemplateSalesAccount { get; set; }
        	private List<StockLandedCostGroup.Fields> IncludedFields { get; set; } = new List<StockLandedCostGroup.Fields>();
        	private List<StockLandedCostGroup.Fields> ExcludedFields { get; set; } = new List<StockLandedCostGroup.Fields>();

        	public StockLandedCostGroupCopyRecordRequest(StockLandedCostGroup entity)
        	{
        		this.ParentEntity = entity;
        	}

        	/// <summary>
        	/// Replaces the include list rather than extending it, so calling it twice keeps only
        	/// the second call's fields; the required first argument means this call never leaves
        	/// the list empty.
        	/// </summary>
        	public StockLandedCostGroupCopyRecordRequest WithFields(StockLandedCostGroup.Fields field, params StockLandedCostGroup.Fields[] fields)
        	{
        		this.IncludedFields = fields.ToList();
        		this.IncludedFields.Add(field);
        		return this;
        	}

        	/// <summary>
        	/// Replaces the exclude list in the same way as WithFields does for includes, so only
        	/// the last call's exclusions apply.
        	/// </summary>
        	public StockLandedCostGroupCopyRecordRequest ExceptFields(StockLandedCostGroup.Fields field, params StockLandedCostGroup.Fields[] fields)
        	{
        		this.ExcludedFields = fields.ToList();
        		this.ExcludedFields.Add(field);
        		return this;
        	}

        	public void Into(StockLandedCostGroup template)
        	{
	        // Exclusion wins over inclusion, and an empty include list means every field. Example:
	        // WithFields(Code, Memo).ExceptFields(Memo) copies Code only. Dates, RecordId and the
	        // child collection are not in Fields and are never copied.
	        if (!this.ExcludedFields.Contains(Fields.Code) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Code))) template.Code = this.ParentEntity.Code;
	        if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
	        if (!this.ExcludedFields.Contains(Fields.LandedCostInAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LandedCostInAccountCode))) template.LandedCostInAccountCode = this.ParentEntity.LandedCostInAccountCode;
	        if (!this.ExcludedFields.Contains(Fields.LandedCostOutAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.LandedCostOutAccountCode))) template.LandedCostOutAccountCode = this.ParentEntity.LandedCostOutAccountCode;
	        if (!this.ExcludedFields.Contains(Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Memo))) template.Memo = this.ParentEntity.Memo;
	        if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
	        if (!this.ExcludedFields.Contains(Fields.StockLandedCostAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockLandedCostAccountCode))) template.StockLandedCostAccountCode = this.ParentEntity.StockLandedCostAccountCode;
        	}

        	public StockLandedCostGroup AsStockLandedCostGroup()
        	{
        		// With a context, the record comes from the context's GetNewStockLandedCostGroup
        		// with false and true; without one, the parameterless constructor is used and any
        		// property that is not copied stays at its type default.
        		var newRecord = (this.ParentEntity.ParentContext != null) ? (this.ParentEntity.ParentContext as Context.CompanyDatabase).GetNewStockLandedCostGroup(false, true) : new StockLandedCostGroup();
        		this.Into(newRecord);
        		return newRecord;
        	}
		}

		public enum Fields
		{
			Code,
			Description,
			LandedCostInAccountCode,
			LandedCostOutAccountCode,
			Memo,
			RecordStatus,
			StockLandedCostAccountCode
		}
	}
}
