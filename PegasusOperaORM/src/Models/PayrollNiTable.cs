/*
 * Maps one row of the wnitb table to an Entity Framework model whose decimal properties hold
 * earnings levels and per-code employee and employer rates, plus creation and modification dates
 * and a short status code. A record can be built bare, or through the context constructor, which
 * stores the context and can stamp default values and a new RecordId. RecordStatusType turns the
 * stored short into an enum and back. CopyRecord starts a fluent request: WithFields and
 * ExceptFields choose which columns to copy, then Into writes the source values into an existing
 * record, or AsPayrollNiTable writes them into a newly built one.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	// PayrollNiTable class
	[Table("wnitb")]
	[System.Diagnostics.DebuggerDisplay("PayrollNiTable [" + nameof(NiNumber) + "={" + nameof(NiNumber) + "}]")]
	public class PayrollNiTable : CoreModelClass
	{
		/// <summary>
		/// Gets the raw database model name of this class/entity model.
		/// </summary>
		/// <returns>The database table name.</returns>
		public override string GetTableName()
		{
			// Returns the same name as the Table attribute and GetDatabaseTableName, so if the
			// table is renamed all three must change together.
			return "wnitb";
		}

		/// <summary>
		/// Gets the raw database model name of this class/entity model. Typically this returns the base database model name without quotes.
		/// </summary>
		/// <returns>The database table name, without quotes.</returns>
		public static string GetDatabaseTableName()
		{
			// Static twin of GetTableName, so callers can get the table name without creating an
			// instance.
			return "wnitb";
		}

		/// <summary>
		/// Entity Framework uses a parameterless constructor when it builds entities from query
		/// results. This one sets no context, dates or RecordId itself, and AsPayrollNiTable also
		/// falls back to it when the source has no context.
		/// </summary>
		public PayrollNiTable()
			: base()
		{
		}

		/// <summary>
		/// The steps run in a fixed order: store the context, then the defaults, then the id. For
		/// example, (ctx, true, false) gives an active, dated record whose RecordId is not set
		/// here.
		/// </summary>
		public PayrollNiTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
			: base()
		{
			// Stored first because AsPayrollNiTable later reads it from any record used as a copy
			// source, to choose how the copy is built.
			ParentContext = parentContext;

			// When the flag is false, both dates keep the DateTime default, which the
			// required-date attributes on those columns are meant to reject on validation.
			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Sets fields such as RecordCreationDate with current date/time and the record status as active.
		/// </summary>
		public void SetDefaultValues()
		{
			// Both dates come from the base class's Now(), so a new record starts with its
			// creation and modification times taken together.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is the code the RecordStatusType getter reads as Active, so a defaulted record
			// reports Active.
			RecordStatus = 1;
		}

		/// <summary>
		/// This sets current instance of this model (class, entity, database) with new unique GUID.
		/// </summary>
		public void SetNewRecordId()
		{
			// NewId comes from the base class. It is the only place here that assigns RecordId,
			// and CopyRecord never copies that property.
			RecordId = NewId();
		}

		/// <summary>
		/// NotMapped keeps this out of the column mapping. It is only a view over the stored
		/// RecordStatus short and has no storage of its own.
		/// </summary>
		[NotMapped, Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// states
				short A = 1;
				// Local codes for the comparisons below. They must match the literals the setter
				// writes, 1 and 2.
				short D = 2;
				short T = 3;

				// Every stored value has a result. For example, 1 gives Active, 3 gives
				// Transaction, and 0 or 7 gives UnknownType, so an odd database value never throws
				// here.
				if (RecordStatus == A)
					return RecordStatusTypes.Active;
				else if (RecordStatus == D)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == T)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted are handled. Assigning Transaction or UnknownType matches no
			// case and leaves RecordStatus as it was, so reading the property back returns the
			// earlier status.
			set
			{
				// To store the Transaction code 3, assign RecordStatus directly, because this
				// switch has no case for it.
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

		/// Copy this record into desired record(s), by fields. --------------------------
		public PayrollNiTableCopyRecordRequest CopyRecord()
		{
			// The request keeps a reference to this entity, not a snapshot. Into reads the values
			// only when it runs, so any change made between CopyRecord and Into is copied.
			return new PayrollNiTableCopyRecordRequest(this);
		}
		/// <summary>
		/// Lists one member for each property that the copy request can copy. RecordId and the two
		/// dates are absent, so they are never copied. A new column needs both a member here and a
		/// matching block in Into, or it is silently left out of copies.
		/// </summary>
		public enum Fields
		{
			AnnualEarningsLvl,
			EmployeesCodeARate,
			EmployeesCodeBRate,
			EmployeesCodeCRate,
			EmployeesCodeDRate,
			EmployeesCodeERate,
			EmployeesCodeFRate,
			EmployeesCodeHRate,
			EmployeesCodeIRate,
			EmployeesCodeJRate,
			EmployeesCodeKRate,
			EmployeesCodeLRate,
			EmployeesCodeMRate,
			EmployeesCodeNRate,
			EmployeesCodeSRate,
			EmployeesCodeVRate,
			EmployeesCodeZRate,
			EmployersCodeARate,
			EmployersCodeBRate,
			EmployersCodeCRate,
			EmployersCodeDRate,
			EmployersCodeERate,
			EmployersCodeFRate,
			EmployersCodeHRate,
			EmployersCodeIRate,
			EmployersCodeJRate,
			EmployersCodeKRate,
			EmployersCodeLRate,
			EmployersCodeMRate,
			EmployersCodeNRate,
			EmployersCodeSRate,
			EmployersCodeVRate,
			EmployersCodeZRate,
			MonthlyEarningsLvl,
			NiNumber,
			RecordStatus,
			SpareEmployee3,
			SpareEmployer3,
			WeeklyEarningsLvl
		}

		/// <summary>
		/// A fluent builder. Call WithFields and/or ExceptFields in either order, then finish with
		/// Into or AsPayrollNiTable. If neither list is set, every listed field is copied.
		/// </summary>
		public class PayrollNiTableCopyRecordRequest
		{
			/// <summary>
			/// The source record. Every copied value is read from it when Into runs.
			/// </summary>
			private PayrollNiTable ParentEntity { get; set; }
			private PayrollNiTable TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty include list means copy every field not excluded. It is not a filter that
			/// lets nothing through.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			/// <summary>
			/// Checked before the include list in each block of Into, so an excluded field is never
			/// copied, even if it was also included.
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			/// <summary>
			/// Only records the source. Nothing is read or copied until Into is called.
			/// </summary>
			public PayrollNiTableCopyRecordRequest(PayrollNiTable entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// The required first parameter means the list can never be set to empty here. Each
			/// call replaces the earlier include list rather than adding to it. For example,
			/// WithFields(NiNumber, WeeklyEarningsLvl) stores [WeeklyEarningsLvl, NiNumber] and
			/// copies only those two. Duplicates are harmless because the checks only use Contains.
			/// </summary>
			public PayrollNiTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// The params array becomes the new list, and the separate first argument is
				// appended after it, so all the chosen fields end up in one list.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Works like WithFields, but for exclusions: each call replaces the earlier exclusion
			/// list. For example, ExceptFields(NiNumber) copies every field except NiNumber.
			/// </summary>
			public PayrollNiTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Replacing rather than merging means ExceptFields(A) followed by ExceptFields(B)
				// excludes only B.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Copies each field when it is not excluded and the include list is empty or contains
			/// it. For example, WithFields(NiNumber).ExceptFields(NiNumber) copies nothing.
			/// Properties outside Fields, such as RecordId and the dates, are left as they are on
			/// the target. The target must not be null whenever at least one field passes the test.
			/// </summary>
			public void Into(PayrollNiTable template)
			{
				// maps
				if (ExcludedFields.Contains(Fields.AnnualEarningsLvl) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnnualEarningsLvl) == true))
					template.AnnualEarningsLvl = ParentEntity.AnnualEarningsLvl;

				// The employee rate blocks follow the enum's letter order, A to F, then H to N, S,
				// V and Z. G is not among these rates; its column, wt_gee, is SpareEmployee3.
				if (ExcludedFields.Contains(Fields.EmployeesCodeARate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeARate) == true))
					template.EmployeesCodeARate = ParentEntity.EmployeesCodeARate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeBRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeBRate) == true))
					template.EmployeesCodeBRate = ParentEntity.EmployeesCodeBRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeCRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeCRate) == true))
					template.EmployeesCodeCRate = ParentEntity.EmployeesCodeCRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeDRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeDRate) == true))
					template.EmployeesCodeDRate = ParentEntity.EmployeesCodeDRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeERate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeERate) == true))
					template.EmployeesCodeERate = ParentEntity.EmployeesCodeERate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeFRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeFRate) == true))
					template.EmployeesCodeFRate = ParentEntity.EmployeesCodeFRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeHRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeHRate) == true))
					template.EmployeesCodeHRate = ParentEntity.EmployeesCodeHRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeIRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeIRate) == true))
					template.EmployeesCodeIRate = ParentEntity.EmployeesCodeIRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeJRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeJRate) == true))
					template.EmployeesCodeJRate = ParentEntity.EmployeesCodeJRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeKRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeKRate) == true))
					template.EmployeesCodeKRate = ParentEntity.EmployeesCodeKRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeLRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeLRate) == true))
					template.EmployeesCodeLRate = ParentEntity.EmployeesCodeLRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeMRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeMRate) == true))
					template.EmployeesCodeMRate = ParentEntity.EmployeesCodeMRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeNRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeNRate) == true))
					template.EmployeesCodeNRate = ParentEntity.EmployeesCodeNRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeSRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeSRate) == true))
					template.EmployeesCodeSRate = ParentEntity.EmployeesCodeSRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeVRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeVRate) == true))
					template.EmployeesCodeVRate = ParentEntity.EmployeesCodeVRate;

				if (ExcludedFields.Contains(Fields.EmployeesCodeZRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesCodeZRate) == true))
					template.EmployeesCodeZRate = ParentEntity.EmployeesCodeZRate;

				// The employer rates use the same letters in the same order. wt_ger, the G column,
				// is SpareEmployer3 and is copied further down.
				if (ExcludedFields.Contains(Fields.EmployersCodeARate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeARate) == true))
					template.EmployersCodeARate = ParentEntity.EmployersCodeARate;

				if (ExcludedFields.Contains(Fields.EmployersCodeBRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeBRate) == true))
					template.EmployersCodeBRate = ParentEntity.EmployersCodeBRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeCRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeCRate) == true))
					template.EmployersCodeCRate = ParentEntity.EmployersCodeCRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeDRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeDRate) == true))
					template.EmployersCodeDRate = ParentEntity.EmployersCodeDRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeERate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeERate) == true))
					template.EmployersCodeERate = ParentEntity.EmployersCodeERate;

				if (ExcludedFields.Contains(Fields.EmployersCodeFRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeFRate) == true))
					template.EmployersCodeFRate = ParentEntity.EmployersCodeFRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeHRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeHRate) == true))
					template.EmployersCodeHRate = ParentEntity.EmployersCodeHRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeIRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeIRate) == true))
					template.EmployersCodeIRate = ParentEntity.EmployersCodeIRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeJRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeJRate) == true))
					template.EmployersCodeJRate = ParentEntity.EmployersCodeJRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeKRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeKRate) == true))
					template.EmployersCodeKRate = ParentEntity.EmployersCodeKRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeLRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeLRate) == true))
					template.EmployersCodeLRate = ParentEntity.EmployersCodeLRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeMRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeMRate) == true))
					template.EmployersCodeMRate = ParentEntity.EmployersCodeMRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeNRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeNRate) == true))
					template.EmployersCodeNRate = ParentEntity.EmployersCodeNRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeSRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeSRate) == true))
					template.EmployersCodeSRate = ParentEntity.EmployersCodeSRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeVRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeVRate) == true))
					template.EmployersCodeVRate = ParentEntity.EmployersCodeVRate;

				if (ExcludedFields.Contains(Fields.EmployersCodeZRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCodeZRate) == true))
					template.EmployersCodeZRate = ParentEntity.EmployersCodeZRate;

				// The earnings levels are copied independently. Including AnnualEarningsLvl alone,
				// for example, leaves the target's weekly and monthly values unchanged.
				if (ExcludedFields.Contains(Fields.MonthlyEarningsLvl) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MonthlyEarningsLvl) == true))
					template.MonthlyEarningsLvl = ParentEntity.MonthlyEarningsLvl;

				// NiNumber is copied by default, so a full copy carries the same NiNumber as the
				// source unless the caller excludes or replaces it.
				if (ExcludedFields.Contains(Fields.NiNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiNumber) == true))
					template.NiNumber = ParentEntity.NiNumber;

				// Copying the status overwrites the 1 that the defaults set in AsPayrollNiTable. A
				// source with status 2 therefore gives a copy that also reads as Deleted, unless
				// RecordStatus is excluded.
				if (ExcludedFields.Contains(Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus) == true))
					template.RecordStatus = ParentEntity.RecordStatus;

				// The spare employee and employer values are also in Fields, so they are copied by
				// default like any rate.
				if (ExcludedFields.Contains(Fields.SpareEmployee3) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpareEmployee3) == true))
					template.SpareEmployee3 = ParentEntity.SpareEmployee3;

				if (ExcludedFields.Contains(Fields.SpareEmployer3) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpareEmployer3) == true))
					template.SpareEmployer3 = ParentEntity.SpareEmployer3;

				// The last block. The blocks are independent, so their order does not change the
				// result.
				if (ExcludedFields.Contains(Fields.WeeklyEarningsLvl) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeeklyEarningsLvl) == true))
					template.WeeklyEarningsLvl = ParentEntity.WeeklyEarningsLvl;
			}

			/// <summary>
			/// Builds a new record and fills it from the source using the same include and exclude
			/// rules as Into. The source record is only read, never changed.
			/// </summary>
			public PayrollNiTable AsPayrollNiTable()
			{
				PayrollNiTable template;

				// With a parent context, the new record comes from that context with a new
				// RecordId and the defaults, which the copied fields then overwrite. Without a
				// context, the plain constructor runs, so the record has neither a new RecordId
				// nor the creation and modified dates set.
				if (ParentEntity.ParentContext != null)
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollNiTable(initialiseValues: true, initialiseRecordId: true);
				else
					template = new PayrollNiTable();

				// Into runs after the new record is created, so the copied values overwrite its
				// defaults. RecordId and the dates keep whatever creation gave them, because Into
				// never touches them.
				Into(template);

				// Each call returns a different new record, so one request can produce several
				// copies. Each copy uses the source values as they are at the time of that call.
				return template;
			}
		}
		/// Copy this record into desired record(s), by fields. --------------------------


		/// <summary>
		/// NiNumber,   Char(8)
		/// </summary>
		[Column("wt_number"), Display(Name = "NI Number"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NiNumber { get; set; }
		/// <summary>
		/// The true argument to Obsolete makes any use of this alias a compile error, and NotMapped
		/// keeps it out of the column mapping. Code that refers to the raw name wt_number therefore
		/// fails to build and must use NiNumber.
		/// </summary>
		[NotMapped, Obsolete("Use property 'NiNumber' instead.", true)]
		public virtual decimal _wt_number { get; set; }


		/// <summary>
		/// WeeklyEarningsLvl,   Char(12)
		/// </summary>
		[Column("wt_weekly"), Display(Name = "Weekly Earnings Lvl"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WeeklyEarningsLvl { get; set; }
		/// <summary>
		/// The same compile-error alias for the wt_weekly column. The values it would carry belong
		/// in WeeklyEarningsLvl, whose Range allows -999999999 to 9999999999.
		/// </summary>
		[NotMapped, Obsolete("Use property 'WeeklyEarningsLvl' instead.", true)]
		public virtual decimal _wt_weekly { get; set; }


		/// <summary>
		/// MonthlyEarningsLvl,   Char(12)
		/// </summary>
		[Column("wt_monthly"), Display(Name = "Monthly Earnings Lvl"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal MonthlyEarningsLvl { get; set; }
		/// <summary>
		/// Alias for wt_monthly that fails to compile if used. MonthlyEarningsLvl above has the
		/// same Range limits as the weekly and annual levels.
		/// </summary>
		[NotMapped, Obsolete("Use property 'MonthlyEarningsLvl' instead.", true)]
		public virtual decimal _wt_monthly { get; set; }


		/// <summary>
		/// AnnualEarningsLvl,   Char(12)
		/// </summary>
		[Column("wt_annual"), Display(Name = "Annual Earnings Lvl"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AnnualEarningsLvl { get; set; }
		/// <summary>
		/// Alias for wt_annual that fails to compile if used. Use AnnualEarningsLvl instead.
		/// </summary>
		[NotMapped, Obsolete("Use property 'AnnualEarningsLvl' instead.", true)]
		public virtual decimal _wt_annual { get; set; }


		/// <summary>
		/// EmployersCodeARate,   Char(8)
		/// </summary>
		[Column("wt_aer"), Display(Name = "ERS Code A Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeARate { get; set; }
		/// <summary>
		/// The employer-rate aliases follow one pattern: the column letter comes first and er marks
		/// employer, as in wt_aer for EmployersCodeARate. Each alias is unmapped and fails to
		/// compile if used.
		/// </summary>
		[NotMapped, Obsolete("Use property 'EmployersCodeARate' instead.", true)]
		public virtual decimal _wt_aer { get; set; }


		/// <summary>
		/// EmployersCodeBRate,   Char(8)
		/// </summary>
		[Column("wt_ber"), Display(Name = "ERS Code B Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeBRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeBRate' instead.", true)]
		public virtual decimal _wt_ber { get; set; }


		/// <summary>
		/// EmployersCodeCRate,   Char(8)
		/// </summary>
		[Column("wt_cer"), Display(Name = "ERS Code C Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeCRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeCRate' instead.", true)]
		public virtual decimal _wt_cer { get; set; }


		/// <summary>
		/// EmployersCodeDRate,   Char(8)
		/// </summary>
		[Column("wt_der"), Display(Name = "ERS Code D Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeDRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeDRate' instead.", true)]
		public virtual decimal _wt_der { get; set; }


		/// <summary>
		/// EmployersCodeERate,   Char(8)
		/// </summary>
		[Column("wt_eer"), Display(Name = "ERS Code E Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeERate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeERate' instead.", true)]
		public virtual decimal _wt_eer { get; set; }


		/// <summary>
		/// EmployersCodeFRate,   Char(8)
		/// </summary>
		[Column("wt_fer"), Display(Name = "ERS Code F Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeFRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeFRate' instead.", true)]
		public virtual decimal _wt_fer { get; set; }


		/// <summary>
		/// SpareEmployer3,   Char(8)
		/// </summary>
		[Column("wt_ger"), Display(Name = "Spare ER 3"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SpareEmployer3 { get; set; }
		/// <summary>
		/// Alias for wt_ger. The G employer column is exposed as SpareEmployer3, not as a code
		/// rate.
		/// </summary>
		[NotMapped, Obsolete("Use property 'SpareEmployer3' instead.", true)]
		public virtual decimal _wt_ger { get; set; }


		/// <summary>
		/// EmployersCodeSRate,   Char(8)
		/// </summary>
		[Column("wt_ser"), Display(Name = "ERS Code S Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeSRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeSRate' instead.", true)]
		public virtual decimal _wt_ser { get; set; }


		/// <summary>
		/// EmployeesCodeARate,   Char(8)
		/// </summary>
		[Column("wt_aee"), Display(Name = "EES Code A Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeARate { get; set; }
		/// <summary>
		/// The employee-rate aliases use ee in place of er, as in wt_aee for EmployeesCodeARate.
		/// Each rate property allows values from -9999 to 99999.
		/// </summary>
		[NotMapped, Obsolete("Use property 'EmployeesCodeARate' instead.", true)]
		public virtual decimal _wt_aee { get; set; }


		/// <summary>
		/// EmployeesCodeBRate,   Char(8)
		/// </summary>
		[Column("wt_bee"), Display(Name = "EES Code B Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeBRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeBRate' instead.", true)]
		public virtual decimal _wt_bee { get; set; }


		/// <summary>
		/// EmployeesCodeCRate,   Char(8)
		/// </summary>
		[Column("wt_cee"), Display(Name = "EES Code C Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeCRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeCRate' instead.", true)]
		public virtual decimal _wt_cee { get; set; }


		/// <summary>
		/// EmployeesCodeDRate,   Char(8)
		/// </summary>
		[Column("wt_dee"), Display(Name = "EES Code D Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeDRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeDRate' instead.", true)]
		public virtual decimal _wt_dee { get; set; }


		/// <summary>
		/// EmployeesCodeERate,   Char(8)
		/// </summary>
		[Column("wt_eee"), Display(Name = "EES Code E Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeERate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeERate' instead.", true)]
		public virtual decimal _wt_eee { get; set; }


		/// <summary>
		/// EmployeesCodeFRate,   Char(8)
		/// </summary>
		[Column("wt_fee"), Display(Name = "EES Code F Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeFRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeFRate' instead.", true)]
		public virtual decimal _wt_fee { get; set; }


		/// <summary>
		/// SpareEmployee3,   Char(8)
		/// </summary>
		[Column("wt_gee"), Display(Name = "Spare EE 3"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SpareEmployee3 { get; set; }
		/// <summary>
		/// Alias for wt_gee. The G employee column is exposed as SpareEmployee3, matching
		/// SpareEmployer3.
		/// </summary>
		[NotMapped, Obsolete("Use property 'SpareEmployee3' instead.", true)]
		public virtual decimal _wt_gee { get; set; }


		/// <summary>
		/// EmployeesCodeSRate,   Char(8)
		/// </summary>
		[Column("wt_see"), Display(Name = "EES Code S Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeSRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeSRate' instead.", true)]
		public virtual decimal _wt_see { get; set; }


		/// <summary>
		/// EmployersCodeJRate,   Char(8)
		/// </summary>
		[Column("wt_jer"), Display(Name = "ERS Code J Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeJRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeJRate' instead.", true)]
		public virtual decimal _wt_jer { get; set; }


		/// <summary>
		/// EmployeesCodeJRate,   Char(8)
		/// </summary>
		[Column("wt_jee"), Display(Name = "EES Code J Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeJRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeJRate' instead.", true)]
		public virtual decimal _wt_jee { get; set; }


		/// <summary>
		/// EmployersCodeLRate,   Char(8)
		/// </summary>
		[Column("wt_ler"), Display(Name = "ERS Code L Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeLRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeLRate' instead.", true)]
		public virtual decimal _wt_ler { get; set; }


		/// <summary>
		/// EmployeesCodeLRate,   Char(8)
		/// </summary>
		[Column("wt_lee"), Display(Name = "EES Code L Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeLRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeLRate' instead.", true)]
		public virtual decimal _wt_lee { get; set; }


		/// <summary>
		/// EmployersCodeZRate,   Char(8)
		/// </summary>
		[Column("wt_zer"), Display(Name = "ERS Code Z Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeZRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeZRate' instead.", true)]
		public virtual decimal _wt_zer { get; set; }


		/// <summary>
		/// EmployeesCodeZRate,   Char(8)
		/// </summary>
		[Column("wt_zee"), Display(Name = "EES Code Z Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeZRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeZRate' instead.", true)]
		public virtual decimal _wt_zee { get; set; }


		/// <summary>
		/// EmployersCodeHRate,   Char(8)
		/// </summary>
		[Column("wt_her"), Display(Name = "ERS Code H Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeHRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeHRate' instead.", true)]
		public virtual decimal _wt_her { get; set; }


		/// <summary>
		/// EmployeesCodeHRate,   Char(8)
		/// </summary>
		[Column("wt_hee"), Display(Name = "EES Code H Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeHRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeHRate' instead.", true)]
		public virtual decimal _wt_hee { get; set; }


		/// <summary>
		/// EmployersCodeIRate,   Char(8)
		/// </summary>
		[Column("wt_ier"), Display(Name = "ERS Code I Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeIRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeIRate' instead.", true)]
		public virtual decimal _wt_ier { get; set; }


		/// <summary>
		/// EmployeesCodeIRate,   Char(8)
		/// </summary>
		[Column("wt_iee"), Display(Name = "EES Code I Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeIRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeIRate' instead.", true)]
		public virtual decimal _wt_iee { get; set; }


		/// <summary>
		/// EmployersCodeMRate,   Char(8)
		/// </summary>
		[Column("wt_mer"), Display(Name = "ERS Code M Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeMRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeMRate' instead.", true)]
		public virtual decimal _wt_mer { get; set; }


		/// <summary>
		/// EmployeesCodeMRate,   Char(8)
		/// </summary>
		[Column("wt_mee"), Display(Name = "EES Code M Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeMRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeMRate' instead.", true)]
		public virtual decimal _wt_mee { get; set; }


		/// <summary>
		/// EmployersCodeVRate,   Char(8)
		/// </summary>
		[Column("wt_ver"), Display(Name = "ERS Code V Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeVRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeVRate' instead.", true)]
		public virtual decimal _wt_ver { get; set; }


		/// <summary>
		/// EmployeesCodeVRate,   Char(8)
		/// </summary>
		[Column("wt_vee"), Display(Name = "EES Code V Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeVRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeVRate' instead.", true)]
		public virtual decimal _wt_vee { get; set; }


		/// <summary>
		/// EmployersCodeNRate,   Char(8)
		/// </summary>
		[Column("wt_ner"), Display(Name = "ERS Code N Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeNRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeNRate' instead.", true)]
		public virtual decimal _wt_ner { get; set; }


		/// <summary>
		/// EmployeesCodeNRate,   Char(8)
		/// </summary>
		[Column("wt_nee"), Display(Name = "EES Code N Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeNRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeNRate' instead.", true)]
		public virtual decimal _wt_nee { get; set; }


		/// <summary>
		/// EmployersCodeKRate,   Char(8)
		/// </summary>
		[Column("wt_ker"), Display(Name = "ERS Code K Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployersCodeKRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployersCodeKRate' instead.", true)]
		public virtual decimal _wt_ker { get; set; }


		/// <summary>
		/// EmployeesCodeKRate,   Char(8)
		/// </summary>
		[Column("wt_kee"), Display(Name = "EES Code K Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal EmployeesCodeKRate { get; set; }
		[NotMapped, Obsolete("Use property 'EmployeesCodeKRate' instead.", true)]
		public virtual decimal _wt_kee { get; set; }


		/// <summary>
		/// RecordCreationDate,   Char(16)
		/// </summary>
		[Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		/// <summary>
		/// Alias for datecreated. RecordCreationDate is set by SetDefaultValues and is never copied
		/// by the copy request.
		/// </summary>
		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }


		/// <summary>
		/// RecordLastModifiedDate,   Char(16)
		/// </summary>
		[Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		/// <summary>
		/// Alias for datemodified. RecordLastModifiedDate is set only in SetDefaultValues here, so
		/// it is not refreshed when other properties change.
		/// </summary>
		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }


		/// <summary>
		/// RecordStatus,   None
		/// </summary>
		[Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		/// <summary>
		/// Alias for the state column. Read and write the status through RecordStatus, or
		/// RecordStatusType for the enum form.
		/// </summary>
		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
	}
}
