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
	/// CompanyModels.Core ZALTATOServiceContractBalance Code First Model for Database Table 'dmcbal'
	/// </summary>
	[Table("dmcbal")]
	public class ZALTATOServiceContractBalance : CoreModelClass
	{
	
		#region Constructors

		/// <summary>
		/// Returns the Database Table Name.
		/// </summary>
		/// <returns></returns>
		public override string GetTableName()
		{
			// The same name must stay in GetDatabaseTableName and in the Table attribute above, so
			// instance and static lookups resolve to the same table.
			return "dmcbal";
		}

		/// <summary>
		/// Returns the Database Table Name.
		/// </summary>
		/// <returns></returns>
		public static string GetDatabaseTableName()
		{
			// Static copy of the table name, usable without an instance. Keep it equal to
			// GetTableName.
			return "dmcbal";
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ZALTATOServiceContractBalance()
			: base()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentContext">The Parent Database Context</param>
		/// <param name="setDefaultValues">Default each property value</param>
		/// <param name="setRecordNewId">Set a new unique id for the RecordId property</param>
		public ZALTATOServiceContractBalance( CompanyDatabase parentContext,bool setDefaultValues,
			bool setRecordNewId)
			: base()
		{
			
			// Assign Passed In Properties
			ParentContext = parentContext;

			// Set Initial ZALTATOServiceContractBalance Property Default Values
			if (setDefaultValues) SetDefaultValues();

			// Set the Record New GUID
			if (setRecordNewId) SetNewRecordId();

		}

		#endregion

		#region Model Column Properties

		#region Database Column Properties

		/// <summary>
		/// Contract ID Database Column RealName = 'servid', DefaultValue = '0', Max Length = '10'
		/// </summary>
		[Column("servid")]
		[Display(Name = "Contract ID")]
		public virtual int dmcbalContractId
		{ 
		// Maps to column servid. The int default of zero matches the column default, so
		// SetDefaultValues leaves it alone.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'dmcbalContractId'. Contract ID -  Database Column Real Name = 'servid', DefaultValue = '0', Max Length = '10'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'dmcbalContractId' instead.", true)]
		public virtual int _servid { get; set; }

		
		/// <summary>
		/// Balance Type Database Column RealName = 'baltype', DefaultValue = '', Max Length = '1'
		/// </summary>
		[Column("baltype")]
		[Display(Name = "Balance Type")]
		public virtual string BalanceType
		{ 
		// One character column. A null here stays null unless SetDefaultValues or a copy assigns
		// it.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'BalanceType'. Balance Type -  Database Column Real Name = 'baltype', DefaultValue = '', Max Length = '1'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'BalanceType' instead.", true)]
		public virtual string _baltype { get; set; }

		
		/// <summary>
		/// Start Date Database Column RealName = 'startdate', NULL Database Column, Date Type
		/// </summary>
		[Column("startdate")]
		[Display(Name = "Start Date")]
		public virtual DateTime? dmcbalStartDate
		{ 
		// Nullable because the column accepts NULL. Null means no start date, not the DateTime
		// minimum.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'dmcbalStartDate'. Start Date -  Database Column Real Name = 'startdate', NULL Database Column, Date Type
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'dmcbalStartDate' instead.", true)]
		public virtual DateTime? _startdate { get; set; }

		
		/// <summary>
		/// End Date Database Column RealName = 'enddate', NULL Database Column, Date Type
		/// </summary>
		[Column("enddate")]
		[Display(Name = "End Date")]
		public virtual DateTime? dmcbalEndDate
		{ 
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'dmcbalEndDate'. End Date -  Database Column Real Name = 'enddate', NULL Database Column, Date Type
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'dmcbalEndDate' instead.", true)]
		public virtual DateTime? _enddate { get; set; }

		
		/// <summary>
		/// Reset Balance At End Date Database Column RealName = 'resetbal', DefaultValue = 'false', Max Length = '1'
		/// </summary>
		[Column("resetbal")]
		[Display(Name = "Reset Balance At End Date")]
		public virtual bool ResetBalanceAtEndDate
		{ 
		// Stored in a one character column. The bool default of false matches the column default.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'ResetBalanceAtEndDate'. Reset Balance At End Date -  Database Column Real Name = 'resetbal', DefaultValue = 'false', Max Length = '1'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ResetBalanceAtEndDate' instead.", true)]
		public virtual bool _resetbal { get; set; }

		
		/// <summary>
		/// Customer Reference Database Column RealName = 'reference', DefaultValue = '', Max Length = '10'
		/// </summary>
		[Column("reference")]
		[Display(Name = "Customer Reference")]
		public virtual string dmcbalCustomerReference
		{ 
		// Ten character column. Longer values are not cut down by this class.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'dmcbalCustomerReference'. Customer Reference -  Database Column Real Name = 'reference', DefaultValue = '', Max Length = '10'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'dmcbalCustomerReference' instead.", true)]
		public virtual string _reference { get; set; }

		
		/// <summary>
		/// Purchase Order Value Database Column RealName = 'poval', DefaultValue = '0.00', Max Length = '15', Decimal Places = '2'
		/// </summary>
		[Column("poval")]
		[Display(Name = "Purchase Order Value")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PurchaseOrderValue
		{ 
		// Range is checked only by data annotation validation; the setter accepts any decimal. For
		// example, 12 integer digits plus the point and 2 decimals fill the 15 character width.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'PurchaseOrderValue'. Purchase Order Value -  Database Column Real Name = 'poval', DefaultValue = '0.00', Max Length = '15', Decimal Places = '2'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PurchaseOrderValue' instead.", true)]
		public virtual decimal _poval { get; set; }

		
		/// <summary>
		/// Free Call Count Database Column RealName = 'callcount', DefaultValue = '0.00', Max Length = '8', Decimal Places = '2'
		/// </summary>
		[Column("callcount")]
		[Display(Name = "Free Call Count")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal FreeCallCount
		{ 
		// Validation allows -99999 to 999999. The column keeps two decimal places, so a fraction
		// such as 1.5 calls is storable.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'FreeCallCount'. Free Call Count -  Database Column Real Name = 'callcount', DefaultValue = '0.00', Max Length = '8', Decimal Places = '2'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'FreeCallCount' instead.", true)]
		public virtual decimal _callcount { get; set; }

		
		/// <summary>
		/// Free Hour Count Database Column RealName = 'hourcount', DefaultValue = '0.00', Max Length = '8', Decimal Places = '2'
		/// </summary>
		[Column("hourcount")]
		[Display(Name = "Free Hour Count")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal FreeHourCount
		{ 
		// Same bounds and precision as FreeCallCount. Hours may be fractional, for example 2.25.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'FreeHourCount'. Free Hour Count -  Database Column Real Name = 'hourcount', DefaultValue = '0.00', Max Length = '8', Decimal Places = '2'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'FreeHourCount' instead.", true)]
		public virtual decimal _hourcount { get; set; }

		
		/// <summary>
		/// Minutes To Round To Database Column RealName = 'roundmins', DefaultValue = '0', Max Length = '9'
		/// </summary>
		[Column("roundmins")]
		[Display(Name = "Minutes To Round To")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal MinutesToRoundTo
		{ 
		// Decimal type with validation bounds of -9 to 99. Nothing here rounds or converts
		// minutes; the value is only stored.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'MinutesToRoundTo'. Minutes To Round To -  Database Column Real Name = 'roundmins', DefaultValue = '0', Max Length = '9'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'MinutesToRoundTo' instead.", true)]
		public virtual decimal _roundmins { get; set; }

		
		/// <summary>
		/// Notes Database Column RealName = 'cnotes', DefaultValue = '', Max Length = '30'
		/// </summary>
		[Column("cnotes")]
		[Display(Name = "Notes")]
		public virtual string dmcbalNotes
		{ 
		// Thirty character column. It defaults to an empty string only through SetDefaultValues.
		get; 
		set; 
		}

		/// <summary>
		/// Old non-CamelCase Property Name, superseded by 'dmcbalNotes'. Notes -  Database Column Real Name = 'cnotes', DefaultValue = '', Max Length = '30'
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'dmcbalNotes' instead.", true)]
		public virtual string _cnotes { get; set; }

		
		/// <summary>
		/// Database Date Created Column Name 'datecreated' DefaultValue = 'DateTime.Now'
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate
		{ 
		// Required by OperaRequired validation. The non-nullable DateTime starts at its minimum
		// value unless SetDefaultValues or the caller sets it.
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
		// Required like RecordCreationDate. This class never refreshes it on change; callers must
		// update it.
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
		// Raw state column: 1 active, 2 deleted, 3 transaction. Any other value reads back as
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
			// Maps the raw column to the enum. Values outside 1 to 3, including 0 on an
			// undefaulted instance, give UnknownType.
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
			// Only Active and Deleted change RecordStatus. Setting Transaction or UnknownType
			// leaves the stored value as it was.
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
			BalanceType = "";
			// Strings start empty rather than null so the row writes empty text into these
			// columns.
			dmcbalCustomerReference = "";
			dmcbalNotes = "";
			// Created and modified are both taken from Now() in two separate calls.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// New records start active.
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
		/// Intitialises ZALTATOServiceContractBalance Copy Factory
		/// </summary>
		public ZALTATOServiceContractBalanceCopyRecordRequest CopyRecord()
		{
			// Starts a fluent copy; chain WithFields or ExceptFields, then Into or
			// AsZALTATOServiceContractBalance.
			return new ZALTATOServiceContractBalanceCopyRecordRequest(this);
		}
		#endregion

		#region ZALTATOServiceContractBalance Copy Factory

		/// <summary>
		/// Copy Factory Helper Class
		/// </summary>
		public class ZALTATOServiceContractBalanceCopyRecordRequest
		{
			private ZALTATOServiceContractBalance ParentEntity { get; set; }

			private ZALTATOServiceContractBalance TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty list means every field is copied.
			/// </summary>
			private List<ZALTATOServiceContractBalance.Fields> IncludedFields { get; set; } = new List<ZALTATOServiceContractBalance.Fields>();

			private List<ZALTATOServiceContractBalance.Fields> ExcludedFields { get; set; } = new List<ZALTATOServiceContractBalance.Fields>();

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="entity"></param>
			public ZALTATOServiceContractBalanceCopyRecordRequest(ZALTATOServiceContractBalance entity)
			{
				// The source entity; it is read, never changed.
				ParentEntity = entity;
			}

			/// <summary>
			/// Defines Copy To include only the specified Fields.
			/// </summary>
			/// <param name="field">ZALTATOServiceContractBalanceCopyRecordRequest.Fields enum.</param>
			/// <param name="fields">params ZALTATOServiceContractBalanceCopyRecordRequest.Fields[]</param>
			/// <returns>ZALTATOServiceContractBalanceCopyRecordRequest</returns>
			public ZALTATOServiceContractBalanceCopyRecordRequest WithFields(ZALTATOServiceContractBalance.Fields field, params ZALTATOServiceContractBalance.Fields[] fields)
			{
				// Each call replaces the earlier include list rather than adding to it. Duplicate
				// fields are harmless.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Defines Copy To exclude specified Fields.
			/// </summary>
			/// <param name="field">ZALTATOServiceContractBalanceCopyRecordRequest.Fields enum.</param>
			/// <param name="fields">params ZALTATOServiceContractBalanceCopyRecordRequest.Fields[]</param>
			/// <returns>ZALTATOServiceContractBalanceCopyRecordRequest</returns>
			public ZALTATOServiceContractBalanceCopyRecordRequest ExceptFields(ZALTATOServiceContractBalance.Fields field, params ZALTATOServiceContractBalance.Fields[] fields)
			{
				// Replaces any earlier exclude list. Exclusion beats inclusion: a field in both
				// lists is not copied.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Copy the Entity Properties to an existing ZALTATOServiceContractBalance model.
			/// </summary>
			/// <param name="template"></param>
			public void Into(ZALTATOServiceContractBalance template)
			{
				
				// Copy BalanceType
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.BalanceType) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.BalanceType)))
					template.BalanceType = ParentEntity.BalanceType;

				// Copy dmcbalContractId
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalContractId) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalContractId)))
					template.dmcbalContractId = ParentEntity.dmcbalContractId;

				// Copy dmcbalCustomerReference
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalCustomerReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalCustomerReference)))
					template.dmcbalCustomerReference = ParentEntity.dmcbalCustomerReference;

				// Copy dmcbalEndDate
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalEndDate)))
					template.dmcbalEndDate = ParentEntity.dmcbalEndDate;

				// Copy dmcbalNotes
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalNotes)))
					template.dmcbalNotes = ParentEntity.dmcbalNotes;

				// Copy dmcbalStartDate
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalStartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.dmcbalStartDate)))
					template.dmcbalStartDate = ParentEntity.dmcbalStartDate;

				// Copy FreeCallCount
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.FreeCallCount) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.FreeCallCount)))
					template.FreeCallCount = ParentEntity.FreeCallCount;

				// Copy FreeHourCount
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.FreeHourCount) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.FreeHourCount)))
					template.FreeHourCount = ParentEntity.FreeHourCount;

				// Copy MinutesToRoundTo
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.MinutesToRoundTo) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.MinutesToRoundTo)))
					template.MinutesToRoundTo = ParentEntity.MinutesToRoundTo;

				// Copy PurchaseOrderValue
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.PurchaseOrderValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.PurchaseOrderValue)))
					template.PurchaseOrderValue = ParentEntity.PurchaseOrderValue;

				// Copy RecordStatus
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				// Copy ResetBalanceAtEndDate
				if (!ExcludedFields.Contains(ZALTATOServiceContractBalance.Fields.ResetBalanceAtEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(ZALTATOServiceContractBalance.Fields.ResetBalanceAtEndDate)))
					template.ResetBalanceAtEndDate = ParentEntity.ResetBalanceAtEndDate;

			}

			/// <summary>
			/// Returns a ZALTATOServiceContractBalance Entity Model Object
			/// </summary>
			public ZALTATOServiceContractBalance AsZALTATOServiceContractBalance()
			{
				// Copies only the members listed in Fields. RecordId, ParentContext and the
				// created and modified dates are never copied.
				ZALTATOServiceContractBalance model;

				// With a context, the new model comes from the context factory; without one, a
				// bare instance is built, and this class's parameterless constructor sets no
				// defaults or id.
				if(ParentEntity.ParentContext != null)
					model = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZALTATOServiceContractBalance(false, true);
				else
					model = new ZALTATOServiceContractBalance();

				// Values in the source overwrite whatever the new model was given, but only for
				// the selected fields.
				Into(model);

				return model;
			}

		}

		#endregion

		#region ZALTATOServiceContractBalance Assign(Copy) Data Table Schema

		/// <summary>
		/// Drives Into; a column missing from this enum cannot be copied. Add new columns here and
		/// in Into together.
		/// </summary>
		public enum Fields
		{
			
			BalanceType,

			dmcbalContractId,

			dmcbalCustomerReference,

			dmcbalEndDate,

			dmcbalNotes,

			dmcbalStartDate,

			FreeCallCount,

			FreeHourCount,

			MinutesToRoundTo,

			PurchaseOrderValue,

			RecordStatus,

			ResetBalanceAtEndDate,

		}

		#endregion

	}
}
