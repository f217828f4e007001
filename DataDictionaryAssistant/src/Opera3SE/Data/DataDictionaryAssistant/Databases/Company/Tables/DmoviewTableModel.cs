/*
 * Describes the dmoview table, captioned Opportunity Views, to the data dictionary in the same way
 * as the company categories model. The parent database is fixed at construction, joins accumulate
 * through AddJoin, and the fourteen fields are built the first time Fields is read. Joins for both
 * directions live in one list. ParentJoins and ChildJoins select from that list on every read by
 * comparing each join's ends with this instance.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

#endregion


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmoviewTableModel : IDataDictionaryTable
	{
        #region Constructor

		/// <summary>
		/// Internal, so only code in this assembly can create the model or attach joins to it.
		/// </summary>
		internal DmoviewTableModel (IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		#endregion
		
		#region Property Definitions
		
		  /// <summary>
		  /// Null until the first read of Fields, which fills it through InitialiseFieldList.
		  /// </summary>
		  private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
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

		/// <summary>
		/// Exposes the live join list typed as read-only, so it reflects every later AddJoin call.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get {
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
				return "Opportunity Views";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get {
				return "dmoview";
			}
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get {
			    // The first read builds the list. Every later read finds it set and reuses it.
			    if (_fields == null)
			        InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get {
				// Filters on each call, so the cost grows with the number of joins held. For
				// example, with three joins of which one names this table as ChildTable, the
				// result holds just that one.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get {
				// The mirror of ParentJoins: keeps the joins whose ParentTable is this instance,
				// again as a snapshot.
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
		
		/// <summary>
		/// Called only from the Fields getter while _fields is null. Calling it again would replace
		/// the list with a fresh one.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.IntKey));
			_fields.Add(new DataDictionaryAssistantField("op_code", "Opportunity View Code", "Opportunity View Code", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_default", "Default View", "Default View", FieldDataTypes.Logical));
			// The six level columns op_lvl1 to op_lvl6 are all text. They sit between op_default
			// and op_name, which keeps the list in alphabetical order of column name.
			_fields.Add(new DataDictionaryAssistantField("op_lvl1", "Level 1", "Level 1", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_lvl2", "Level 2", "Level 2", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_lvl3", "Level 3", "Level 3", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_lvl4", "Level 4", "Level 4", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_lvl5", "Level 5", "Level 5", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_lvl6", "Level 6", "Level 6", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_name", "Opportunity View Name", "Opportunity View Name", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("op_sysview", "System View", "System View", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.PowerKey));
		}
		#endregion
    }
}
