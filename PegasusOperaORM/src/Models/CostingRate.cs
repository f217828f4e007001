using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	[Table("jrate")]
	[System.Diagnostics.DebuggerDisplay("CostingRate [CostRate={CostRate}, Description={Description}]")]

	public class CostingRate : CoreModelClass
	{
		/// <summary>
		/// Returns the name of the primary MS SQL table that the entity will save too
		/// </summary>
		/// <returns></returns>
		public override string GetTableName()
		{
			return CostingRate.GetDatabaseTableName();
		}

		/// <summary>
		/// Returns the name of the primary MS SQL table that the entity will save too
		/// </summary>
		/// <returns></returns>
		public static string GetDatabaseTableName()
		{
			return "jrate";
		}

		/// <summary>
		/// Leaves all fields at their type defaults and sets no context, ID or status.
		/// </summary>
		public CostingRate()
		{
		}

		/// <summary>
		/// Defaults are applied before the ID is assigned; either step may be skipped through its
		/// flag.
		/// </summary>
		public CostingRate(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				this.SetDefaultValues();

			if (setRecordNewId)
				this.SetNewRecordId();
		}

		#region Record Maintenance

		/// <summary>
		/// Sets the default values for this entity
		/// </summary>
		public void SetDefaultValues()
		{
			// Text fields start as empty strings rather than null.
			this.Description = "";
			this.TimeCreated = "";
			this.UserCreated = "";
			this.TimeLastAmendment = "";
			this.UserLastAmendment = "";
			// Both audit dates start at the same moment from Now(), satisfying their required
			// validation; DateCreated and DateLastAmendment stay null.
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			// A status of 1 reads back as RecordStatusTypes.Active.
			this.RecordStatus = 1;
		}

		/// <summary>
		/// Assigns a new auto-generated record ID to this entity.
		/// </summary>
		public void SetNewRecordId()
		{
			this.RecordId = NewId();
		}

		#endregion

		#region Copy Record
		/// <summary>
		/// Returns a request to be narrowed with WithFields or ExceptFields and finished with Into
		/// or AsCostingRate.
		/// </summary>
		public CostingRateCopyRecordRequest CopyRecord()
		{
			return new CostingRateCopyRecordRequest(this);
		}

		/// <summary>
		/// Holds the source record and the field filters used when copying into another
		/// CostingRate.
		/// </summary>
		public class CostingRateCopyRecordRequest
		{
			/// <summary>
			/// The record the user wants to copy.
			/// </summary>
			CostingRate ParentEntity { get; set; }

			/// <summary>
			/// Target record the user wants to copy to.
			/// </summary>
			CostingRate TemplateSalesAccount { get; set; }

			/// <summary>
			/// Collection of User selected fields the user wants to copy from
			/// </summary>
			List<CostingRate.Fields> IncludedFields { get; set; } = new List<CostingRate.Fields>();

			/// <summary>
			/// Collection of Fields EXCLUDED by the user for copying
			/// </summary>
			List<CostingRate.Fields> ExcludedFields { get; set; } = new List<CostingRate.Fields>();

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="entity">Record to be copied</param>
			public CostingRateCopyRecordRequest(CostingRate entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// User specified fields that are copied into from the source record
			/// </summary>
			/// <param name="fields">List of fields</param>
			/// <returns>This copy request object.</returns>
			public CostingRateCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Each call replaces the earlier inclusion list rather than adding to it, so
				// chaining two WithFields calls keeps only the second set.
				this.IncludedFields = fields.ToList();
				// The first field is appended after the params array, so WithFields(Description,
				// CostRate) yields the list [CostRate, Description]; order does not affect Into.
				this.IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// User specified fields that are not copied into from the source record.
			/// </summary>
			/// <param name="fields">List of fields</param>
			/// <returns>This copy request object.</returns>
			public CostingRateCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Each call replaces the earlier exclusion list, as WithFields does for
				// inclusions.
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// The template to copy into.
			/// </summary>
			/// <param name="template">The target template to copy to.</param>
			public void Into(CostingRate template)
			{
				// A field is copied only when not excluded and either no fields were included or
				// it is listed; exclusion wins over inclusion. With no WithFields or ExceptFields
				// calls, all nine fields are copied. RecordId, RecordCreationDate and
				// RecordLastModifiedDate are never copied.
				if (!ExcludedFields.Contains(Fields.CostRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostRate))) template.CostRate = this.ParentEntity.CostRate;
				if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = this.ParentEntity.DateCreated;
				if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = this.ParentEntity.DateLastAmendment;
				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = this.ParentEntity.TimeCreated;
				if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = this.ParentEntity.TimeLastAmendment;
				if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = this.ParentEntity.UserCreated;
				if (!ExcludedFields.Contains(Fields.UserLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment))) template.UserLastAmendment = this.ParentEntity.UserLastAmendment;
			}

			/// <summary>
			/// Convert this record into a copy that can be inserted.
			/// </summary>
			public CostingRate AsCostingRate()
			{
				CostingRate template;

				// With a context, the copy comes from GetNewCostingRate(false, true), so it gets a
				// new record ID but no default values; without one, the parameterless constructor
				// leaves every field unset.
				if (ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCostingRate(false, true);
				else
					template = new CostingRate();

				// Into runs after the ID is assigned, and RecordId is not among the copied fields,
				// so the copy keeps its own new ID.
				Into(template);

				return template;
			}
		}
		#endregion
		
		#region Defined Fields
		/// <summary>
		/// This enum allows the user to specify fields in the template to copy into, in the CopyRecord extension object.
		/// </summary>
		public enum Fields
		{
			CostRate = 0,
			DateCreated = 1,
			DateLastAmendment = 2,
			Description = 3,
			RecordStatus = 4,
			TimeCreated = 5,
			TimeLastAmendment = 6,
			UserCreated = 7,
			UserLastAmendment = 8,
		}

		/// <summary>
		/// Values outside -99 to 999 fail data annotation validation with the message given.
		/// </summary>
		[Column("jt_rate")]
		[Display(Name = "Cost Rate")]
		
		[Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal CostRate { get; set; }

		/// <summary>
		/// Obsolete property, use 'CostRate' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CostRate' instead.", true)]
		public virtual decimal _jt_rate { get; set; }

		[Column("jt_desc")]
		[Display(Name = "Description")]
		public virtual string Description { get; set; }

		/// <summary>
		/// Obsolete property, use 'Description' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _jt_desc { get; set; }

		[Column("sq_crdate")]
		[Display(Name = "Date Created")]
		
		public virtual DateTime? DateCreated { get; set; }

		/// <summary>
		/// Obsolete property, use 'DateCreated' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		[Column("sq_crtime")]
		[Display(Name = "Time Created")]
		public virtual string TimeCreated { get; set; }

		/// <summary>
		/// Obsolete property, use 'TimeCreated' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		[Column("sq_cruser")]
		[Display(Name = "User Created")]
		public virtual string UserCreated { get; set; }

		/// <summary>
		/// Obsolete property, use 'UserCreated' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserCreated' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		[Column("sq_amdate")]
		[Display(Name = "Date Last Amendment")]
		
		public virtual DateTime? DateLastAmendment { get; set; }

		/// <summary>
		/// Obsolete property, use 'DateLastAmendment' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DateLastAmendment' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }

		[Column("sq_amtime")]
		[Display(Name = "Time Last Amendment")]
		public virtual string TimeLastAmendment { get; set; }

		/// <summary>
		/// Obsolete property, use 'TimeLastAmendment' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'TimeLastAmendment' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		[Column("sq_amuser")]
		[Display(Name = "User Last Amendment")]
		public virtual string UserLastAmendment { get; set; }

		/// <summary>
		/// Obsolete property, use 'UserLastAmendment' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserLastAmendment' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// Obsolete property, use 'RecordCreationDate' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// Obsolete property, use 'RecordLastModifiedDate' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Obsolete property, use 'RecordStatus' instead.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Not stored; derived from RecordStatus on each read.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// These values must match the ones the setter writes and the 1 assigned in
				// SetDefaultValues.
				short Active = 1;
				short Deleted = 2;
				short Transaction = 3;
				// Any stored value other than 1, 2 or 3, including 0 on a record built without
				// defaults, reads as UnknownType.
				if (RecordStatus == Active)
					return RecordStatusTypes.Active;
				else if (RecordStatus == Deleted)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == Transaction)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted change RecordStatus; assigning Transaction or
				// UnknownType leaves the stored value unchanged, so reading back may not return
				// what was set.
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

		#endregion
	}
}
