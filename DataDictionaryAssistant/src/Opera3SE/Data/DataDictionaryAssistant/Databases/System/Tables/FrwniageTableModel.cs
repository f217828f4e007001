/*
 * Describes one table to the data dictionary through IDataDictionaryTable, using a fixed table
 * name, caption and flags. It also holds a field list that is built only when first needed, and
 * the joins that the owning code adds through AddJoin. ParentJoins and ChildJoins both filter that
 * one join list, keeping the joins where this instance is the child side or the parent side. A
 * join shows up in them only once it has been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
	public class FrwniageTableModel : IDataDictionaryTable 
	{
		/// <summary>
		/// Stays null until Fields is first read, which calls InitialiseFieldList to fill it.
		/// </summary>
		private List<IDataDictionaryField> _fields; 
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every added join, whichever side this table is on.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		internal FrwniageTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		/// <summary>
		/// Does not check for duplicates, so adding the same join twice lists it twice in Joins,
		/// ParentJoins and ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }
		#region IDataDictionaryTable Interface
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; }}
		/// <summary>
		/// Returns the live list, so joins added later are visible through a reference obtained
		/// earlier.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; }}
		/// <summary>
		/// Module and ModuleShortCode return empty strings, not null.
		/// </summary>
		string IDataDictionaryTable.Module { get { return ""; }}
		string IDataDictionaryTable.ModuleShortCode { get { return ""; }}
		string IDataDictionaryTable.Caption { get { return "NI age band"; }}
		string IDataDictionaryTable.TableName { get { return "frwniage"; }}
		bool IDataDictionaryTable.IsAvailableInXRL { get { return false; }}
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; }}
		public IReadOnlyCollection<IDataDictionaryField> Fields 
		{ 
			get
			{
				// The first read builds the list, and later reads reuse it.
				if(_fields == null) InitialiseFieldList();
				// The read-only wrapper stops callers adding or removing fields.
				return _fields.AsReadOnly();
			} 
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Matches by reference to this instance. ToList takes a snapshot, so a later
				// AddJoin does not change a collection already returned.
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
	
		#region Field Definitions
		void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			// Builds 14 fields in alphabetical order of column name, and each caption and
			// description equals the display name.
			_fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id","Id","Id",FieldDataTypes.AutoInc));
			_fields.Add(new DataDictionaryAssistantField("state","State","State",FieldDataTypes.Binary));
			_fields.Add(new DataDictionaryAssistantField("wni_agefr","Wni_agefr","Wni_agefr",FieldDataTypes.Long));
			_fields.Add(new DataDictionaryAssistantField("wni_ageto","Wni_ageto","Wni_ageto",FieldDataTypes.Long));
			_fields.Add(new DataDictionaryAssistantField("wni_dtfr","Wni_dtfr","Wni_dtfr",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("wni_freep","Wni_freep","Wni_freep",FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wni_izenr","Wni_izenr","Wni_izenr",FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wni_lettrs","Wni_lettrs","Wni_lettrs",FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("wni_mapex","Wni_mapex","Wni_mapex",FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("wni_rate","Wni_rate","Wni_rate",FieldDataTypes.Long));
			_fields.Add(new DataDictionaryAssistantField("wni_type","Wni_type","Wni_type",FieldDataTypes.Long));
			_fields.Add(new DataDictionaryAssistantField("wni_year","Wni_year","Wni_year",FieldDataTypes.Long));
		}
		#endregion
	}
}
