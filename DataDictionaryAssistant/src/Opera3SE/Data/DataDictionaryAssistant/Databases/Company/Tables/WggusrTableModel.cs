/*
 * Presents the Payroll table wggusr to the data dictionary. Its descriptive properties return
 * fixed strings or true, and Fields fills and caches its list on first use. The owning database
 * adds joins through AddJoin. Joins exposes the whole list, while ParentJoins and ChildJoins pick
 * out the joins where this object is the child or the parent.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class WggusrTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null means the list is not built yet; the Fields getter checks this before every read.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal WggusrTableModel(IDataDictionaryDatabase parentDatabase) {
			this._database = parentDatabase;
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
			get {
				return this._joins;
			}
		}
		
		string IDataDictionaryTable.Module {
			get {
				return @"Payroll";
			}
		}

		string IDataDictionaryTable.ModuleShortCode {
			get {
				return @"W";
			}
		}

		string IDataDictionaryTable.Caption {
			get {
				return @"Gov. Gateway Users";
			}
		}

		string IDataDictionaryTable.TableName {
			get {
				return @"wggusr";
			}
		}
		
		bool IDataDictionaryTable.IsAvailableInXRL {
			get {
				
				return true;
			}
		}
		
		bool IDataDictionaryTable.IsAvailableInReportingServices {
			get {
				
				return true;
			}
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields {
			get {
				if (_fields == null)
					InitialiseFieldList();
				// Each read wraps the same cached list in a new read-only view, so callers cannot
				// add to it through this property.
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
			get {
				return _joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly();
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
			get {
				// Compares by reference against this instance; a join with this table on both
				// sides would appear both here and in ParentJoins.
				return _joins.Where(j=>j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		
		private void InitialiseFieldList()
		{
			// Each entry passes a name, two text labels (identical in every entry here) and a data
			// type; wgu_srvtxc is the only int32 entry.
			_fields = new List<IDataDictionaryField>();
			
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.date));
			
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.date));
			
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.guid));
			
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.blob));
			
			_fields.Add(new DataDictionaryAssistantField("wgu_code", "Gov. gat. user code", "Gov. gat. user code", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wgu_desc", "Description", "Description", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wgu_srvtxc", "QUASALIX P6/P9 Service", "QUASALIX P6/P9 Service", FieldDataTypes.int32));
			
			_fields.Add(new DataDictionaryAssistantField("wgu_usrid", "User ID", "User ID", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wgu_usrop", "Opera user", "Opera user", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wgu_usrpw", "User password", "User password", FieldDataTypes.str));
			
		}
	}
}
