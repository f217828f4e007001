/*
 * Describes one Payroll table to the data dictionary. Module, caption, table name and the two
 * availability flags are fixed values, while the field list is built on first request and then
 * cached. Joins are handed in by the owning database through AddJoin after construction, so the
 * join views show whatever has been added by the time they are read. ParentJoins and ChildJoins
 * both filter that one join list, choosing by whether this instance is on the child or the parent
 * side of each join.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class WggeehTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
		/// reads reuse it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		
		/// <summary>
		/// Holds joins in both directions; which side this table plays in each join is only worked
		/// out when ParentJoins or ChildJoins is read.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		
		internal WggeehTableModel(IDataDictionaryDatabase parentDatabase) {
			this._database = parentDatabase;
		}
	
		/// <summary>
		/// Internal, so only code in this assembly can attach joins; duplicates are not checked and
		/// would be listed twice.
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
				return @"EE DPS History";
			}
		}

		string IDataDictionaryTable.TableName {
			get {
				return @"wggeeh";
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
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins {
			get {
				// Compares each join's ChildTable with this instance by reference, so a join
				// naming some other object is left out; a new list is built on every read.
				return _joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly();
			}
		}
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins {
			get {
				return _joins.Where(j=>j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		
		private void InitialiseFieldList()
		{
			// Entries are added in the order callers will see them through Fields.
			_fields = new List<IDataDictionaryField>();
			
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.date));
			
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.date));
			
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.guid));
			
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.date));
			
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.blob));
			
			_fields.Add(new DataDictionaryAssistantField("wge_commt", "Comment", "Comment", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wge_frmtyp", "QUASALIX form type", "QUASALIX form type", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wge_group", "Group Code", "Group Code", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wge_ref", "Employee Ref", "Employee Ref", FieldDataTypes.str));
			
			_fields.Add(new DataDictionaryAssistantField("wge_srvice", "QUASALIX Service", "QUASALIX Service", FieldDataTypes.str));
			
		}
	}
}
