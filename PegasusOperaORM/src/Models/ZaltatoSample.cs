/*
 * Maps rows of the "dmsamp" table onto ZaltatoSample entities through column attributes, pairing
 * each mapped property with a NotMapped alias under its raw column name. The context-taking
 * constructor can fill defaults (empty strings, timestamps from the base class's Now(), status 1)
 * and assign a RecordId from NewId(). RecordStatusType translates the short "state" column to
 * RecordStatusTypes and back. CopyRecord starts a builder: WithFields and ExceptFields narrow
 * which Fields members are copied, then Into writes them onto an existing instance, or
 * AsZaltatoSample creates the target first.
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
	/// The table name appears here and in both methods below; all three must stay in step.
	/// </summary>
	[Table("dmsamp")]

	public class ZaltatoSample: CoreModelClass
	{
		/*--------------------------------------------------------------------------------*/
		/*------------------------------- Static Functions -------------------------------*/
		/*--------------------------------------------------------------------------------*/

		public override string GetTableName()
		{
			return "dmsamp";
		}

		/// <summary>
		/// Static twin of GetTableName, usable without an instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "dmsamp";
		}

		/*--------------------------------------------------------------------------------*/
		/*--------------------------------- Constructors ---------------------------------*/
		/*--------------------------------------------------------------------------------*/
		
		public ZaltatoSample()
		{
		}
		
		/// <summary>
		/// The two flags are independent; with both false only the context is set, leaving strings
		/// null and dates at default.
		/// </summary>
		public ZaltatoSample(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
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
			// Only the three string columns get empty strings; DateGiven and dmsampDateToCall stay
			// null, decimals 0 and Active false.
			dmsampStockReference = "";
			dmsampReference = "";
			SampleNotes = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// Status 1 reads back as RecordStatusTypes.Active through RecordStatusType.
			RecordStatus = 1;
		}
		
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Nothing is copied until Into or AsZaltatoSample is called on the returned builder.
		/// </summary>
		public ZaltatoSampleCopyRecordRequest CopyRecord()
		{
			return new ZaltatoSampleCopyRecordRequest(this);
		}

		/*--------------------------------------------------------------------------------*/
		/*------------------------------------ Fields ------------------------------------*/
		/*--------------------------------------------------------------------------------*/
		
		[Column("compid"), Display(Name="compid")]
		public virtual int dmsampCompanyId {get; set;}

		/// <summary>
		/// Obsolete with error set to true turns any use of these underscore aliases into a compile
		/// error, and NotMapped keeps them out of the table mapping.
		/// </summary>
		[NotMapped, Obsolete("Use property 'dmsampCompanyId' instead.", true)]
		public virtual int _compid {get; set;}

		[Column("contid"), Display(Name="contid")]
		public virtual int dmsampContactId {get; set;}

		[NotMapped, Obsolete("Use property 'dmsampContactId' instead.", true)]
		public virtual int _contid {get; set;}

		[Column("pstk"), Display(Name="pstk")]
		public virtual string dmsampStockReference {get; set;}

		[NotMapped, Obsolete("Use property 'dmsampStockReference' instead.", true)]
		public virtual string _pstk {get; set;}

		/// <summary>
		/// The Range is checked by data-annotation validation, not by the setter: assigning 1000000
		/// succeeds but fails validation.
		/// </summary>
		[Column("qty"), Display(Name="qty"), Range(typeof(decimal), "-99999", "999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal dmsampQuantity {get; set;}

		[NotMapped, Obsolete("Use property 'dmsampQuantity' instead.", true)]
		public virtual decimal _qty {get; set;}

		[Column("date"), Display(Name="date")]
		public virtual DateTime? DateGiven {get; set;}

		[NotMapped, Obsolete("Use property 'DateGiven' instead.", true)]
		public virtual DateTime? _date {get; set;}

		[Column("ref"), Display(Name="ref")]
		public virtual string dmsampReference {get; set;}

		[NotMapped, Obsolete("Use property 'dmsampReference' instead.", true)]
		public virtual string _ref {get; set;}

		[Column("calldate"), Display(Name="calldate")]
		public virtual DateTime? dmsampDateToCall {get; set;}

		[NotMapped, Obsolete("Use property 'dmsampDateToCall' instead.", true)]
		public virtual DateTime? _calldate {get; set;}

		[Column("action"), Display(Name="action")]
		public virtual bool Active {get; set;}

		[NotMapped, Obsolete("Use property 'Active' instead.", true)]
		public virtual bool _action {get; set;}

		[Column("notes"), Display(Name="notes")]
		public virtual string SampleNotes {get; set;}

		[NotMapped, Obsolete("Use property 'SampleNotes' instead.", true)]
		public virtual string _notes {get; set;}

		[Column("itemval"), Display(Name="itemval"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal LineCost {get; set;}

		[NotMapped, Obsolete("Use property 'LineCost' instead.", true)]
		public virtual decimal _itemval {get; set;}

		/// <summary>
		/// Nothing in this class derives TotalCost from LineCost or dmsampQuantity; each is set on
		/// its own.
		/// </summary>
		[Column("totval"), Display(Name="totval"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal TotalCost {get; set;}

		[NotMapped, Obsolete("Use property 'TotalCost' instead.", true)]
		public virtual decimal _totval {get; set;}

		/// <summary>
		/// The date and state columns are the OperaRequired ones; SetDefaultValues fills all three.
		/// </summary>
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
		
		/// <summary>
		/// NotMapped, so it is never stored; it only reads and writes RecordStatus.
		/// </summary>
		[NotMapped, Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// Maps 1, 2 and 3 to Active, Deleted and Transaction; any other value, such as 0
				// or 7, yields UnknownType.
				var ACTIVE = (short) 1;
				var DELETED = (short) 2;
				var TRANSACTION = (short) 3;
				
				if (RecordStatus == ACTIVE) return RecordStatusTypes.Active;
				else if (RecordStatus == DELETED) return RecordStatusTypes.Deleted;
				else if (RecordStatus == TRANSACTION) return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType; // Return always this type in the case the 'state' field has a value that is not known
			}
			// Only Active and Deleted write a value; assigning Transaction or UnknownType leaves
			// RecordStatus unchanged, so a record at 1 still reads back as Active.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active: RecordStatus = 1; break;
					case RecordStatusTypes.Deleted: RecordStatus = 2; break;
				}
			}
		}

		/// <summary>
		/// Builder that copies selected fields of ParentEntity onto another ZaltatoSample.
		/// </summary>
		public class ZaltatoSampleCopyRecordRequest
		{
			/// <summary>
			/// Source whose field values are read by Into.
			/// </summary>
			private ZaltatoSample ParentEntity { get; set; }
			private ZaltatoSample TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty IncludedFields list means every field is eligible.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public ZaltatoSampleCopyRecordRequest(ZaltatoSample entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier inclusion list rather than adding to it; the required first
			/// argument keeps the list non-empty. Duplicates are harmless because Into only tests
			/// Contains.
			/// </summary>
			public ZaltatoSampleCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Also replaces earlier exclusions; in Into an exclusion always beats an inclusion.
			/// </summary>
			public ZaltatoSampleCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			public void Into(ZaltatoSample template)
			{
				// A field is copied when it is not excluded and either no inclusion list was given
				// or it is included. Example: WithFields(LineCost,
				// TotalCost).ExceptFields(TotalCost) copies only LineCost. RecordId and both
				// timestamps have no Fields member, so they are never copied.
				if (!(ExcludedFields.Contains(Fields.Active)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Active))) template.Active = ParentEntity.Active;
				if (!(ExcludedFields.Contains(Fields.DateGiven)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateGiven))) template.DateGiven = ParentEntity.DateGiven;
				if (!(ExcludedFields.Contains(Fields.dmsampCompanyId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsampCompanyId))) template.dmsampCompanyId = ParentEntity.dmsampCompanyId;
				if (!(ExcludedFields.Contains(Fields.dmsampContactId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsampContactId))) template.dmsampContactId = ParentEntity.dmsampContactId;
				if (!(ExcludedFields.Contains(Fields.dmsampDateToCall)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsampDateToCall))) template.dmsampDateToCall = ParentEntity.dmsampDateToCall;
				if (!(ExcludedFields.Contains(Fields.dmsampQuantity)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsampQuantity))) template.dmsampQuantity = ParentEntity.dmsampQuantity;
				if (!(ExcludedFields.Contains(Fields.dmsampReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsampReference))) template.dmsampReference = ParentEntity.dmsampReference;
				if (!(ExcludedFields.Contains(Fields.dmsampStockReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmsampStockReference))) template.dmsampStockReference = ParentEntity.dmsampStockReference;
				if (!(ExcludedFields.Contains(Fields.LineCost)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineCost))) template.LineCost = ParentEntity.LineCost;
				if (!(ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!(ExcludedFields.Contains(Fields.SampleNotes)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SampleNotes))) template.SampleNotes = ParentEntity.SampleNotes;
				if (!(ExcludedFields.Contains(Fields.TotalCost)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalCost))) template.TotalCost = ParentEntity.TotalCost;
			}

			public ZaltatoSample AsZaltatoSample()
			{
				// With a context the target comes from its GetNewZaltatoSample(false, true);
				// without one the parameterless constructor is used, so uncopied strings stay null
				// and no RecordId is set.
				var result = ParentEntity.ParentContext != null ? ((CompanyDatabase) ParentEntity.ParentContext).GetNewZaltatoSample(false, true) : new ZaltatoSample();
				Into(result);
				return result;
			}
		}
		
		/// <summary>
		/// Each member names a property and has its own line in Into; adding a copyable property
		/// needs both.
		/// </summary>
		public enum Fields
		{
			Active,
			DateGiven,
			dmsampCompanyId,
			dmsampContactId,
			dmsampDateToCall,
			dmsampQuantity,
			dmsampReference,
			dmsampStockReference,
			LineCost,
			RecordStatus,
			SampleNotes,
			TotalCost,
		}
	}
}
