/*
 * Describes one company-database table for a data dictionary. It holds the table's fixed name,
 * caption, module and availability flags, a list of field descriptors built on first use, and the
 * joins that involve the table. The owning database is passed in through the internal constructor,
 * and joins are added afterwards through AddJoin; the class never creates joins itself. The field
 * list is built once and then reused. ParentJoins and ChildJoins filter the shared join list again
 * on every read, so a join added later appears in the next call.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Each member of IDataDictionaryTable except Fields is implemented explicitly, so callers
	/// reach those members only through the interface; Fields is public on the class as well.
	/// </summary>
	public class LpheadTableModel: IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, so a table that is never inspected never
		/// allocates its descriptors.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join passed to AddJoin, whichever side this table is on; ParentJoins and
		/// ChildJoins split it by reference comparison.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// The database reference is stored as given, with no null check, and is returned unchanged
		/// by Database.
		/// </summary>
		internal LpheadTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Duplicates are not checked, so adding the same join twice makes it appear twice in Joins
		/// and in the filtered lists.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

		#region ReadOnly Public Properties 
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Returns the backing list itself, typed as a read-only collection, so the count reflects
		/// joins added after the call.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		/// <summary>
		/// Module, short code, caption and table name are constants, so every instance describes
		/// the same lphead table.
		/// </summary>
		string IDataDictionaryTable.Module { get { return "Edition"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "9"; } }
		string IDataDictionaryTable.Caption { get { return "Purchase Orders"; } }
		string IDataDictionaryTable.TableName { get { return "lphead"; } }
		/// <summary>
		/// Both availability flags are fixed at false for this table.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
		#endregion
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null test builds the list on the first read only. Later reads skip
				// InitialiseFieldList, so its entries are never rebuilt.
				if (_fields == null)
					InitialiseFieldList();
				// AsReadOnly gives a new wrapper on each call, but every wrapper is a view over
				// the same cached list.
				return _fields.AsReadOnly();
			}
		}
		/// <summary>
		/// Keeps joins in which this table is the child, so the other table is the parent. For
		/// example, a join with ParentTable X and ChildTable lphead appears here. A join with
		/// lphead on both sides would appear in both this list and ChildJoins. ToList takes a
		/// snapshot, so later AddJoin calls do not change a list already returned.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

		/// <summary>
		/// The order of the Add calls sets the order in which Fields lists the descriptors. Each
		/// call passes the column name, two caption strings that are identical here, and a data
		/// type.
		/// </summary>
		private void InitialiseFieldList()
		{
			// Assigning a new list here replaces any earlier one, so calling this method again
			// would rebuild all 46 descriptors.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created","Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified","Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id","Id",FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("lh_account", "Supplier","Supplier",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_binrep", "Binary Image","Binary Image",FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("lh_cancel", "Cancelled Order","Cancelled Order",FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("lh_contact", "Contact","Contact",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_currcy", "Currency","Currency",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_cwcode", "Intended Warehouse","Intended Warehouse",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_delad1", "Delivery Address 1","Delivery Address 1",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_delad2", "Delivery Address 2","Delivery Address 2",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_delad3", "Delivery Address 3","Delivery Address 3",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_delad4", "Delivery Address 4","Delivery Address 4",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_deladpc", "Delivery Post Code","Delivery Post Code",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_delfax", "Delivery Fax Number","Delivery Fax Number",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_delnam", "Delivery Name","Delivery Name",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_deltele", "Delivery Phone No.","Delivery Phone No.",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_dplace", "Decimal Places","Decimal Places",FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("lh_edi", "EDI Processed","EDI Processed",FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("lh_edidate", "EDI Date","EDI Date",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("lh_edifile", "EDI Filename","EDI Filename",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_ediref", "EDI Reference No","EDI Reference No",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_edistat", "EDI Status","EDI Status",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_editime", "EDI Time","EDI Time",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_editx", "EDI Transmission No","EDI Transmission No",FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("lh_edivn", "EDI Version No","EDI Version No",FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("lh_exmult", "Multiply Indicator","Multiply Indicator",FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("lh_exrate", "Exchange Rate","Exchange Rate",FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("lh_ledger", "Ledger a/c code","Ledger a/c code",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_narr1", "Narrative Line 1","Narrative Line 1",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_narr2", "Narrative Line 2","Narrative Line 2",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_odisc", "Overall Discount","Overall Discount",FieldDataTypes.Decimal));
			// The two image columns and sq_memo use the Long type rather than String.
			_fields.Add(new DataDictionaryAssistantField("lh_porder", "Purchase Order Image","Purchase Order Image",FieldDataTypes.Long));
			_fields.Add(new DataDictionaryAssistantField("lh_ref", "P/Order Reference","P/Order Reference",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_ref2", "Reference","Reference",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("lh_totval", "Total Value","Total Value",FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("lh_txtrep", "Text Image","Text Image",FieldDataTypes.Long));
			_fields.Add(new DataDictionaryAssistantField("lh_unique", "EDI Unique Ident","EDI Unique Ident",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment","Date Last Amendment",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment","Time Last Amendment",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended","User Last Amended",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created","Date Created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created","Time Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created","User Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments","Comments",FieldDataTypes.Long));
			// Declared as Object, the only field in this table with that type.
			_fields.Add(new DataDictionaryAssistantField("state", "State","State",FieldDataTypes.Object));
		}
	}
}
