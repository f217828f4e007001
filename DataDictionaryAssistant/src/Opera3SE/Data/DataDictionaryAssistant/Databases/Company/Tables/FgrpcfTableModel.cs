using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Describes the fixed-asset custom field definitions table; fields are built lazily and joins
	/// are supplied after construction.
	/// </summary>
	public class FgrpcfTableModel: IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal FgrpcfTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Exposes the underlying list directly rather than a copy.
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
				return "Custom Fields";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "fgrpcf";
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
				// The list is created on first access and cached; no lock guards this step.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Selected by reference identity with this object, and copied so that later AddJoin
			// calls do not change a list already returned.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Child joins are those whose parent table is this instance, again compared by
			// reference.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}


		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("fr_cagrp", "Category Group", "Category Group", FieldDataTypes.Character));
			_fields.Add(new Core.DataDictionaryAssistantField("fr_field", "Field Name", "Field Name", FieldDataTypes.Character));
			_fields.Add(new Core.DataDictionaryAssistantField("fr_format", "Field Format", "Field Format", FieldDataTypes.Memo));
			_fields.Add(new Core.DataDictionaryAssistantField("fr_type", "Field Type", "Field Type", FieldDataTypes.Integer));
			_fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.RecordId));
			_fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
		}
    }
}
