using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Maps to the swxsgrp table; the name is repeated in GetTableName and GetDatabaseTableName and
	/// must stay in step.
	/// </summary>
	[Table("swxsgrp")]
	[DebuggerDisplay("SalesGroup [PwxSalesGroupCode={PwxSalesGroupCode}, PwxSalesGroupDescription={PwxSalesGroupDescription}]")]
	public class SalesGroup : CoreModelClass
	{
		public override string GetTableName()
		{
			return "swxsgrp";
		}

		public static string GetDatabaseTableName()
		{
			return "swxsgrp";
		}

		/// <summary>
		/// Constructor to initialise just the class
		/// </summary>
		public SalesGroup()
		{
		}

		/// <summary>
		/// Constructor to initialise the class with all the necessary context
		/// </summary>
		public SalesGroup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if(setDefaultValues) SetDefaultValues();
			if(setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// Method to set default values for the entity
		/// </summary>
		public void SetDefaultValues()
		{
			PwxSalesGroupCode = "";
			PwxSalesGroupDescription = "";
			// Each defaulted record gets its own value from GetPwxGuid, set alongside the other
			// defaults.
			PwxUniqueId = GetPwxGuid();
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// Status 1 reads back as Active.
			RecordStatus = (short)1;
		}

		/// <summary>
		/// Method to set the new record identifier for this instance of the entity
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Method to facilitate copying a new entity specific instance
		/// </summary>
		public SalesGroup.SalesGroupCopyRecordRequest CopyRecord()
		{
			return new SalesGroup.SalesGroupCopyRecordRequest(this);
		}


		#region SalesGroup propertes

		/// <summary>
		/// 10 char string
		/// </summary>
		[Column("sz_group")]
		[Display(Name = "PWX sales group code")]
		public virtual string PwxSalesGroupCode {get; set;}

		[NotMapped]
		[Obsolete("Use property 'PwxSalesGroupCode' instead.", true)]
		public virtual string _sz_group {get; set;}

		/// <summary>
		/// 30 char string
		/// </summary>
		[Column("sz_desc")]
		[Display(Name = "PWX sales group description")]
		public virtual string PwxSalesGroupDescription {get; set;}

		[NotMapped]
		[Obsolete("Use property 'PwxSalesGroupDescription' instead.", true)]
		public virtual string _sz_desc {get; set;}

		/// <summary>
		/// 40 char string
		/// </summary>
		[Column("pwxid")]
		[Display(Name = "PWX Unique ID")]
		public virtual string PwxUniqueId {get; set;}

		[NotMapped]
		[Obsolete("Use property 'PwxUniqueId' instead.", true)]
		public virtual string _pwxid {get; set;}

		/// <summary>
		/// Date
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate {get; set;}

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated {get; set;}

		/// <summary>
		/// Date
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate {get; set;}

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified {get; set;}

		/// <summary>
		/// Integer
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus {get; set;}

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state {get; set;}

		/// <summary>
		/// Values 1, 2 and 3 read as Active, Deleted and Transaction, and anything else reads as
		/// UnknownType. Only Active and Deleted can be written; any other value is ignored.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType 
		{ 
			get
			{
				const short activeStatus = 1;
				const short deletedStatus = 2;
				const short transactionStatus = 3;

				switch (RecordStatus)
				{
					case activeStatus:
						return RecordStatusTypes.Active;
						
					case deletedStatus:
						return RecordStatusTypes.Deleted;
						
					case transactionStatus:
						return RecordStatusTypes.Transaction;
						
					default:
						return RecordStatusTypes.UnknownType;
				}
			} 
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
						
					default:
						break;
				}
			}
		}

		#endregion SalesGroup propertes


		#region SalesGroupCopyRecordRequestResponse

		/// <summary>
		/// Public class to define instance and requirements of a CopyRecord request.
		/// </summary>
		public class SalesGroupCopyRecordRequest
		{
			SalesGroup ParentEntity { get; set; }
			SalesGroup TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty include list means every field is copied.
			/// </summary>
			List<Fields> IncludedFields { get; set; } = new List<Fields>();
			List<Fields> ExcludedFields { get; set; } = new List<Fields>();


			/// <summary>
			/// Constructor to initialise the copy record request with starting settings
			/// </summary>
			public SalesGroupCopyRecordRequest(SalesGroup entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Copy entity to template but only include the field(s) specified here
			/// </summary>
			public SalesGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier include list, so only the last call counts.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copy entity to template but exclude the field(s) specified here
			/// </summary>
			public SalesGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier exclude list, so only the last call counts.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copy entity to template but apply field list rules specified earlier in this request
			///   by using either WithFields(fields...) or ExceptFields(fields...) to filter fields that will be copied to
			///   the templateentity
			/// </summary>
			public void Into(SalesGroup template)
			{
				// Exclusion wins over inclusion, and an empty include list copies every listed
				// field.
				if(!ExcludedFields.Contains(Fields.PwxSalesGroupCode) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxSalesGroupCode)))
					template.PwxSalesGroupCode = ParentEntity.PwxSalesGroupCode;
				if(!ExcludedFields.Contains(Fields.PwxSalesGroupDescription) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxSalesGroupDescription)))
					template.PwxSalesGroupDescription = ParentEntity.PwxSalesGroupDescription;
				// PwxUniqueId is copied by default, so a copy shares the source's unique id unless
				// the caller excludes it.
				if(!ExcludedFields.Contains(Fields.PwxUniqueId) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId)))
					template.PwxUniqueId = ParentEntity.PwxUniqueId;
				if(!ExcludedFields.Contains(Fields.RecordStatus) &&
					(IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
			}

			/// <summary>
			/// Copy entity to template but apply field list rules specified earlier in this request
			///   by using either WithFields(fields...) or ExceptFields(fields...) to filter fields that will be copied to
			///   the templateentity
			/// </summary>
			public SalesGroup AsSalesGroup()
			{
				SalesGroup template;
				
				// Through the context the copy gets a new record id but skips defaults, so
				// PwxUniqueId is not regenerated. Without a context, uncopied fields stay at their
				// CLR defaults.
				if(ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesGroup(false, true);
				else
					template = new SalesGroup();
					
				Into(template);
				
				return template;
			}
		}

		/// <summary>
		/// Public enumeration of SalesGroup fields
		/// </summary>
		public enum Fields
		{
			PwxSalesGroupCode,
			PwxSalesGroupDescription,
			PwxUniqueId,
			RecordStatus
		}

		#endregion SalesGroupCopyRecordRequestResponse
	}
}
