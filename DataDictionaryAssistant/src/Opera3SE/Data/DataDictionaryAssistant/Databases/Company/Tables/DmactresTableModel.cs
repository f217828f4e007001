/*
 * Describes the "dmactres" table for the data dictionary: fixed metadata comes from explicit
 * interface members, and the field list is built lazily on first read of Fields. Joins are
 * registered through AddJoin and kept in one list. ParentJoins and ChildJoins split that list by
 * which side of each join this instance is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmactresTableModel : IDataDictionaryTable
    {
		/// <summary>
		/// Null until Fields is first read, then filled once by InitialiseFieldList.
		/// </summary>
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal DmactresTableModel(IDataDictionaryDatabase parentDatabase) 
		{
			_database = parentDatabase;
		}
		
		/// <summary>
		/// Has no duplicate check, so a join added twice appears twice in Joins and in both
		/// filtered views.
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
			// Returns the live list typed as read-only, so joins added later by AddJoin show up in
			// it.
			get { return _joins; }
		}
		
		string IDataDictionaryTable.Module 
		{
			get { return "Sales Pipeline Management"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "X"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Activity Results"; }
		}
		
		string IDataDictionaryTable.TableName
		{
			get { return "dmactres"; }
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
				if (_fields == null) InitialiseFieldList();
				// Wraps the list so callers can't add or remove fields.
				return _fields.AsReadOnly();
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Builds a new list on each read, so the result is a snapshot that later AddJoin calls
			// don't change.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();  }
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();  }
		}
		
		private void InitialiseFieldList()
		{
			// Seven fixed columns, added in alphabetical order of column name.
			_fields = new List<IDataDictionaryField>();
			
			_fields.Add(new DataDictionaryAssistantField("code", "Result Code", "Result Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("descript", "Result Description", "Result Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("formtype", "Record Type", "Record Type", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
		}
    }
}
