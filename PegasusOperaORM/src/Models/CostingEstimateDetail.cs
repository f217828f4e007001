using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Columns with the sq_ prefix hold audit values kept apart from the record-level datecreated,
	/// datemodified and state columns.
	/// </summary>
	[Table("jeline")]
	[DebuggerDisplay("CostingEstimateDetail [EstimateNumber={EstimateNumber}, Phase={Phase}, LineNumber={LineNumber}, Description={Description}]")]
	public class CostingEstimateDetail : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
	{
		#region COREMETHODS
		/// <summary>
		/// Both table name methods must return the same name as the Table attribute on the class,
		/// or code that builds SQL from them will address a different table from Entity Framework.
		/// </summary>
		public override string GetTableName()
		{
			return @"jeline";
		}
		public static string GetDatabaseTableName()
		{
			return @"jeline";
		}
		#endregion

		public CostingEstimateDetail()
		{
		}

		/// <summary>
		/// Defaults and the new id are independent steps. A caller can ask for an id without
		/// defaults, leaving strings null and RecordStatus 0 until set.
		/// </summary>
		public CostingEstimateDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			// Defaults are applied before the id, so SetDefaultValues never overwrites RecordId.
			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Set the fields to their default values
		/// </summary>
		public void SetDefaultValues()
		{
			// Strings start empty rather than null, so a record built with defaults can be saved
			// without null text columns.
			EstimateNumber = "";
			Phase = "";
			LineNumber = "";
			CostCode = "";
			FrameworkNumber = "";
			StockReference = "";
			Description = "";
			Memo = "";
			TimeCreated = "";
			UserCreated = "";
			TimeLastAmendment = "";
			UserLastAmendment = "";
			// DateCreated and DateLastAmendment are nullable and left null here. Only the required
			// record dates are filled in, since OperaRequired rejects a missing date.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is Active, as RecordStatusType reads it.
			RecordStatus = 1;
		}

		/// <summary>
		/// Generates a new GUID for the Id field
		/// </summary>
		public void SetNewRecordId()
		{
			// Called again on an existing record, this replaces its id, so it is meant only for
			// records not yet saved.
			RecordId = NewId();
		}

		/// <summary>
		/// Returns a request object that can used to build a request to copy this record
		/// </summary>
		/// <returns></returns>
		public CostingEstimateDetailCopyRecordRequest CopyRecord()
		{
			// Nothing is copied until Into or AsCostingEstimateDetail is called on the returned
			// request. With no WithFields or ExceptFields call, every field listed in Fields is
			// copied.
			return new CostingEstimateDetailCopyRecordRequest(this);
		}

		/// <summary>
		/// Document number of estimate. References: [doc.idx]
		/// </summary>
		[Column("jd_estdoc")]
		[Display(Name = "Estimate")]
		public virtual string EstimateNumber { get; set; }

        /// <summary>
        /// Please use property 'EstimateNumber' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'EstimateNumber' instead.", true)]
		public virtual string _jd_estdoc { get; set; }

		/// <summary>
		/// Phase number within estimate. References: [doc2.idx]
		/// </summary>
		[Column("jd_phase")]
		[Display(Name = "Phase")]
		public virtual string Phase { get; set; }

        /// <summary>
        /// Please use property 'Phase' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'Phase' instead.", true)]
		public virtual string _jd_phase { get; set; }

		/// <summary>
		/// Unique line reference.
		/// </summary>
		[Column("jd_line")]
		[Display(Name = "Line Number")]
		public virtual string LineNumber { get; set; }

        /// <summary>
        /// Please use property 'LineNumber' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'LineNumber' instead.", true)]
		public virtual string _jd_line { get; set; }

		/// <summary>
		/// Cost Code on which profit is based. References: [jccode2.jcq_cost_code]
		/// </summary>
		[Column("jd_ccode")]
		[Display(Name = "Cost Code")]
		public virtual string CostCode { get; set; }

        /// <summary>
        /// Please use property 'CostCode' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'CostCode' instead.", true)]
		public virtual string _jd_ccode { get; set; }

		/// <summary>
		/// Cost Rate from Cost Code
		/// </summary>
		[Column("jd_rate")]
		[Display(Name = "Cost Rate")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostRate { get; set; }

        /// <summary>
        /// Please use property 'CostRate' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'CostRate' instead.", true)]
		public virtual decimal _jd_rate { get; set; }

		/// <summary>
		/// Framework being checked. References: [jparlst.jpl_code]
		/// </summary>
		[Column("jd_profile")]
		[Display(Name = "Framework")]
		public virtual string FrameworkNumber { get; set; }

        /// <summary>
        /// Please use property 'FrameworkNumber' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'FrameworkNumber' instead.", true)]
		public virtual string _jd_profile { get; set; }

		/// <summary>
		/// Stock reference, if known. References: [stparm.st_stref]
		/// </summary>
		[Column("jd_stref")]
		[Display(Name = "Stock Reference")]
		public virtual string StockReference { get; set; }

        /// <summary>
        /// Please use property 'StockReference' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'StockReference' instead.", true)]
		public virtual string _jd_stref { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		[Column("jd_desc")]
		[Display(Name = "Description")]
		public virtual string Description { get; set; }

        /// <summary>
        /// Please use property 'Description' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _jd_desc { get; set; }

		/// <summary>
		/// Framework quantity
		/// </summary>
		[Column("jd_profqty")]
		[Display(Name = "Framework Quantity")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal FrameworkQuantity { get; set; }

        /// <summary>
        /// Please use property 'FrameworkQuantity' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'FrameworkQuantity' instead.", true)]
		public virtual decimal _jd_profqty { get; set; }

		/// <summary>
		/// Quantity
		/// </summary>
		[Column("jd_qty")]
		[Display(Name = "Quantity")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Quantity { get; set; }

        /// <summary>
        /// Please use property 'Quantity' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'Quantity' instead.", true)]
		public virtual decimal _jd_qty { get; set; }

		/// <summary>
		/// Cost Per Unit
		/// </summary>
		[Column("jd_cstunit")]
		[Display(Name = "Cost/Unit")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostUnit { get; set; }

        /// <summary>
        /// Please use property 'CostUnit' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'CostUnit' instead.", true)]
		public virtual decimal _jd_cstunit { get; set; }

		/// <summary>
		/// Value
		/// </summary>
		[Column("jd_value")]
		[Display(Name = "Value")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Value { get; set; }

        /// <summary>
        /// Please use property 'Value' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'Value' instead.", true)]
		public virtual decimal _jd_value { get; set; }

		/// <summary>
		/// Audit Information
		/// </summary>
		[Column("sq_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo { get; set; }

        /// <summary>
        /// Please use property 'Memo' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _sq_memo { get; set; }

		/// <summary>
		/// Audit Information
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "Date Created")]
		public virtual Nullable<System.DateTime> DateCreated { get; set; }

        /// <summary>
        /// Please use property 'DateCreated' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual Nullable<System.DateTime> _sq_crdate { get; set; }

		/// <summary>
		/// Audit Information
		/// </summary>
		[Column("sq_crtime")]
		[Display(Name = "Time Created")]
		public virtual string TimeCreated { get; set; }

        /// <summary>
        /// Please use property 'TimeCreated' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		/// <summary>
		/// Audit Information. References: [iuser1.iu_userid]
		/// </summary>
		[Column("sq_cruser")]
		[Display(Name = "User Created")]
		public virtual string UserCreated { get; set; }

        /// <summary>
        /// Please use property 'UserCreated' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'UserCreated' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		/// <summary>
		/// Audit Information
		/// </summary>
		[Column("sq_amdate")]
		[Display(Name = "Date Last Amendment")]
		public virtual Nullable<System.DateTime> DateLastAmendment { get; set; }

        /// <summary>
        /// Please use property 'DateLastAmendment' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'DateLastAmendment' instead.", true)]
		public virtual Nullable<System.DateTime> _sq_amdate { get; set; }

		/// <summary>
		/// Audit Information
		/// </summary>
		[Column("sq_amtime")]
		[Display(Name = "Time Last Amendment")]
		public virtual string TimeLastAmendment { get; set; }

        /// <summary>
        /// Please use property 'TimeLastAmendment' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'TimeLastAmendment' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		/// <summary>
		/// Audit Information. References: [iuser1.iu_userid]
		/// </summary>
		[Column("sq_amuser")]
		[Display(Name = "User Last Amendment")]
		public virtual string UserLastAmendment { get; set; }

        /// <summary>
        /// Please use property 'UserLastAmendment' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'UserLastAmendment' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		/// <summary>
		/// Date the record was created
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Please use property 'RecordCreationDate' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// Date record was last modified
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Please use property 'RecordLastModifiedDate' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Record status - 1=Active; 2=Deleted; 3=Transaction
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Please use property 'RecordStatus' instead
        /// </summary>
        [NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Gets the costing cost code.
		/// </summary>
        [Display(Name = "Cost Code")]
		public virtual CostingCostCode CostingCostCode { get; set; } // CostingCostCode
		/// <summary>
		/// Gets the costing framework.
		/// </summary>
        [Display(Name = "Framework")]
		public virtual CostingFramework CostingFramework { get; set; } // CostingFramework
		/// <summary>
		/// Gets the <see cref="StockItem"/> of the current <see cref="CostingEstimateDetail"/>
		/// </summary>
        [Display(Name = "Names (Stk)")]
		public virtual StockItem StockItem { get; set; } // StockItem

		/// <summary>
		/// Gets the costing estimate header.
		/// </summary>
        [Display(Name = "Estimate Header")]
		public virtual CostingEstimateHeader CostingEstimateHeader { get; set; } // CostingEstimateHeader

        [NotMapped]
        [DelegateDecompiler.Computed]
		public RecordStatusTypes RecordStatusType 
		{
			// These values must match the RecordStatus summary (1=Active; 2=Deleted;
			// 3=Transaction) and the value 1 set in SetDefaultValues.
			get {const short RecordStatusActive = 1;
const short RecordStatusDeleted = 2;
const short RecordStatusTransaction = 3;

if (RecordStatus == RecordStatusActive) return RecordStatusTypes.Active;
else if (RecordStatus == RecordStatusDeleted) return RecordStatusTypes.Deleted;
else if (RecordStatus == RecordStatusTransaction) return RecordStatusTypes.Transaction;
				// Any stored state other than 1, 2 or 3 (for example 0 on a record built without
				// defaults) reads back as UnknownType rather than throwing.
				return RecordStatusTypes.UnknownType; }
			
			// Only Active and Deleted are written back. Setting Transaction or UnknownType leaves
			// RecordStatus unchanged without raising an error, so a round trip through this
			// property cannot produce state 3.
			set {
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


		/// <summary>
		/// Represents a copy record request for <see cref="CostingEstimateDetail"/>
		/// </summary>
		public class CostingEstimateDetailCopyRecordRequest
		{
			/// <summary>
			/// Provides access to the parent entity
			/// </summary>
			private CostingEstimateDetail ParentEntity { get; set; }

			/// <summary>
			/// Template entity
			/// </summary>
			private CostingEstimateDetail TemplateSalesAccount { get; set; }

			/// <summary>
			/// Included (only) fields
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			/// <summary>
			/// Excluded fields
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="entity">The entity to be copied</param>
			public CostingEstimateDetailCopyRecordRequest(CostingEstimateDetail entity)
			{
				// The source is held by reference and read only when Into runs, so changes made to
				// it between CopyRecord and Into are included in the copy.
				ParentEntity = entity;
			}

			/// <summary>
			/// Specify which fields to copy into the destination entity
			///</summary>
			/// <param name="field">First field name</param>
			/// <param name="fields">Subsequent field names</param>
			public CostingEstimateDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Initialise the inclusion field list
				IncludedFields = fields.ToList();
				// Add the first field reference (because we force at least one field in the method signature)
				IncludedFields.Add(field);
				// Each call replaces any earlier inclusion list rather than adding to it.
				// WithFields(A).WithFields(B) copies only B. Duplicate entries are harmless
				// because Into only tests Contains.
				return this;
			}

			/// <summary>
			/// Specify which fields to exclude from the copy into the destination entity
			/// </summary>
			/// <param name="field">First field name</param>
			/// <param name="fields">Subsequent field names</param>
			public CostingEstimateDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Initialise the excluded field list
				ExcludedFields = fields.ToList();
				// Add the first field reference (because we force at least one field in the method signature)
				ExcludedFields.Add(field);
				// Replaces any earlier exclusion list as well. In Into an exclusion always wins
				// over an inclusion, so including and excluding the same field skips that field.
				return this;
			}

			/// <summary>
			/// Perform the copy, based on the specified inclusion/exclusion policy
			/// </summary>
			/// <param name="template">The destination entity</param>
			public void Into(CostingEstimateDetail template)
			{
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode)))
					template.CostCode = ParentEntity.CostCode;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.CostRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostRate)))
					template.CostRate = ParentEntity.CostRate;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.CostUnit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostUnit)))
					template.CostUnit = ParentEntity.CostUnit;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
					template.DateCreated = ParentEntity.DateCreated;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
					template.DateLastAmendment = ParentEntity.DateLastAmendment;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
					template.Description = ParentEntity.Description;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.EstimateNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EstimateNumber)))
					template.EstimateNumber = ParentEntity.EstimateNumber;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.FrameworkNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FrameworkNumber)))
					template.FrameworkNumber = ParentEntity.FrameworkNumber;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.FrameworkQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FrameworkQuantity)))
					template.FrameworkQuantity = ParentEntity.FrameworkQuantity;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.LineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumber)))
					template.LineNumber = ParentEntity.LineNumber;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
					template.Memo = ParentEntity.Memo;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Phase)))
					template.Phase = ParentEntity.Phase;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity)))
					template.Quantity = ParentEntity.Quantity;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
					template.StockReference = ParentEntity.StockReference;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
					template.TimeCreated = ParentEntity.TimeCreated;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
					template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
					template.UserCreated = ParentEntity.UserCreated;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment)))
					template.UserLastAmendment = ParentEntity.UserLastAmendment;
			// ---------------------------------------

				if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value)))
					template.Value = ParentEntity.Value;
			}

			/// <summary>
			/// Return the copied data to a new entity
			/// </summary>
			public CostingEstimateDetail AsCostingEstimateDetail()
			{
				// A new destination is always created, so the source line is never changed by this
				// method.
				CostingEstimateDetail template;
				// With a context, the copy gets a fresh RecordId and the defaults, so any field
				// excluded from the copy keeps the factory's values. Without a context, the plain
				// constructor leaves strings null, numbers 0, the record dates at
				// DateTime.MinValue and no RecordId or context.
				if (ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingEstimateDetail(initialiseValues: true, initialiseRecordId: true);
				else
					template = new CostingEstimateDetail();

				// Into copies only the columns listed in Fields. RecordId, RecordCreationDate,
				// RecordLastModifiedDate and the navigation properties are never copied, so the
				// new line keeps its own id and dates.
				Into(template);

				return template;
			}
		}

		/// <summary>
		/// Into tests every member of this enum by name. A new mapped column needs both a member
		/// here and a matching block in Into, or it is silently left out of copies. RecordId and
		/// the record dates have no member, so they cannot be copied.
		/// </summary>
		public enum Fields
		{
			CostCode,
			CostRate,
			CostUnit,
			DateCreated,
			DateLastAmendment,
			Description,
			EstimateNumber,
			FrameworkNumber,
			FrameworkQuantity,
			LineNumber,
			Memo,
			Phase,
			Quantity,
			RecordStatus,
			StockReference,
			TimeCreated,
			TimeLastAmendment,
			UserCreated,
			UserLastAmendment,
			Value,
		}
	}
}


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// CostingParameterDefaultInvoiceMethodCodes
    /// </summary>
	public static class CostingParameterDefaultInvoiceMethodCodes
	{
        /// <summary>
        /// Direct invoice
        /// </summary>
		public const decimal DirectInvoice = 1;
		
        /// <summary>
        /// By total cost
        /// </summary>
		public const decimal ByTotalCost = 2;
		
        /// <summary>
        /// By each line
        /// </summary>
		public const decimal ByEachLine = 3;
		
        /// <summary>
        /// By code
        /// </summary>
		public const decimal ByCode = 4;
		
        /// <summary>
        /// By type
        /// </summary>
		public const decimal ByType = 5;
		
        /// <summary>
        /// By framework
        /// </summary>
		public const decimal ByFramework = 6;

	}
}
