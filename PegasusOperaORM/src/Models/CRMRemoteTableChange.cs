using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using DelegateDecompiler;
using System.Diagnostics.CodeAnalysis;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// CompanyModels.Core CRMRemoteTableChange Code First Model for Database Table 'dmchanges'
	/// </summary>
	[Table("dmchanges")]
	public class CRMRemoteTableChange : CoreModelClass
	{
	
		#region Constructors

		/// <summary>
		/// Returns the Database Table Name.
		/// </summary>
		/// <returns></returns>
		public override string GetTableName()
		{
			// Must match the Table attribute and GetDatabaseTableName.
			return "dmchanges";
		}

		/// <summary>
		/// Returns the Database Table Name.
		/// </summary>
		/// <returns></returns>
		public static string GetDatabaseTableName()
		{
			// Static twin of GetTableName for use without an instance.
			return "dmchanges";
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CRMRemoteTableChange()
			: base()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentContext">The Parent Database Context</param>
		/// <param name="setDefaultValues">Default each property value</param>
		/// <param name="setRecordNewId">Set a new unique id for the RecordId property</param>
		public CRMRemoteTableChange( CompanyDatabase parentContext,bool setDefaultValues,
			bool setRecordNewId)
			: base()
		{
			
			// Assign Passed In Properties
			ParentContext = parentContext;

			// Set Initial CRMRemoteTableChange Property Default Values
			if (setDefaultValues) SetDefaultValues();

			// Set the Record New GUID
			if (setRecordNewId) SetNewRecordId();

		}

		#endregion

		#region Model Column Properties

		#region Database Column Properties

		/// <summary>
		/// Table Name Database Column RealName = 'tablename', DefaultValue = '', Max Length = '50'
		/// </summary>
		[Column("tablename")]
		[Display(Name = "Table Name")]
		public virtual string TableName
		{ 
		// Fifty character column holding the name of the table that was changed.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'TableName'. Table Name -  Database Column Real Name = 'tablename', DefaultValue = '', Max Length = '50'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'TableName' instead.", true)]
		public virtual string _tablename { get; set; }

		
		/// <summary>
		/// Primary Key Value Database Column RealName = 'primarykey', DefaultValue = '0', Max Length = '10'
		/// </summary>
		[Column("primarykey")]
		[Display(Name = "Primary Key Value")]
		public virtual int PrimaryKeyValue
		{ 
		// Int key of the changed row. A zero default means no key has been set.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'PrimaryKeyValue'. Primary Key Value -  Database Column Real Name = 'primarykey', DefaultValue = '0', Max Length = '10'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PrimaryKeyValue' instead.", true)]
		public virtual int _primarykey { get; set; }

		
		/// <summary>
		/// Time Stamp Database Column RealName = 'timestamp', NULL Database Column, Date Type
		/// </summary>
		[Column("timestamp")]
		[Display(Name = "Time Stamp")]
		public virtual DateTime? TimeStamp
		{ 
		// Nullable and never filled by SetDefaultValues, so a new change has no time stamp until
		// one is assigned.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'TimeStamp'. Time Stamp -  Database Column Real Name = 'timestamp', NULL Database Column, Date Type
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'TimeStamp' instead.", true)]
		public virtual DateTime? _timestamp { get; set; }

		
		/// <summary>
		/// Change Applied Database Column RealName = 'applied', DefaultValue = 'false', Max Length = '1'
		/// </summary>
		[Column("applied")]
		[Display(Name = "Change Applied")]
		public virtual bool ChangeApplied
		{ 
		// Applied and cancelled are independent flags; nothing here prevents both from being true.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'ChangeApplied'. Change Applied -  Database Column Real Name = 'applied', DefaultValue = 'false', Max Length = '1'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ChangeApplied' instead.", true)]
		public virtual bool _applied { get; set; }

		
		/// <summary>
		/// Change Cancelled Database Column RealName = 'cancelled', DefaultValue = 'false', Max Length = '1'
		/// </summary>
		[Column("cancelled")]
		[Display(Name = "Change Cancelled")]
		public virtual bool ChangeCancelled
		{ 
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'ChangeCancelled'. Change Cancelled -  Database Column Real Name = 'cancelled', DefaultValue = 'false', Max Length = '1'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ChangeCancelled' instead.", true)]
		public virtual bool _cancelled { get; set; }

		
		/// <summary>
		/// Session Id Database Column RealName = 'sessionid', DefaultValue = '', Max Length = '32'
		/// </summary>
		[Column("sessionid")]
		[Display(Name = "Session Id")]
		public virtual string SessionId
		{ 
		// Thirty two character column. It defaults to empty text only through SetDefaultValues.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'SessionId'. Session Id -  Database Column Real Name = 'sessionid', DefaultValue = '', Max Length = '32'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SessionId' instead.", true)]
		public virtual string _sessionid { get; set; }

		
		/// <summary>
		/// Field Name Database Column RealName = 'fieldname', DefaultValue = '', Max Length = '50'
		/// </summary>
		[Column("fieldname")]
		[Display(Name = "Field Name")]
		public virtual string FieldName
		{ 
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'FieldName'. Field Name -  Database Column Real Name = 'fieldname', DefaultValue = '', Max Length = '50'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'FieldName' instead.", true)]
		public virtual string _fieldname { get; set; }

		
		/// <summary>
		/// Old Value Database Column RealName = 'oldvalue', DefaultValue = '', Max Length = '1024'
		/// </summary>
		[Column("oldvalue")]
		[Display(Name = "Old Value")]
		public virtual string OldValue
		{ 
		// Old and new values are held as text up to 1024 characters, whatever the type of the
		// source field.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'OldValue'. Old Value -  Database Column Real Name = 'oldvalue', DefaultValue = '', Max Length = '1024'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'OldValue' instead.", true)]
		public virtual string _oldvalue { get; set; }

		
		/// <summary>
		/// New Value Database Column RealName = 'newvalue', DefaultValue = '', Max Length = '1024'
		/// </summary>
		[Column("newvalue")]
		[Display(Name = "New Value")]
		public virtual string NewValue
		{ 
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'NewValue'. New Value -  Database Column Real Name = 'newvalue', DefaultValue = '', Max Length = '1024'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'NewValue' instead.", true)]
		public virtual string _newvalue { get; set; }

		
		/// <summary>
		/// Database Date Created Column Name 'datecreated' DefaultValue = 'DateTime.Now'
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate
		{ 
		get; 
		set; 
		}
		
		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'RecordCreationDate'. Database Date Created Column Name 'datecreated' DefaultValue = 'DateTime.Now'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
		

		/// <summary>
		/// Database Date Modified Column Name 'datemodified' DefaultValue = 'DateTime.Now'
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate
		{ 
		get; 
		set; 
		}
		
		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'RecordLastModifiedDate'. Database Date Modified Column Name 'datemodified' DefaultValue = 'DateTime.Now'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// The 'RecordStatus' database column: 1 = Active Record, 2 = Deleted Record, 3 = Transaction Record
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus
		{ 
		// Raw state column: 1 active, 2 deleted, 3 transaction. Other values read back as
		// UnknownType.
		get;
		set;
		}
		
		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'RecordStatus'. State of the Record where 1 = Active Record, 2 = Deleted Record, 3 = Transaction Record
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
		#endregion

		#region Calculated Column Properties

		/// <summary>
		/// The 'RecordStatus' database column Type: Active Record, Deleted Record, Transaction Record etc...
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			// Values outside 1 to 3 give UnknownType.
			get
			{
				// Supported Enum Range Max Value: 3
				const short RecordStatusTypeActiveValue = (short)1;
				const short RecordStatusTypeDeletedValue = (short)2;
				const short RecordStatusTypeTransactionValue = (short)3;

				// Return the Correct RecordStatusTypes Enum Type
				if (RecordStatus == RecordStatusTypeActiveValue)
					return RecordStatusTypes.Active;
				else if (RecordStatus == RecordStatusTypeDeletedValue)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == RecordStatusTypeTransactionValue)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted are written. Other enum values leave RecordStatus unchanged.
			set
			{
				// Update the Database Column RecordStatus when this property is Set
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

		#endregion

		#endregion

		#region Public Functions

		/// <summary>
		/// Sets Default Field Values
		/// </summary>
		public void SetDefaultValues()
		{
			// Set Database Table Column Property Default Values
			TableName = "";
			// Text columns start empty rather than null, and the time stamp is left null.
			SessionId = "";
			FieldName = "";
			OldValue = "";
			NewValue = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// New change records start active.
			RecordStatus = (short)1;
		}

		/// <summary>
		/// Sets New Unique GUID Property RecordId
		/// </summary>
		public void SetNewRecordId()
		{
			// Set New Unique GUID Property
			RecordId = NewId();
		}

		/// <summary>
		/// Intitialises CRMRemoteTableChange Copy Factory
		/// </summary>
		public CRMRemoteTableChangeCopyRecordRequest CopyRecord()
		{
			// Fluent copy; the chain decides which fields are copied.
			return new CRMRemoteTableChangeCopyRecordRequest(this);
		}
		#endregion

		#region CRMRemoteTableChange Copy Factory

		/// <summary>
		/// Copy Factory Helper Class
		/// </summary>
		public class CRMRemoteTableChangeCopyRecordRequest
		{
			private CRMRemoteTableChange ParentEntity { get; set; }

			private CRMRemoteTableChange TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty list means all fields in Fields are copied.
			/// </summary>
			private List<CRMRemoteTableChange.Fields> IncludedFields { get; set; } = new List<CRMRemoteTableChange.Fields>();

			private List<CRMRemoteTableChange.Fields> ExcludedFields { get; set; } = new List<CRMRemoteTableChange.Fields>();

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="entity"></param>
			public CRMRemoteTableChangeCopyRecordRequest(CRMRemoteTableChange entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Defines Copy To include only the specified Fields.
			/// </summary>
			/// <param name="field">CRMRemoteTableChangeCopyRecordRequest.Fields enum.</param>
			/// <param name="fields">params CRMRemoteTableChangeCopyRecordRequest.Fields[]</param>
			/// <returns>CRMRemoteTableChangeCopyRecordRequest</returns>
			public CRMRemoteTableChangeCopyRecordRequest WithFields(CRMRemoteTableChange.Fields field, params CRMRemoteTableChange.Fields[] fields)
			{
				// Each call replaces the earlier include list.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Defines Copy To exclude specified Fields.
			/// </summary>
			/// <param name="field">CRMRemoteTableChangeCopyRecordRequest.Fields enum.</param>
			/// <param name="fields">params CRMRemoteTableChangeCopyRecordRequest.Fields[]</param>
			/// <returns>CRMRemoteTableChangeCopyRecordRequest</returns>
			public CRMRemoteTableChangeCopyRecordRequest ExceptFields(CRMRemoteTableChange.Fields field, params CRMRemoteTableChange.Fields[] fields)
			{
				// Exclusion beats inclusion when a field appears in both lists.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copy the Entity Properties to an existing CRMRemoteTableChange model.
			/// </summary>
			/// <param name="template"></param>
			public void Into(CRMRemoteTableChange template)
			{
				
				// Copy ChangeApplied
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.ChangeApplied) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.ChangeApplied)))
					template.ChangeApplied = ParentEntity.ChangeApplied;

				// Copy ChangeCancelled
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.ChangeCancelled) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.ChangeCancelled)))
					template.ChangeCancelled = ParentEntity.ChangeCancelled;

				// Copy FieldName
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.FieldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.FieldName)))
					template.FieldName = ParentEntity.FieldName;

				// Copy NewValue
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.NewValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.NewValue)))
					template.NewValue = ParentEntity.NewValue;

				// Copy OldValue
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.OldValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.OldValue)))
					template.OldValue = ParentEntity.OldValue;

				// Copy PrimaryKeyValue
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.PrimaryKeyValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.PrimaryKeyValue)))
					template.PrimaryKeyValue = ParentEntity.PrimaryKeyValue;

				// Copy RecordStatus
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				// Copy SessionId
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.SessionId) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.SessionId)))
					template.SessionId = ParentEntity.SessionId;

				// Copy TableName
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.TableName)))
					template.TableName = ParentEntity.TableName;

				// Copy TimeStamp
				if (!ExcludedFields.Contains(CRMRemoteTableChange.Fields.TimeStamp) && (IncludedFields.Count == 0 || IncludedFields.Contains(CRMRemoteTableChange.Fields.TimeStamp)))
					template.TimeStamp = ParentEntity.TimeStamp;

			}

			/// <summary>
			/// Returns a CRMRemoteTableChange Entity Model Object
			/// </summary>
			public CRMRemoteTableChange AsCRMRemoteTableChange()
			{
				// RecordId, ParentContext and the created and modified dates are not part of
				// Fields, so they are never copied.
				CRMRemoteTableChange model;

				// With a context, the model comes from the context factory; otherwise a bare
				// instance is built with no defaults.
				if(ParentEntity.ParentContext != null)
					model = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemoteTableChange(false, true);
				else
					model = new CRMRemoteTableChange();

				// Selected source values overwrite the new model's values.
				Into(model);

				return model;
			}

		}

		#endregion

		#region CRMRemoteTableChange Assign(Copy) Data Table Schema

		/// <summary>
		/// Only fields listed here can be copied by Into; keep this enum in step with Into.
		/// </summary>
		public enum Fields
		{
			
			ChangeApplied,

			ChangeCancelled,

			FieldName,

			NewValue,

			OldValue,

			PrimaryKeyValue,

			RecordStatus,

			SessionId,

			TableName,

			TimeStamp,

		}

		#endregion

	}
}
