/*
 * Describes the journal memo table to the data dictionary, in the same shape as the nominal
 * history model. It has constant metadata, a column list built on first read, and joins added
 * through AddJoin. Unlike that model, it reports itself as unavailable to XRL and Reporting
 * Services. Its image and memo columns use the MemoBin type.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class NjmemoTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


		internal NjmemoTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		string IDataDictionaryTable.Module { get { return "Nominal Ledger"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "N"; } }
		string IDataDictionaryTable.Caption { get { return "Journal Memo"; } }
		string IDataDictionaryTable.TableName { get { return "njmemo"; } }
		/// <summary>
		/// Both availability flags return false here, where the nominal history model returns true.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }


		/// <summary>
		/// Public rather than explicit, so Fields is reachable on the class type as well as through
		/// the interface.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds the list. AsReadOnly wraps that same list, so no caller
				// can add or remove columns.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Builds a new filtered list on every read; if nothing was added through AddJoin, both
			// join queries return empty collections.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// A self-join, where this table is on both sides, is returned here and by ParentJoins.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}


		/// <summary>
		/// Columns follow alphabetical column-name order; id is the only AutoIncrement column.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
			// nj_binrep is a flag, as the other *_binrep columns are; the image and memo columns are MemoBin.
			_fields.Add(new DataDictionaryAssistantField("nj_binrep", "Binary Image", "Binary Image", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("nj_image", "Journal Report Image", "Journal Report Image", FieldDataTypes.MemoBin));
			_fields.Add(new DataDictionaryAssistantField("nj_journal", "Journal Number", "Journal Number", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("nj_memo", "Journal Memo", "Journal Memo", FieldDataTypes.MemoBin));
			_fields.Add(new DataDictionaryAssistantField("nj_txtrep", "Text Image", "Text Image", FieldDataTypes.MemoBin));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
		}
	}
}
