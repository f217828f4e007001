using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Describes the fixed-asset category groups table; it follows the same lazy field and join
	/// pattern as the other table models.
	/// </summary>
	public class FgroupTableModel: IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal FgroupTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// No duplicate check is made here; each call appends another entry.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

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
				return "Category Groups";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "fgroup";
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
				// Builds the field list on the first read only; later reads share the same list.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Compares by reference, so only joins whose child table is this exact instance are
			// returned; the result is a fresh copy taken at call time.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Joins that name this instance as their parent table; a join naming it as both parent
			// and child appears in both lists.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}


		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("fg_cagrp", "Category Group Code", "Category Group Code", FieldDataTypes.Character));
			_fields.Add(new Core.DataDictionaryAssistantField("fg_desc", "Description", "Description", FieldDataTypes.Character));
			_fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.RecordId));
			_fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
		}
    }
}
