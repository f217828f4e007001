/*
 * Describes the Job Costing estimate header table (`jehead`) to the data dictionary as an
 * `IDataDictionaryTable`. It reports fixed module, caption and table-name strings, and both
 * availability flags are true. The table's 35 field definitions are created only when `Fields` is
 * first read and are then cached in `_fields`. Joins reach the instance through the internal
 * `AddJoin` and land in one shared list. `ParentJoins` and `ChildJoins` split that list by whether
 * this instance is the child or the parent end, using reference comparison.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class JeheadTableModel : IDataDictionaryTable
    {
		/// <summary>
		/// Null until the first `Fields` read triggers `InitialiseFieldList`. After that it holds
		/// the same 35 entries for the life of the object.
		/// </summary>
		private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Single store for all joins touching this table. Which side the table sits on is worked
		/// out only when `ParentJoins` or `ChildJoins` is read.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Keeps the database reference returned by the `Database` property. Nothing else is set up
        /// until fields or joins are requested.
        /// </summary>
        internal JeheadTableModel(IDataDictionaryDatabase parentDatabase)
		{
            _database = parentDatabase;
		}

		/// <summary>
		/// Does no duplicate or null check. Whatever is passed is counted in `Joins` and examined
		/// by both join filters.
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
			// Returns the backing list itself, so a caller holding this collection sees every join
			// added afterwards.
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
            get { return "Estimate Headers"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "jehead"; }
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
				// Lazy build: only the first read of `Fields` pays for creating the field objects.
				if (_fields == null) InitialiseFieldList();
				// The wrapper is new on each read, but it always views the same cached list, so
				// callers cannot add or remove fields through it.
				return _fields.AsReadOnly();
			}
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Selects joins whose `ChildTable` is this very object and copies them into a new
				// list. A join added after this call is missing from the returned collection.
				return _joins.Where( j => j.ChildTable == this ).ToList().AsReadOnly();
			}
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Same filter as `ParentJoins` but on `ParentTable`. For example, if a join with
				// this table as parent was added once, this returns one item and `ParentJoins`
				// returns none.
				return _joins.Where( j => j.ParentTable == this ).ToList().AsReadOnly();
			}
		}

		#endregion

		#region Private Methods

		private void InitialiseFieldList()
		{
            // Builds 35 fields in alphabetical order of stored name, from `datecreated` through
            // `state`. Each takes the name, the label twice, and a `FieldDataTypes` value.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.UniqueID));
            // The `jh_` columns follow. Amounts such as `jh_rate` and the three budgets are
            // `Numeric`, and the two yes/no flags `jh_opntype` and `jh_prevest` are `Logical`.
            _fields.Add(new Core.DataDictionaryAssistantField("jh_account", "Account", "Account", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_cntract", "Contract", "Contract", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_custref", "Reference", "Reference", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_estdoc", "Estimate", "Estimate", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_leader", "Proj Leader", "Proj Leader", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_length", "Length in Days", "Length in Days", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_opntype", "Open Item", "Open Item", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_phase", "Phase", "Phase", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_prevest", "From Estimate", "From Estimate", FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_prevphs", "Model Phase", "Model Phase", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_prevref", "Model Reference", "Model Reference", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_prjdept", "Department", "Department", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_rate", "Cost Rate", "Cost Rate", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_stdate", "Start Date", "Start Date", FieldDataTypes.UniqueDateTime));
            // `jh_terms` is typed `CarriageReturn`, as is `sq_memo` further down, unlike the
            // single-line `Text` fields.
            _fields.Add(new Core.DataDictionaryAssistantField("jh_terms", "Contract Terms", "Contract Terms", FieldDataTypes.CarriageReturn));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_ttcstbg", "Cost Budget", "Cost Budget", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_ttrevbg", "Revenue Budget", "Revenue Budget", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_ttwofbg", "Write Off Budget", "Write Off Budget", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("jh_xcmp", "Expected Completion", "Expected Completion", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.UniqueDateTime));
            // Time stamps such as `sq_amtime` and `sq_crtime` are typed `Text`, while their
            // matching dates are `UniqueDateTime`. The two are held as separate fields.
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.UniqueDateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.CarriageReturn));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
		}

		#endregion
	}
}
