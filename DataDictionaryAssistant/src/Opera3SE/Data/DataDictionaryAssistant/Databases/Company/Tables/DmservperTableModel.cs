/*
 * Describes the "dmservper" table for the data dictionary, with the same structure as the other
 * table model. Fixed metadata comes from constant explicit interface members, and a 13-entry
 * column list is built lazily on first read of Fields. Joins registered through AddJoin are kept
 * in one list, which ParentJoins and ChildJoins split by comparing each join's ends with this
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmservperTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Empty until AddJoin is called. The join objects decide which end this table is on.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal DmservperTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		internal void AddJoin(IDataDictionaryJoin join)
		{
	        _joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Service Management"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "T"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Contract Periods"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "dmservper"; }
		}

	    bool IDataDictionaryTable.IsAvailableInXRL
	    {
	        get { return true; }
	    }

	    bool IDataDictionaryTable.IsAvailableInReportingServices
	    {
	        get { return true; }
	    }

	    public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Builds the list once. Later reads of Fields return views of that same list.
				if (_fields == null)
					InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Keeps joins whose child end is this instance, compared by reference, and copies them
			// into a fresh list per call.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Keeps joins whose parent end is this instance. A join whose ends are both this table
			// would appear in both collections.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		private void InitialiseFieldList()
		{
	        _fields = new List<IDataDictionaryField>();

			
// Entries are added in alphabetical order of column name, and that order is kept by Fields.
_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("enddate", "End Date", "End Date", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("freecalls", "Free Callouts", "Free Callouts", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("freecallsa", "Free Calls Used", "Free Calls Used", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("freehours", "Free Hours", "Free Hours", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("freehoursa", "Free Hours Used", "Free Hours Used", FieldDataTypes.Numeric));
_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("periodno", "Period No", "Period No", FieldDataTypes.Numeric));
// Both servid and servperid repeat the column name as their text arguments.
_fields.Add(new DataDictionaryAssistantField("servid", "servid", "servid", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("servperid", "servperid", "servperid", FieldDataTypes.Integer));
_fields.Add(new DataDictionaryAssistantField("startdate", "Start Date", "Start Date", FieldDataTypes.Date));
_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
		}
	}
}
