/*
 * Describes the drhead requisition header table to the data dictionary through
 * IDataDictionaryTable, giving a fixed module, caption, table name and availability flags, a
 * column list built on demand, and joins supplied from outside. The owning database passes itself
 * to the internal constructor and registers joins with AddJoin. ParentJoins and ChildJoins filter
 * that one list by which end of each join is this instance. The first read of Fields builds the
 * column list. One column, dh_onorder, is built by a helper that attaches a fixed list of allowed
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	
	/// <summary>
	/// Apart from Fields, every member is an explicit interface implementation and is reachable
	/// only through IDataDictionaryTable.
	/// </summary>
	public class DrheadTableModel : IDataDictionaryTable
	{

		
		/// <summary>
		/// Stays null until the first read of Fields.
		/// </summary>
		List<IDataDictionaryField> _fields;

		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Joins where this table is parent or child share this list. Nothing removes entries, and
		/// duplicates are kept.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal DrheadTableModel(IDataDictionaryDatabase parentDatabase) {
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

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get 
			{
				// Returns the backing list itself, so later AddJoin calls are visible through
				// earlier references.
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
				return "D";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Requisition Headers";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "drhead";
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
				// Builds the list once, on the first read. Later reads wrap the same list in a new
				// read-only view, so callers cannot add columns.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Each read returns a new snapshot of the joins whose child end is this object,
				// matched by reference. A self-join appears both here and in ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirrors ParentJoins, matching on the parent end instead.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}


		/// <summary>
		/// Adds the columns in a fixed order sorted by column name, and Fields returns them in that
		/// order.
		/// </summary>
		void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
				_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			

				_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			

				_fields.Add(new DataDictionaryAssistantField("dh_autdate", "Date Authorised", "Date Authorised", FieldDataTypes.Date));
			

				_fields.Add(new DataDictionaryAssistantField("dh_authed", "Authorised", "Authorised", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dh_ddref", "Department", "Department", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("dh_dnref", "For Individual", "For Individual", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("dh_dnrefa", "Authorised By", "Authorised By", FieldDataTypes.Character));
			

				// Calls a helper instead of constructing the field inline, because this column
				// also carries a list of allowed values.
				_fields.Add(Field_dh_onorder());
			

				_fields.Add(new DataDictionaryAssistantField("dh_printed", "Printed", "Printed", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dh_ref", "Document Reference", "Document Reference", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("dh_satdate", "Date Satisfied", "Date Satisfied", FieldDataTypes.Date));
			

				_fields.Add(new DataDictionaryAssistantField("dh_sfied", "Satisfied", "Satisfied", FieldDataTypes.Byte));
			

				_fields.Add(new DataDictionaryAssistantField("dh_totval", "Total Value", "Total Value", FieldDataTypes.Decimal));
			

				_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			

				_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
			

				// The time columns are typed as Character, unlike the Date-typed date columns, so
				// times are held as text.
				_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
			

				_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Character));
			

				_fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
			

				_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
			
		}

		/// <summary>
		/// Builds the Integer-typed dh_onorder column and attaches four coded values, one for each
		/// order status.
		/// </summary>
		DataDictionaryAssistantField Field_dh_onorder()
		{
			 DataDictionaryAssistantField field = new DataDictionaryAssistantField("dh_onorder", "On Order", "On Order", FieldDataTypes.Integer);
				
				 // The codes are the strings "1" to "4" even though the field is Integer, so a
				 // stored 2 matches the "2" entry, labelled Ordered. The second argument is the
				 // label with spaces and slashes removed, as in PProgressed for P/Progressed.
				 field.AddShortlistValue(new Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistentFieldShortlistValue("1", "Progress", "Progress", "Progress"));
				
				 field.AddShortlistValue(new Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistentFieldShortlistValue("2", "Ordered", "Ordered", "Ordered"));
				
				 field.AddShortlistValue(new Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistentFieldShortlistValue("3", "PProgressed", "P/Progressed", "P/Progressed"));
				
				 field.AddShortlistValue(new Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistentFieldShortlistValue("4", "PurchaseOrdered", "Purchase Ordered", "Purchase Ordered"));
				
			// Returns the field with all four values already attached, so callers of Fields never
			// see it without its value list.
			return field;
		}
	}
}
