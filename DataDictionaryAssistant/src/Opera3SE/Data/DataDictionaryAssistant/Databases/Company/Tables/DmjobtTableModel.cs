/*
 * Describes the dmjobt table through the same data dictionary interfaces, with CS1591 warnings
 * suppressed until the restore at the end. The module "Sales Pipeline Management", short code,
 * caption, name and availability flags are constants. A six-entry field list is built lazily on
 * the first read of Fields. Joins are added through AddJoin into a single list, from which
 * ParentJoins and ChildJoins filter snapshot copies by which end of each join is this instance.
 */
#pragma warning disable 1591

using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	
	
	/// <summary>
	/// Represents the TABLE [dbo].[dmjobt]
	/// </summary>
	public class DmjobtTableModel : global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read, after which it holds the same six descriptors for the
		/// life of the instance.
		/// </summary>
		private global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields; 
		private global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null; 
		/// <summary>
		/// Shared by all the join getters and created with the instance, so it is never null.
		/// </summary>
		private global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();
		
		internal DmjobtTableModel(global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		/// <summary>
		/// No null or duplicate check is made, so a join added twice is reported twice.
		/// </summary>
		internal void AddJoin(global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
		{
 			_joins.Add(join);
		}
		
		global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
		{
 			get
 			{
 				return _database;
 			}
		}
		
		/// <summary>
		/// Hands out the stored list itself, so later AddJoin calls are visible through a
		/// collection a caller already holds.
		/// </summary>
		global::System.Collections.Generic.IReadOnlyCollection<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
		{
 			get
 			{
				return _joins;
			}
		}

		/// <summary>
		/// The module name, short code, caption, table name and both availability flags (true) are
		/// fixed return values.
		/// </summary>
		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
		{
 			get
 			{
				return "Sales Pipeline Management"; 
 			}
		}
		
		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
		{
 			get
 			{
				return "X"; 
 			}
		}
		
		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
		{
 			get
 			{
				return "Job Titles"; 
 			}
		}

		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
		{
 			get
 			{
				return "dmjobt"; 
 			}
		}
		
		bool global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
		{
 			get
 			{
				return true; 
 			}
		}
				
		bool global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
		{
 			get
 			{
				return true; 
 			}
		}
		
		public global::System.Collections.Generic.IReadOnlyCollection<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
		{
 			get
 			{
				// Builds the list only on the first read; later reads reuse it.
				if(_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}
		
		global::System.Collections.Generic.IReadOnlyCollection<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
		{
 			get
 			{
				// Keeps the joins whose ChildTable is this instance and copies them into a new
				// list. Joins added later are absent from a view already returned. A join with
				// both ends set to this instance also appears in ChildJoins.
				return new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>(_joins.Where(j => j.ChildTable == this)).AsReadOnly();
 			}
		}
		
		global::System.Collections.Generic.IReadOnlyCollection<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
		{
 			get
 			{
				// Keeps the joins whose ParentTable is this instance, again as a copy taken at the
				// time of the call.
				return new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>(_joins.Where(j => j.ParentTable == this)).AsReadOnly();
 			}
		}
		
		private void InitialiseFieldList()
		{
			_fields = new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
			// Entries run in alphabetical order of column name. Each one passes the column name,
			// the same caption twice, and a FieldDataTypes value.
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("code", "Job Title Code", "Job Title Code", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("descript", "Job Title Description", "Job Title Description", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			// id is the only AutoIncrement column here, and state is the only Varchar one; code
			// and descript use Character.
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Varchar));
		}
	}
}

#pragma warning restore 1591
