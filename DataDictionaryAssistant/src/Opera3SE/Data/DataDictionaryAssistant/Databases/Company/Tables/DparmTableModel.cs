/*
 * Describes the dparm parameters table to the data dictionary through IDataDictionaryTable, giving
 * a fixed module, caption, table name and availability flags, a column list built on demand, and
 * joins supplied from outside. The owning database passes itself to the internal constructor and
 * then registers joins with AddJoin. Joins, ParentJoins and ChildJoins all read that one join
 * list, and the last two filter it by which end of each join is this instance. Fields builds the
 * column list on its first read and reuses it afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	
	/// <summary>
	/// Every member except Fields is an explicit interface implementation, so callers must go
	/// through IDataDictionaryTable to reach them.
	/// </summary>
	public class DparmTableModel : IDataDictionaryTable
	{

		
		/// <summary>
		/// Stays null until Fields is first read, when InitialiseFieldList fills it once.
		/// </summary>
		List<IDataDictionaryField> _fields;

		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds joins at either end of this table in one list. It is never cleared, and AddJoin
		/// does no duplicate check, so a join added twice is reported twice.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal DparmTableModel(IDataDictionaryDatabase parentDatabase) {
			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join) {
			_joins.Add(join);
		}
		
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get 
			{
				return _database;
			}
		}

		/// <summary>
		/// Returns the live list rather than a copy, so joins added later also show up through a
		/// reference obtained earlier.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get 
			{
				return _joins;
			}
		}

		string IDataDictionaryTable.Module
		{
			get
			{
				return "Purchase Order Processing";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				// Uses the same module name and short code as DrheadTableModel, which places both
				// tables in the same module.
				return "D";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Parameters";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "dparm";
			}
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return false;
			}
		}
		
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return false;
			}
		}
		
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The null check means the list is built only on the first read. Every later read
				// returns a fresh read-only wrapper over the same list.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps the joins whose child end is this object, compared by reference. A join
				// with this table at both ends appears here and in ChildJoins. Each read copies
				// the matches into a new list, so the result does not change when joins are added
				// later.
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


		/// <summary>
		/// Adds the columns in a fixed order sorted by column name, and Fields reports them in that
		/// order. Each entry passes the column name, the same label twice, and the data type.
		/// </summary>
		void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
				_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			

				_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			

				_fields.Add(new DataDictionaryAssistantField("dp_crsprod", "Create Supp.Product", "Create Supp.Product", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dp_dcref", "Next Purchase Order", "Next Purchase Order", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("dp_deldel", "Delete Invoiced P/Os", "Delete Invoiced P/Os", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dp_dhref", "Next Requisition", "Next Requisition", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("dp_dorspr", "Allow Dormant for Sup Products", "Allow Dormant for Sup Products", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dp_duref", "Next Uncommitted Ord", "Next Uncommitted Ord", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("dp_months", "Display Last No of Months Data", "Display Last No of Months Data", FieldDataTypes.Integer));
			

				_fields.Add(new DataDictionaryAssistantField("dp_mref", "Model Reference", "Model Reference", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("dp_noimage", "Do Not Hold PO Image", "Do Not Hold PO Image", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dp_overrpo", "Allow PO Override", "Allow PO Override", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dp_prnseq", "Print In Line Seq", "Print In Line Seq", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dp_sprorder", "Supplier Product Order", "Supplier Product Order", FieldDataTypes.Integer));
			

				_fields.Add(new DataDictionaryAssistantField("dp_updcspr", "Update Supplier Product", "Update Supplier Product", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			

				_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
			

				// The amendment time is typed as Character rather than Date, so it is held as text
				// next to the Date-typed sq_amdate.
				_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
			

				_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
			
		}
	}
}
