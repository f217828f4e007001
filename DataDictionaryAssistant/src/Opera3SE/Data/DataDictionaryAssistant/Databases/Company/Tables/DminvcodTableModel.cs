/*
 * Describes the dminvcod table through the data dictionary interfaces, with CS1591 (missing XML
 * comment) warnings turned off until the matching restore at the end. Fixed metadata comes from
 * constant getters: module "Service Management", short code, caption, table name and both
 * availability flags. The field list is built on the first read of Fields, and joins are pushed in
 * from outside through AddJoin. Every join goes into one shared list, which is split on demand
 * into parent and child views by comparing each join's ends with this instance. Every property
 * except Fields is an explicit interface implementation, reachable only through an
 * IDataDictionaryTable reference.
 */
#pragma warning disable 1591

using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	
	
	/// <summary>
	/// Represents the TABLE [dbo].[dminvcod]
	/// </summary>
	public class DminvcodTableModel : global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read. InitialiseFieldList then fills it once, and every
		/// later read reuses that same list.
		/// </summary>
		private global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields; 
		private global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null; 
		/// <summary>
		/// Holds every join given to AddJoin, whichever end of it this table sits on. It is created
		/// with the instance, so AddJoin and the join getters never meet a null list.
		/// </summary>
		private global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();
		
		/// <summary>
		/// Internal, so only code in this assembly can create the model. The database reference is
		/// stored as given, with no null check, and the Database property hands it back unchanged.
		/// </summary>
		internal DminvcodTableModel(global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		
		/// <summary>
		/// Appends with no null or duplicate check. Adding the same join twice makes it appear
		/// twice in Joins and in whichever of ParentJoins or ChildJoins it matches.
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
		/// Returns the stored list itself rather than a copy, so joins added later through AddJoin
		/// also show up in a collection a caller already holds.
		/// </summary>
		global::System.Collections.Generic.IReadOnlyCollection<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
		{
 			get
 			{
				return _joins;
			}
		}

		/// <summary>
		/// Module, short code, caption and table name are constant strings. Nothing in the class
		/// changes them, so every call gives the same value.
		/// </summary>
		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
		{
 			get
 			{
				return "Service Management"; 
 			}
		}
		
		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
		{
 			get
 			{
				return "T"; 
 			}
		}
		
		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
		{
 			get
 			{
				return "Helpdesk Job Types"; 
 			}
		}

		string global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
		{
 			get
 			{
				return "dminvcod"; 
 			}
		}
		
		/// <summary>
		/// Both availability flags are constant true for this table.
		/// </summary>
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
				// Only the first read builds the list. An existing list is never rebuilt, so the
				// 27 field entries are created once per instance.
				if(_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the stored list without copying it, so callers cannot add or
				// remove fields through the returned collection.
				return _fields.AsReadOnly();
			}
		}
		
		global::System.Collections.Generic.IReadOnlyCollection<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
		{
 			get
 			{
				// Keeps the joins whose ChildTable is this instance, compared with ==, and copies
				// them into a new list. Joins added afterwards are therefore missing from a view
				// already returned. A join with both ends set to this instance appears here and in
				// ChildJoins.
				return new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>(_joins.Where(j => j.ChildTable == this)).AsReadOnly();
 			}
		}
		
		global::System.Collections.Generic.IReadOnlyCollection<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
		{
 			get
 			{
				// Mirrors ParentJoins but keeps the joins whose ParentTable is this instance. It
				// is also a snapshot taken when the property is read.
				return new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>(_joins.Where(j => j.ParentTable == this)).AsReadOnly();
 			}
		}
		
		/// <summary>
		/// Builds the field descriptors in alphabetical order of column name. Each entry passes
		/// DataDictionaryAssistantField the column name, the same caption text twice, and a
		/// FieldDataTypes value.
		/// </summary>
		private void InitialiseFieldList()
		{
			// A fresh list replaces any earlier one, which is why Fields calls this only while
			// _fields is null.
			_fields = new global::System.Collections.Generic.List<global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("allocownid", "Default Allocate To", "Default Allocate To", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("billto", "Default Bill To", "Default Bill To", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("calldesc", "Default Call Description", "Default Call Description", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("faultcode", "Default Fault Code", "Default Fault Code", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			// Besides id, the allocownid, insurerid, ownerid and repstatid columns are also given
			// the AutoIncrement type.
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("insurerid", "Default Insurer ID", "Default Insurer ID", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("jtcharge", "Charge Flag", "Charge Flag", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("jtcode", "Code", "Code", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("jtdesc", "Description", "Description", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("jtfixed", "Fixed Price Via Quotation", "Fixed Price Via Quotation", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("jtfoc", "FOC Flag", "FOC Flag", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("jtjc", "N/ A", "N/ A", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("jtopp", "Create Opportunity", "Create Opportunity", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("outcome", "Default Outcome Code", "Default Outcome Code", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ownerid", "Default Owner ID", "Default Owner ID", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("pipeexcl", "Exclude From Pipeline", "Exclude From Pipeline", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
			// plusdays is the only Integer entry in this table.
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("plusdays", "Forcasted Close + Days", "Forcasted Close + Days", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("priority", "Default Priority", "Default Priority", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("referred", "Opportunity Referral Method", "Opportunity Referral Method", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("repstatid", "Default Subcontractor ID", "Default Subcontractor ID", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrement));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("resolution", "Default Call Resolution", "Default Call Resolution", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("salestage", "Opportunity Sales Stage", "Opportunity Sales Stage", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("saletype", "Opportunity Sales Type", "Opportunity Sales Type", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("slaprofile", "Default SLA Profile Override", "Default SLA Profile Override", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
			// state is the only Varchar entry. The other text columns use Character, except
			// calldesc, which uses Memo.
			_fields.Add(new global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Varchar));
		}
	}
}

#pragma warning restore 1591
