/*
 * Describes the purchase ledger table "preasn" to the data dictionary through IDataDictionaryTable
 * members. Most of these members return fixed strings or flags. The six field definitions are
 * built only when Fields is first read. Joins are collected through AddJoin and later split into
 * parent and child views by comparing each join's tables with this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class PreasnTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts empty and only grows through AddJoin. AddJoin does no duplicate check, so a join
		/// added twice is listed twice.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal PreasnTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Hands out the live list rather than a copy, so joins added after this call are visible
		/// through the returned collection.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		string IDataDictionaryTable.Module { get { return "Purchase Ledger"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "P"; } }
		string IDataDictionaryTable.Caption { get { return "Reasons for Holding"; } }
		string IDataDictionaryTable.TableName { get { return "preasn"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		/// <summary>
		/// The first read builds the list, and every later read reuses it inside a new read-only
		/// wrapper.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
		/// <summary>
		/// Reference comparison picks the joins where this table is the child. ToList takes a
		/// snapshot, so joins added afterwards do not appear in a result already returned.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }
		
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("po_code", "Reason", "Reason", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("po_desc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
		}
	}
}
