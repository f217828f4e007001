/*
 * Describes the dmphasedet table of the company database for the data dictionary, with fixed
 * module, caption and name values, a column list built on first request, and joins supplied from
 * outside. The owning database passes itself to the constructor, and joins added later are split
 * into parent and child views by comparing their table references with this instance.
 */
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmphasedetTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read, which fills it once so later reads reuse the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal  DmphasedetTableModel(IDataDictionaryDatabase parentDatabase)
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
			// Returns the backing list itself, so joins added later through AddJoin show up for
			// anyone holding this reference.
			get { return _joins; }
		}
		
		string IDataDictionaryTable.Module { get {return "Service Management";} }
		string IDataDictionaryTable.ModuleShortCode { get {return "T";} }
		string IDataDictionaryTable.Caption { get {return "Project Phase Templa";} }
		string IDataDictionaryTable.TableName { get {return "dmphasedet";} }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get {
				if (_fields == null)
					InitialiseFieldList();
				return _fields.AsReadOnly(); 
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins 
		{ 
			// Keeps joins whose child is this very instance; ToList copies the matches, so the
			// result does not change after later AddJoin calls. A join whose parent and child are
			// both this table appears here and in ChildJoins.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } 
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins 
		{ 
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } 
		}
		
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
			// Columns are listed in alphabetical order of column name, each with its data type
			// last.
			_fields.Add( new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add( new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add( new DataDictionaryAssistantField("days", "Days To Complete", "Days To Complete", FieldDataTypes.Integer));
			_fields.Add( new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add( new DataDictionaryAssistantField("order", "Order", "Order", FieldDataTypes.Integer));
			_fields.Add( new DataDictionaryAssistantField("phasedesc", "Phase Description", "Phase Description", FieldDataTypes.String));
			_fields.Add( new DataDictionaryAssistantField("phasedetid", "ID", "ID", FieldDataTypes.Guid));
			_fields.Add( new DataDictionaryAssistantField("phasetplid", "Phase Template ID", "Phase Template ID", FieldDataTypes.Guid));
			_fields.Add( new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
		}
	}
}
