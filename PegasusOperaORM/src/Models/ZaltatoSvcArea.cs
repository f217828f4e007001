/*
 * Maps rows of the "dmsarea" table onto ZaltatoSvcArea entities with a code, a description and the
 * shared timestamp and state columns. Each mapped property is paired with a NotMapped alias under
 * its raw column name. The context-taking constructor can set defaults and a new RecordId, and
 * RecordStatusType translates the short "state" column. CopyRecord returns a builder that copies a
 * chosen subset of code, description and status onto another instance via Into, or onto a newly
 * created one via AsZaltatoSvcArea.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The table name also appears in both methods below and must match them.
	/// </summary>
	[Table("dmsarea")]

	public class ZaltatoSvcArea: CoreModelClass
	{
		/*--------------------------------------------------------------------------------*/
		/*------------------------------- Static Functions -------------------------------*/
		/*--------------------------------------------------------------------------------*/

		public override string GetTableName()
		{
			return "dmsarea";
		}

		public static string GetDatabaseTableName()
		{
			return "dmsarea";
		}

		/*--------------------------------------------------------------------------------*/
		/*--------------------------------- Constructors ---------------------------------*/
		/*--------------------------------------------------------------------------------*/
		
		public ZaltatoSvcArea()
		{
		}
		
		/// <summary>
		/// The flags are independent; with both false only the context is set and strings stay
		/// null.
		/// </summary>
		public ZaltatoSvcArea(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
            ParentContext = parentContext;

            if (setDefaultValues == true) SetDefaultValues();
            if (setRecordNewId == true) SetNewRecordId();
		}
		
		/*--------------------------------------------------------------------------------*/
		/*-------------------------------- Local Functions -------------------------------*/
		/*--------------------------------------------------------------------------------*/
		
		public void SetDefaultValues()
		{
			// Creation and modification stamps come from the base class's Now(); status 1 reads
			// back as Active.
			dmsareaCode = "";
			dmsareaDescription = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}
		
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// No copying happens until Into or AsZaltatoSvcArea runs on the builder.
		/// </summary>
		public ZaltatoSvcAreaCopyRecordRequest CopyRecord()
		{
			return new ZaltatoSvcAreaCopyRecordRequest(this);
		}

		/*--------------------------------------------------------------------------------*/
		/*------------------------------------ Fields ------------------------------------*/
		/*--------------------------------------------------------------------------------*/
		
		[Column("code"), Display(Name="Code")]
		public virtual string dmsareaCode {get; set;}

		/// <summary>
		/// Obsolete with error set to true makes any use of the underscore aliases fail to compile.
		/// </summary>
		[NotMapped, Obsolete("Use property 'dmsareaCode' instead.", true)]
		public virtual string _code {get; set;}

		[Column("descript"), Display(Name="Description")]
		public virtual string dmsareaDescription {get; set;}

		[NotMapped, Obsolete("Use property 'dmsareaDescription' instead.", true)]
		public virtual string _descript {get; set;}

		[Column("datecreated"), Display(Name="Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate {get; set;}

		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated {get; set;}

		[Column("datemodified"), Display(Name="Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate {get; set;}

		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified {get; set;}

		[Column("state"), Display(Name="State"), OperaRequired(ErrorMessage = "State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus {get; set;}

		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state {get; set;}
		
		[NotMapped, Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// 1, 2 and 3 map to Active, Deleted and Transaction; anything else gives
				// UnknownType.
				var ACTIVE = (short) 1;
				var DELETED = (short) 2;
				var TRANSACTION = (short) 3;
				
				if (RecordStatus == ACTIVE) return RecordStatusTypes.Active;
				else if (RecordStatus == DELETED) return RecordStatusTypes.Deleted;
				else if (RecordStatus == TRANSACTION) return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType; // Return always this type in the case the 'state' field has a value that is not known
			}
			// Only Active and Deleted are written; other values leave RecordStatus as it was.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active: RecordStatus = 1; break;
					case RecordStatusTypes.Deleted: RecordStatus = 2; break;
				}
			}
		}

		public class ZaltatoSvcAreaCopyRecordRequest
		{
			private ZaltatoSvcArea ParentEntity { get; set; }
			private ZaltatoSvcArea TemplateSalesAccount { get; set; }
			/// <summary>
			/// Empty lists mean no restriction on which fields are copied.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public ZaltatoSvcAreaCopyRecordRequest(ZaltatoSvcArea entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces earlier inclusions instead of merging with them.
			/// </summary>
			public ZaltatoSvcAreaCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Replaces earlier exclusions; in Into exclusion takes priority over inclusion.
			/// </summary>
			public ZaltatoSvcAreaCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			public void Into(ZaltatoSvcArea template)
			{
				// Only code, description and status can be copied; RecordId and timestamps are
				// never copied. Example: ExceptFields(RecordStatus) alone copies code and
				// description.
				if (!(ExcludedFields.Contains(Fields.dmsareaCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsareaCode))) template.dmsareaCode = ParentEntity.dmsareaCode;
				if (!(ExcludedFields.Contains(Fields.dmsareaDescription)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsareaDescription))) template.dmsareaDescription = ParentEntity.dmsareaDescription;
				if (!(ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
			}

			public ZaltatoSvcArea AsZaltatoSvcArea()
			{
				// Uses the context's GetNewZaltatoSvcArea(false, true) when the source has a
				// context, otherwise the bare constructor with no id or defaults.
				var result = ParentEntity.ParentContext != null ? ((CompanyDatabase) ParentEntity.ParentContext).GetNewZaltatoSvcArea(false, true) : new ZaltatoSvcArea();
				Into(result);
				return result;
			}
		}
		
		/// <summary>
		/// Each member must have a matching line in Into.
		/// </summary>
		public enum Fields
		{
			dmsareaCode,
			dmsareaDescription,
			RecordStatus,
		}
	}
}
