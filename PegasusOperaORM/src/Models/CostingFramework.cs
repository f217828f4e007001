/*
 * Maps one row of the jphead table to an entity and gives it a way to copy itself field by field.
 * A record is built either empty or through the context-aware constructor, which can fill defaults
 * and a new RecordId. CopyRecord returns a small builder that holds the source entity and optional
 * include and exclude lists of Fields values. Into writes the selected values onto an existing
 * target, and AsCostingFramework makes the target first. Every mapped column has a renamed
 * property plus an obsolete, unmapped twin under the raw column name. RecordStatusType converts
 * between the numeric state column and an enum.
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
	/// The same literal appears here and in both name methods below, so a table rename has to
	/// change all three.
	/// </summary>
	[Table("jphead")]
	[DebuggerDisplay("CostingFramework [FrameworkNumber={FrameworkNumber}, Description={Description}]")]
	public class CostingFramework : CoreModelClass
	{
		public override string GetTableName()
		{
			return "jphead";
		}

		public static string GetDatabaseTableName()
		{
			return "jphead";
		}

		#region Constructors

		/// <summary>
		/// Leaves every property at its type default: strings null, nullable dates null, dates at
		/// DateTime.MinValue, status 0, and no ParentContext.
		/// </summary>
		public CostingFramework() {}

		/// <summary>
		/// The context is stored before either optional step, and either step can be skipped. With
		/// both flags false the result is the bare object with only ParentContext set.
		/// </summary>
		public CostingFramework(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Strings become empty rather than null. The two record dates get the current time, and
		/// the status becomes 1, which RecordStatusType reads as Active. DateCreated and
		/// DateLastAmendment are not touched, so on a new object they stay null.
		/// </summary>
		public void SetDefaultValues()
		{
			FrameworkNumber            = "";
			Description                     = "";
			Memo                     = "";
			TimeCreated             = "";
			UserCreated            = "";
			TimeLastAmendment      = "";
			UserLastAmendment      = "";
			RecordCreationDate            = Now();
			RecordLastModifiedDate             = Now();
			RecordStatus      = 1;
		}

		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Start of a fluent copy, for example
		/// CopyRecord().ExceptFields(Fields.FrameworkNumber).Into(target). Nothing is read from
		/// this entity until Into runs, so later edits to the source still show up in the copy.
		/// </summary>
		public CostingFrameworkCopyRecordRequest CopyRecord()
		{
			//Need to return a new CopyRecordRequest class
			return new CostingFrameworkCopyRecordRequest(this);
		}

		/// <summary>
		/// Lists the properties Into knows how to copy. RecordCreationDate, RecordLastModifiedDate
		/// and RecordId have no entry, so a copy never carries them over and the target keeps its
		/// own.
		/// </summary>
		public enum Fields
		{
			DateCreated,
			DateLastAmendment,
			Description,
			FrameworkNumber,
			Memo,
			RecordStatus,
			TimeCreated,
			TimeLastAmendment,
			UserCreated,
			UserLastAmendment
		}

		/// <summary>
		/// The builder's state is the source entity and two lists. Both lists start empty, and an
		/// empty include list means all fields.
		/// </summary>
		public class CostingFrameworkCopyRecordRequest
		{
			private CostingFramework ParentEntity       { get; set; }
			private CostingFramework TemplateSalesAccount { get; set; }
			private List<Fields>              IncludedFields { get; set; } = new List<Fields>();
			private List<Fields>              ExcludedFields { get; set; } = new List<Fields>();

			public CostingFrameworkCopyRecordRequest(CostingFramework entity)
			{
				//Set the parent class
				ParentEntity = entity;
			}

			/// <summary>
			/// Each call replaces the include list; it does not add to it. After
			/// WithFields(Description).WithFields(Memo), only Memo is copied. The required first
			/// argument means the list is never empty once this is called.
			/// </summary>
			public CostingFrameworkCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Like WithFields, each call replaces the previous exclude list.
			/// </summary>
			public CostingFrameworkCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			public void Into(CostingFramework template)
			{
				// Each block applies the same test. A field is copied if it is not excluded and
				// the include list is either empty or names it, so exclusion wins. For example,
				// WithFields(Description, Memo) together with ExceptFields(Memo) copies only
				// Description. Duplicate entries change nothing because only Contains is checked.
				if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
					template.DateCreated                 = ParentEntity.DateCreated;

				if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
					template.DateLastAmendment           = ParentEntity.DateLastAmendment;

				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
					template.Description                      = ParentEntity.Description;

				if (!ExcludedFields.Contains(Fields.FrameworkNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FrameworkNumber)))
					template.FrameworkNumber                           = ParentEntity.FrameworkNumber;

				if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
					template.Memo                      = ParentEntity.Memo;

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

			/// <summary>
			/// With a context, the new entity gets a fresh RecordId and the defaults, which Into
			/// then overwrites for the copied fields. Without a context, the plain constructor is
			/// used and the result has no new RecordId.
			/// </summary>
			public CostingFramework AsCostingFramework()
			{
				var newSalesAccount = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingFramework(initialiseValues: true, initialiseRecordId: true) : new CostingFramework();

				Into(newSalesAccount);

				return newSalesAccount;
			}
		}

		#endregion

		#region Database Columns

		[Column("jf_profile")]
		[Display(Name = "Framework")]
		public virtual string FrameworkNumber
		{
			get;
			set;
		}

		/// <summary>
		/// Obsolete with error set to true makes any use of this raw column name a compile error.
		/// NotMapped keeps it out of the table mapping, leaving FrameworkNumber as the only mapped
		/// property for jf_profile.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'FrameworkNumber' instead.", true)]
		public virtual string _jf_profile
		{
			get;
			set;
		}


		[Column("jf_desc")]
		[Display(Name = "Description")]
		public virtual string Description
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _jf_desc
		{
			get;
			set;
		}

		[Column("sq_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo
		{
			get;
			set;
		}

		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _sq_memo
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
		/// None of these collections are initialised by the constructors or SetDefaultValues. They
		/// stay null until they are assigned or loaded.
		/// </summary>
		[Display(Name = "Collection of Job Details")]
		public virtual ICollection<CostingJobDetail> CostingJobDetails
		{
			get;
			set;
		}

		[Display(Name = "Collection of Estimate Details")]
		public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails
		{
			get;
			set;
		}

		[Display(Name = "Collection of Framework Details")]
		public virtual ICollection<CostingFrameworkDetail> CostingFrameworkDetails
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
			// Only states 1, 2 and 3 are recognised. Any other value, including 0 on an object
			// without defaults, returns UnknownType.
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

			// Only Active and Deleted are written. Setting Transaction or UnknownType leaves
			// RecordStatus as it was, so reading it back can give a different value from the one
			// set.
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
