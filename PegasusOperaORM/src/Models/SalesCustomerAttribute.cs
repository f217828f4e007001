/*
 * Maps a sales customer attribute record (a code, a description, creation and modification dates
 * and a short state) onto the scontattr table. The three-argument constructor can attach a parent
 * context, fill in default values and assign a fresh record id. CopyRecord starts a fluent
 * request: WithFields and ExceptFields choose which Fields members to copy, and Into or
 * AsSalesCustomerAttribute applies the copy to another entity. RecordStatusType converts the
 * numeric state to and from RecordStatusTypes.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table("scontattr")]
	[DebuggerDisplay("SalesCustomerAttribute [Code={Code}, Description={Description}]")]
    public class SalesCustomerAttribute : CoreModelClass
    {
		/// <summary>
		/// Get the name of the table which this entity relates to
		/// </summary>
		/// <returns>The name of the table that this entity refers to</returns>
		public override string GetTableName()
		{
			return "scontattr";
		}
		
		/// <summary>
		/// Get the name of the table which this entity relates to
		/// </summary>
		/// <returns>The name of the table that this entity refers to</returns>
		public static string GetDatabaseTableName()
		{
			// Returns the same text as GetTableName and the Table attribute, so callers can get
			// the table name without an instance.
			return "scontattr";
		}

		/// <summary>
		/// This constructor sets no context, defaults or id itself. Its strings stay null, its
		/// dates stay DateTime.MinValue and its state stays 0.
		/// </summary>
		public SalesCustomerAttribute()
        {
        }

		/// <summary>
		/// The two flags are independent. Passing false for both gives an entity whose only
		/// assignment here is its context.
		/// </summary>
		public SalesCustomerAttribute(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Gives a new record empty strings instead of nulls and stamps both record dates from
		/// Now(). State 1 reads back through RecordStatusType as Active. RecordId is left to
		/// SetNewRecordId.
		/// </summary>
		public void SetDefaultValues()
		{
			Code = "";
			Description = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Nothing is copied until Into or AsSalesCustomerAttribute is called on the returned
		/// request.
		/// </summary>
		public SalesCustomerAttributeCopyRecordRequest CopyRecord()
		{
			return new SalesCustomerAttributeCopyRecordRequest(this);
		}

		/// <summary>
		/// Holds the source entity and two field lists. In Into an empty include list means every
		/// field, and the exclude list is checked first, so it always wins.
		/// </summary>
		public class SalesCustomerAttributeCopyRecordRequest
		{
			SalesCustomerAttribute ParentEntity { get; set; }
			SalesCustomerAttribute TemplateSalesAccount { get; set; }

			List<Fields> IncludedFields { get; set; } = new List<Fields>();
			List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public SalesCustomerAttributeCopyRecordRequest(SalesCustomerAttribute entity)
			{
				ParentEntity = entity;
			}

			public SalesCustomerAttributeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier include list rather than appending to it, so a second
				// WithFields call discards the first. Duplicates do no harm because Into only
				// tests membership.
				IncludedFields = fields.ToList();

				IncludedFields.Add(field);

				return this;
			}

			public SalesCustomerAttributeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Also replaces rather than appends, so only the last ExceptFields call counts.
				ExcludedFields = fields.ToList();

				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Copies at most Code, Description and RecordStatus; RecordId and both record dates
			/// are never copied, so the target keeps its own. Example: WithFields(Fields.Code) with
			/// ExceptFields(Fields.Description) copies only Code. WithFields(Fields.Code) with
			/// ExceptFields(Fields.Code) copies nothing, because the include list is not empty and
			/// its only member is excluded.
			/// </summary>
			public void Into(SalesCustomerAttribute template)
			{
				//
				// Code
				//
				if (!ExcludedFields.Contains(Fields.Code))
				{
					// An empty include list means every field that is not excluded is copied.
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code))
					{
						template.Code = ParentEntity.Code;
					}
				}

				//
				// Description
				//
				if (!ExcludedFields.Contains(Fields.Description))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))
					{
						template.Description = ParentEntity.Description;
					}
				}

				//
				// RecordStatus
				//
				if (!ExcludedFields.Contains(Fields.RecordStatus))
				{
					if (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))
					{
						template.RecordStatus = ParentEntity.RecordStatus;
					}
				}
			}

			public SalesCustomerAttribute AsSalesCustomerAttribute()
			{
				// With a context, the new entity comes from the company database. Without one it
				// is a bare instance with no defaults and no id, and only the copied fields get
				// values.
				var template = ParentEntity.ParentContext != null
					? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesCustomerAttribute(false, true)
					: new SalesCustomerAttribute();

				Into(template);

				return template;
			}
		}

		/// <summary>
		/// Code
		/// </summary>
		[Column("ca_code")]
		[Display(Name = "Code")]
		public virtual string Code { get; set; }

		/// <summary>
		/// Code
		/// </summary>
		[Obsolete("Use property 'Code' instead.", true)]
		[NotMapped]
		public virtual string _ca_code { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		[Column("ca_desc")]
		[Display(Name = "Description")]
		public virtual string Description { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		[Obsolete("Use property 'Description' instead.", true)]
		[NotMapped]
		public virtual string _ca_desc { get; set; }

		/// <summary>
		/// Date created
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// Date created
		/// </summary>
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// Date modified
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// Date modified
		/// </summary>
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// State
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// State
		/// </summary>
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		[NotMapped]
		public virtual short _state { get; set; }

		/// <summary>
		/// Not mapped to a column: reads and writes go through RecordStatus. The getter maps 1 to
		/// Active, 2 to Deleted and 3 to Transaction. Anything else, such as the 0 on a bare
		/// instance, maps to UnknownType.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				const short recordActive = 1;
				const short recordDeleted = 2;
				const short recordTransaction = 3;

				if (RecordStatus == recordActive)
					return RecordStatusTypes.Active;

				if (RecordStatus == recordDeleted)
					return RecordStatusTypes.Deleted;

				if (RecordStatus == recordTransaction)
					return RecordStatusTypes.Transaction;

				return RecordStatusTypes.UnknownType;
			}

			set
			{
				// Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
				// RecordStatus unchanged, so reading the property back may not return the value
				// just assigned.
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
		/// Names the fields the copy request can copy; each member has one matching block in Into.
		/// </summary>
		public enum Fields
		{
			Code,
			Description,
			RecordStatus,
		}
	}
}
