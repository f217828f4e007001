/*
 * Maps one row of the ascrpt table to an entity holding hook, software and description text,
 * creation and modification dates and a numeric state, and adds a fluent way to copy those values.
 * The context-taking constructor stores the context and can then fill defaults and a fresh record
 * id. CopyRecord opens a copy request on the source record; optional WithFields or ExceptFields
 * calls narrow which Fields travel, and Into or AsCashbookEcbScript then writes them onto a
 * target. RecordStatusType converts the stored short to and from RecordStatusTypes.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Cashbook ECB script
	/// </summary>
	[Table("ascrpt")]
	public class CashbookEcbScript : CoreModelClass
	{
		/// <summary>
		/// Returns the same name as the Table attribute and the static GetDatabaseTableName, so all
		/// three must change together if the table name changes.
		/// </summary>
		public override string GetTableName()
		{
			return "ascrpt";
		}
		/// <summary>
		/// Cashbook ECB script Table Name
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "ascrpt";
		}
		/// <summary>
		/// Default constructor
		/// </summary>
		public CashbookEcbScript()
		{
		}
		/// <summary>
		/// Construct a Cashbook ECB script class
		/// </summary>
		/// <param name="parentContext">Context</param>
		/// <param name="setDefaultValues">True to set default values</param>
		/// <param name="setRecordNewId">True to set a new record id</param>
		public CashbookEcbScript(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;
			// Defaults and the id touch different properties, so either flag works alone; with
			// both false only the context is set.
			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}
		/// <summary>
		/// Set default values
		/// </summary>
		public void SetDefaultValues()
		{
			// Text columns start as empty strings rather than null, each date takes its own Now()
			// call, and state 1 reads back as Active.
			Hook = "";
			Software = "";
			Description = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}
		/// <summary>
		/// Set a new record id
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		/// <summary>
		/// Copy the current record
		/// </summary>
		public CashbookEcbScriptCopyRecordRequest CopyRecord()
		{
			// Nothing is copied yet; the request only remembers this record as the source until
			// Into or AsCashbookEcbScript runs.
			return new CashbookEcbScriptCopyRecordRequest(this);
		}
		/// <summary>
		/// Hook
		/// </summary>
		[Column("ac_hook")]
		[Display(Name = "Hook")]
		public virtual string Hook { get; set; }

		/// <summary>
		/// The true flag on Obsolete turns any use into a compile error, and NotMapped keeps it out
		/// of column mapping, so code naming the raw column fails to build and is pointed at Hook.
		/// </summary>
		[NotMapped, Obsolete("Use property 'Hook' instead.", true)]		
		public virtual string _ac_hook { get; set; }

		/// <summary>
		/// Software
		/// </summary>
		[Column("ac_bksoft")]
		[Display(Name = "Software")]
		public virtual string Software { get; set; }

		[NotMapped, Obsolete("Use property 'Software' instead.", true)]		
		public virtual string _ac_bksoft { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		[Column("ac_desc")]
		[Display(Name = "Description")]
		public virtual string Description { get; set; }

		[NotMapped, Obsolete("Use property 'Description' instead.", true)]		
		public virtual string _ac_desc { get; set; }

		/// <summary>
		/// Date created
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]		
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// Date modified
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]		
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// State (1=Active, 2=Deleted, 3=Transaction)
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]		
		public virtual short _state { get; set; }

		/// <summary>
		/// Derived from RecordStatus on every read and not stored itself.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get 
			{
				var typeActive = (short)1;				
				var typeDeleted = (short)2;				
				var typeTransaction = (short)3;				
				// Stored 3 gives Transaction; any value outside 1 to 3, such as 0 or 4, gives
				// UnknownType.
				if (RecordStatus == typeActive)
					return RecordStatusTypes.Active;
				else if (RecordStatus == typeDeleted)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == typeTransaction)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			set 
			{
				// Only Active and Deleted write a value; assigning Transaction or UnknownType
				// leaves RecordStatus as it was.
				switch (value)
				{
				case RecordStatusTypes.Active:
					RecordStatus = (short)1;
					break;
				case RecordStatusTypes.Deleted:
					RecordStatus = (short)2;
					break;
				}
			}			
		}

		public class CashbookEcbScriptCopyRecordRequest
		{
			private CashbookEcbScript ParentEntity { get; set; }
			private CashbookEcbScript TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty inclusion list means every field is allowed, and an empty exclusion list
			/// means none is blocked.
			/// </summary>
			private List<CashbookEcbScript.Fields> IncludedFields { get; set; } = new List<CashbookEcbScript.Fields>();
			private List<CashbookEcbScript.Fields> ExcludedFields { get; set; } = new List<CashbookEcbScript.Fields>();

			public CashbookEcbScriptCopyRecordRequest(CashbookEcbScript entity)
			{
				ParentEntity = entity;
			}

			public CashbookEcbScriptCopyRecordRequest WithFields(CashbookEcbScript.Fields field, params CashbookEcbScript.Fields[] fields)
			{
				// Each call replaces the earlier list rather than adding to it; the required first
				// argument keeps the list non-empty, so WithFields(Hook, Software) yields
				// [Software, Hook].
				IncludedFields = fields.ToList<CashbookEcbScript.Fields>();
				IncludedFields.Add(field);
				return this;
			}

			public CashbookEcbScriptCopyRecordRequest ExceptFields(CashbookEcbScript.Fields field, params CashbookEcbScript.Fields[] fields)
			{
				// Like WithFields, this replaces any earlier exclusion list instead of merging
				// with it.
				ExcludedFields = fields.ToList<CashbookEcbScript.Fields>();
				ExcludedFields.Add(field);
				return this;
			}

			public void Into(CashbookEcbScript template)
			{
				//NB No Excluded or Included fields then do all fields

				if (!ExcludedFields.Contains(CashbookEcbScript.Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScript.Fields.Description)))
					template.Description = ParentEntity.Description;

				// A field is copied when it is not excluded and the inclusion list is empty or
				// names it, so exclusion wins: WithFields(Hook, Software).ExceptFields(Software)
				// copies only Hook. Dates and RecordId are never copied.
				if (!ExcludedFields.Contains(CashbookEcbScript.Fields.Hook) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScript.Fields.Hook)))
					template.Hook = ParentEntity.Hook;

				if (!ExcludedFields.Contains(CashbookEcbScript.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScript.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(CashbookEcbScript.Fields.Software) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScript.Fields.Software)))
					template.Software = ParentEntity.Software;
			}

			public CashbookEcbScript AsCashbookEcbScript()
			{
				// The cast to object makes the null test a plain reference comparison; with a
				// context the new record comes from it, otherwise the parameterless constructor
				// leaves defaults and id unset.
				var template = (object)ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbScript(false, true) : new CashbookEcbScript();

				Into(template);
				return template;
			}

		}

		/// <summary>
		/// Lists the properties a copy request can select; the numbers serve only as identities in
		/// the field lists.
		/// </summary>
		public enum Fields : int
		{
			Description = 0,			
			Hook = 1,
			RecordStatus = 2,
			Software = 3,
		}		
	}
}
