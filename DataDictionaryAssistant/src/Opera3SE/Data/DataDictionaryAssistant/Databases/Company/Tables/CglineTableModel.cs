/*
 * Describes the "cgline" table to a data dictionary through IDataDictionaryTable: a fixed module,
 * caption, table name and availability flags, a field list built on demand, and joins supplied
 * from outside. The owning database is fixed at construction. Joins are appended through the
 * internal AddJoin, and the ParentJoins and ChildJoins views filter that one shared list by which
 * side of each join is this instance. The field list is built once, on the first read of Fields,
 * and reused after that. One field, ci_creator, also carries a shortlist of coded values built by
 * a separate helper.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Most members are explicit interface implementations, so they are reachable only through an
	/// IDataDictionaryTable reference; Fields is the public exception.
	/// </summary>
	public class CglineTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, when InitialiseFieldList fills it; nothing adds
		/// to it afterwards.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds joins with this table on either side. It starts empty and only grows, with no
		/// duplicate check, so adding the same join twice makes it appear twice in Joins and in the
		/// matching filtered view.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal CglineTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Accepts any join without checking it. A null entry would make ParentJoins and ChildJoins
		/// throw when their filters read j.ChildTable or j.ParentTable.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#region Database objects

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}

		/// <summary>
		/// Unfiltered, so it contains the joins in both directions, unlike ParentJoins and
		/// ChildJoins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}

		#endregion Database objects

		#region Provider objects

		string IDataDictionaryTable.Module
		{
			get
			{
				 return "Stock Control";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				 return "C";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				 return "G.R.N. Lines";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				 return "cgline";
			}
		}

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

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null check gives lazy construction; each read returns a new read-only
				// wrapper over the same cached list.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps joins whose ChildTable is this instance, that is, the links up to parent
				// tables. The == on interface references compares identity, so a join naming a
				// different CglineTableModel object is excluded. A join with this table on both
				// sides appears here and in ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirror of ParentJoins: joins where this instance is the parent. ToList takes a
				// snapshot, so joins added later show up only on the next read.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// The order of the Add calls is the order Fields exposes. Each field passes the same text
		/// as its second and third arguments.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("ci_account"
				, "Supplier Account"
				, "Supplier Account"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_assgnd"
				, "Quantity Assigned"
				, "Quantity Assigned"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_balqty"
				, "Balance Quantity"
				, "Balance Quantity"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_bkware"
				, "W'house b'ked into"
				, "W'house b'ked into"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_chref"
				, "GRN Reference"
				, "GRN Reference"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_cnref"
				, "Stock Reference"
				, "Stock Reference"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_condit"
				, "Receipt Condition"
				, "Receipt Condition"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_cost"
				, "Unit cost"
				, "Unit cost"
				, FieldDataTypes.BigInt
			));

			// Built by a helper rather than inline because this field also needs its shortlist
			// values added before it joins the list.
			_fields.Add(Field_ci_creator());

			_fields.Add(new DataDictionaryAssistantField("ci_dcline"
				, "Picked P.O. Line"
				, "Picked P.O. Line"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_dcref"
				, "Picked P.O. Ref"
				, "Picked P.O. Ref"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_delqual"
				, "Last Del Quality"
				, "Last Del Quality"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_desc"
				, "Supp's description"
				, "Supp's description"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_dnote"
				, "Delivery Note. Ref."
				, "Delivery Note. Ref."
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_lc"
				, "Total Landed Cost"
				, "Total Landed Cost"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_line"
				, "Line Number"
				, "Line Number"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_qtymat"
				, "Quantity Matched"
				, "Quantity Matched"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_qtyrcv"
				, "Quantity Received"
				, "Quantity Received"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_qtyrel"
				, "Quantity Released"
				, "Quantity Released"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_qtyret"
				, "Quantity RTV'd"
				, "Quantity RTV'd"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_reldate"
				, "Last Released Date"
				, "Last Released Date"
				, FieldDataTypes.Date
			));

			_fields.Add(new DataDictionaryAssistantField("ci_relqty"
				, "Quantity To Release"
				, "Quantity To Release"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_sfied"
				, "Satisfied"
				, "Satisfied"
				, FieldDataTypes.Bit
			));

			_fields.Add(new DataDictionaryAssistantField("ci_supref"
				, "Supplier Stock Ref"
				, "Supplier Stock Ref"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_towh"
				, "Destination W/H"
				, "Destination W/H"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("ci_value"
				, "Value of Delivery"
				, "Value of Delivery"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_weight"
				, "Weight Received"
				, "Weight Received"
				, FieldDataTypes.BigInt
			));

			_fields.Add(new DataDictionaryAssistantField("ci_woref"
				, "Picked W.O. Ref"
				, "Picked W.O. Ref"
				, FieldDataTypes.Text
			));

			_fields.Add(new DataDictionaryAssistantField("datecreated"
				, "Date created"
				, "Date created"
				, FieldDataTypes.Date
			));

			_fields.Add(new DataDictionaryAssistantField("datemodified"
				, "Date modified"
				, "Date modified"
				, FieldDataTypes.Date
			));

			_fields.Add(new DataDictionaryAssistantField("id"
				, "Id"
				, "Id"
				, FieldDataTypes.Guid
			));

			_fields.Add(new DataDictionaryAssistantField("sq_memo"
				, "Comments"
				, "Comments"
				, FieldDataTypes.Memo
			));

			// The state column is a whole number, as in cghead.
			_fields.Add(new DataDictionaryAssistantField("state"
				, "State"
				, "State"
				, FieldDataTypes.Integer
			));

		}

		/// <summary>
		/// Builds ci_creator as a text field and attaches four code-to-label pairs, in the order
		/// shown, before returning it to InitialiseFieldList.
		/// </summary>
		private DataDictionaryAssistantField Field_ci_creator()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ci_creator"
				, "GRN Originator"
				, "GRN Originator"
				, FieldDataTypes.Text
			);

			// The empty code has its own entry, so a blank stored value still maps to a label,
			// "Direct Receipt", distinct from the "DRCPT" entry below.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(""
				, "DirectReceipt"
				, "Direct Receipt"
				, "Direct Receipt"
			));

			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("DRCPT"
				, "DirectReceipts"
				, "Direct Receipts"
				, "Direct Receipts"
			));

			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("DGRN"
				, "GRNReceipts"
				, "GRN Receipts"
				, "GRN Receipts"
			));

			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("DPOP"
				, "POPReceipts"
				, "POP Receipts"
				, "POP Receipts"
			));

			return field;
		}
		#endregion Provider objects

	}
}
