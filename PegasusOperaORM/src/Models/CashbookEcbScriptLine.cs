/*
 * Maps one row of the ascrln table to an entity for a single script line: hook and software text,
 * a line number, a function code, jump and exit code lists, a jump target line, command text,
 * dates and a numeric state. The context-taking constructor stores the context and can fill
 * defaults and a fresh record id. CopyRecord starts a copy request on the source line; WithFields
 * and ExceptFields choose which Fields move, and Into or AsCashbookEcbScriptLine writes them onto
 * a target. RecordStatusType maps the stored short to RecordStatusTypes and back, and the Range
 * attributes bound both line-number properties for validation.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Cashbook ECB script lines
	/// </summary>
	[Table("ascrln")]
	public class CashbookEcbScriptLine : CoreModelClass
	{
		/// <summary>
		/// Matches the Table attribute and the static GetDatabaseTableName; keep all three equal if
		/// the table name ever changes.
		/// </summary>
		public override string GetTableName()
		{
			return "ascrln";
		}
		/// <summary>
		/// Cashbook ECB script lines Table Name
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "ascrln";
		}
		/// <summary>
		/// Default constructor
		/// </summary>
		public CashbookEcbScriptLine()
		{
		}
		/// <summary>
		/// Construct a Cashbook ECB script lines class
		/// </summary>
		/// <param name="parentContext">Context</param>
		/// <param name="setDefaultValues">True to set default values</param>
		/// <param name="setRecordNewId">True to set a new record id</param>
		public CashbookEcbScriptLine(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The context is stored before the optional steps, which set separate properties and
			// so can run in either combination.
			this.ParentContext = parentContext;
			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}
		/// <summary>
		/// Set default values
		/// </summary>
		public void SetDefaultValues()
		{
			// Every text column begins as an empty string; the two decimal line numbers are not
			// set here and keep their zero default, and state 1 reads back as Active.
			Hook = "";
			Software = "";
			FunctionCode = "";
			JumpCodeList = "";
			ExitCodeList = "";
			OperaCommands = "";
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
		public CashbookEcbScriptLineCopyRecordRequest CopyRecord()
		{
			// Returns a request tied to this line as its source; no values move until Into or
			// AsCashbookEcbScriptLine is called.
			return new CashbookEcbScriptLineCopyRecordRequest(this);
		}
		/// <summary>
		/// Hook
		/// </summary>
		[Column("al_hook")]
		[Display(Name = "Hook")]
		public virtual string Hook { get; set; }

		/// <summary>
		/// Obsolete with true makes any reference a compile error and NotMapped excludes it from
		/// mapping, so code using the raw column name must switch to Hook.
		/// </summary>
		[NotMapped, Obsolete("Use property 'Hook' instead.", true)]		
		public virtual string _al_hook { get; set; }

		/// <summary>
		/// Software
		/// </summary>
		[Column("al_bksoft")]
		[Display(Name = "Software")]
		public virtual string Software { get; set; }

		[NotMapped, Obsolete("Use property 'Software' instead.", true)]		
		public virtual string _al_bksoft { get; set; }

		/// <summary>
		/// Script Line No.
		/// </summary>
		[Column("al_line")]
		[Display(Name = "Script Line No.")]
		[Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ScriptLineNumber { get; set; }

		/// <summary>
		/// Same compile-time block as the other underscore properties, steering code to
		/// ScriptLineNumber.
		/// </summary>
		[NotMapped, Obsolete("Use property 'ScriptLineNumber' instead.", true)]		
		public virtual decimal _al_line { get; set; }

		/// <summary>
		/// Function Code
		/// </summary>
		[Column("al_func")]
		[Display(Name = "Function Code")]
		public virtual string FunctionCode { get; set; }

		[NotMapped, Obsolete("Use property 'FunctionCode' instead.", true)]		
		public virtual string _al_func { get; set; }

		/// <summary>
		/// Jump Code List
		/// </summary>
		[Column("al_jumpcd")]
		[Display(Name = "Jump Code List")]
		public virtual string JumpCodeList { get; set; }

		[NotMapped, Obsolete("Use property 'JumpCodeList' instead.", true)]		
		public virtual string _al_jumpcd { get; set; }

		/// <summary>
		/// Line No. to Jump To
		/// </summary>
		[Column("al_jumpto")]
		[Display(Name = "Line No. to Jump To")]
		[Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal LineNumberToJumpTo { get; set; }

		/// <summary>
		/// Blocks use of the raw column name and points to LineNumberToJumpTo; the real bounds live
		/// on that property.
		/// </summary>
		[NotMapped, Obsolete("Use property 'LineNumberToJumpTo' instead.", true)]		
		public virtual decimal _al_jumpto { get; set; }

		/// <summary>
		/// Exit Code List
		/// </summary>
		[Column("al_exitcd")]
		[Display(Name = "Exit Code List")]
		public virtual string ExitCodeList { get; set; }

		[NotMapped, Obsolete("Use property 'ExitCodeList' instead.", true)]		
		public virtual string _al_exitcd { get; set; }

		/// <summary>
		/// Opera Commands
		/// </summary>
		[Column("al_memo")]
		[Display(Name = "Opera Commands")]
		public virtual string OperaCommands { get; set; }

		[NotMapped, Obsolete("Use property 'OperaCommands' instead.", true)]		
		public virtual string _al_memo { get; set; }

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
		/// Calculated from RecordStatus on each access and never stored itself.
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
				// Stored 2 gives Deleted, 3 gives Transaction, and any other value, such as 0 or
				// 7, gives UnknownType.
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
				// Only Active and Deleted change the stored value; Transaction or UnknownType
				// leave RecordStatus untouched.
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

		public class CashbookEcbScriptLineCopyRecordRequest
		{
			private CashbookEcbScriptLine ParentEntity { get; set; }
			private CashbookEcbScriptLine TemplateSalesAccount { get; set; }

			/// <summary>
			/// Both lists start empty, which Into reads as copy every field with none blocked.
			/// </summary>
			private List<CashbookEcbScriptLine.Fields> IncludedFields { get; set; } = new List<CashbookEcbScriptLine.Fields>();
			private List<CashbookEcbScriptLine.Fields> ExcludedFields { get; set; } = new List<CashbookEcbScriptLine.Fields>();

			public CashbookEcbScriptLineCopyRecordRequest(CashbookEcbScriptLine entity)
			{
				ParentEntity = entity;
			}

			public CashbookEcbScriptLineCopyRecordRequest WithFields(CashbookEcbScriptLine.Fields field, params CashbookEcbScriptLine.Fields[] fields)
			{
				// The list is rebuilt on each call, so WithFields(Hook) followed by
				// WithFields(Software) leaves only Software; the required first argument keeps it
				// from being empty.
				IncludedFields = fields.ToList<CashbookEcbScriptLine.Fields>();
				IncludedFields.Add(field);
				return this;
			}

			public CashbookEcbScriptLineCopyRecordRequest ExceptFields(CashbookEcbScriptLine.Fields field, params CashbookEcbScriptLine.Fields[] fields)
			{
				// Also rebuilt on each call, so only the most recent exclusion set applies.
				ExcludedFields = fields.ToList<CashbookEcbScriptLine.Fields>();
				ExcludedFields.Add(field);
				return this;
			}

			public void Into(CashbookEcbScriptLine template)
			{
				//NB No Excluded or Included fields then do all fields

				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.ExitCodeList) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.ExitCodeList)))
					template.ExitCodeList = ParentEntity.ExitCodeList;

				// Each block keeps one rule: copy when the field is not excluded and the inclusion
				// list is empty or contains it. For example, ExceptFields(OperaCommands) alone
				// copies the other eight fields, while WithFields(ScriptLineNumber,
				// OperaCommands).ExceptFields(OperaCommands) copies only ScriptLineNumber.
				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.FunctionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.FunctionCode)))
					template.FunctionCode = ParentEntity.FunctionCode;

				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.Hook) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.Hook)))
					template.Hook = ParentEntity.Hook;

				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.JumpCodeList) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.JumpCodeList)))
					template.JumpCodeList = ParentEntity.JumpCodeList;

				// The target value is copied as is; the Range bounds on this property are not
				// checked here.
				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.LineNumberToJumpTo) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.LineNumberToJumpTo)))
					template.LineNumberToJumpTo = ParentEntity.LineNumberToJumpTo;

				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.OperaCommands) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.OperaCommands)))
					template.OperaCommands = ParentEntity.OperaCommands;

				// Only the stored short moves, so the target's RecordStatusType follows it; dates
				// and RecordId are not among the copied fields.
				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.ScriptLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.ScriptLineNumber)))
					template.ScriptLineNumber = ParentEntity.ScriptLineNumber;

				if (!ExcludedFields.Contains(CashbookEcbScriptLine.Fields.Software) && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbScriptLine.Fields.Software)))
					template.Software = ParentEntity.Software;
			}

			public CashbookEcbScriptLine AsCashbookEcbScriptLine()
			{
				// With a parent context the target is requested from it, passing false and true;
				// without one the parameterless constructor is used, so no defaults or id are set
				// before copying.
				var template = (object)ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbScriptLine(false, true) : new CashbookEcbScriptLine();

				// Into overwrites only the selected properties, so the others keep whatever the
				// new record already held.
				Into(template);
				return template;
			}

		}

		/// <summary>
		/// Names the nine properties a copy request can pick; the numbers act only as identities
		/// within the field lists.
		/// </summary>
		public enum Fields : int
		{
			ExitCodeList = 0,			
			FunctionCode = 1,
			Hook = 2,
			JumpCodeList = 3,
			LineNumberToJumpTo = 4,
			OperaCommands = 5,
			RecordStatus = 6,
			ScriptLineNumber = 7,
			Software = 8,
		}		
	}
}
