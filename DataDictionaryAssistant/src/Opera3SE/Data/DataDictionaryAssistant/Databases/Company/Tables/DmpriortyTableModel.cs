/*
 * Provides the data dictionary entry for the dmpriorty table, with fixed module and caption
 * values, six columns built on first access, and joins that other code registers through AddJoin.
 * Only Fields is public, and the other members are reached through the IDataDictionaryTable
 * interface.
 */
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmpriortyTableModel : IDataDictionaryTable
	{
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Starts empty, and join objects reach it only through AddJoin after construction.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal  DmpriortyTableModel(IDataDictionaryDatabase parentDatabase)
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
		string IDataDictionaryTable.Caption { get {return "SOP Billing Priority";} }
		string IDataDictionaryTable.TableName { get {return "dmpriorty";} }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get {
				if (_fields == null)
					InitialiseFieldList();
				// InitialiseFieldList runs only while the list is still null, so the column set is
				// created once per instance.
				return _fields.AsReadOnly(); 
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins 
		{ 
			// Matches by reference, so a join counts only when its ChildTable is this same object.
			// The list returned is a snapshot taken when it is read.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } 
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins 
		{ 
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } 
		}
		
		/// <summary>
		/// Columns are added in alphabetical order of column name, each with its data type last.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
			_fields.Add( new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.String));
			_fields.Add( new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add( new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add( new DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.String));
			_fields.Add( new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add( new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
		}
	}
}
