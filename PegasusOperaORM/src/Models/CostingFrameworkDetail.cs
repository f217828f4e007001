/*
 * Maps one row of the jpline table, a line under a costing framework carrying a line number, cost
 * code, quantity and cost rate. It follows the same pattern as the header entity. Construction can
 * optionally set defaults and a new RecordId. CopyRecord starts a builder whose include and
 * exclude lists decide which properties Into copies onto a target. AsCostingFrameworkDetail
 * creates that target from the source's context when there is one, or from the bare constructor
 * when there is not. Each column has a renamed property and a compile-time-blocked twin under its
 * raw column name. The two navigation properties link the line to its cost code and its framework.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Must match the literal returned by GetTableName and GetDatabaseTableName.
	/// </summary>
	[Table("jpline")]
	[DebuggerDisplay("CostingFrameworkDetail [FrameworkNumber={FrameworkNumber}, LineNumber={LineNumber}, Description={Description}]")]
	public class CostingFrameworkDetail : CoreModelClass
	{
		public override string GetTableName()
		{
			return "jpline";
		}

		public static string GetDatabaseTableName()
		{
			return "jpline";
		}

		#region Constructors

		public CostingFrameworkDetail() {}

		/// <summary>
		/// ParentContext is set first, then defaults, then the id. Each of the last two steps runs
		/// only if its flag is true.
		/// </summary>
		public CostingFrameworkDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Quantity and CostRate are not touched here, so they keep their current values: 0 on a
		/// freshly built object, or whatever was already set if this is called later. The nullable
		/// DateCreated and DateLastAmendment likewise stay null on a new object, while status 1
		/// reads back as Active.
		/// </summary>
		public void SetDefaultValues()
		{
			FrameworkNumber      = "";
			LineNumber      = "";
			CostCode      = "";
			Description    = "";
			TimeCreated    = "";
			UserCreated    = "";
			TimeLastAmendment    = "";
			UserLastAmendment    = "";
			RecordCreationDate   = Now();
			RecordLastModifiedDate  = Now();
			RecordStatus      = 1;
		}

		public void SetNewRecordId()
		{
			RecordId = NewId();
		}		

		public CostingFrameworkDetailCopyRecordRequest CopyRecord()
		{
			//Need to return a new CopyRecordRequest class
			return new CostingFrameworkDetailCopyRecordRequest(this);
		}

		/// <summary>
		/// Adds CostCode, CostRate, LineNumber and Quantity to the header's list, and drops Memo
		/// because the line has none. The record dates and RecordId are absent, so Into never
		/// overwrites them on the target.
		/// </summary>
		public enum Fields
		{
			CostCode,
			CostRate,
			DateCreated,
			DateLastAmendment,
			Description,
			FrameworkNumber,
			LineNumber,
			Quantity,
			RecordStatus,
			TimeCreated,
			TimeLastAmendment,
			UserCreated,
			UserLastAmendment
		}

		public class CostingFrameworkDetailCopyRecordRequest
		{
			private CostingFrameworkDetail ParentEntity       { get; set; }
			private CostingFrameworkDetail TemplateSalesAccount { get; set; }
			private List<Fields>              IncludedFields { get; set; } = new List<Fields>();
			private List<Fields>              ExcludedFields { get; set; } = new List<Fields>();

			public CostingFrameworkDetailCopyRecordRequest(CostingFrameworkDetail entity)
			{
				//Set the parent class
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier include list, so only the last call counts.
			/// WithFields(CostCode, CostRate) limits the copy to exactly those two properties,
			/// unless one of them is also excluded.
			/// </summary>
			public CostingFrameworkDetailCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Replaces any earlier exclude list. ExceptFields(LineNumber) copies everything else,
			/// which is useful when the target needs its own line number.
			/// </summary>
			public CostingFrameworkDetailCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			public void Into(CostingFrameworkDetail template)
			{
				// A field is copied only when it is absent from ExcludedFields and either
				// IncludedFields is empty or contains it. Quantity and CostRate are plain
				// assignments with no range check, so out-of-range values are carried across as
				// they are.
				if (!ExcludedFields.Contains(Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCode)))
					template.CostCode                       = ParentEntity.CostCode;

				if (!ExcludedFields.Contains(Fields.CostRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostRate)))
					template.CostRate                       = ParentEntity.CostRate;

				if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
					template.DateCreated                 = ParentEntity.DateCreated;

				if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
					template.DateLastAmendment           = ParentEntity.DateLastAmendment;

				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
					template.Description                      = ParentEntity.Description;

				if (!ExcludedFields.Contains(Fields.FrameworkNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FrameworkNumber)))
					template.FrameworkNumber                           = ParentEntity.FrameworkNumber;

				if (!ExcludedFields.Contains(Fields.LineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineNumber)))
					template.LineNumber                           = ParentEntity.LineNumber;

				if (!ExcludedFields.Contains(Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quantity)))
					template.Quantity                       = ParentEntity.Quantity;

				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus          = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
					template.TimeCreated                = ParentEntity.TimeCreated;

				if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
					template.TimeLastAmendment          = ParentEntity.TimeLastAmendment;

				if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
					template.UserCreated                 = ParentEntity.UserCreated;

				if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment)))
					template.UserLastAmendment           = ParentEntity.UserLastAmendment;
			}

			public CostingFrameworkDetail AsCostingFrameworkDetail()
			{
				// With a context, the target comes from the context factory with initialiseValues
				// false and initialiseRecordId true. Properties left out of the copy then keep
				// whatever that factory gave them rather than this class's defaults. Without a
				// context, the bare constructor is used, so excluded properties stay null or 0 and
				// no RecordId is assigned.
				var newSalesAccount = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingFrameworkDetail(initialiseValues: false, initialiseRecordId: true) : new CostingFrameworkDetail();

				Into(newSalesAccount);

				return newSalesAccount;
			}
		}


		#endregion

		#region Database Columns

		[Column("jr_profile")]
		[Display(Name = "Framework")]
		public virtual string FrameworkNumber
		{
			get;
			set;
		}

		/// <summary>
		/// Blocked at compile time and left out of the mapping; use FrameworkNumber for jr_profile.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'FrameworkNumber' instead.", true)]
		public virtual string _jr_profile
		{
			get;
			set;
		}

		[Column("jr_line")]
		[Display(Name = "Line Number")]
		public virtual string LineNumber
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'LineNumber' instead.", true)]
		public virtual string _jr_line
		{
			get;
			set;
		}

		[Column("jr_ccode")]
		[Display(Name = "Cost Code")]
		public virtual string CostCode
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'CostCode' instead.", true)]
		public virtual string _jr_ccode
		{
			get;
			set;
		}

		[Column("jr_desc")]
		[Display(Name = "Description")]
		public virtual string Description
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _jr_desc
		{
			get;
			set;
		}

		/// <summary>
		/// The DataAnnotations range is -999999999 to 9999999999, parsed as decimal. Values outside
		/// it fail only when the entity is validated against these attributes, not when the
		/// property is assigned.
		/// </summary>
		[Column("jr_qty")]
		[Display(Name = "Quantity")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Quantity
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'Quantity' instead.", true)]
		public virtual decimal _jr_qty
		{
			get;
			set;
		}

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
		[Display(Name = "User Last Amendment")]
		public virtual string UserLastAmendment
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'UserLastAmendment' instead.", true)]
		public virtual string _sq_amuser
		{
			get;
			set;
		}

		/// <summary>
		/// Allowed from -99 to 999 inclusive, checked under the same validation as Quantity.
		/// </summary>
		[Column("jr_rate")]
		[Display(Name = "Cost Rate")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CostRate
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'CostRate' instead.", true)]
		public virtual decimal _jr_rate
		{
			get;
			set;
		}

		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime         RecordCreationDate
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime         _datecreated
		{
			get;
			set;
		}

		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime         RecordLastModifiedDate
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime         _datemodified
		{
			get;
			set;
		}

		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short            RecordStatus
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short            _state
		{
			get;
			set;
		}

		#endregion

		#region Relationships

		/// <summary>
		/// These navigation properties are not set by the constructors or the copy builder, so a
		/// copied line gets only the key strings and no linked objects.
		/// </summary>
		[Display(Name = "Cost Code")]
		public virtual CostingCostCode CostingCostCode
		{
			get;
			set;
		}

		[Display(Name = "Framework")]
		public virtual CostingFramework CostingFramework
		{
			get;
			set;
		}

		#endregion

		#region Native "non-mapped" fields for enum handling

		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			// Returns Active, Deleted or Transaction for 1, 2 or 3, and UnknownType for anything
			// else.
			get
			{
				const short active      = 1;
				const short deleted     = 2;
				const short transaction = 3;

				if (RecordStatus == active)
					return RecordStatusTypes.Active;

				if (RecordStatus == deleted)
					return RecordStatusTypes.Deleted;

				if (RecordStatus == transaction)
					return RecordStatusTypes.Transaction;

				return RecordStatusTypes.UnknownType;
			}

			// Only Active (1) and Deleted (2) change RecordStatus. Any other enum value is
			// silently ignored.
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
	}
}
