/*
 * Describes the Job Costing department table (`jdept`) to the data dictionary as an
 * `IDataDictionaryTable` with fixed metadata, a field list that is built on first read, and joins
 * that are added from outside. Its constructor records the owning database, and `AddJoin` collects
 * joins in one list. `ParentJoins` and `ChildJoins` both filter that list by which end of the join
 * is this instance. Most members are explicit interface implementations, so callers reach them
 * through `IDataDictionaryTable`, but `Fields` is also public on the class.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class JdeptTableModel : IDataDictionaryTable
    {
		/// <summary>
		/// Stays null until `Fields` is first read. That read calls `InitialiseFieldList`, which
		/// fills this list once, and later reads reuse it.
		/// </summary>
		private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join involving this table, whether it is the parent or the child end. The
		/// list starts empty and grows only through `AddJoin`.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Only stores the owning database. No fields or joins are created here.
        /// </summary>
        internal JdeptTableModel(IDataDictionaryDatabase parentDatabase)
		{
            _database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for duplicates, so a join added twice shows up twice in
		/// `Joins`, `ParentJoins` and `ChildJoins`.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#region IDataDictionaryTable Members

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Hands out the live list rather than a copy, so joins added later through `AddJoin`
			// appear in a collection obtained earlier.
			get { return _joins; }
		}

        string IDataDictionaryTable.Module
        {
            get { return "Job Costing"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "J"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Department"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "jdept"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
		/// REad-only collection of Fields contained within the Table.
		/// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds the twelve fields, and later reads skip this step.
				if (_fields == null) InitialiseFieldList();
				// Each read wraps the same underlying list in a new read-only view.
				return _fields.AsReadOnly();
			}
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Compares each join's `ChildTable` with this exact instance and copies the
				// matches. Joins added after the call are not in the returned snapshot.
				return _joins.Where( j => j.ChildTable == this ).ToList().AsReadOnly();
			}
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Mirrors `ParentJoins` with this instance as the parent end. A join whose parent
				// and child are both this table would appear in both results.
				return _joins.Where( j => j.ParentTable == this ).ToList().AsReadOnly();
			}
		}

		#endregion

		#region Private Methods

		private void InitialiseFieldList()
		{
            // Entries are in alphabetical order of stored name. Each passes that name, then the
            // same label twice, then its `FieldDataTypes` value.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.UniqueID));
            _fields.Add(new Core.DataDictionaryAssistantField("jm_code", "Department Code", "Department Code", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jm_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
		}

		#endregion
	}
}
