/*
 * Describes the "ldetl" table for the data dictionary assistant. The module, caption, name and
 * availability flags are fixed values. The field list is built on first read. Joins are collected
 * through AddJoin, which is internal like the constructor, so only code in this assembly can
 * register them. ParentJoins and ChildJoins are recomputed on every read by filtering the stored
 * joins on whether this instance is the join's child or parent table. A join therefore shows up in
 * them only if it was added before the read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class LdetlTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Initialised at declaration so AddJoin and the join properties work before any join is
		/// added, giving empty collections rather than a null failure.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		private IDataDictionaryDatabase _database = null;

		internal LdetlTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

#region IDataDictionaryTable  implementation
		/// <summary>
		/// Appends without checking for duplicates, so adding the same join twice makes it appear
		/// twice in Joins and in whichever of ParentJoins or ChildJoins it matches.
		/// </summary>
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
			get { return "Edition"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "9"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "EDI Lookup Details"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "ldetl"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false; }
		}

		/// <summary>
		/// Public as well as satisfying the interface, so it is the only member here readable
		/// through the class type without a cast. The list is built once and reused, and each read
		/// returns a fresh read-only wrapper over that same list.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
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
				// The == compares references, so only joins whose ChildTable is this exact
				// instance are kept. ToList takes a snapshot, so joins added afterwards are
				// missing from a collection already returned.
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

#region Data dictionary fields
		/// <summary>
		/// The order of the Add calls is the order callers see in Fields, here alphabetical by
		/// column name.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.datetime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.datetime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.identity));
			_fields.Add(new DataDictionaryAssistantField("ll_code", "Table Name", "Table Name", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ll_desc", "Table Entry Desc.", "Table Entry Desc.", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ll_entry", "Table Entry Code", "Table Entry Code", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("ll_special", "Special Use", "Special Use", FieldDataTypes.@string));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.memo));
		}
#endregion
	}
}
