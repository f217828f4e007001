/*
 * Describes the cname table to the data dictionary assistant. Fixed facts about the table come
 * from explicit interface members. The column list is built once, the first time Fields is read.
 * Joins are handed in after construction through AddJoin and kept in one shared list. ParentJoins
 * and ChildJoins filter that list by which side of each join points at this instance, so a join
 * has to hold this exact object to show up in either view.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// A table's metadata lives on the instance: the owning database, the joins added so far, and
	/// the field list once it has been built. Only Database, Joins, ParentJoins, ChildJoins and
	/// Fields vary; every other interface member returns a constant.
	/// </summary>
	public class CnameTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, and from then on holds the same list for the life
		/// of the instance. The null value is what tells Fields whether the list still has to be
		/// built.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Set only by the constructor and never checked, so Database returns exactly what the
		/// creator passed in, null included.
		/// </summary>
		private IDataDictionaryDatabase _database = null;

		/// <summary>
		/// Starts as an empty list, so Joins, ParentJoins and ChildJoins all return empty
		/// collections until AddJoin has been called. It holds joins where this table is on either
		/// side.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Being internal, this can only be called from this assembly, which lets the owning
		/// database build its tables and link them to itself.
		/// </summary>
		internal CnameTableModel(IDataDictionaryDatabase parentDatabase)
		{ _database = parentDatabase; }

		/// <summary>
		/// Appends without checking for duplicates. Adding the same join twice makes it appear
		/// twice in Joins and in whichever filtered view it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		#region IDataDictionaryTable Implementation
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Hands back the live backing list typed as a read-only collection, so joins added later
		/// through AddJoin show up through a reference that was obtained earlier.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		/// <summary>
		/// These members return constants, so every instance reports the same module, short code,
		/// caption and table name whatever database it belongs to.
		/// </summary>
		string IDataDictionaryTable.Module { get { return "Stock Control"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "C"; } }
		string IDataDictionaryTable.Caption { get { return "Names (Stk)"; } }
		string IDataDictionaryTable.TableName { get { return "cname"; } }
		/// <summary>
		/// Both availability flags are fixed at true, and this class has no per-instance switch for
		/// either.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		#endregion

		/// <summary>
		/// Public rather than an explicit implementation, so callers holding the class type can
		/// read it without casting. Each read wraps the cached list in a new read-only wrapper, so
		/// callers cannot add or remove fields.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null check makes InitialiseFieldList run only on the first read. Later reads
				// reuse the same 92 field objects, so changes made to a field object are seen by
				// every later reader.
				if (_fields == null)
					InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Selects joins in which this table is the child, meaning joins that lead to its parents.
		/// Interfaces cannot overload ==, so the test is reference equality with this instance.
		/// Each call makes a new list, so a collection already returned does not change when
		/// AddJoin runs later.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Example: a join whose ParentTable is another table and whose ChildTable is this
				// one appears here and not in ChildJoins. A join with this table on both sides
				// appears in both.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}
		/// <summary>
		/// The mirror of ParentJoins: it keeps joins in which this table is the parent. The
		/// snapshot and reference-equality rules are the same.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Builds a new list and replaces the field, so any earlier list would be dropped. Fields
		/// only calls this while the field is null. Columns are added in alphabetical order of
		/// column name, with the four unprefixed columns last. Each descriptor takes the column
		/// name, two identical caption strings and a data type.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("cn_alloc", "Quantity Allocated", "Quantity Allocated", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_allowpo", "Allow P/Order", "Allow P/Order", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_allowso", "Allow S/Order", "Allow S/Order", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_alt1", "Alt. Code 1", "Alt. Code 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_alt2", "Alt. Code 2", "Alt. Code 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_alt3", "Alt. Code 3", "Alt. Code 3", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_anal", "Analysis Code", "Analysis Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_applylc", "Apply Landed Costs", "Apply Landed Costs", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_assmflg", "Assembly Item", "Assembly Item", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_assmmin", "Minimum", "Minimum", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_barcode", "Bar Code", "Bar Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_cat", "Search Ref 1", "Search Ref 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_cat2", "Search Ref 2", "Search Ref 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_catag", "Category Key", "Category Key", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_cntorig", "Origin Country", "Origin Country", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_comcode", "Commodity Code", "Commodity Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_compwip", "Component WIP", "Component WIP", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_cost", "Cost Price", "Cost Price", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_defwh", "Default W/H", "Default W/H", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_desc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_discmat", "Discount Matrix Code", "Discount Matrix Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_dormant", "Dormant", "Dormant", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_drawref", "Drawing Reference", "Drawing Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_eimport", "Stock Equip Import Flag", "Stock Equip Import Flag", FieldDataTypes.Boolean));
			// Comes from a helper rather than an inline constructor because this field needs its
			// shortlist values attached before it is added. The call keeps its alphabetical place
			// between cn_eimport and cn_exten.
			_fields.Add(Field_cn_estore());
			_fields.Add(new DataDictionaryAssistantField("cn_exten", "Extension Desc.", "Extension Desc.", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("cn_extra1", "Extra field 1", "Extra field 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_extra2", "Extra field 2", "Extra field 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_fact", "Factor", "Factor", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_freest", "Free Stock Quantity", "Free Stock Quantity", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_grossw", "Unit gross weight", "Unit gross weight", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_instock", "Quantity In Stock", "Quantity In Stock", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_kitting", "Kitting", "Kitting", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_labcost", "Labour Cost", "Labour Cost", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_lastiss", "Last Issued", "Last Issued", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cn_lastrct", "Last Receipt", "Last Receipt", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cn_lc", "Unit Landed Cost", "Unit Landed Cost", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_lcost", "Last Cost Price", "Last Cost Price", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_line", "Line Disc.", "Line Disc.", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_lineovr", "Override L.Disc SP", "Override L.Disc SP", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_linesal", "Line  Disc for SP", "Line  Disc for SP", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_llc", "Last Unit Landed Cost", "Last Unit Landed Cost", FieldDataTypes.Decimal));
			// The last update is stored as a Date field plus a separate String time field
			// (cn_luptime). The BOM update just below is a single DateTime field instead.
			_fields.Add(new DataDictionaryAssistantField("cn_lupdate", "Update date", "Update date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cn_lupdbom", "BOM Edit Last Update", "BOM Edit Last Update", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("cn_luptime", "Update time", "Update time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_mantime", "Manufacturing Time", "Manufacturing Time", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_matcost", "Material Cost", "Material Cost", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_memo", "Memo", "Memo", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("cn_modcode", "Stock Model Code", "Stock Model Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_model", "Model", "Model", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_nbatch", "Next Batch Number", "Next Batch Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_ndate", "Next Price Start", "Next Price Start", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cn_nsell", "Next Price", "Next Price", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_nserial", "Next Serial Number", "Next Serial Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_ntmass", "Net Mass Qty", "Net Mass Qty", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_oanal", "Anal Code Override", "Anal Code Override", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_onorder", "Quantity On Order", "Quantity On Order", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_opanal", "PAnal Code Override", "PAnal Code Override", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_over", "Overall Disc.", "Overall Disc.", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_oversal", "Over. Disc for SP", "Over. Disc for SP", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_pacsize", "Default Pack Size", "Default Pack Size", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_panal", "Purchase Code", "Purchase Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_phassm", "Phantom", "Phantom", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_pict", "Picture", "Picture", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("cn_prodtpe", "Stock Product Code", "Stock Product Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_ref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_revchrg", "Reverse Charge Indicator", "Reverse Charge Indicator", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_revisn", "Drawing Revision", "Drawing Revision", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_saleord", "Sales Order Qty", "Sales Order Qty", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_sdate1", "Sale Start Date", "Sale Start Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cn_sdate2", "Sale End Date", "Sale End Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cn_sell", "Selling Price", "Selling Price", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_sett", "Sett. Disc", "Sett. Disc", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_settsal", "Sett. Disc for SP", "Sett. Disc for SP", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cn_ssell", "Sale Price", "Sale Price", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_supdate", "Superseded Date", "Superseded Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cn_super", "Superseded By", "Superseded By", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_supunit", "Supp. Units", "Supp. Units", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_thumb", "Thumbnail", "Thumbnail", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("cn_unitv", "Unit Volume", "Unit Volume", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_unitw", "Unit Weight", "Unit Weight", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_wcat", "Gateway Category", "Gateway Category", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cn_woalloc", "WO Allocated", "WO Allocated", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("cn_workord", "Works Order Qty", "Works Order Qty", FieldDataTypes.Decimal));
			// These four columns have no cn_ prefix and are added after all the prefixed columns.
			// The id column is the only Int in the table, and state is the only Text.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Text));
		}

		/// <summary>
		/// Builds the cn_estore column as a String field and attaches three shortlist values. Each
		/// value pairs a stored code with a name and two identical captions, and they are added in
		/// the order shown. The helper returns the finished field for InitialiseFieldList to add.
		/// </summary>
		private DataDictionaryAssistantField Field_cn_estore()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("cn_estore", "Gateway flag", "Gateway flag", FieldDataTypes.String);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NeverUsed", "Never used", "Never used"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "CurrentlyUsed", "Currently used", "Currently used"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "FormerlyUsed", "Formerly used", "Formerly used"));
			return field;
		}
	}
}
