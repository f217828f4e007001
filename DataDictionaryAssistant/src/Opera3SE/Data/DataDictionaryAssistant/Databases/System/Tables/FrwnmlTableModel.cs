/*
 * Describes the "frwnml" table through IDataDictionaryTable, captioned as min and living wages.
 * Its metadata is fixed, and its column list is built the first time Fields is read. Joins are
 * registered through AddJoin, and ParentJoins and ChildJoins are filtered out of that single list
 * by comparing each join's ends with this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

	public class FrwnmlTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read; InitialiseFieldList fills it once and later reads reuse
		/// it.
		/// </summary>
		List<IDataDictionaryField> _fields;
		/// <summary>
		/// Holds every join registered for this table, on either side; ParentJoins and ChildJoins
		/// split it by which end is this instance.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		IDataDictionaryDatabase _database = null;

		internal FrwnmlTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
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
				return _joins;
			}
		}

		string IDataDictionaryTable.Module
		{
			get
			{
				return "";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "Min and living wages";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return @"frwnml";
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
				// The first read pays for creating the field objects; each later call returns a
				// new read-only wrapper over the same list.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps joins whose child end is this table; == on the interface compares
				// references, and ToList takes a snapshot, so joins added later need a fresh read.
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

		private void InitialiseFieldList()
		{
			// The order of the Add calls is the order Fields reports. Each entry gives the column
			// name, two labels and a data type.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.TimeStamp));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.TimeStamp));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Incrementing));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RowVersion));
			_fields.Add(new DataDictionaryAssistantField("wmw_desc", "Wmw_desc", "Wmw_desc", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("wmw_dtfr", "Wmw_dtfr", "Wmw_dtfr", FieldDataTypes.TimeStamp));
			_fields.Add(new DataDictionaryAssistantField("wmw_fromag", "Wmw_fromag", "Wmw_fromag", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wmw_status", "Wmw_status", "Wmw_status", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wmw_toag", "Wmw_toag", "Wmw_toag", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("wmw_type", "Wmw_type", "Wmw_type", FieldDataTypes.String));
		}
	}
}
