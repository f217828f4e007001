/*
 * Maps one row of the nacnt table to an Entity Framework model of a nominal account: typed
 * properties for the columns, aliases named after the raw columns that cannot be compiled against,
 * and navigation properties to related records. A record is built either bare or with a
 * CompanyDatabase context, and can optionally get default values and a new id. The budget and
 * cost-centre links load lazily through ParentContext and are cached in private fields. Those same
 * caches tell PreSave which related keys to rewrite before a write. A nested copy request, driven
 * by the Fields enum, copies chosen columns into another account, and RecordStatusType maps the
 * numeric state column to an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Collections;
using System.Diagnostics;

using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name in this attribute, the GetTableName override and the static
    /// GetDatabaseTableName all spell the same name, so renaming the table means changing all three
    /// together. The debugger display shows the account code, the cost centre code and the
    /// description, which are the values that usually tell one account row from another while
    /// stepping through code.
    /// </summary>
    [Table("nacnt")]
    [DebuggerDisplay("NominalAccount [NominalAccountCode={NominalAccountCode}, CostCentreCode={CostCentreCode}, Description={Description}]")]
    public class NominalAccount : CoreModelClass
    {
        /// <summary>
        /// Must match the Table attribute.
        /// </summary>
        public override string GetTableName() { return "nacnt"; }

        /// <summary>
        /// Declared with new rather than override, so it hides a static member of the base class
        /// instead of replacing it. A call made through the NominalAccount type returns this name,
        /// while a call made through CoreModelClass gets the base version.
        /// </summary>
        public static new string GetDatabaseTableName() { return "nacnt"; }

		// Virtual model fields
		private NominalBudget __NominalBudget = null;
		/// <summary>
		/// Becomes true once the budget has been looked up or assigned. This lets a lookup that
		/// found nothing, cached as null, be told apart from a lookup that never ran, and it is
		/// also the switch PreSave checks before rewriting the budget key.
		/// </summary>
		private bool __FetchedNominalBudget = false;

        /// <summary>
        /// Cached cost centre. It stays null until the CostCentre getter runs a lookup or the
        /// setter assigns a value, and after that only the setter changes it.
        /// </summary>
        private NominalCostCentre __CostCentre = null;
        /// <summary>
        /// Works with the cost-centre cache the same way the budget flag works with the budget
        /// cache. While it is false, PreSave leaves CostCentreCode exactly as the caller set it.
        /// </summary>
        private bool __FetchedCostCentre = false;

        /// <summary>
        /// Does no work of its own. The strings stay null rather than empty, the numbers stay zero
        /// and the flags stay false, and unless something else supplies a context the lazy budget
        /// and cost-centre getters throw on first read.
        /// </summary>
        public NominalAccount()
		{

		}

		/// <summary>
		/// The context is assigned first, so a record built this way can lazily load its budget and
		/// cost centre.
		/// </summary>
		public NominalAccount(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) 
        {
			// The context is stored before either optional step runs, so defaults and the new id
			// are applied to a record that already knows its context.
			ParentContext = parentContext;
			// Defaults and a new id are independent. A caller may ask for either, both or neither.
			if (setDefaultValues) SetDefaultValues();
			// NewId comes from the base class. When setRecordNewId is false, RecordId keeps
			// whatever value it already had.
			if (setRecordNewId) SetNewRecordId();
		}
	
		/// <summary>
		/// Fills text fields with empty strings rather than null and marks the record active with
		/// state 1. The two dates each call Now() separately, so they may differ by a tick.
		/// </summary>
		public void SetDefaultValues()
		{
			// The account code starts empty rather than null. Nothing here fills in a real code,
			// so the caller still has to set it before the record is useful as a key.
			NominalAccountCode = "";
			// With an empty cost centre code, the lazy cost-centre lookup can only match a cost
			// centre whose own code is also empty.
			CostCentreCode = "";
			// TypeCode, SubtypeCode and Description carry OperaRequired attributes. Giving them
			// empty strings here avoids nulls, but whether an empty string passes that rule is
			// decided by the attribute, not by this method.
			TypeCode = "";
			SubtypeCode = "";
			Description = "";
			Memo = "";
			// The four key fields and, below, the five report keys are plain text columns with no
			// length or format rule declared in this class. Every one of them starts empty.
			Key1Field = "";
			Key2Field = "";
			Key3Field = "";
			Key4Field = "";
			ReportKey1 = "";
			ReportKey2 = "";
			ReportKey3 = "";
			ReportKey4 = "";
			ReportKey5 = "";
			// Only the currency code is reset. The exchange rate, the decimal places and the
			// multiply flag are not touched here, so on a fresh record they stay at 0, 0 and
			// false.
			CurrencyCode = "";
			// The external account code also starts empty. Like the other text columns it has no
			// required rule in this class.
			ExternalNominalAccountCode = "";
			// Both cost-control flags start at 1, within their permitted range of 0 to 9.
			AllowProject = 1;
			// AllowDepartment is stored in the column named na_allwjob, not in a column whose name
			// mentions a department.
			AllowDepartment = 1;
			// The project and department codes start empty. No project or department record is
			// looked up or linked here.
			NominalProjectCode = "";
			NominalDepartmentCode = "";
            // Now is inherited from the base class. None of the balance, debit, credit or
            // foreign-currency amounts are set in this method, so every one of them stays 0 on a
            // new record.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
			// A state of 1 reads back as RecordStatusTypes.Active through RecordStatusType.
			RecordStatus = 1;
        }



		/// <summary>
		/// Runs before the record is written, rewriting key text on linked records so they still
		/// point at this account after its code or cost centre changes. Each block acts only on
		/// links that are already fetched or loaded, so saving never triggers a database read, and
		/// links that were never loaded are left as they are in the database.
		/// </summary>
		internal override void PreSave(CoreContext context)
		{
			// Ensure string fields that comprise the foreign key to the parent entity are set correctly.
			if (__FetchedCostCentre)
			{
				// If null was assigned to CostCentre, this check skips the copy. CostCentreCode
				// then keeps its current text instead of being blanked.
				if (__CostCentre != null)
				{
					// The code comes from the cached object, so a cost centre assigned through the
					// setter overrides any CostCentreCode set directly. For example,
					// CostCentreCode "AB01" with an assigned cost centre whose code is "CD02" is
					// saved as "CD02".
					CostCentreCode = __CostCentre.CostCentreCode;
				}
			}

			// Ensure string fields that comprise the foreign key to the parent entity are set correctly.
			if (__FetchedNominalBudget)
            {
				// A budget that was looked up and not found is cached as null, so this check skips
				// it. No budget is created when none existed.
				if (__NominalBudget != null)
				{
					// The budget key holds the account code in its first 8 characters and the cost
					// centre in the next 4. For example, account "12345678" with cost centre
					// "AB01" gives "12345678AB01". This step uses CostCentreCode as set by the
					// cost-centre step above.
					__NominalBudget.NominalAccountCode = ___InsertText(NominalAccountCode, __NominalBudget.NominalAccountCode, 0, 8);
					// Each ___InsertText call is given the result of the previous call as its
					// target, so the account slice and the cost-centre slice end up in the same
					// key string. Reversing the two lines would still write both slices, but only
					// because they do not overlap.
					__NominalBudget.NominalAccountCode = ___InsertText(CostCentreCode, __NominalBudget.NominalAccountCode, 8, 4);
				}
            }

			// Ensure string fields that comprise the foreign key to the parent entity are set correctly.
			if (context.Entry(this).Collection(p => p.NominalPreJournals).IsLoaded)
			{
				// Guards against a null collection even when the entry reports it as loaded.
				if (NominalPreJournals != null)
				{
					// Each pre-journal is changed in place, and no item is added to or removed
					// from the collection.
					foreach(var item in NominalPreJournals)
					{
						// Pre-journal keys take the account code at positions 0 to 7 and the cost
						// centre at position 9 for 4 characters, unlike the budget and note keys,
						// which put the cost centre at position 8.
						item.AccountCode = ___InsertText(NominalAccountCode, item.AccountCode, 0, 8);
						// In the example above, "12345678" goes to positions 0 to 7 and "AB01" to
						// positions 9 to 12. Neither call names position 8, so that character is
						// not part of the rewrite.
						item.AccountCode = ___InsertText(CostCentreCode, item.AccountCode, 9, 4);
					}
				}
			}

			// Ensure string fields that comprise the foreign key to the parent entity are set correctly.
			if (context.Entry(this).Collection(p => p.NominalAccountNotes).IsLoaded)
			{
				// Notes are checked the same way as pre-journals. Notes that were never loaded
				// keep the keys they have in the database, even if the account code has changed.
				if (NominalAccountNotes != null)
				{
					// Every loaded note is rewritten, whatever its current AccountCode holds, so a
					// note that was linked under an old code moves to the new one.
					foreach(var item in NominalAccountNotes)
					{
						// Note keys use the same 8 + 4 layout as the budget key.
						item.AccountCode = ___InsertText(NominalAccountCode, item.AccountCode, 0, 8);
						// The cost-centre slice uses CostCentreCode as it stands after the first
						// block of this method, which may already have copied it from an assigned
						// CostCentre.
						item.AccountCode = ___InsertText(CostCentreCode, item.AccountCode, 8, 4);
						// Every loaded note is stamped as belonging to the "N" ledger, whatever it
						// held before.
						item.Ledger = "N";
					}
				}
			}
		}


		/// <summary>
		/// Replaces any existing id, so calling this on a loaded record gives it a different key.
		/// </summary>
		public void SetNewRecordId() { RecordId = NewId(); }

		/// <summary>
		/// Starts a fluent copy. With no field filters, every listed field is copied, including the
		/// account code and state but not the id or the dates.
		/// </summary>
		public NominalAccountCopyRecordRequest CopyRecord()
		{
			// Returns a request that holds a reference to this account as the source. Nothing is
			// copied until Into or AsNominalAccount is called, so changes made to the source in
			// between are picked up.
			return new NominalAccountCopyRecordRequest(this);
		}

        /// <summary>
        /// Class to control copying of this record type based upon a fluent interface with methods to include or exclude certain fields in the copying process
        /// </summary>
        public class NominalAccountCopyRecordRequest
		{
			/// <summary>
			/// The source record. Into reads each value from it at call time rather than from a
			/// snapshot taken when the request was made.
			/// </summary>
			private NominalAccount ParentEntity { get; set; }
			private NominalAccount TemplateSalesAccount { get; set; }
			/// <summary>
			/// Starts empty, and Into treats an empty inclusion list as permission to copy every
			/// field.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			/// <summary>
			/// Starts empty, so by default no field is held back.
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			/// <summary>
			/// The entity is not checked for null. A null source only fails once a field is
			/// actually read from it, or when AsNominalAccount reads its context.
			/// </summary>
			public NominalAccountCopyRecordRequest(NominalAccount entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces, not extends, any earlier inclusion list. The separate first parameter
			/// guarantees at least one field is named.
			/// </summary>
			public NominalAccountCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// ToList builds a new list, so the caller's params array is not kept, and the
				// single field is appended at the end. For example, WithFields(Memo, Description,
				// TypeCode) gives the list Description, TypeCode, Memo. An explicit null array
				// makes ToList throw ArgumentNullException.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				// Returning the same request lets calls chain, as in
				// CopyRecord().WithFields(...).ExceptFields(...).Into(target).
				return this;
			}

			/// <summary>
			/// Replaces any earlier exclusion list. Exclusion beats inclusion when a field is in
			/// both.
			/// </summary>
			public NominalAccountCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Duplicates are allowed and do no harm, because Into only asks whether a field is
				// in the list.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Each field is copied only when it is not excluded and either no inclusion list was
			/// given or the field is in it. Fields that are not copied keep the target's current
			/// value.
			/// </summary>
			public void Into(NominalAccount template)
			{
				// For example, after WithFields(Description) alone: AllowDepartment is not
				// excluded, but the inclusion list is non-empty and lacks it, so the condition
				// fails and the target keeps its own value. With neither list set, both tests pass
				// and the value is copied. The lines below follow the same pattern, one field
				// each, and are independent of each other, so their order does not matter.
				if (!ExcludedFields.Contains(Fields.AllowDepartment) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.AllowDepartment))) template.AllowDepartment = ParentEntity.AllowDepartment;
				if (!ExcludedFields.Contains(Fields.AllowProject) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.AllowProject))) template.AllowProject = ParentEntity.AllowProject;
				// The period lines follow the order of the Fields enum, which sorts as text, so
				// period 10 comes before period 2. The copy is still complete because every period
				// has its own line.
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod1) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod1))) template.BalanceLastYearPeriod1 = ParentEntity.BalanceLastYearPeriod1;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod10) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod10))) template.BalanceLastYearPeriod10 = ParentEntity.BalanceLastYearPeriod10;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod11) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod11))) template.BalanceLastYearPeriod11 = ParentEntity.BalanceLastYearPeriod11;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod12) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod12))) template.BalanceLastYearPeriod12 = ParentEntity.BalanceLastYearPeriod12;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod13) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod13))) template.BalanceLastYearPeriod13 = ParentEntity.BalanceLastYearPeriod13;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod14) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod14))) template.BalanceLastYearPeriod14 = ParentEntity.BalanceLastYearPeriod14;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod15) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod15))) template.BalanceLastYearPeriod15 = ParentEntity.BalanceLastYearPeriod15;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod16) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod16))) template.BalanceLastYearPeriod16 = ParentEntity.BalanceLastYearPeriod16;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod17) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod17))) template.BalanceLastYearPeriod17 = ParentEntity.BalanceLastYearPeriod17;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod18) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod18))) template.BalanceLastYearPeriod18 = ParentEntity.BalanceLastYearPeriod18;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod19) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod19))) template.BalanceLastYearPeriod19 = ParentEntity.BalanceLastYearPeriod19;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod2) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod2))) template.BalanceLastYearPeriod2 = ParentEntity.BalanceLastYearPeriod2;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod20) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod20))) template.BalanceLastYearPeriod20 = ParentEntity.BalanceLastYearPeriod20;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod21) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod21))) template.BalanceLastYearPeriod21 = ParentEntity.BalanceLastYearPeriod21;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod22) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod22))) template.BalanceLastYearPeriod22 = ParentEntity.BalanceLastYearPeriod22;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod23) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod23))) template.BalanceLastYearPeriod23 = ParentEntity.BalanceLastYearPeriod23;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod24) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod24))) template.BalanceLastYearPeriod24 = ParentEntity.BalanceLastYearPeriod24;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod3) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod3))) template.BalanceLastYearPeriod3 = ParentEntity.BalanceLastYearPeriod3;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod4) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod4))) template.BalanceLastYearPeriod4 = ParentEntity.BalanceLastYearPeriod4;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod5) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod5))) template.BalanceLastYearPeriod5 = ParentEntity.BalanceLastYearPeriod5;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod6) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod6))) template.BalanceLastYearPeriod6 = ParentEntity.BalanceLastYearPeriod6;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod7) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod7))) template.BalanceLastYearPeriod7 = ParentEntity.BalanceLastYearPeriod7;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod8) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod8))) template.BalanceLastYearPeriod8 = ParentEntity.BalanceLastYearPeriod8;
				if (!ExcludedFields.Contains(Fields.BalanceLastYearPeriod9) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalanceLastYearPeriod9))) template.BalanceLastYearPeriod9 = ParentEntity.BalanceLastYearPeriod9;
				// Balances are copied as plain decimal values with no check. A copy can therefore
				// hold the same period totals as its source unless the balance fields are
				// excluded.
				if (!ExcludedFields.Contains(Fields.BalancePeriod1) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod1))) template.BalancePeriod1 = ParentEntity.BalancePeriod1;
				if (!ExcludedFields.Contains(Fields.BalancePeriod10) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod10))) template.BalancePeriod10 = ParentEntity.BalancePeriod10;
				if (!ExcludedFields.Contains(Fields.BalancePeriod11) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod11))) template.BalancePeriod11 = ParentEntity.BalancePeriod11;
				if (!ExcludedFields.Contains(Fields.BalancePeriod12) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod12))) template.BalancePeriod12 = ParentEntity.BalancePeriod12;
				if (!ExcludedFields.Contains(Fields.BalancePeriod13) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod13))) template.BalancePeriod13 = ParentEntity.BalancePeriod13;
				if (!ExcludedFields.Contains(Fields.BalancePeriod14) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod14))) template.BalancePeriod14 = ParentEntity.BalancePeriod14;
				if (!ExcludedFields.Contains(Fields.BalancePeriod15) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod15))) template.BalancePeriod15 = ParentEntity.BalancePeriod15;
				if (!ExcludedFields.Contains(Fields.BalancePeriod16) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod16))) template.BalancePeriod16 = ParentEntity.BalancePeriod16;
				if (!ExcludedFields.Contains(Fields.BalancePeriod17) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod17))) template.BalancePeriod17 = ParentEntity.BalancePeriod17;
				if (!ExcludedFields.Contains(Fields.BalancePeriod18) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod18))) template.BalancePeriod18 = ParentEntity.BalancePeriod18;
				if (!ExcludedFields.Contains(Fields.BalancePeriod19) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod19))) template.BalancePeriod19 = ParentEntity.BalancePeriod19;
				if (!ExcludedFields.Contains(Fields.BalancePeriod2) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod2))) template.BalancePeriod2 = ParentEntity.BalancePeriod2;
				if (!ExcludedFields.Contains(Fields.BalancePeriod20) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod20))) template.BalancePeriod20 = ParentEntity.BalancePeriod20;
				if (!ExcludedFields.Contains(Fields.BalancePeriod21) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod21))) template.BalancePeriod21 = ParentEntity.BalancePeriod21;
				if (!ExcludedFields.Contains(Fields.BalancePeriod22) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod22))) template.BalancePeriod22 = ParentEntity.BalancePeriod22;
				if (!ExcludedFields.Contains(Fields.BalancePeriod23) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod23))) template.BalancePeriod23 = ParentEntity.BalancePeriod23;
				if (!ExcludedFields.Contains(Fields.BalancePeriod24) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod24))) template.BalancePeriod24 = ParentEntity.BalancePeriod24;
				if (!ExcludedFields.Contains(Fields.BalancePeriod3) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod3))) template.BalancePeriod3 = ParentEntity.BalancePeriod3;
				if (!ExcludedFields.Contains(Fields.BalancePeriod4) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod4))) template.BalancePeriod4 = ParentEntity.BalancePeriod4;
				if (!ExcludedFields.Contains(Fields.BalancePeriod5) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod5))) template.BalancePeriod5 = ParentEntity.BalancePeriod5;
				if (!ExcludedFields.Contains(Fields.BalancePeriod6) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod6))) template.BalancePeriod6 = ParentEntity.BalancePeriod6;
				if (!ExcludedFields.Contains(Fields.BalancePeriod7) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod7))) template.BalancePeriod7 = ParentEntity.BalancePeriod7;
				if (!ExcludedFields.Contains(Fields.BalancePeriod8) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod8))) template.BalancePeriod8 = ParentEntity.BalancePeriod8;
				// The twenty-four current-period balances end here. The period-to-date,
				// year-to-date and previous-year totals follow further down in alphabetical order.
				if (!ExcludedFields.Contains(Fields.BalancePeriod9) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.BalancePeriod9))) template.BalancePeriod9 = ParentEntity.BalancePeriod9;
				// Copying CostCentreCode does not copy a cached CostCentre object, so the target
				// still looks up its own.
				if (!ExcludedFields.Contains(Fields.CostCentreCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
				if (!ExcludedFields.Contains(Fields.CreditPeriodToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CreditPeriodToDate))) template.CreditPeriodToDate = ParentEntity.CreditPeriodToDate;
				if (!ExcludedFields.Contains(Fields.CreditPreviousYear) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CreditPreviousYear))) template.CreditPreviousYear = ParentEntity.CreditPreviousYear;
				if (!ExcludedFields.Contains(Fields.CreditYearToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CreditYearToDate))) template.CreditYearToDate = ParentEntity.CreditYearToDate;
				// The currency code is copied separately from the exchange rate, the decimal
				// places and the multiply flag. Including only CurrencyCode leaves the target's
				// own rate and settings in place.
				if (!ExcludedFields.Contains(Fields.CurrencyCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
				if (!ExcludedFields.Contains(Fields.DebitPeriodToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.DebitPeriodToDate))) template.DebitPeriodToDate = ParentEntity.DebitPeriodToDate;
				if (!ExcludedFields.Contains(Fields.DebitPreviousYear) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.DebitPreviousYear))) template.DebitPreviousYear = ParentEntity.DebitPreviousYear;
				if (!ExcludedFields.Contains(Fields.DebitYearToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.DebitYearToDate))) template.DebitYearToDate = ParentEntity.DebitYearToDate;
				if (!ExcludedFields.Contains(Fields.Description) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
				if (!ExcludedFields.Contains(Fields.DistributionAccount) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.DistributionAccount))) template.DistributionAccount = ParentEntity.DistributionAccount;
				// The exchange rate is copied as a stored value. Nothing here recalculates the
				// foreign balances against it.
				if (!ExcludedFields.Contains(Fields.ExchangeRate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ExchangeRate))) template.ExchangeRate = ParentEntity.ExchangeRate;
				if (!ExcludedFields.Contains(Fields.ExternalNominalAccountCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ExternalNominalAccountCode))) template.ExternalNominalAccountCode = ParentEntity.ExternalNominalAccountCode;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod1) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod1))) template.ForeignBalanceLastYearPeriod1 = ParentEntity.ForeignBalanceLastYearPeriod1;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod10) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod10))) template.ForeignBalanceLastYearPeriod10 = ParentEntity.ForeignBalanceLastYearPeriod10;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod11) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod11))) template.ForeignBalanceLastYearPeriod11 = ParentEntity.ForeignBalanceLastYearPeriod11;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod12) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod12))) template.ForeignBalanceLastYearPeriod12 = ParentEntity.ForeignBalanceLastYearPeriod12;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod13) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod13))) template.ForeignBalanceLastYearPeriod13 = ParentEntity.ForeignBalanceLastYearPeriod13;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod14) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod14))) template.ForeignBalanceLastYearPeriod14 = ParentEntity.ForeignBalanceLastYearPeriod14;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod15) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod15))) template.ForeignBalanceLastYearPeriod15 = ParentEntity.ForeignBalanceLastYearPeriod15;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod16) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod16))) template.ForeignBalanceLastYearPeriod16 = ParentEntity.ForeignBalanceLastYearPeriod16;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod17) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod17))) template.ForeignBalanceLastYearPeriod17 = ParentEntity.ForeignBalanceLastYearPeriod17;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod18) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod18))) template.ForeignBalanceLastYearPeriod18 = ParentEntity.ForeignBalanceLastYearPeriod18;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod19) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod19))) template.ForeignBalanceLastYearPeriod19 = ParentEntity.ForeignBalanceLastYearPeriod19;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod2) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod2))) template.ForeignBalanceLastYearPeriod2 = ParentEntity.ForeignBalanceLastYearPeriod2;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod20) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod20))) template.ForeignBalanceLastYearPeriod20 = ParentEntity.ForeignBalanceLastYearPeriod20;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod21) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod21))) template.ForeignBalanceLastYearPeriod21 = ParentEntity.ForeignBalanceLastYearPeriod21;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod22) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod22))) template.ForeignBalanceLastYearPeriod22 = ParentEntity.ForeignBalanceLastYearPeriod22;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod23) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod23))) template.ForeignBalanceLastYearPeriod23 = ParentEntity.ForeignBalanceLastYearPeriod23;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod24) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod24))) template.ForeignBalanceLastYearPeriod24 = ParentEntity.ForeignBalanceLastYearPeriod24;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod3) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod3))) template.ForeignBalanceLastYearPeriod3 = ParentEntity.ForeignBalanceLastYearPeriod3;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod4) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod4))) template.ForeignBalanceLastYearPeriod4 = ParentEntity.ForeignBalanceLastYearPeriod4;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod5) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod5))) template.ForeignBalanceLastYearPeriod5 = ParentEntity.ForeignBalanceLastYearPeriod5;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod6) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod6))) template.ForeignBalanceLastYearPeriod6 = ParentEntity.ForeignBalanceLastYearPeriod6;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod7) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod7))) template.ForeignBalanceLastYearPeriod7 = ParentEntity.ForeignBalanceLastYearPeriod7;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod8) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod8))) template.ForeignBalanceLastYearPeriod8 = ParentEntity.ForeignBalanceLastYearPeriod8;
				if (!ExcludedFields.Contains(Fields.ForeignBalanceLastYearPeriod9) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalanceLastYearPeriod9))) template.ForeignBalanceLastYearPeriod9 = ParentEntity.ForeignBalanceLastYearPeriod9;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod1) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod1))) template.ForeignBalancePeriod1 = ParentEntity.ForeignBalancePeriod1;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod10) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod10))) template.ForeignBalancePeriod10 = ParentEntity.ForeignBalancePeriod10;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod11) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod11))) template.ForeignBalancePeriod11 = ParentEntity.ForeignBalancePeriod11;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod12) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod12))) template.ForeignBalancePeriod12 = ParentEntity.ForeignBalancePeriod12;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod13) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod13))) template.ForeignBalancePeriod13 = ParentEntity.ForeignBalancePeriod13;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod14) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod14))) template.ForeignBalancePeriod14 = ParentEntity.ForeignBalancePeriod14;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod15) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod15))) template.ForeignBalancePeriod15 = ParentEntity.ForeignBalancePeriod15;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod16) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod16))) template.ForeignBalancePeriod16 = ParentEntity.ForeignBalancePeriod16;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod17) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod17))) template.ForeignBalancePeriod17 = ParentEntity.ForeignBalancePeriod17;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod18) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod18))) template.ForeignBalancePeriod18 = ParentEntity.ForeignBalancePeriod18;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod19) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod19))) template.ForeignBalancePeriod19 = ParentEntity.ForeignBalancePeriod19;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod2) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod2))) template.ForeignBalancePeriod2 = ParentEntity.ForeignBalancePeriod2;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod20) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod20))) template.ForeignBalancePeriod20 = ParentEntity.ForeignBalancePeriod20;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod21) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod21))) template.ForeignBalancePeriod21 = ParentEntity.ForeignBalancePeriod21;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod22) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod22))) template.ForeignBalancePeriod22 = ParentEntity.ForeignBalancePeriod22;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod23) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod23))) template.ForeignBalancePeriod23 = ParentEntity.ForeignBalancePeriod23;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod24) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod24))) template.ForeignBalancePeriod24 = ParentEntity.ForeignBalancePeriod24;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod3) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod3))) template.ForeignBalancePeriod3 = ParentEntity.ForeignBalancePeriod3;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod4) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod4))) template.ForeignBalancePeriod4 = ParentEntity.ForeignBalancePeriod4;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod5) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod5))) template.ForeignBalancePeriod5 = ParentEntity.ForeignBalancePeriod5;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod6) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod6))) template.ForeignBalancePeriod6 = ParentEntity.ForeignBalancePeriod6;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod7) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod7))) template.ForeignBalancePeriod7 = ParentEntity.ForeignBalancePeriod7;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod8) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod8))) template.ForeignBalancePeriod8 = ParentEntity.ForeignBalancePeriod8;
				if (!ExcludedFields.Contains(Fields.ForeignBalancePeriod9) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignBalancePeriod9))) template.ForeignBalancePeriod9 = ParentEntity.ForeignBalancePeriod9;
				if (!ExcludedFields.Contains(Fields.ForeignCreditPeriodToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignCreditPeriodToDate))) template.ForeignCreditPeriodToDate = ParentEntity.ForeignCreditPeriodToDate;
				if (!ExcludedFields.Contains(Fields.ForeignCreditPreviousYear) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignCreditPreviousYear))) template.ForeignCreditPreviousYear = ParentEntity.ForeignCreditPreviousYear;
				if (!ExcludedFields.Contains(Fields.ForeignCreditYearToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignCreditYearToDate))) template.ForeignCreditYearToDate = ParentEntity.ForeignCreditYearToDate;
				// The decimal-places value is copied without checking its 0 to 9 range. A value
				// outside that range only surfaces when validation runs on the target.
				if (!ExcludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces))) template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;
				if (!ExcludedFields.Contains(Fields.ForeignCurrencyMultiply) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignCurrencyMultiply))) template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
				if (!ExcludedFields.Contains(Fields.ForeignDebitPeriodToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignDebitPeriodToDate))) template.ForeignDebitPeriodToDate = ParentEntity.ForeignDebitPeriodToDate;
				if (!ExcludedFields.Contains(Fields.ForeignDebitPreviousYear) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignDebitPreviousYear))) template.ForeignDebitPreviousYear = ParentEntity.ForeignDebitPreviousYear;
				if (!ExcludedFields.Contains(Fields.ForeignDebitYearToDate) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ForeignDebitYearToDate))) template.ForeignDebitYearToDate = ParentEntity.ForeignDebitYearToDate;
				if (!ExcludedFields.Contains(Fields.Key1Field) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Key1Field))) template.Key1Field = ParentEntity.Key1Field;
				if (!ExcludedFields.Contains(Fields.Key2Field) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Key2Field))) template.Key2Field = ParentEntity.Key2Field;
				if (!ExcludedFields.Contains(Fields.Key3Field) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Key3Field))) template.Key3Field = ParentEntity.Key3Field;
				if (!ExcludedFields.Contains(Fields.Key4Field) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Key4Field))) template.Key4Field = ParentEntity.Key4Field;
				// MandatoryComment, OpenItem, PrivateAccount, SummaryTransfer and
				// DistributionAccount are plain flags. They are copied like any other field, with
				// no link between them.
				if (!ExcludedFields.Contains(Fields.MandatoryComment) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.MandatoryComment))) template.MandatoryComment = ParentEntity.MandatoryComment;
				if (!ExcludedFields.Contains(Fields.Memo) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
				// By default the account code is copied too, so a copy saved unchanged carries the
				// same code as its source.
				if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
				if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
				// The project and department codes are copied as text. The NominalProject and
				// NominalDepartment navigation objects are not copied.
				if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
				if (!ExcludedFields.Contains(Fields.OpenItem) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.OpenItem))) template.OpenItem = ParentEntity.OpenItem;
				if (!ExcludedFields.Contains(Fields.PrivateAccount) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.PrivateAccount))) template.PrivateAccount = ParentEntity.PrivateAccount;
				// The state is copied as its raw number, so copying a deleted account, with state
				// 2, produces a deleted copy. Exclude RecordStatus to keep the target's own state,
				// for example the 1 set by the defaults.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.ReportKey1) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ReportKey1))) template.ReportKey1 = ParentEntity.ReportKey1;
				if (!ExcludedFields.Contains(Fields.ReportKey2) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ReportKey2))) template.ReportKey2 = ParentEntity.ReportKey2;
				if (!ExcludedFields.Contains(Fields.ReportKey3) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ReportKey3))) template.ReportKey3 = ParentEntity.ReportKey3;
				if (!ExcludedFields.Contains(Fields.ReportKey4) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ReportKey4))) template.ReportKey4 = ParentEntity.ReportKey4;
				if (!ExcludedFields.Contains(Fields.ReportKey5) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ReportKey5))) template.ReportKey5 = ParentEntity.ReportKey5;
				if (!ExcludedFields.Contains(Fields.SubtypeCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.SubtypeCode))) template.SubtypeCode = ParentEntity.SubtypeCode;
				if (!ExcludedFields.Contains(Fields.SummaryTransfer) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.SummaryTransfer))) template.SummaryTransfer = ParentEntity.SummaryTransfer;
				// Into ends after the last field. It only assigns properties on the target, and it
				// does not copy the foreign-key text columns, the cached budget or cost centre, or
				// any collection.
				if (!ExcludedFields.Contains(Fields.TypeCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.TypeCode))) template.TypeCode = ParentEntity.TypeCode;
			}

			/// <summary>
			/// Builds a new record and copies into it. With a context the record gets a new id and
			/// the defaults, which fields filtered out of the copy keep. Without a context the
			/// record has no id, and its lazy links throw when read.
			/// </summary>
			public NominalAccount AsNominalAccount()
			{
				NominalAccount template;

                // The context is cast directly to CompanyDatabase, so a context of another type
                // throws InvalidCastException here rather than falling back to the parameterless
                // constructor.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalAccount(initialiseValues: true, initialiseRecordId: true);
                else template = new NominalAccount();

                // Into is the same method a caller can use on an existing target. Here it always
                // writes into the record just built, so the source account is never modified.
                Into(template);

                return template;
			}
		}

        /// <summary>
        /// Names the columns that can be chosen with WithFields and ExceptFields. RecordId, the two
        /// dates and the foreign-key text columns have no member, so they can never be copied by
        /// the request.
        /// </summary>
        public enum Fields
        {
			/// <summary>
			/// Members are listed in plain text order, not column order. Into compares members
			/// rather than their numeric values, so inserting a new member only needs a matching
			/// line in Into.
			/// </summary>
			AllowDepartment,
			AllowProject,
			BalanceLastYearPeriod1,
			BalanceLastYearPeriod10,
			BalanceLastYearPeriod11,
			BalanceLastYearPeriod12,
			BalanceLastYearPeriod13,
			BalanceLastYearPeriod14,
			BalanceLastYearPeriod15,
			BalanceLastYearPeriod16,
			BalanceLastYearPeriod17,
			BalanceLastYearPeriod18,
			BalanceLastYearPeriod19,
			BalanceLastYearPeriod2,
			BalanceLastYearPeriod20,
			BalanceLastYearPeriod21,
			BalanceLastYearPeriod22,
			BalanceLastYearPeriod23,
			BalanceLastYearPeriod24,
			BalanceLastYearPeriod3,
			BalanceLastYearPeriod4,
			BalanceLastYearPeriod5,
			BalanceLastYearPeriod6,
			BalanceLastYearPeriod7,
			BalanceLastYearPeriod8,
			BalanceLastYearPeriod9,
			BalancePeriod1,
			BalancePeriod10,
			BalancePeriod11,
			BalancePeriod12,
			BalancePeriod13,
			BalancePeriod14,
			BalancePeriod15,
			BalancePeriod16,
			BalancePeriod17,
			BalancePeriod18,
			BalancePeriod19,
			BalancePeriod2,
			BalancePeriod20,
			BalancePeriod21,
			BalancePeriod22,
			BalancePeriod23,
			BalancePeriod24,
			BalancePeriod3,
			BalancePeriod4,
			BalancePeriod5,
			BalancePeriod6,
			BalancePeriod7,
			BalancePeriod8,
			BalancePeriod9,
			/// <summary>
			/// Choosing CostCentreCode copies only the code text. The cost-centre object, if one
			/// was loaded, stays behind on the source.
			/// </summary>
			CostCentreCode,
			CreditPeriodToDate,
			CreditPreviousYear,
			CreditYearToDate,
			CurrencyCode,
			DebitPeriodToDate,
			DebitPreviousYear,
			DebitYearToDate,
			/// <summary>
			/// Description is one of the text columns marked OperaRequired, so excluding it from a
			/// copy leaves the target's own description, which is empty when the target was given
			/// defaults.
			/// </summary>
			Description,
			DistributionAccount,
			ExchangeRate,
			ExternalNominalAccountCode,
			ForeignBalanceLastYearPeriod1,
			ForeignBalanceLastYearPeriod10,
			ForeignBalanceLastYearPeriod11,
			ForeignBalanceLastYearPeriod12,
			ForeignBalanceLastYearPeriod13,
			ForeignBalanceLastYearPeriod14,
			ForeignBalanceLastYearPeriod15,
			ForeignBalanceLastYearPeriod16,
			ForeignBalanceLastYearPeriod17,
			ForeignBalanceLastYearPeriod18,
			ForeignBalanceLastYearPeriod19,
			ForeignBalanceLastYearPeriod2,
			ForeignBalanceLastYearPeriod20,
			ForeignBalanceLastYearPeriod21,
			ForeignBalanceLastYearPeriod22,
			ForeignBalanceLastYearPeriod23,
			ForeignBalanceLastYearPeriod24,
			ForeignBalanceLastYearPeriod3,
			ForeignBalanceLastYearPeriod4,
			ForeignBalanceLastYearPeriod5,
			ForeignBalanceLastYearPeriod6,
			ForeignBalanceLastYearPeriod7,
			ForeignBalanceLastYearPeriod8,
			ForeignBalanceLastYearPeriod9,
			ForeignBalancePeriod1,
			ForeignBalancePeriod10,
			ForeignBalancePeriod11,
			ForeignBalancePeriod12,
			ForeignBalancePeriod13,
			ForeignBalancePeriod14,
			ForeignBalancePeriod15,
			ForeignBalancePeriod16,
			ForeignBalancePeriod17,
			ForeignBalancePeriod18,
			ForeignBalancePeriod19,
			ForeignBalancePeriod2,
			ForeignBalancePeriod20,
			ForeignBalancePeriod21,
			ForeignBalancePeriod22,
			ForeignBalancePeriod23,
			ForeignBalancePeriod24,
			ForeignBalancePeriod3,
			ForeignBalancePeriod4,
			ForeignBalancePeriod5,
			ForeignBalancePeriod6,
			ForeignBalancePeriod7,
			ForeignBalancePeriod8,
			ForeignBalancePeriod9,
			ForeignCreditPeriodToDate,
			ForeignCreditPreviousYear,
			ForeignCreditYearToDate,
			ForeignCurrencyDecimalPlaces,
			ForeignCurrencyMultiply,
			ForeignDebitPeriodToDate,
			ForeignDebitPreviousYear,
			ForeignDebitYearToDate,
			Key1Field,
			Key2Field,
			Key3Field,
			Key4Field,
			MandatoryComment,
			Memo,
			/// <summary>
			/// Excluding NominalAccountCode is the usual way to copy an account under a new code
			/// and avoid two records carrying the same code.
			/// </summary>
			NominalAccountCode,
			NominalDepartmentCode,
			NominalProjectCode,
			OpenItem,
			PrivateAccount,
			/// <summary>
			/// RecordStatus is the only status member. RecordStatusType is not listed because it is
			/// derived from RecordStatus and is not stored.
			/// </summary>
			RecordStatus,
			ReportKey1,
			ReportKey2,
			ReportKey3,
			ReportKey4,
			ReportKey5,
			SubtypeCode,
			SummaryTransfer,
			/// <summary>
			/// TypeCode is the last member. Any new member needs its own line in Into, or selecting
			/// it will have no effect.
			/// </summary>
			TypeCode
		}

		// Database fields

		/// <summary>
		/// Nominal Codes
		/// </summary>
		[Column("na_acnt")]
		[Display(Name = "Account Code")]
		[OperaRequired(ErrorMessage = "Account Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string NominalAccountCode { get; set; }

		/// <summary>
		/// The hidden column-named aliases are marked obsolete as errors, so any use fails to
		/// compile and code must go through the named properties.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'NominalAccountCode' instead.", true)]
		public virtual string _na_acnt { get; set; }

		/// <summary>
		/// This column has no OperaRequired attribute, unlike the account code, so an empty cost
		/// centre is allowed by this class's attributes. PreSave may overwrite it from an assigned
		/// CostCentre.
		/// </summary>
		[Column("na_cntr")]
		[Display(Name = "Cost Centre")]
		public virtual string CostCentreCode { get; set; }

		/// <summary>
		/// NotMapped keeps Entity Framework from creating a second column for this alias. The typed
		/// property above is the only one that reaches na_cntr.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CostCentreCode' instead.", true)]
		public virtual string _na_cntr { get; set; }

		/// <summary>
		/// TypeCode is stored in na_type and marked as required text. Nothing in this class ties it
		/// to a type record.
		/// </summary>
		[Column("na_type")]
		[Display(Name = "Type")]
		[OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string TypeCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'TypeCode' instead.", true)]
		public virtual string _na_type { get; set; }

		/// <summary>
		/// SubtypeCode is required text. The NominalSubType navigation further down is declared on
		/// its own, and nothing here keeps the two in step.
		/// </summary>
		[Column("na_subt")]
		[Display(Name = "SubType")]
		[OperaRequired(ErrorMessage = "SubType must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string SubtypeCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SubtypeCode' instead.", true)]
		public virtual string _na_subt { get; set; }

		/// <summary>
		/// Description is one of the three values shown by the debugger display and is required
		/// text.
		/// </summary>
		[Column("na_desc")]
		[Display(Name = "Description")]
		[OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Description { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _na_desc { get; set; }

		/// <summary>
		/// Flags
		/// </summary>
		[Column("na_redist")]
		[Display(Name = "Distribution A/c ?")]
		public virtual bool DistributionAccount { get; set; }

		/// <summary>
		/// The bool flags and their aliases default to false. SetDefaultValues does not change
		/// them.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DistributionAccount' instead.", true)]
		public virtual bool _na_redist { get; set; }

		/// <summary>
		/// OpenItem is stored in na_open. Nothing in this class reads it.
		/// </summary>
		[Column("na_open")]
		[Display(Name = "Open Item ?")]
		public virtual bool OpenItem { get; set; }

		[NotMapped]
		[Obsolete("Use property 'OpenItem' instead.", true)]
		public virtual bool _na_open { get; set; }

		/// <summary>
		/// SummaryTransfer is stored in the column na_post, whose name does not match the property,
		/// so search by column name when tracing it in SQL.
		/// </summary>
		[Column("na_post")]
		[Display(Name = "Summary Transfer ?")]
		public virtual bool SummaryTransfer { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SummaryTransfer' instead.", true)]
		public virtual bool _na_post { get; set; }

		/// <summary>
		/// MandatoryComment is stored in na_comm and is copied like any other flag. Nothing in this
		/// class enforces it.
		/// </summary>
		[Column("na_comm")]
		[Display(Name = "Mandatory Comment")]
		public virtual bool MandatoryComment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'MandatoryComment' instead.", true)]
		public virtual bool _na_comm { get; set; }

		/// <summary>
		/// Balance last year periods
		/// </summary>
		[Column("na_balp01")]
		[Display(Name = "Bal.LY.Per. 1")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod1 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod1' instead.", true)]
		public virtual decimal _na_balp01 { get; set; }

		/// <summary>
		/// The Range bounds are parsed from the strings as decimals. A value of -9999999999999
		/// passes but -10000000000000 fails, while the upper bound 99999999999999 has one more
		/// digit. The same bounds apply to every balance column below.
		/// </summary>
		[Column("na_balp02")]
		[Display(Name = "Bal.LY.Per. 2")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod2 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod2' instead.", true)]
		public virtual decimal _na_balp02 { get; set; }

		/// <summary>
		/// Validation only checks the range when DataAnnotations validation is run. Assigning an
		/// out-of-range value in code is not blocked by the auto-property itself.
		/// </summary>
		[Column("na_balp03")]
		[Display(Name = "Bal.LY.Per. 3")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod3 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod3' instead.", true)]
		public virtual decimal _na_balp03 { get; set; }

		[Column("na_balp04")]
		[Display(Name = "Bal.LY.Per. 4")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod4 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod4' instead.", true)]
		public virtual decimal _na_balp04 { get; set; }

		[Column("na_balp05")]
		[Display(Name = "Bal.LY.Per. 5")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod5 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod5' instead.", true)]
		public virtual decimal _na_balp05 { get; set; }

		[Column("na_balp06")]
		[Display(Name = "Bal.LY.Per. 6")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod6 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod6' instead.", true)]
		public virtual decimal _na_balp06 { get; set; }

		[Column("na_balp07")]
		[Display(Name = "Bal.LY.Per. 7")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod7 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod7' instead.", true)]
		public virtual decimal _na_balp07 { get; set; }

		[Column("na_balp08")]
		[Display(Name = "Bal.LY.Per. 8")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod8 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod8' instead.", true)]
		public virtual decimal _na_balp08 { get; set; }

		/// <summary>
		/// Last-year balances use columns na_balp01 to na_balp24, and current balances use
		/// na_balc01 to na_balc24. Only the prefix separates the two sets.
		/// </summary>
		[Column("na_balp09")]
		[Display(Name = "Bal.LY.Per. 9")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod9 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod9' instead.", true)]
		public virtual decimal _na_balp09 { get; set; }

		[Column("na_balp10")]
		[Display(Name = "Bal.LY.Per. 10")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod10 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod10' instead.", true)]
		public virtual decimal _na_balp10 { get; set; }

		[Column("na_balp11")]
		[Display(Name = "Bal.LY.Per. 11")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod11 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod11' instead.", true)]
		public virtual decimal _na_balp11 { get; set; }

		[Column("na_balp12")]
		[Display(Name = "Bal.LY.Per. 12")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod12 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod12' instead.", true)]
		public virtual decimal _na_balp12 { get; set; }

		/// <summary>
		/// Period 13 closes this block. Last-year periods 14 to 20 and 21 to 24 are declared
		/// further down, so the properties are not in numeric order in the class.
		/// </summary>
		[Column("na_balp13")]
		[Display(Name = "Bal.LY.Per. 13")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod13 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod13' instead.", true)]
		public virtual decimal _na_balp13 { get; set; }

		/// <summary>
		/// Balance periods
		/// </summary>
		[Column("na_balc01")]
		[Display(Name = "Bal.Period 1")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod1 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod1' instead.", true)]
		public virtual decimal _na_balc01 { get; set; }

		/// <summary>
		/// Current-period balances take the same Range rule as last year's, and all of them start
		/// at 0 on a new record.
		/// </summary>
		[Column("na_balc02")]
		[Display(Name = "Bal.Period 2")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod2 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod2' instead.", true)]
		public virtual decimal _na_balc02 { get; set; }

		[Column("na_balc03")]
		[Display(Name = "Bal.Period 3")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod3 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod3' instead.", true)]
		public virtual decimal _na_balc03 { get; set; }

		[Column("na_balc04")]
		[Display(Name = "Bal.Period 4")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod4 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod4' instead.", true)]
		public virtual decimal _na_balc04 { get; set; }

		[Column("na_balc05")]
		[Display(Name = "Bal.Period 5")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod5 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod5' instead.", true)]
		public virtual decimal _na_balc05 { get; set; }

		[Column("na_balc06")]
		[Display(Name = "Bal.Period 6")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod6 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod6' instead.", true)]
		public virtual decimal _na_balc06 { get; set; }

		[Column("na_balc07")]
		[Display(Name = "Bal.Period 7")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod7 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod7' instead.", true)]
		public virtual decimal _na_balc07 { get; set; }

		[Column("na_balc08")]
		[Display(Name = "Bal.Period 8")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod8 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod8' instead.", true)]
		public virtual decimal _na_balc08 { get; set; }

		[Column("na_balc09")]
		[Display(Name = "Bal.Period 9")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod9 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod9' instead.", true)]
		public virtual decimal _na_balc09 { get; set; }

		[Column("na_balc10")]
		[Display(Name = "Bal.Period 10")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod10 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod10' instead.", true)]
		public virtual decimal _na_balc10 { get; set; }

		[Column("na_balc11")]
		[Display(Name = "Bal.Period 11")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod11 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod11' instead.", true)]
		public virtual decimal _na_balc11 { get; set; }

		[Column("na_balc12")]
		[Display(Name = "Bal.Period 12")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod12 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod12' instead.", true)]
		public virtual decimal _na_balc12 { get; set; }

		/// <summary>
		/// Current periods 14 to 24 are declared further down, in the blocks marked for additional
		/// balances.
		/// </summary>
		[Column("na_balc13")]
		[Display(Name = "Bal.Period 13")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod13 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod13' instead.", true)]
		public virtual decimal _na_balc13 { get; set; }

		/// <summary>
		/// Current period, year, previous year
		/// </summary>
		[Column("na_ptddr")]
		[Display(Name = "Debit Per.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DebitPeriodToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DebitPeriodToDate' instead.", true)]
		public virtual decimal _na_ptddr { get; set; }

		/// <summary>
		/// Debit and credit totals are held as separate positive-range columns rather than one
		/// signed net figure, though the Range still allows negatives down to -9999999999999.
		/// </summary>
		[Column("na_ptdcr")]
		[Display(Name = "Credit Per.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CreditPeriodToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreditPeriodToDate' instead.", true)]
		public virtual decimal _na_ptdcr { get; set; }

		/// <summary>
		/// Year-to-date debits are stored in na_ytddr. Nothing in this class adds them up from the
		/// period balances.
		/// </summary>
		[Column("na_ytddr")]
		[Display(Name = "Debit Yr.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DebitYearToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DebitYearToDate' instead.", true)]
		public virtual decimal _na_ytddr { get; set; }

		[Column("na_ytdcr")]
		[Display(Name = "Credit Yr.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CreditYearToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreditYearToDate' instead.", true)]
		public virtual decimal _na_ytdcr { get; set; }

		/// <summary>
		/// Previous-year debit and credit are stored in their own columns and are copied by the
		/// request like the other totals.
		/// </summary>
		[Column("na_prydr")]
		[Display(Name = "Debit Prev.Yr")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DebitPreviousYear { get; set; }

		[NotMapped]
		[Obsolete("Use property 'DebitPreviousYear' instead.", true)]
		public virtual decimal _na_prydr { get; set; }

		[Column("na_prycr")]
		[Display(Name = "Credit Prev.Yr")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CreditPreviousYear { get; set; }

		[NotMapped]
		[Obsolete("Use property 'CreditPreviousYear' instead.", true)]
		public virtual decimal _na_prycr { get; set; }

		/// <summary>
		/// Key fields
		/// </summary>
		[Column("na_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual string _na_memo { get; set; }

		/// <summary>
		/// The key fields are free text. SetDefaultValues sets each one to an empty string and the
		/// copy request can copy them individually.
		/// </summary>
		[Column("na_key1")]
		[Display(Name = "Key 1 Field")]
		public virtual string Key1Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key1Field' instead.", true)]
		public virtual string _na_key1 { get; set; }

		[Column("na_key2")]
		[Display(Name = "Key 2 Field")]
		public virtual string Key2Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key2Field' instead.", true)]
		public virtual string _na_key2 { get; set; }

		[Column("na_key3")]
		[Display(Name = "Key 3 Field")]
		public virtual string Key3Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key3Field' instead.", true)]
		public virtual string _na_key3 { get; set; }

		[Column("na_key4")]
		[Display(Name = "Key 4 Field")]
		public virtual string Key4Field { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Key4Field' instead.", true)]
		public virtual string _na_key4 { get; set; }

		/// <summary>
		/// This is the only column here with an sq_ prefix rather than na_, so it is easy to miss
		/// when listing the table's columns by prefix.
		/// </summary>
		[Column("sq_private")]
		[Display(Name = "Private A/c")]
		public virtual bool PrivateAccount { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PrivateAccount' instead.", true)]
		public virtual bool _sq_private { get; set; }

		/// <summary>
		/// Report key field
		/// </summary>
		[Column("na_repkey1")]
		[Display(Name = "Report Key 1")]
		public virtual string ReportKey1 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportKey1' instead.", true)]
		public virtual string _na_repkey1 { get; set; }

		/// <summary>
		/// The report keys are numbered one to five, each in its own column, na_repkey1 to
		/// na_repkey5.
		/// </summary>
		[Column("na_repkey2")]
		[Display(Name = "Report Key 2")]
		public virtual string ReportKey2 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportKey2' instead.", true)]
		public virtual string _na_repkey2 { get; set; }

		[Column("na_repkey3")]
		[Display(Name = "Report Key 3")]
		public virtual string ReportKey3 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportKey3' instead.", true)]
		public virtual string _na_repkey3 { get; set; }

		[Column("na_repkey4")]
		[Display(Name = "Report Key 4")]
		public virtual string ReportKey4 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportKey4' instead.", true)]
		public virtual string _na_repkey4 { get; set; }

		[Column("na_repkey5")]
		[Display(Name = "Report Key 5")]
		public virtual string ReportKey5 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportKey5' instead.", true)]
		public virtual string _na_repkey5 { get; set; }

		/// <summary>
		/// Foreign Currency Nominal details
		/// </summary>
		[Column("na_fcurr")]
		[Display(Name = "Currency")]
		public virtual string CurrencyCode { get; set; }

		/// <summary>
		/// The alias for the currency column follows the same obsolete-as-error pattern as the
		/// others.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual string _na_fcurr { get; set; }

		/// <summary>
		/// Decimal places are limited to 0 to 9.
		/// </summary>
		[Column("na_fcdec")]
		[Display(Name = "FC.Decimal Places")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignCurrencyDecimalPlaces { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", true)]
		public virtual decimal _na_fcdec { get; set; }

		/// <summary>
		/// The multiply flag is stored in na_fcmult, is a plain bool and defaults to false. Nothing
		/// in this class applies it to any amount.
		/// </summary>
		[Column("na_fcmult")]
		[Display(Name = "FC.Multiply")]
		public virtual bool ForeignCurrencyMultiply { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
		public virtual bool _na_fcmult { get; set; }

		/// <summary>
		/// The exchange-rate range is narrower than the balance range, running from -9999999999 to
		/// 99999999999.
		/// </summary>
		[Column("na_fcrate")]
		[Display(Name = "Exchange Rate")]
		[Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ExchangeRate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ExchangeRate' instead.", true)]
		public virtual decimal _na_fcrate { get; set; }

		/// <summary>
		/// Foreign Currency Balance last year periods
		/// </summary>
		[Column("na_fbalp01")]
		[Display(Name = "F.Bal.LY.Per. 1")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod1 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod1' instead.", true)]
		public virtual decimal _na_fbalp01 { get; set; }

		/// <summary>
		/// Foreign-currency last-year balances mirror the home-currency set, with column names that
		/// add an f, for example na_fbalp02.
		/// </summary>
		[Column("na_fbalp02")]
		[Display(Name = "F.Bal.LY.Per. 2")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod2 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod2' instead.", true)]
		public virtual decimal _na_fbalp02 { get; set; }

		[Column("na_fbalp03")]
		[Display(Name = "F.Bal.LY.Per. 3")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod3 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod3' instead.", true)]
		public virtual decimal _na_fbalp03 { get; set; }

		[Column("na_fbalp04")]
		[Display(Name = "F.Bal.LY.Per. 4")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod4 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod4' instead.", true)]
		public virtual decimal _na_fbalp04 { get; set; }

		[Column("na_fbalp05")]
		[Display(Name = "F.Bal.LY.Per. 5")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod5 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod5' instead.", true)]
		public virtual decimal _na_fbalp05 { get; set; }

		[Column("na_fbalp06")]
		[Display(Name = "F.Bal.LY.Per. 6")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod6 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod6' instead.", true)]
		public virtual decimal _na_fbalp06 { get; set; }

		[Column("na_fbalp07")]
		[Display(Name = "F.Bal.LY.Per. 7")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod7 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod7' instead.", true)]
		public virtual decimal _na_fbalp07 { get; set; }

		[Column("na_fbalp08")]
		[Display(Name = "F.Bal.LY.Per. 8")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod8 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod8' instead.", true)]
		public virtual decimal _na_fbalp08 { get; set; }

		[Column("na_fbalp09")]
		[Display(Name = "F.Bal.LY.Per. 9")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod9 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod9' instead.", true)]
		public virtual decimal _na_fbalp09 { get; set; }

		[Column("na_fbalp10")]
		[Display(Name = "F.Bal.LY.Per. 10")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod10 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod10' instead.", true)]
		public virtual decimal _na_fbalp10 { get; set; }

		[Column("na_fbalp11")]
		[Display(Name = "F.Bal.LY.Per. 11")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod11 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod11' instead.", true)]
		public virtual decimal _na_fbalp11 { get; set; }

		[Column("na_fbalp12")]
		[Display(Name = "F.Bal.LY.Per. 12")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod12 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod12' instead.", true)]
		public virtual decimal _na_fbalp12 { get; set; }

		/// <summary>
		/// Foreign last-year period 13 ends this block. Periods 14 to 24 follow further down, as
		/// for the home-currency balances.
		/// </summary>
		[Column("na_fbalp13")]
		[Display(Name = "F.Bal.LY.Per. 13")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod13 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod13' instead.", true)]
		public virtual decimal _na_fbalp13 { get; set; }

		/// <summary>
		/// Foreign Currency Balance periods
		/// </summary>
		[Column("na_fbalc01")]
		[Display(Name = "F.Bal.Period 1")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod1 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod1' instead.", true)]
		public virtual decimal _na_fbalc01 { get; set; }

		/// <summary>
		/// Foreign current-period balances use columns na_fbalc01 onward, and each has the same
		/// Range rule as the home-currency balances.
		/// </summary>
		[Column("na_fbalc02")]
		[Display(Name = "F.Bal.Period 2")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod2 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod2' instead.", true)]
		public virtual decimal _na_fbalc02 { get; set; }

		[Column("na_fbalc03")]
		[Display(Name = "F.Bal.Period 3")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod3 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod3' instead.", true)]
		public virtual decimal _na_fbalc03 { get; set; }

		[Column("na_fbalc04")]
		[Display(Name = "F.Bal.Period 4")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod4 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod4' instead.", true)]
		public virtual decimal _na_fbalc04 { get; set; }

		[Column("na_fbalc05")]
		[Display(Name = "F.Bal.Period 5")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod5 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod5' instead.", true)]
		public virtual decimal _na_fbalc05 { get; set; }

		[Column("na_fbalc06")]
		[Display(Name = "F.Bal.Period 6")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod6 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod6' instead.", true)]
		public virtual decimal _na_fbalc06 { get; set; }

		[Column("na_fbalc07")]
		[Display(Name = "F.Bal.Period 7")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod7 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod7' instead.", true)]
		public virtual decimal _na_fbalc07 { get; set; }

		[Column("na_fbalc08")]
		[Display(Name = "F.Bal.Period 8")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod8 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod8' instead.", true)]
		public virtual decimal _na_fbalc08 { get; set; }

		[Column("na_fbalc09")]
		[Display(Name = "F.Bal.Period 9")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod9 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod9' instead.", true)]
		public virtual decimal _na_fbalc09 { get; set; }

		[Column("na_fbalc10")]
		[Display(Name = "F.Bal.Period 10")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod10 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod10' instead.", true)]
		public virtual decimal _na_fbalc10 { get; set; }

		[Column("na_fbalc11")]
		[Display(Name = "F.Bal.Period 11")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod11 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod11' instead.", true)]
		public virtual decimal _na_fbalc11 { get; set; }

		[Column("na_fbalc12")]
		[Display(Name = "F.Bal.Period 12")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod12 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod12' instead.", true)]
		public virtual decimal _na_fbalc12 { get; set; }

		[Column("na_fbalc13")]
		[Display(Name = "F.Bal.Period 13")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod13 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod13' instead.", true)]
		public virtual decimal _na_fbalc13 { get; set; }

		/// <summary>
		/// Foreign Currency Current period, year, previous year
		/// </summary>
		[Column("na_fptddr")]
		[Display(Name = "F.Debit Per.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignDebitPeriodToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignDebitPeriodToDate' instead.", true)]
		public virtual decimal _na_fptddr { get; set; }

		/// <summary>
		/// The foreign credit period-to-date total is stored in na_fptdcr, next to the debit column
		/// na_fptddr.
		/// </summary>
		[Column("na_fptdcr")]
		[Display(Name = "F.Credit Per.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignCreditPeriodToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignCreditPeriodToDate' instead.", true)]
		public virtual decimal _na_fptdcr { get; set; }

		[Column("na_fytddr")]
		[Display(Name = "F.Debit Yr.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignDebitYearToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignDebitYearToDate' instead.", true)]
		public virtual decimal _na_fytddr { get; set; }

		/// <summary>
		/// The foreign year-to-date credit total is stored in na_fytdcr. The copy request can
		/// include or exclude it on its own.
		/// </summary>
		[Column("na_fytdcr")]
		[Display(Name = "F.Credit Yr.T.D.")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignCreditYearToDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignCreditYearToDate' instead.", true)]
		public virtual decimal _na_fytdcr { get; set; }

		[Column("na_fprydr")]
		[Display(Name = "F.Debit Prev.Yr")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignDebitPreviousYear { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignDebitPreviousYear' instead.", true)]
		public virtual decimal _na_fprydr { get; set; }

		[Column("na_fprycr")]
		[Display(Name = "F.Credit Prev.Yr")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignCreditPreviousYear { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignCreditPreviousYear' instead.", true)]
		public virtual decimal _na_fprycr { get; set; }

		/// <summary>
		/// The external account code is free text, starts empty, and is copied by the request
		/// unless it is excluded.
		/// </summary>
		[Column("na_extcode")]
		[Display(Name = "External Nominal A/c")]
		public virtual string ExternalNominalAccountCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ExternalNominalAccountCode' instead.", true)]
		public virtual string _na_extcode { get; set; }

		/// <summary>
		/// Last-year periods 14 to 20 sit here, after the foreign-currency totals. Only their
		/// position in the class differs from periods 1 to 13.
		/// </summary>
		[Column("na_balp14")]
		[Display(Name = "Bal.LY.Per. 14")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod14 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod14' instead.", true)]
		public virtual decimal _na_balp14 { get; set; }

		[Column("na_balp15")]
		[Display(Name = "Bal.LY.Per. 15")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod15 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod15' instead.", true)]
		public virtual decimal _na_balp15 { get; set; }

		[Column("na_balp16")]
		[Display(Name = "Bal.LY.Per. 16")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod16 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod16' instead.", true)]
		public virtual decimal _na_balp16 { get; set; }

		[Column("na_balp17")]
		[Display(Name = "Bal.LY.Per. 17")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod17 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod17' instead.", true)]
		public virtual decimal _na_balp17 { get; set; }

		[Column("na_balp18")]
		[Display(Name = "Bal.LY.Per. 18")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod18 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod18' instead.", true)]
		public virtual decimal _na_balp18 { get; set; }

		[Column("na_balp19")]
		[Display(Name = "Bal.LY.Per. 19")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod19 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod19' instead.", true)]
		public virtual decimal _na_balp19 { get; set; }

		[Column("na_balp20")]
		[Display(Name = "Bal.LY.Per. 20")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod20 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod20' instead.", true)]
		public virtual decimal _na_balp20 { get; set; }

		/// <summary>
		/// Current periods 14 to 20 follow the same column pattern, na_balc14 to na_balc20.
		/// </summary>
		[Column("na_balc14")]
		[Display(Name = "Bal.Period 14")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod14 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod14' instead.", true)]
		public virtual decimal _na_balc14 { get; set; }

		[Column("na_balc15")]
		[Display(Name = "Bal.Period 15")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod15 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod15' instead.", true)]
		public virtual decimal _na_balc15 { get; set; }

		[Column("na_balc16")]
		[Display(Name = "Bal.Period 16")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod16 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod16' instead.", true)]
		public virtual decimal _na_balc16 { get; set; }

		[Column("na_balc17")]
		[Display(Name = "Bal.Period 17")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod17 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod17' instead.", true)]
		public virtual decimal _na_balc17 { get; set; }

		[Column("na_balc18")]
		[Display(Name = "Bal.Period 18")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod18 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod18' instead.", true)]
		public virtual decimal _na_balc18 { get; set; }

		[Column("na_balc19")]
		[Display(Name = "Bal.Period 19")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod19 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod19' instead.", true)]
		public virtual decimal _na_balc19 { get; set; }

		[Column("na_balc20")]
		[Display(Name = "Bal.Period 20")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod20 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod20' instead.", true)]
		public virtual decimal _na_balc20 { get; set; }

		/// <summary>
		/// Foreign last-year periods 14 to 20 use columns na_fbalp14 to na_fbalp20.
		/// </summary>
		[Column("na_fbalp14")]
		[Display(Name = "F.Bal.LY.Per. 14")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod14 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod14' instead.", true)]
		public virtual decimal _na_fbalp14 { get; set; }

		[Column("na_fbalp15")]
		[Display(Name = "F.Bal.LY.Per. 15")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod15 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod15' instead.", true)]
		public virtual decimal _na_fbalp15 { get; set; }

		[Column("na_fbalp16")]
		[Display(Name = "F.Bal.LY.Per. 16")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod16 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod16' instead.", true)]
		public virtual decimal _na_fbalp16 { get; set; }

		[Column("na_fbalp17")]
		[Display(Name = "F.Bal.LY.Per. 17")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod17 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod17' instead.", true)]
		public virtual decimal _na_fbalp17 { get; set; }

		[Column("na_fbalp18")]
		[Display(Name = "F.Bal.LY.Per. 18")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod18 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod18' instead.", true)]
		public virtual decimal _na_fbalp18 { get; set; }

		[Column("na_fbalp19")]
		[Display(Name = "F.Bal.LY.Per. 19")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod19 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod19' instead.", true)]
		public virtual decimal _na_fbalp19 { get; set; }

		[Column("na_fbalp20")]
		[Display(Name = "F.Bal.LY.Per. 20")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod20 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod20' instead.", true)]
		public virtual decimal _na_fbalp20 { get; set; }

		/// <summary>
		/// Foreign current periods 14 to 20 use columns na_fbalc14 to na_fbalc20.
		/// </summary>
		[Column("na_fbalc14")]
		[Display(Name = "F.Bal.Period 14")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod14 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod14' instead.", true)]
		public virtual decimal _na_fbalc14 { get; set; }

		[Column("na_fbalc15")]
		[Display(Name = "F.Bal.Period 15")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod15 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod15' instead.", true)]
		public virtual decimal _na_fbalc15 { get; set; }

		[Column("na_fbalc16")]
		[Display(Name = "F.Bal.Period 16")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod16 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod16' instead.", true)]
		public virtual decimal _na_fbalc16 { get; set; }

		[Column("na_fbalc17")]
		[Display(Name = "F.Bal.Period 17")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod17 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod17' instead.", true)]
		public virtual decimal _na_fbalc17 { get; set; }

		[Column("na_fbalc18")]
		[Display(Name = "F.Bal.Period 18")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod18 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod18' instead.", true)]
		public virtual decimal _na_fbalc18 { get; set; }

		[Column("na_fbalc19")]
		[Display(Name = "F.Bal.Period 19")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod19 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod19' instead.", true)]
		public virtual decimal _na_fbalc19 { get; set; }

		[Column("na_fbalc20")]
		[Display(Name = "F.Bal.Period 20")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod20 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod20' instead.", true)]
		public virtual decimal _na_fbalc20 { get; set; }

		/// <summary>
		/// Cost Control related fields
		/// </summary>
		[Column("na_allwprj")]
		[Display(Name = "Allow Project")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AllowProject { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AllowProject' instead.", true)]
		public virtual decimal _na_allwprj { get; set; }

		/// <summary>
		/// Stored in na_allwjob. The column name says job while the property and the display name
		/// say department.
		/// </summary>
		[Column("na_allwjob")]
		[Display(Name = "Allow Department")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AllowDepartment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AllowDepartment' instead.", true)]
		public virtual decimal _na_allwjob { get; set; }

		/// <summary>
		/// The project code is free text. Nothing here keeps it in step with the NominalProject
		/// navigation.
		/// </summary>
		[Column("na_project")]
		[Display(Name = "Project")]
		public virtual string NominalProjectCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NominalProjectCode' instead.", true)]
		public virtual string _na_project { get; set; }

		/// <summary>
		/// The department code is stored in na_job, matching the job naming of the AllowDepartment
		/// column.
		/// </summary>
		[Column("na_job")]
		[Display(Name = "Department")]
		public virtual string NominalDepartmentCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
		public virtual string _na_job { get; set; }

		/// <summary>
		/// Additional Balance Columns
		/// </summary>
		[Column("na_balp21")]
		[Display(Name = "Bal.LY.Per. 21")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod21 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod21' instead.", true)]
		public virtual decimal _na_balp21 { get; set; }

		[Column("na_balp22")]
		[Display(Name = "Bal.LY.Per. 22")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod22 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod22' instead.", true)]
		public virtual decimal _na_balp22 { get; set; }

		[Column("na_balp23")]
		[Display(Name = "Bal.LY.Per. 23")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod23 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod23' instead.", true)]
		public virtual decimal _na_balp23 { get; set; }

		[Column("na_balp24")]
		[Display(Name = "Bal.LY.Per. 24")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalanceLastYearPeriod24 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalanceLastYearPeriod24' instead.", true)]
		public virtual decimal _na_balp24 { get; set; }

		/// <summary>
		/// Current periods 21 to 24 complete the twenty-four current-period balances.
		/// </summary>
		[Column("na_balc21")]
		[Display(Name = "Bal.Period 21")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod21 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod21' instead.", true)]
		public virtual decimal _na_balc21 { get; set; }

		[Column("na_balc22")]
		[Display(Name = "Bal.Period 22")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod22 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod22' instead.", true)]
		public virtual decimal _na_balc22 { get; set; }

		[Column("na_balc23")]
		[Display(Name = "Bal.Period 23")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod23 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod23' instead.", true)]
		public virtual decimal _na_balc23 { get; set; }

		/// <summary>
		/// Period 24 is the last current-period balance. Every period from 1 to 24 has a matching
		/// member in Fields.
		/// </summary>
		[Column("na_balc24")]
		[Display(Name = "Bal.Period 24")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal BalancePeriod24 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'BalancePeriod24' instead.", true)]
		public virtual decimal _na_balc24 { get; set; }

		[Column("na_fbalp21")]
		[Display(Name = "F.Bal.LY.Per. 21")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod21 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod21' instead.", true)]
		public virtual decimal _na_fbalp21 { get; set; }

		[Column("na_fbalp22")]
		[Display(Name = "F.Bal.LY.Per. 22")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod22 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod22' instead.", true)]
		public virtual decimal _na_fbalp22 { get; set; }

		[Column("na_fbalp23")]
		[Display(Name = "F.Bal.LY.Per. 23")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod23 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod23' instead.", true)]
		public virtual decimal _na_fbalp23 { get; set; }

		/// <summary>
		/// Foreign last-year period 24 is the last of that set.
		/// </summary>
		[Column("na_fbalp24")]
		[Display(Name = "F.Bal.LY.Per. 24")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalanceLastYearPeriod24 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalanceLastYearPeriod24' instead.", true)]
		public virtual decimal _na_fbalp24 { get; set; }

		[Column("na_fbalc21")]
		[Display(Name = "F.Bal.Period 21")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod21 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod21' instead.", true)]
		public virtual decimal _na_fbalc21 { get; set; }

		[Column("na_fbalc22")]
		[Display(Name = "F.Bal.Period 22")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod22 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod22' instead.", true)]
		public virtual decimal _na_fbalc22 { get; set; }

		[Column("na_fbalc23")]
		[Display(Name = "F.Bal.Period 23")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod23 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod23' instead.", true)]
		public virtual decimal _na_fbalc23 { get; set; }

		/// <summary>
		/// Foreign current period 24 is the last balance column in the class.
		/// </summary>
		[Column("na_fbalc24")]
		[Display(Name = "F.Bal.Period 24")]
		[Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignBalancePeriod24 { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ForeignBalancePeriod24' instead.", true)]
		public virtual decimal _na_fbalc24 { get; set; }

		/// <summary>
		/// The creation date is set by SetDefaultValues but is not in Fields, so a copy never
		/// overwrites the target's own creation date.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// Nothing in this class updates the modified date when other fields change. It only gets a
		/// value in SetDefaultValues.
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// State is stored as a short. RecordStatusType below is the enum view of this same value.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		// Virtual model collections

		/// <summary>
		/// Collection of cashbook nominal transfers
		/// </summary>
		[Display(Name = "Cashbook nominal transfers")]
		public virtual ICollection<CashbookNominalTransfer> CashbookNominalTransfers { get; set; }

		/// <summary>
		/// Collection of nominal transactions
		/// </summary>
		[Display(Name = "Collection of transactions")]
		public virtual ICollection<NominalTransaction> NominalTransactions { get; set; }

		/// <summary>
		/// Collection of Recurring Entries
		/// </summary>
		[Display(Name = "Collection of Recurring Entries")]
		public virtual ICollection<CashbookRecurringEntry> CashbookRecurringEntries { get; set; }

		/// <summary>
		/// A single related bank, not a collection. PreSave does not touch it, so a change of
		/// account code does not rewrite any key on it.
		/// </summary>
		[Display(Name = "Bank")]
		public virtual NominalBank NominalBank { get; set; }

		/// <summary>
		/// Collection of Nominal Histories
		/// </summary>
		[Display(Name = "Collection of Nominal Histories")]
		public virtual ICollection<NominalHistory> NominalHistories { get; set; }

		/// <summary>
		/// Collection of Pre-Journals
		/// </summary>
		[Display(Name = "Collection of Pre-Journals")]
		public virtual ICollection<NominalPreJournal> NominalPreJournals { get; set; }

		/// <summary>
		/// This mapped text decides whether the budget getter may query. Once it is non-null, the
		/// getter returns only what was cached or assigned.
		/// </summary>
		[Column("_fk_company_nacnt_nbudg_nominalbudget_nb_account")]
		[Display(Name = "Foreign key field for nacnt to nbudg - NominalAccountsNl to NominalBudgets")]
		public virtual string _VirtualForeignKeyForfkcompanynacntnbudgnominalbudgetnbaccount { get; set; }

		/// <summary>
		/// The alias's own name starts with a double underscore, which is the long property's name
		/// with its leading underscore removed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanynacntnbudgnominalbudgetnbaccount' instead.", true)]
		public virtual string __fk_company_nacnt_nbudg_nominalbudget_nb_account { get; set; }
		
		/// <summary>
		/// Lazily looks up the budget whose key starts with this account code and cost centre. The
		/// result is cached, including a null result, so the lookup runs at most once unless the
		/// setter is used.
		/// </summary>
		[Display(Name = "Budget")]
		public virtual NominalBudget NominalBudget
		{
			// The first read may hit the database, so reading NominalBudget across many accounts
			// costs up to one query per account.
			get
			{				
				// The lookup runs only while nothing has been fetched or assigned, the mapped
				// foreign-key text is null, and no budget is cached.
				if (!__FetchedNominalBudget && _VirtualForeignKeyForfkcompanynacntnbudgnominalbudgetnbaccount == default(string) && __NominalBudget == null)
				{
					// The cast is direct, so a ParentContext of another type throws
					// InvalidCastException before the null check is reached. A null context casts
					// to null and reaches the check.
					var parentContext = (CompanyDatabase)ParentContext;

					// A record built with the parameterless constructor has no context, so reading
					// this property throws unless a value was assigned first.
					if (parentContext == null)
						throw new Exception("Unable to obtain parent context");

					// The match is exact on fixed slices. NominalAccountCode must equal the full
					// first 8 characters, and CostCentreCode the next 4, so a shorter or unpadded
					// code finds nothing.
					__NominalBudget = parentContext.NominalBudgets.FirstOrDefault(p => (p.NominalAccountCode.Substring(0, 8) == NominalAccountCode) && (p.NominalAccountCode.Substring(8, 4) == CostCentreCode));
					// Set after the query, so a missing budget is remembered as null and is not
					// queried again.
					__FetchedNominalBudget = true;
				}
				// The cache is returned even when the guard skipped the lookup, so a record whose
				// foreign-key text is set and that had nothing assigned yields null.
				return __NominalBudget;
			}
			// The setter does not change NominalAccountCode or CostCentreCode. Instead, PreSave
			// later rewrites the assigned budget's key from this account's codes.
			set
			{
				// Assigning, even null, marks the budget as fetched. This stops the lazy lookup
				// and makes PreSave rewrite the assigned budget's key.
				__FetchedNominalBudget = true;
				// A budget assigned here is then the one whose key PreSave rewrites, even if it
				// was loaded for a different account.
				__NominalBudget = value;
			}
		}

		/// <summary>
		/// Only this collection and NominalPreJournals are rewritten in PreSave. Cashbook
		/// transfers, transactions, recurring entries and histories keep their stored keys when the
		/// account code changes.
		/// </summary>
		[Display(Name = "Nominal Account Notes")]
		public virtual ICollection<SystemNote> NominalAccountNotes { get; set; }

		/// <summary>
		/// Once this holds a non-null value, the cost-centre getter stops querying.
		/// </summary>
		[Column("_fk_company_nacnt_ncntr_costcentre_nc_cntr")]
		[Display(Name = "Foreign key field for ncntr to nacnt - NominalCostCentre to NominalAccountsNls")]
		public virtual string _VirtualForeignKeyForfkcompanynacntncntrcostcentrenccntr { get; set; }

		/// <summary>
		/// Alias for the cost-centre foreign-key column, blocked from use like the other aliases.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanynacntncntrcostcentrenccntr' instead.", true)]
		public virtual string __fk_company_nacnt_ncntr_costcentre_nc_cntr { get; set; }
		
		/// <summary>
		/// Lazily looks up the cost centre by code and caches it. A null result is cached too.
		/// </summary>
		[Display(Name = "Cost Centre")]
		public virtual NominalCostCentre CostCentre
		{
			// Unlike the budget lookup, which compares fixed slices of a combined key, this lookup
			// compares the whole cost-centre code for equality.
			get
			{				
				// Same guard as the budget: a lookup happens only while nothing is fetched or
				// assigned and the foreign-key text is null.
				if (!__FetchedCostCentre && _VirtualForeignKeyForfkcompanynacntncntrcostcentrenccntr == default(string) && __CostCentre == null)
				{
					// The cast is direct here too, so a context of another type throws
					// InvalidCastException.
					var parentContext = (CompanyDatabase)ParentContext;

					// Checked only when a lookup is needed, so a cost centre assigned beforehand
					// is returned without touching the context.
					if (parentContext == null)
						throw new Exception("Unable to obtain parent context");

					// Matches on CostCentreCode as it is at the first read. A later change to
					// CostCentreCode does not refresh the cached object.
					__CostCentre = parentContext.NominalCostCentres.FirstOrDefault(p => p.CostCentreCode == CostCentreCode);
					// Set after the query, so a code with no match is remembered as null and is
					// not queried again on later reads.
					__FetchedCostCentre = true;
				}
				// Returns the same object on every read until the setter replaces it.
				return __CostCentre;
			}
			set
			{
				// An assigned cost centre wins at save time, because PreSave copies its code into
				// CostCentreCode.
				__FetchedCostCentre = true;
				// Assigning null marks the cost centre as fetched with nothing cached. PreSave
				// then keeps CostCentreCode as it is, and later reads return null without
				// querying.
				__CostCentre = value;
			}
		}

		/// <summary>
		/// A plain navigation with no lazy code of its own. Nothing in this class links it to
		/// NominalDepartmentCode, so changing one does not change the other.
		/// </summary>
		[Display(Name = "Nominal Department")]
		public virtual NominalDepartment NominalDepartment { get; set; }

		/// <summary>
		/// Likewise a plain navigation, and not kept in step with NominalProjectCode by this class.
		/// </summary>
		[Display(Name = "Nominal Project")]
		public virtual NominalProject NominalProject { get; set; }

		/// <summary>
		/// A plain navigation. Neither PreSave nor the copy request touches it.
		/// </summary>
		[Display(Name = "Sub Type")]
		public virtual NominalSubType NominalSubType { get; set; }

        /// <summary>
        /// Not stored. Maps the numeric state column to an enum, where 1 is Active, 2 is Deleted
        /// and 3 is Transaction. Any other value reads as UnknownType.
        /// </summary>
        [NotMapped]
        [ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The values are held as shorts so that each comparison is made against the short
                // RecordStatus column.
                short active = 1; short deleted = 2; short transaction = 3;

                // For example, a state of 3 returns Transaction, while 0 or 4 falls through every
                // test and returns UnknownType.
                if (RecordStatus==active) return RecordStatusTypes.Active;

                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;

                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // For example, setting Deleted on a record with state 1 stores 2. Setting Transaction
            // on the same record keeps 1, so a read straight after returns Active.
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus unchanged.
                switch (value)
                {
                    // Active writes 1, the same value SetDefaultValues gives a new record.
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    // Deleted writes 2 and only changes the state column. No related record is
                    // touched here.
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

    }
}
