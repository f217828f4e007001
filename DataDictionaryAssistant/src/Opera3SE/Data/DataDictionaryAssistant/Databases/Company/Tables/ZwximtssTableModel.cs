/*
 * Describes one database table to a data dictionary. It reports a fixed name, caption, module and
 * availability flags, builds its nine-field list the first time Fields is read, and holds joins
 * that code in the same assembly adds through AddJoin. ParentJoins and ChildJoins filter that one
 * join list by which side of each join points at this instance. Joins must therefore be added
 * before those properties are read if the answers are to be complete.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class ZwximtssTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
	{
		/// <summary>
		/// Null until Fields is first read; after that it keeps the same list for the life of the
		/// object.
		/// </summary>
		private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;
		private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
      /// <summary>
      /// Starts empty and grows only through AddJoin; Joins, ParentJoins and ChildJoins all read
      /// from it.
      /// </summary>
      private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();
		/// <summary>
		/// Internal, so only code in this assembly can create the table. The database passed in is
		/// stored as given and returned unchanged by Database, including null.
		/// </summary>
		internal ZwximtssTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}
		/// <summary>
		/// Appends without checking for duplicates, so adding one join twice makes it appear twice
		/// in Joins and in whichever filtered view it matches.
		/// </summary>
		internal void AddJoin(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
		{
			get
			{
				return _database;
			}
		}
		/// <summary>
		/// Returns the live list rather than a copy, so joins added later through AddJoin also show
		/// up in a collection obtained earlier.
		/// </summary>
		System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
		{
			get
			{
				return _joins;
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
		{
			get
			{
				return "Web Xchange";
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				// The C# literal is a single backslash character.
				return "\\";
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
		{
			get
			{
				return "Tsheet Sect. Details";
			}
		}
		string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
		{
			get
			{
				return "zwximtss";
			}
		}
		bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return false;
			}
		}
		bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Public, unlike the other members, so it can be read on the class type without a cast; it
		/// also implements the interface's Fields.
		/// </summary>
		public System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
		{
			get
			{
				if (_fields == null)
					InitialiseFieldList();
				// AsReadOnly wraps the cached list on each call, so callers cannot add or remove
				// fields through the result.
				return _fields.AsReadOnly();
			}
		}
		System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Keeps the joins whose ChildTable is this instance, compared by reference. ToList
				// copies them, so later AddJoin calls do not change a result already returned. A
				// join with this table on both sides appears both here and in ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}
		System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
		{
			get
			{
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}
		private void InitialiseFieldList()
		{
			// Fields lists entries in the order of these Add calls: datecreated, datemodified, id
			// and state, then the zo_ columns.
			_fields = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
			// Each entry passes the column name, two descriptive strings and a FieldDataTypes
			// value; in this table the two strings are always identical.
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrementID));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Blob));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("zo_appdte", "Approved date", "Approved date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("zo_appman", "Approved by", "Approved by", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("zo_comment", "Approval comment", "Approval comment", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("zo_imtseid", "Link to ZWXIMTSE", "Link to ZWXIMTSE", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrementID));
			_fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("zo_sectid", "Timesheet section ID", "Timesheet section ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
		}
	}
}
