using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Contains the data for  Cashbook/Nominal Transfers
	/// </summary>
	[Table("anoml")]
	public class CashbookNominalTransfer : CoreModelClass
	{
		#region Model generated preamble

		/// <summary>
		/// This must stay the same as the [Table] name and GetDatabaseTableName, otherwise the
		/// instance name and the static name would point at different tables.
		/// </summary>
		public override string GetTableName()
		{
			return "anoml";
		}

		/// <summary>
		/// This static version gives the table name without needing an instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "anoml";
		}

		/// <summary>
		/// Creates a new entity without a Context reference.
		/// The principle use of this overload is for creating an instance of the entity, to have access to the properties, but without any underlying database to access.
		/// </summary>
		public CashbookNominalTransfer() : base()
		{
			//Model Generated Code.
		}

		/// <summary>
		/// Constructor to take the database context it resides in, and perform optional object initialisation defaults
		/// </summary>
		/// <param name="parentContext">The Context object that this entity resides in. If no parent context then set to null.</param>
		/// <param name="setDefaultValues">Whether to set the initial value defaults </param>
		/// <param name="setRecordNewId">Whether to set the initial record 'id' value (NB: for quickly adding a record in sequence of tasks)</param>
		public CashbookNominalTransfer(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : this()
		{
			//Model Generated Code.

			//Set the 'parent' context. May be null.
			ParentContext = parentContext;

			//set the field defaults with optional db context.
			if(setDefaultValues) SetDefaultValues();
			// Defaults are set before the id. Both flags are independent, so a record can get an
			// id without defaults, as AsCashbookNominalTransfer does.
			if(setRecordNewId) SetNewRecordId();
		}

		#endregion

		/// <summary>
		/// Sets the model defaults
		/// </summary>
		public void SetDefaultValues()
		{
			// Every NOT NULL text column starts as an empty string so the row can be saved without
			// each field being set. An empty Transferred reads as Current, and an empty Source
			// reads as Unknown.
			NominalAccountCode = "";					// NVARCHAR (10) NOT NULL 
			CostCentreCode = "";						// NVARCHAR (3) NOT NULL 
			Source = "";								// NVARCHAR (1) NOT NULL 
			Reference = "";								// NVARCHAR (20) NOT NULL 
			Comment = "";								// NVARCHAR (35) NOT NULL 
			Transferred = "";							// NVARCHAR (1) NOT NULL 
			CurrencyCode = "";							// NVARCHAR (3) NOT NULL 
			SourceCompany = "";							// NVARCHAR (8) NOT NULL 
			UniqueId = "";								// NVARCHAR (16) NOT NULL 
			NominalProjectCode = "";					// NVARCHAR (10) NOT NULL 
			NominalDepartmentCode = "";					// NVARCHAR (10) NOT NULL 

			// Both timestamps take the same Now() call pattern, so a new record starts with its
			// creation and modification dates equal or nearly equal.
			RecordCreationDate = Now();													// Datetime NOT NULL 
			RecordLastModifiedDate = Now();
			// A status of 1 reads back through RecordStatusType as Active.
			RecordStatus = 1;						// SMALLINT NOT NULL 

		}

		/// <summary>
		/// Sets the unique id for the current record
		/// </summary>
		public void SetNewRecordId()
		{
			// This only assigns the id on this instance. NewId's behaviour comes from the base
			// class.
			RecordId = NewId();
		}

		#region Model generated CopyRecord

		/// <summary>
		/// Creates a new instance of a Copy Record request:
		/// Call the <em>WithFields</em> and/or <em>ExceptFields</em> methods to specify through an <em>enum</em> 
		/// which fields to copy, or which fields to exclude from copying, 'into' the 'destination' record. 
		/// Finally, use the <em>Into</em> or <em>AsCashbookNominalTransfer</em> methods to specify which destination record to copy to, or to copy as a new record.
		/// </summary>
		/// <returns>A record copy request, through which the fields to copy can be specified</returns>
		public CashbookNominalTransferCopyRecordRequest CopyRecord()
		{
			// Each call starts a new request with empty include and exclude lists. Settings are
			// not carried over between calls.
			return new CashbookNominalTransferCopyRecordRequest(this);
		}
		
		/// <summary>
		/// Defines an instance of a class to manage the <em>copying record field values</em> from one record to another
		/// </summary>
		public class CashbookNominalTransferCopyRecordRequest
		{
			private CashbookNominalTransfer ParentEntity { get; set; }
			/// <summary>
			/// This property is never assigned or read in this class.
			/// </summary>
			private CashbookNominalTransfer TemplateSalesAccount { get; set; }
			
			/// <summary>
			/// An empty list means "no restriction". Into copies every field unless ExcludedFields
			/// removes it.
			/// </summary>
			private System.Collections.Generic.List<CashbookNominalTransfer.Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<CashbookNominalTransfer.Fields>();
			private System.Collections.Generic.List<CashbookNominalTransfer.Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<CashbookNominalTransfer.Fields>();

			/// <summary>
			/// Initialises a new instance of the <em>Copy Record</em> manager object.
			/// </summary>
			/// <param name="entity">The parent entity to perform the copy record actions</param>
			public CashbookNominalTransferCopyRecordRequest(CashbookNominalTransfer entity)
			{
				// The source record is held by reference. Changes made to it before Into runs are
				// the values that get copied.
				ParentEntity = entity;
			}

			/// <summary>
			/// Specifies which fields should be included in the record copy operation. If this method is not called, then <em>all</em> fields are included.
			/// </summary>
			/// <param name="field">The <em>first</em> field to be included in the record copy operation</param>
			/// <param name="fields">Any <em>other</em> fields to be included in the record copy operation</param>
			/// <returns>The current Copy Record manager object</returns> 
			public CashbookNominalTransferCopyRecordRequest WithFields(CashbookNominalTransfer.Fields field, params CashbookNominalTransfer.Fields[] fields)
			{
				// This replaces any earlier WithFields call rather than adding to it. The required
				// first argument is appended last, so a call always leaves at least one field in
				// the list.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				// Returning the same request lets WithFields, ExceptFields and Into be chained in
				// one expression.
				return this;
			}

			/// <summary>
			/// Specifies which fields should be <em>excluded</em> from the record copy operation. If this method is not called, then <em>all</em> fields are included.
			/// </summary>
			/// <param name="field">The <em>first</em> field to be excluded from the record copy operation</param>
			/// <param name="fields">Any <em>other</em> fields to be excluded from the record copy operation</param>
			/// <returns>The current Copy Record manager object</returns> 
			public CashbookNominalTransferCopyRecordRequest ExceptFields(CashbookNominalTransfer.Fields field, params CashbookNominalTransfer.Fields[] fields)
			{
				// This replaces any earlier ExceptFields call. Exclusion is checked first in Into,
				// so a field that is both included and excluded is not copied.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				// Returning the same request lets calls be chained.
				return this;
			}

			/// <summary>
			/// Completes the record copy operation, specifying the <em>target</em> 'destination' record to 'copy into'
			/// </summary>
			/// <param name="template">The <em>target</em> 'destination' record to 'copy into'</param>
			public void Into(CashbookNominalTransfer template)
			{
				#region Model generated CopyRecord Code

				//Perform the copy record command
				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.Comment)))
					template.Comment = ParentEntity.Comment;

				// The copy leaves out RecordId, RecordCreationDate and RecordLastModifiedDate, and
				// the relationship properties. The destination keeps its own identity and
				// timestamps.
				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.CostCentreCode)))
					template.CostCentreCode = ParentEntity.CostCentreCode;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.CurrencyCode)))
					template.CurrencyCode = ParentEntity.CurrencyCode;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.Date)))
					template.Date = ParentEntity.Date;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.ExchangeRate)))
					template.ExchangeRate = ParentEntity.ExchangeRate;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.ForeignCurrencyDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.ForeignCurrencyDecimalPlaces)))
					template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.ForeignCurrencyMultiply)))
					template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.ForeignValue)))
					template.ForeignValue = ParentEntity.ForeignValue;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.JournalNumber)))
					template.JournalNumber = ParentEntity.JournalNumber;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.NominalAccountCode)))
					template.NominalAccountCode = ParentEntity.NominalAccountCode;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.NominalDepartmentCode)))
					template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.NominalLedgerPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.NominalLedgerPostingDate)))
					template.NominalLedgerPostingDate = ParentEntity.NominalLedgerPostingDate;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.NominalProjectCode)))
					template.NominalProjectCode = ParentEntity.NominalProjectCode;

				// RecordStatus is copied like any other field. A copy taken from a deleted record
				// therefore stays deleted unless this field is excluded.
				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.Reference)))
					template.Reference = ParentEntity.Reference;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.Source) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.Source)))
					template.Source = ParentEntity.Source;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.SourceCompany)))
					template.SourceCompany = ParentEntity.SourceCompany;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.Transferred) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.Transferred)))
					template.Transferred = ParentEntity.Transferred;

				// UniqueId is copied unless excluded, so by default two records can end up holding
				// the same value.
				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.UniqueId)))
					template.UniqueId = ParentEntity.UniqueId;

				if (!ExcludedFields.Contains(CashbookNominalTransfer.Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookNominalTransfer.Fields.Value)))
					template.Value = ParentEntity.Value;
				#endregion
			}
			
			/// <summary>
			/// Completes the record copy operation, creating a <em>new</em> 'destination' record initialised with the specified data values.
			/// </summary>
			/// <returns>A new 'destination' record initialised with the specified data values.</returns>
			public CashbookNominalTransfer AsCashbookNominalTransfer()
			{
				// The destination record is created before any fields are copied, so any field
				// that is not copied keeps the new record's own value.
				CashbookNominalTransfer template;
				
				//Create a new record for the database type
				//in the current entity context if it exists
				//else simply make a new instance of the model	
				if(ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookNominalTransfer(false, true);
				else
					template = new CashbookNominalTransfer();
				
				//Perform the copy
				this.Into(template);
				
				//use the current object
				return template;
			}
		}
		#endregion

		#region Model generated data fields

		/// <summary>
		/// Account
		/// </summary>
		[Column("ax_nacnt")][Display(Name = "Account")]
		public virtual string 	NominalAccountCode											{get;set;} // NVARCHAR (10) NOT NULL 
		/// <summary>Account
		/// <para>Obsolete: use the property <see cref="NominalAccountCode" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property NominalAccountCode instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'NominalAccountCode' instead.", true)]
		public virtual string 	_ax_nacnt 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Cost Centre
		/// </summary>
		[Column("ax_ncntr")][Display(Name = "Cost Centre")]
		public virtual string 	CostCentreCode												{get;set;} // NVARCHAR (3) NOT NULL 
		/// <summary>Cost Centre
		/// <para>Obsolete: use the property <see cref="CostCentreCode" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property CostCentreCode instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'CostCentreCode' instead.", true)]
		public virtual string 	_ax_ncntr 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Source
		/// </summary>
		[Column("ax_source")][Display(Name = "Source")]
		public virtual string 	Source														{get;set;} // NVARCHAR (1) NOT NULL 
		/// <summary>Source
		/// <para>Obsolete: use the property <see cref="Source" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property Source instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'Source' instead.", true)]
		public virtual string 	_ax_source 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Date
		/// </summary>
		[Column("ax_date")][Display(Name = "Date")]
		public virtual System.DateTime? 	Date											{get;set;} // Datetime NULL 
		/// <summary>Date
		/// <para>Obsolete: use the property <see cref="Date" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property Date instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'Date' instead.", true)]
		public virtual System.DateTime? 	_ax_date 											{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Value
		/// </summary>
		[Column("ax_value")][Display(Name = "Value")][Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal 	Value														{get;set;} // decimal(12,2) NOT NULL 
		/// <summary>Value
		/// <para>Obsolete: use the property <see cref="Value" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property Value instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'Value' instead.", true)]
		public virtual decimal 	_ax_value 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Reference
		/// </summary>
		[Column("ax_tref")][Display(Name = "Reference")]
		public virtual string 	Reference													{get;set;} // NVARCHAR (20) NOT NULL 
		/// <summary>Reference
		/// <para>Obsolete: use the property <see cref="Reference" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property Reference instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'Reference' instead.", true)]
		public virtual string 	_ax_tref 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Comment
		/// </summary>
		[Column("ax_comment")][Display(Name = "Comment")]
		public virtual string 	Comment														{get;set;} // NVARCHAR (35) NOT NULL 
		/// <summary>Comment
		/// <para>Obsolete: use the property <see cref="Comment" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property Comment instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'Comment' instead.", true)]
		public virtual string 	_ax_comment 												{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Transferred
		/// </summary>
		[Column("ax_done")][Display(Name = "Transferred")]
		public virtual string 	Transferred													{get;set;} // NVARCHAR (1) NOT NULL 
		/// <summary>Transferred
		/// <para>Obsolete: use the property <see cref="Transferred" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property Transferred instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'Transferred' instead.", true)]
		public virtual string 	_ax_done 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Currency
		/// </summary>
		[Column("ax_fcurr")][Display(Name = "Currency")]
		public virtual string 	CurrencyCode												{get;set;} // NVARCHAR (3) NOT NULL 
		/// <summary>Currency
		/// <para>Obsolete: use the property <see cref="CurrencyCode" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property CurrencyCode instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual string 	_ax_fcurr 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Foreign Value
		/// </summary>
		[Column("ax_fvalue")][Display(Name = "Foreign Value")][Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal 	ForeignValue												{get;set;} // decimal(12,2) NOT NULL 
		/// <summary>Foreign Value
		/// <para>Obsolete: use the property <see cref="ForeignValue" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property ForeignValue instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'ForeignValue' instead.", true)]
		public virtual decimal 	_ax_fvalue 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Exchange Rate
		/// </summary>
		[Column("ax_fcrate")][Display(Name = "Exchange Rate")][Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal 	ExchangeRate												{get;set;} // decimal(11,1) NOT NULL 
		/// <summary>Exchange Rate
		/// <para>Obsolete: use the property <see cref="ExchangeRate" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property ExchangeRate instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'ExchangeRate' instead.", true)]
		public virtual decimal 	_ax_fcrate 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// FC.Multiply
		/// </summary>
		[Column("ax_fcmult")][Display(Name = "FC.Multiply")]
		public virtual bool 	ForeignCurrencyMultiply										{get;set;} // bit NOT NULL 
		/// <summary>FC.Multiply
		/// <para>Obsolete: use the property <see cref="ForeignCurrencyMultiply" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property ForeignCurrencyMultiply instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
		public virtual bool 	_ax_fcmult 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// FC.Decimal Places
		/// </summary>
		[Column("ax_fcdec")][Display(Name = "FC.Decimal Places")][Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal 	ForeignCurrencyDecimalPlaces								{get;set;} // decimal(1,0) NOT NULL 
		/// <summary>FC.Decimal Places
		/// <para>Obsolete: use the property <see cref="ForeignCurrencyDecimalPlaces" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property ForeignCurrencyDecimalPlaces instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", true)]
		public virtual decimal 	_ax_fcdec 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Source Company
		/// </summary>
		[Column("ax_srcco")][Display(Name = "Source Company")]
		public virtual string 	SourceCompany												{get;set;} // NVARCHAR (8) NOT NULL 
		/// <summary>Source Company
		/// <para>Obsolete: use the property <see cref="SourceCompany" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property SourceCompany instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'SourceCompany' instead.", true)]
		public virtual string 	_ax_srcco 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Unique ID
		/// </summary>
		[Column("ax_unique")][Display(Name = "Unique ID")]
		public virtual string 	UniqueId													{get;set;} // NVARCHAR (16) NOT NULL 
		/// <summary>Unique ID
		/// <para>Obsolete: use the property <see cref="UniqueId" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property UniqueId instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'UniqueId' instead.", true)]
		public virtual string 	_ax_unique 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Nominal Project
		/// </summary>
		[Column("ax_project")][Display(Name = "Nominal Project")]
		public virtual string 	NominalProjectCode											{get;set;} // NVARCHAR (10) NOT NULL 
		/// <summary>Nominal Project
		/// <para>Obsolete: use the property <see cref="NominalProjectCode" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property NominalProjectCode instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'NominalProjectCode' instead.", true)]
		public virtual string 	_ax_project 												{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Nominal Department
		/// </summary>
		[Column("ax_job")][Display(Name = "Nominal Department")]
		public virtual string 	NominalDepartmentCode										{get;set;} // NVARCHAR (10) NOT NULL 
		/// <summary>Nominal Department
		/// <para>Obsolete: use the property <see cref="NominalDepartmentCode" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property NominalDepartmentCode instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
		public virtual string 	_ax_job 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Journal Number
		/// </summary>
		[Column("ax_jrnl")][Display(Name = "Journal Number")][Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal 	JournalNumber												{get;set;} // decimal(8,0) NOT NULL 
		/// <summary>Journal Number
		/// <para>Obsolete: use the property <see cref="JournalNumber" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property JournalNumber instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'JournalNumber' instead.", true)]
		public virtual decimal 	_ax_jrnl 													{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// NL Posting Date
		/// </summary>
		[Column("ax_nlpdate")][Display(Name = "NL Posting Date")]
		public virtual System.DateTime? 	NominalLedgerPostingDate						{get;set;} // Datetime NULL 
		/// <summary>NL Posting Date
		/// <para>Obsolete: use the property <see cref="NominalLedgerPostingDate" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property NominalLedgerPostingDate instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'NominalLedgerPostingDate' instead.", true)]
		public virtual System.DateTime? 	_ax_nlpdate 									{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Date created
		/// </summary>
		[Column("datecreated")][Display(Name = "Date created")][OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordCreationDate													{get;set;} // Datetime NOT NULL 
		/// <summary>
		/// No description defined
		/// <para>Obsolete: use the property <see cref="RecordCreationDate" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property RecordCreationDate instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual System.DateTime _datecreated															{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// Date modified
		/// </summary>
		[Column("datemodified")][Display(Name = "Date modified")][OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordLastModifiedDate													{get;set;}
		/// <summary>
		/// No description defined
		/// <para>Obsolete: use the property <see cref="RecordLastModifiedDate" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property RecordLastModifiedDate instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual System.DateTime _datemodified														{get;set;}
		#pragma warning restore 612

		/// <summary>
		/// State
		/// </summary>
		[Column("state")][Display(Name = "State")][OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short 	RecordStatus														{get;set;} // SMALLINT NOT NULL 
		/// <summary>State
		/// <para>Obsolete: use the property <see cref="RecordStatus" /> instead.</para>
		/// </summary>
		#pragma warning disable 612
		/// <example><code>Use property RecordStatus instead.</code></example>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short 	_state 														{get;set;}
		#pragma warning restore 612

		#endregion

		#region Model generated relationships (Parent)
	
		/// <summary>
		/// Nested Parent relationship entity object. (EF Proxy)
		/// <example>Can be Eager Loaded by the Entity Framework using .Include()
		/// <code>context.CashbookNominalTransfers.Include("IntendedNominalAccount").ToList()</code>
		/// </example>
		/// </summary>
		[Display(Name = "Intended Nominal Account")]
		public virtual NominalAccount IntendedNominalAccount
		{
			// This is virtual so Entity Framework can supply a lazy-loading proxy. It stays null
			// unless the record is loaded through a context or the property is included.
			get;
			set;
		}

		/// <summary>
		/// Nested Parent relationship entity object. (EF Proxy)
		/// <example>Can be Eager Loaded by the Entity Framework using .Include()
		/// <code>context.CashbookNominalTransfers.Include("NominalDepartment").ToList()</code>
		/// </example>
		/// </summary>
		[Display(Name = "Nominal Department")]
		public virtual NominalDepartment NominalDepartment
		{
			// This is virtual so Entity Framework can supply a lazy-loading proxy. It stays null
			// unless the record is loaded through a context or the property is included.
			get;
			set;
		}

		/// <summary>
		/// Nested Parent relationship entity object. (EF Proxy)
		/// <example>Can be Eager Loaded by the Entity Framework using .Include()
		/// <code>context.CashbookNominalTransfers.Include("NominalProject").ToList()</code>
		/// </example>
		/// </summary>
		[Display(Name = "Nominal Project")]
		public virtual NominalProject NominalProject
		{
			// This is virtual so Entity Framework can supply a lazy-loading proxy. It stays null
			// unless the record is loaded through a context or the property is included.
			get;
			set;
		}

	
		#endregion

		#region Model generated enums

		/// <summary>
		/// <para>method for managing the 'state' field using the RecordStatusTypes definition to manage the field's state</para>
		/// </summary>
		/// <example><para>Database Field Pseudonyms (may be used interchangeably in code)</para>
		/// <code>SQL/SAGE</code>
		/// <code>_state</code>
		/// <code>State</code>
		/// <para>OperaORM / Entity Framework</para>
		/// <code>RecordStatus</code>
		/// <code>RecordStatusType</code>
		/// <para>Property value comparisons:</para>
		/// <code>RecordStatus == 1 //Live</code>
		/// <code>RecordStatus == 2 //Deleted</code>
		/// <code>RecordStatus == 3 //Dummy Transaction</code>
		/// <para>Entity Framework queries: [pseudo code]</para>
		/// <code>context.Entities.Where(r => r.RecordStatus == 1)...//Live</code>
		/// <code>context.Entities.Where(r => r.RecordStatus == 2)...//Deleted</code>
		/// <code>context.Entities.Where(r => r.RecordStatus == 3)...//Dummy Transaction</code>
		/// <para>OperaORM specifc extended features:</para>
		/// <code>switch (record.RecordStatus)
		///	{
		///	 case RecordStatusType.Active:
		///	 case RecordStatusType.Deleted:
		///	};
		///OperaHelpers.IsRecordStatus(RecordStatusTypes.Active, RecordStatusTypes.Deleted);
		///</code>
		///<para>Automatic Database Querying:</para>
		///Where possible, Data Repositories supporting standard Find&lt;GetEntity&gt;, Get&lt;GetEntityList&gt; and FindAsNoTracking methods support automatic server-side database querying for the field pseudonyms <em>SQL/SAGE, _state, State, RecordStatus </em> and <em>RecordStatusType</em> by directly mapping the pseudonyms into the Data Repository automatic database querying implementation
		/// </example>
		[NotMapped]
		[Computed]
		public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
		{
			get
			{
				// These codes must match the values written by SetDefaultValues and by the setter
				// below. Any RecordStatus outside 1 to 3 reads back as UnknownType.
				const short RecordStatusLive = 1;
				const short RecordStatusDeleted = 2;
				const short RecordStatusTransaction = 3;

				//return current status
				if (RecordStatus == RecordStatusLive)
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
				
				if (RecordStatus == RecordStatusDeleted)
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
					
				if (RecordStatus == RecordStatusTransaction)
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
				
				return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
			}
			set
			{
				// These must stay equal to the constants in the getter so that a value written
				// here reads back as the same status.
				const short RecordStatusLive = 1;
				const short RecordStatusDeleted = 2;

				//update record status

				switch (value)
				{
					case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
						RecordStatus = RecordStatusLive;
						break;

					case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
						RecordStatus = RecordStatusDeleted;
						break;
				}
			}
		}



		/// <summary>CashbookNominalTransferSourceEnums
		/// <para>method for managing the 'SourceEnum' field using the CashbookNominalTransferSourceEnums definition to manage the field's state</para>
		/// </summary>
		/// <example><para>Database Field Pseudonyms (may be used interchangeably in code)</para>
		/// <code>SQL/SAGE</code>
		/// <code>Source</code>
		/// <code>_ax_source</code>
		/// <para>OperaORM / Entity Framework</para>
		/// <code>SourceEnum</code>
		/// <para>Property value comparisons:</para>
		/// <code>SourceEnum == CashbookNominalTransferSourceEnums.CashBook</code>
		/// <code>SourceEnum == CashbookNominalTransferSourceEnums.Purchase</code>
		/// <code>SourceEnum == CashbookNominalTransferSourceEnums.Sales</code>
		/// <code>SourceEnum == CashbookNominalTransferSourceEnums.Payroll</code>
		/// <para>Entity Framework queries: [pseudo code]</para>
		/// <code>context.Entities.Where(r => r.SourceEnum == CashbookNominalTransferSourceEnums.CashBook)...</code>
		/// <code>context.Entities.Where(r => r.SourceEnum == CashbookNominalTransferSourceEnums.Purchase)...</code>
		/// <code>context.Entities.Where(r => r.SourceEnum == CashbookNominalTransferSourceEnums.Sales)...</code>
		/// <code>context.Entities.Where(r => r.SourceEnum == CashbookNominalTransferSourceEnums.Payroll)...</code>
		///<para>Automatic Database Querying:</para>
		///Where possible, Data Repositories supporting standard Find&lt;GetEntity&gt;, Get&lt;GetEntityList&gt; and FindAsNoTracking methods support automatic server-side database querying for the field pseudonyms <em>SQL/SAGE, _ax_source, Source and SourceEnum</em> by directly mapping the pseudonyms into the Data Repository automatic database querying implementation
		/// </example>
		[Computed]
		[NotMapped]
		[Display(Name = "Source")]
		public CashbookNominalTransferSourceEnums SourceEnum
		{
			get
			{
				// Matching is exact and case-sensitive, and the value is not trimmed. A lower-case
				// "a" or a padded " A" gives Unknown, unlike the Transferred checks further down.
				if (Source == "A")
					return CashbookNominalTransferSourceEnums.CashBook;
                				
				if (Source == "P")
					return CashbookNominalTransferSourceEnums.Purchase;
                				
				if (Source == "S")
					return CashbookNominalTransferSourceEnums.Sales;
                				
				// "W" is the Payroll code, and the setter writes the same letter back.
				if (Source == "W")
					return CashbookNominalTransferSourceEnums.Payroll;
                				
				return CashbookNominalTransferSourceEnums.Unknown;
			}
			set
			{
				// Unknown matches no case, so assigning it leaves Source unchanged. Each case
				// writes a single character, which fits the one-character column.
				switch (value)
				{
					case CashbookNominalTransferSourceEnums.CashBook:
						Source = "A";
						break;
                    	
					case CashbookNominalTransferSourceEnums.Purchase:
						Source = "P";
						break;
                    	
					case CashbookNominalTransferSourceEnums.Sales:
						Source = "S";
						break;
                    	
					case CashbookNominalTransferSourceEnums.Payroll:
						Source = "W";
						break;
                    	
				}
			}
		}

		/// CashbookNominalTransferSourceEnumStringDescriptions
		/// <summary>
		/// Converts the 'Source' field to a more human readable and user friendly piece of display text.
		/// This text is suitable for display in forms and views
		/// </summary>
		/// <example>
		/// <para>OperaORM / Entity Framework</para>
		/// <code>SourceDisplayText</code>
		/// </example>
		/// <returns>The <em>friendly</em> text display equivalent of the <em>Source</em> field</returns>
		[Computed]
		[Display(Name = "Source")]
		public virtual string SourceDisplayText
		{
			get
			{
				// This uses the same single-letter codes as SourceEnum. Any other value, including
				// the empty default, gives an empty string rather than "Unknown".
				if (Source == "A")
					return "CashBook";
					
				if (Source == "P")
					return "Purchase";
					
				if (Source == "S")
					return "Sales";
					
				if (Source == "W")
					return "Payroll";
					
				return "";
			}
		}

		/// <summary>CashbookNominalTransferTransferredEnums
		/// <para>method for managing the 'TransferredEnum' field using the CashbookNominalTransferTransferredEnums definition to manage the field's state</para>
		/// </summary>
		/// <example><para>Database Field Pseudonyms (may be used interchangeably in code)</para>
		/// <code>SQL/SAGE</code>
		/// <code>Transferred</code>
		/// <code>_ax_done</code>
		/// <para>OperaORM / Entity Framework</para>
		/// <code>TransferredEnum</code>
		/// <para>Property value comparisons:</para>
		/// <code>TransferredEnum == CashbookNominalTransferTransferredEnums.Current</code>
		/// <code>TransferredEnum == CashbookNominalTransferTransferredEnums.Advanced</code>
		/// <code>TransferredEnum == CashbookNominalTransferTransferredEnums.Done</code>
		/// <para>Entity Framework queries: [pseudo code]</para>
		/// <code>context.Entities.Where(r => r.TransferredEnum == CashbookNominalTransferTransferredEnums.Current)...</code>
		/// <code>context.Entities.Where(r => r.TransferredEnum == CashbookNominalTransferTransferredEnums.Advanced)...</code>
		/// <code>context.Entities.Where(r => r.TransferredEnum == CashbookNominalTransferTransferredEnums.Done)...</code>
		///<para>Automatic Database Querying:</para>
		///Where possible, Data Repositories supporting standard Find&lt;GetEntity&gt;, Get&lt;GetEntityList&gt; and FindAsNoTracking methods support automatic server-side database querying for the field pseudonyms <em>SQL/SAGE, _ax_done, Transferred and TransferredEnum</em> by directly mapping the pseudonyms into the Data Repository automatic database querying implementation
		/// </example>
		[Computed]
		[NotMapped]
		[Display(Name = "Transferred")]
		public CashbookNominalTransferTransferredEnums TransferredEnum
		{
			get
			{
				// Blank or all-space text counts as Current, because the value is trimmed before
				// it is compared. For example, " " and "" both give Current.
				if (Transferred.Trim() == "")
				
					return CashbookNominalTransferTransferredEnums.Current;
				
				// "A" marks a line as Advanced, and the setter writes it back the same way.
				if (Transferred.Trim() == "A")
				
					return CashbookNominalTransferTransferredEnums.Advanced;
				
				// "Y" marks a line as Done, and the setter writes it back the same way.
				if (Transferred.Trim() == "Y")
				
					return CashbookNominalTransferTransferredEnums.Done;
				
				return CashbookNominalTransferTransferredEnums.Unknown;
			}
			set
			{
				// Unknown matches no case, so assigning it leaves Transferred as it was. Current
				// writes an empty string, which the getter reads back as Current.
				switch (value)
				{
					case CashbookNominalTransferTransferredEnums.Current:
						Transferred = "";
						break;
                    
					case CashbookNominalTransferTransferredEnums.Advanced:
						Transferred = "A";
						break;
                    
					case CashbookNominalTransferTransferredEnums.Done:
						Transferred = "Y";
						break;
                    
				}
			}
		}

		/// CashbookNominalTransferTransferredEnumStringDescriptions
		/// <summary>
		/// Converts the 'Transferred' field to a more human readable and user friendly piece of display text.
		/// This text is suitable for display in forms and views
		/// </summary>
		/// <example>
		/// <para>OperaORM / Entity Framework</para>
		/// <code>TransferredDisplayText</code>
		/// </example>
		/// <returns>The <em>friendly</em> text display equivalent of the <em>Transferred</em> field</returns>
		[Computed]
		[Display(Name = "Transferred")]
		public virtual string TransferredDisplayText
		{
			get
			{
				// This uses the same trimmed tests as TransferredEnum, so the display text and the
				// enum always agree. Any other code gives an empty string.
				if (Transferred.Trim() == "")
					return "Current";
					
				if (Transferred.Trim() == "A")
					return "Advanced";
					
				if (Transferred.Trim() == "Y")
					return "Done";
					
				return "";
			}
		}

		#endregion

		#region Release Interlock Code


		/// <summary>
		/// Defines the <em>Fields</em> of the <em>Entity</em> model
		/// </summary>
		public enum Fields
		{
			/// <summary>Comment</summary>
			Comment,
            
			/// <summary>Cost Centre</summary>
			CostCentreCode,
            
			/// <summary>Currency</summary>
			CurrencyCode,
            
			/// <summary>Date</summary>
			Date,
            
			/// <summary>Exchange Rate</summary>
			ExchangeRate,
            
			/// <summary>FC.Decimal Places</summary>
			ForeignCurrencyDecimalPlaces,
            
			/// <summary>FC.Multiply</summary>
			ForeignCurrencyMultiply,
            
			/// <summary>Foreign Value</summary>
			ForeignValue,
            
			/// <summary>Journal Number</summary>
			JournalNumber,
            
			/// <summary>Account</summary>
			NominalAccountCode,
            
			/// <summary>Nominal Department</summary>
			NominalDepartmentCode,
            
			/// <summary>NL Posting Date</summary>
			NominalLedgerPostingDate,
            
			/// <summary>Nominal Project</summary>
			NominalProjectCode,
            
			/// <summary>State</summary>
			RecordStatus,
            
			/// <summary>Reference</summary>
			Reference,
            
			/// <summary>Source</summary>
			Source,
            
			/// <summary>Source Company</summary>
			SourceCompany,
            
			/// <summary>Transferred</summary>
			Transferred,
            
			/// <summary>Unique ID</summary>
			UniqueId,
            
			/// <summary>Value</summary>
			Value,
            
		}

		#endregion
	}
}
