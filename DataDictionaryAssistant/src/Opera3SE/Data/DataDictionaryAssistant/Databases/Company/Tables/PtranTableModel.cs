/*
 * Describes one table, "ptran", for the data dictionary. It reports the table's module, caption,
 * name and two availability flags as fixed values, and builds its column list the first time
 * Fields is read. Columns that hold coded values are built by the private Field_ helpers, which
 * attach shortlists that map each stored code to display names. Joins are not known when the table
 * is constructed. Code in the same assembly adds them afterwards through AddJoin, and reads sort
 * them into parent and child joins by checking which end of each join is this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Most interface members are implemented explicitly, so they are reachable only through an
	/// IDataDictionaryTable reference. Fields is public and can be read straight from the class.
	/// </summary>
	public class PtranTableModel : IDataDictionaryTable
	{
		#region Private fields

		/// <summary>
		/// Stays null until Fields is first read. Null is the only sign that the list has not been
		/// built yet, so nothing else may assign it.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		/// <summary>
		/// Set once by the constructor and never changed afterwards. A null parent is stored as
		/// given and returned as-is by Database.
		/// </summary>
		private IDataDictionaryDatabase _database = null;

		/// <summary>
		/// Holds every join touching this table, whichever end it is on. ParentJoins and ChildJoins
		/// filter this single list rather than keeping two.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		#endregion

		#region Constructors

		/// <summary>
		/// The constructor does not build the fields, so creating a table stays cheap until
		/// something reads Fields.
		/// </summary>
		internal PtranTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// There is no duplicate check, so adding the same join twice makes it appear twice in
		/// Joins and in the filtered lists. A null entry would make ParentJoins and ChildJoins
		/// throw when their filters read its ends.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#endregion

		#region IDataDictionaryTable interface

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}

		/// <summary>
		/// Returns the live backing list rather than a copy. Joins added later therefore show up in
		/// a collection a caller already holds, unlike the snapshots from ParentJoins and
		/// ChildJoins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		/// <summary>
		/// Module, short code, caption and table name are constants. They do not depend on the
		/// parent database passed to the constructor.
		/// </summary>
		string IDataDictionaryTable.Module
		{
			get
			{
				return "Purchase Ledger";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "P";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Transactions";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "ptran";
			}
		}

		/// <summary>
		/// Both availability flags return true unconditionally, so this table is offered to both
		/// consumers.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return true;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return true;
			}
		}

		#endregion

		/// <summary>
		/// On the first read _fields is null, so InitialiseFieldList fills it with 54 entries.
		/// Later reads skip the build and wrap the same list again. Each call returns a new
		/// read-only view over one shared list, so the entries never change after the first read.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Picks the joins in which this table is the child end. For a join whose ParentTable is
		/// another table X and whose ChildTable is this instance, the join lands here and links
		/// this table up to X. The comparison is by reference on the interface, and each call
		/// builds a fresh list.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// This is the mirror of ParentJoins and keeps the joins where this instance is the parent
		/// end. A join with this table at both ends appears in both lists.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		#region Field Implementation methods

		/// <summary>
		/// Assigns a fresh list and then appends in a fixed order, which is the order callers of
		/// Fields see. The entries run in ascending field name: datecreated, datemodified, id, the
		/// pt_ columns, then state. A new column keeps that order only if it is inserted at its
		/// alphabetical place. Coded columns are built by the helpers below, and plain ones are
		/// built inline.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "datecreated",
				caption: "Date created",
				description: "Date created",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "datemodified",
				caption: "Date modified",
				description: "Date modified",
				fieldDataType: FieldDataTypes.typeDate));

			// Shares the caption "Unique ID" with pt_unique further down, but this one is
			// typeAutoId while that one is typeChar. Only fieldName tells the two apart.
			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "id",
				caption: "Unique ID",
				description: "Unique ID",
				fieldDataType: FieldDataTypes.typeAutoId));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_account",
				caption: "Account",
				description: "Account",
				fieldDataType: FieldDataTypes.typeChar));

			// The helper returns the field with its shortlist already filled, so the list holds
			// the complete field from the start.
			_fields.Add(Field_pt_adjsv());

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_adval",
				caption: "Adv.Allocated Value",
				description: "Adv.Allocated Value",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(Field_pt_advance());

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_apadoc",
				caption: "AP Reference",
				description: "AP Reference",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_cbtype",
				caption: "Cashbook Type",
				description: "Cashbook Type",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_crdate",
				caption: "Creation Date",
				description: "Creation Date",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_dueday",
				caption: "Due Date",
				description: "Due Date",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_entry",
				caption: "Cashbook Entry Ref",
				description: "Cashbook Entry Ref",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_eurind",
				caption: "Euro Conversion flag",
				description: "Euro Conversion flag",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_euro",
				caption: "Euro Value",
				description: "Euro Value",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fadval",
				caption: "Adv.Allocated Val. F",
				description: "Adv.Allocated Val. F",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fcbal",
				caption: "Foreign Balance",
				description: "Foreign Balance",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fcdec",
				caption: "F.Decimal Places",
				description: "F.Decimal Places",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fcmult",
				caption: "F.Multiply",
				description: "F.Multiply",
				fieldDataType: FieldDataTypes.typeLogical));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fcrate",
				caption: "F.Exch. Rate",
				description: "F.Exch. Rate",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fcurr",
				caption: "F.Currency",
				description: "F.Currency",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fcval",
				caption: "Foreign Value",
				description: "Foreign Value",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_fcvat",
				caption: "Foreign VAT",
				description: "Foreign VAT",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(Field_pt_held());

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_lastpay",
				caption: "Last Payment",
				description: "Last Payment",
				fieldDataType: FieldDataTypes.typeDate));

			// This is the only memo-typed column in the list.
			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_memo",
				caption: "Memo",
				description: "Memo",
				fieldDataType: FieldDataTypes.typeMemo));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_nlpdate",
				caption: "NL Posting Date",
				description: "NL Posting Date",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_origcur",
				caption: "Holds original currency",
				description: "Holds original currency",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(Field_pt_paid());

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_payadvl",
				caption: "Bal hold for adv pay",
				description: "Bal hold for adv pay",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_payday",
				caption: "Pay Date",
				description: "Pay Date",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_payflag",
				caption: "Paid Flag",
				description: "Paid Flag",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_pedate",
				caption: "Period End Date",
				description: "Period End Date",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_plimage",
				caption: "AP Image",
				description: "AP Image",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(Field_pt_pyroute());

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_rcode",
				caption: "Reason",
				description: "Reason",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_rdate",
				caption: "Held Date",
				description: "Held Date",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_revchrg",
				caption: "Reverse Charge",
				description: "Reverse Charge",
				fieldDataType: FieldDataTypes.typeLogical));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_ruser",
				caption: "Held By",
				description: "Held By",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_set1",
				caption: "Sett.1 Disc. Percent",
				description: "Sett.1 Disc. Percent",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_set1day",
				caption: "S1 Discount Days",
				description: "S1 Discount Days",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_set2",
				caption: "Sett.2 Disc. Percent",
				description: "Sett.2 Disc. Percent",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_set2day",
				caption: "S2 Discount Days",
				description: "S2 Discount Days",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_supref",
				caption: "Supp's Reference",
				description: "Supp's Reference",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_suptype",
				caption: "Purchase Type",
				description: "Purchase Type",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_trbal",
				caption: "Balance",
				description: "Balance",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_trdate",
				caption: "Date",
				description: "Date",
				fieldDataType: FieldDataTypes.typeDate));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_trref",
				caption: "Reference",
				description: "Reference",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(Field_pt_trtype());

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_trvalue",
				caption: "Value",
				description: "Value",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_unique",
				caption: "Unique ID",
				description: "Unique ID",
				fieldDataType: FieldDataTypes.typeChar));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_vatset1",
				caption: "VAT Aft. Sett. Disc. 1",
				description: "VAT Aft. Sett. Disc. 1",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_vatset2",
				caption: "VAT Aft. Sett. Disc. 2",
				description: "VAT Aft. Sett. Disc. 2",
				fieldDataType: FieldDataTypes.typeDouble));

			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "pt_vatval",
				caption: "VAT Value",
				description: "VAT Value",
				fieldDataType: FieldDataTypes.typeDouble));

			// Added last to keep the alphabetical order, and it is the only binary-typed column.
			_fields.Add(new DataDictionaryAssistantField(
				fieldName: "state",
				caption: "State",
				description: "State",
				fieldDataType: FieldDataTypes.typeBinary));

		}

		/// <summary>
		/// The column is typeDouble, yet the shortlist codes are the strings "0" to "2". Each entry
		/// takes the stored code first, then an identifier-like name, then two display texts that
		/// are identical in every entry in this file.
		/// </summary>
		private DataDictionaryAssistantField Field_pt_adjsv()
		{
			var field = new DataDictionaryAssistantField(
				fieldName: "pt_adjsv",
				caption: "Sett. Disc. VAT Adj.",
				description: "Sett. Disc. VAT Adj.",
				fieldDataType: FieldDataTypes.typeDouble);


			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement DiscountountVAT Adjustment", "Settlement DiscountountVAT Adjustment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));

			return field;
		}

		private DataDictionaryAssistantField Field_pt_advance()
		{
			var field = new DataDictionaryAssistantField(
				fieldName: "pt_advance",
				caption: "Advanced",
				description: "Advanced",
				fieldDataType: FieldDataTypes.typeChar);


			// Both a blank code and "N" read as No, so an empty column and "N" show the same text.
			// They are separate entries whose names differ only in case, "no" and "No", so
			// anything matching names exactly sees two distinct names.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

			return field;
		}

		private DataDictionaryAssistantField Field_pt_held()
		{
			var field = new DataDictionaryAssistantField(
				fieldName: "pt_held",
				caption: "Held",
				description: "Held",
				fieldDataType: FieldDataTypes.typeChar);


			// Uses the same three-way mapping as pt_advance: blank and "N" both show No, and "Y"
			// shows Yes.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));

			return field;
		}

		private DataDictionaryAssistantField Field_pt_paid()
		{
			var field = new DataDictionaryAssistantField(
				fieldName: "pt_paid",
				caption: "Paid",
				description: "Paid",
				fieldDataType: FieldDataTypes.typeChar);


			// A blank code here means Not Paid rather than No. "A", "B" and "P" cover the
			// remaining three states, for four entries in all.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotPaid", "Not Paid", "Not Paid"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Alloc", "Alloc", "Alloc"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "Balance", "Balance", "Balance"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Paid", "Paid", "Paid"));

			return field;
		}

		private DataDictionaryAssistantField Field_pt_pyroute()
		{
			var field = new DataDictionaryAssistantField(
				fieldName: "pt_pyroute",
				caption: "Payment Route",
				description: "Payment Route",
				fieldDataType: FieldDataTypes.typeDouble);


			// As with pt_adjsv, a double column is given string codes "0" to "2", which map to
			// manual, cheque and BACS authorisation routes.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Manual", "Manual", "Manual"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "AuthoriseCheques", "Authorise Cheques", "Authorise Cheques"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "AuthoriseBACS", "Authorise BACS", "Authorise BACS"));

			return field;
		}

		private DataDictionaryAssistantField Field_pt_trtype()
		{
			var field = new DataDictionaryAssistantField(
				fieldName: "pt_trtype",
				caption: "Type",
				description: "Type",
				fieldDataType: FieldDataTypes.typeChar);


			// Seven transaction type codes are added. The letter is not always the name's initial:
			// "F" maps to Refund and "B" to BroughtForward, so a code should be looked up here
			// rather than inferred from the name.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Adjust", "Adjust", "Adjust"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Discount", "Discount", "Discount"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Payment", "Payment", "Payment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Refund", "Refund", "Refund"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));

			return field;
		}

		#endregion
	}
}
