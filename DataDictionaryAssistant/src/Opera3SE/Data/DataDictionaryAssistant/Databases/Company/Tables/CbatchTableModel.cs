/*
 * Describes the cbatch table to the data dictionary under the Stock Control module with short code
 * C, listing twenty columns that are created when Fields is first read. Joins supplied through
 * AddJoin are held in a single list. Joins exposes that list as it is, while ParentJoins and
 * ChildJoins filter it on every read by which end of each join points at this instance. The
 * constructor only records the owning database, so fields and joins can be queried in any order
 * after construction.
 */
#region Usings
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class CbatchTableModel : IDataDictionaryTable
	{
		#region Member Variables
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Initialised at declaration rather than in the constructor, so the join properties never
		/// see a null list, even before any AddJoin call.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		#endregion

		#region Constructors
		internal CbatchTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		#endregion

		#region [IDataDictionaryTable] members
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the live list typed as a read-only interface, so a join added later through
			// AddJoin is visible to a caller already holding this collection.
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Stock Control"; }
		}
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "C"; }
		}
		string IDataDictionaryTable.Caption
		{
			get { return "Batch Numbers"; }
		}
		string IDataDictionaryTable.TableName
		{
			get { return "cbatch"; }
		}
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}
		public System.Collections.Generic.IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null)
					InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps the joins where this table is the child end; ToList takes a snapshot, so
				// later AddJoin calls do not change a collection already returned. A join with
				// neither end set to this instance appears in Joins but in neither this list nor
				// ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		#endregion

		/// <summary>
		/// Called only from the Fields getter while _fields is still null. Columns are added in
		/// ascending column-name order, and Fields returns them in that order. Each column passes
		/// its name, then the same label twice, then its data type.
		/// </summary>
		void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("cb_cgline", "Delivery Line No.", "Delivery Line No.", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cb_chref", "G.R.N. Reference", "G.R.N. Reference", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("cb_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("cb_cost", "Cost Price", "Cost Price", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cb_crline", "RTV Line Number", "RTV Line Number", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cb_crref", "RTV Reference", "RTV Reference", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("cb_cubref", "Batch No.", "Batch No.", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("cb_lc", "Landed Cost", "Landed Cost", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cb_moved", "Moved Quantity", "Moved Quantity", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cb_qty", "Batch Quantity", "Batch Quantity", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cb_qtyret", "Return Quantity", "Return Quantity", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cb_return", "Has Been R.T.V.'d", "Has Been R.T.V.'d", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cb_sellby", "Sell by Date", "Sell by Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cb_slotno", "Supplier's Lot No.", "Supplier's Lot No.", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("cb_status", "Used By Applications", "Used By Applications", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cb_useby", "Use by Date", "Use by Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
		}
	}
}
