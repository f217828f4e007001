using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Describes the fixed-asset custom field data table for the data dictionary; fields are built
	/// on first read and joins are added after construction.
	/// </summary>
	public class FcfdtaTableModel: IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal FcfdtaTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Duplicates are not checked, so adding the same join twice makes it appear twice in Joins
		/// and in the parent or child lists.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the live list itself, so later AddJoin calls show through any reference
			// already handed out.
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get
			{
				return "Fixed Assets";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "F";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Custom Field Data";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "fcfdta";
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
				// The field list is built once, on first read, and reused afterwards; this check
				// is not locked, so two threads reading at once could each build it.
				if (_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the cached list, so callers cannot add or remove fields through
				// it.
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Joins are told apart by reference equality against this instance, so a join only
			// counts here if it names this very object as its child table.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}


		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("fd_asset", "Asset", "Asset", FieldDataTypes.Character));
			_fields.Add(new Core.DataDictionaryAssistantField("fd_field", "Field Name", "Field Name", FieldDataTypes.Character));
			_fields.Add(new Core.DataDictionaryAssistantField("fd_sub", "Sub Asset", "Sub Asset", FieldDataTypes.Character));
			_fields.Add(new Core.DataDictionaryAssistantField("fd_value", "Field Value", "Field Value", FieldDataTypes.Memo));
			_fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.RecordId));
			_fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
		}
    }
}
