/*
 * Describes the dmothcat table, captioned Company Categories, to the data dictionary through the
 * IDataDictionaryTable interface. Code in the same assembly creates it with its parent database
 * and then registers joins through AddJoin. The parent and child join views filter that one shared
 * list by which end of each join is this instance. Its six fields are built once, on the first
 * read of Fields, and reused after that.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

#endregion


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmothcatTableModel : IDataDictionaryTable
	{
        #region Constructor

		internal DmothcatTableModel (IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		#endregion
		
		#region Property Definitions
		
		  /// <summary>
		  /// Stays null until Fields is first read, so the field list is only built when something
		  /// asks for it.
		  /// </summary>
		  private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join registered for this table, whichever side the table sits on;
		/// ParentJoins and ChildJoins each pick their part out of it.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		#endregion
		
		#region Public Methods
		
		internal void AddJoin (IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}
		
		#endregion

		#region IDataDictionaryTable Interface

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get {
				return _database;
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get {
				// Returns the stored list itself rather than a snapshot, so joins added later
				// through AddJoin show up in a collection already handed out.
				return _joins;
			}
		}

		string IDataDictionaryTable.Module
		{
			get {
				return "Sales Pipeline Management";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get {
				return "X";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get {
				return "Company Categories";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get {
				return "dmothcat";
			}
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get {
			    if (_fields == null)
			        InitialiseFieldList();

				// AsReadOnly wraps the same list without copying it, so each read gets a new
				// wrapper over the one set of fields.
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get {
				// Compares each join's ChildTable with this instance by reference. ToList takes a
				// snapshot, so a join added afterwards is not in a collection already returned. A
				// join that links the table to itself lands in both this view and ChildJoins.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get {
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get {
				return true;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get {
				return true;
			}
		}

		#endregion
		
		#region Table Population
		
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			// Fields are added in alphabetical order of column name.
			_fields.Add(new DataDictionaryAssistantField("code", "Company Category Code", "Company Category Code", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("descript", "Company Category Description", "Company Category Description", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.IntKey));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.PowerKey));
		}
		#endregion
    }
}
