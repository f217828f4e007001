using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	[System.CodeDom.Compiler.GeneratedCode("CodeGeneratorTable", "cwcat")]
	public class CwcatTableModel: IDataDictionaryTable
	{
		//private members
		private List<IDataDictionaryField>  _fields;
		private IDataDictionaryDatabase _database = null;

		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


		//constructor
		internal CwcatTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
			
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#region IDataDictionaryTable implementation
		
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
			get { return "Gateway"; }
		}
		
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "K"; }
		}
		
		string IDataDictionaryTable.Caption
		{
			get { return "Gateway Category"; }
		}
		
		string IDataDictionaryTable.TableName
		{
			get { return "cwcat"; }
		}
		
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return false ; }
		}
		
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return false ; }
		}
		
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
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}
		#endregion //IDataDictionaryTable implementation

		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			
			_fields.Add(new DataDictionaryAssistantField("cg_code", "Category Code", "Category Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cg_desc", "Category Description", "Category Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cg_lupdate", "Last Updated Date", "Last Updated Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("cg_luptime", "Last Updated Time", "Last Updated Time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Autoinc));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RowState));
			
		}
	} //CwcatTableModel
} //Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
