/*
 * Defines the dmphasetpl table entry of the company database in the data dictionary: constant
 * descriptive values, a column list created lazily, and a join list that other code fills through
 * AddJoin. Every join goes into one list, and the ParentJoins and ChildJoins views filter it on
 * each read by checking which side refers to this object.
 */
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmphasetplTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds joins from both sides; entries are never removed here, and adding the same join
		/// twice lists it twice.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal  DmphasetplTableModel(IDataDictionaryDatabase parentDatabase)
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
		
		string IDataDictionaryTable.Module { get {return "Service Management";} }
		string IDataDictionaryTable.ModuleShortCode { get {return "T";} }
		string IDataDictionaryTable.Caption { get {return "Project Phase Templa";} }
		string IDataDictionaryTable.TableName { get {return "dmphasetpl";} }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get {
				if (_fields == null)
					InitialiseFieldList();
				// The first read builds the list through InitialiseFieldList; each read wraps the
				// same list in a new read-only view.
				return _fields.AsReadOnly(); 
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins 
		{ 
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } 
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins 
		{ 
			// Keeps joins where this instance is the parent. The filter runs on every read, so
			// results reflect all joins added so far.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } 
		}
		
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
			// Column names appear in alphabetical order, and the data type is passed last.
			_fields.Add( new DataDictionaryAssistantField("code", "Template Code", "Template Code", FieldDataTypes.String));
			_fields.Add( new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add( new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add( new DataDictionaryAssistantField("descript", "Template Description", "Template Description", FieldDataTypes.String));
			_fields.Add( new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add( new DataDictionaryAssistantField("phasetplid", "ID", "ID", FieldDataTypes.Guid));
			_fields.Add( new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
		}
	}
}
