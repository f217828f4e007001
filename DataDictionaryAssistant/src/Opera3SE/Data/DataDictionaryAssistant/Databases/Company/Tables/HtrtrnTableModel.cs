/*
 * Describes the htrtrn table, captioned "Training Records", of the Personnel module to the data
 * dictionary, along with its parent database, joins and columns. A database object builds it
 * through the internal constructor and then registers joins with AddJoin, which appends to one
 * list. Joins returns that list directly. ParentJoins and ChildJoins return filtered copies taken
 * at read time. The column list is created lazily by InitialiseFieldList on the first read of
 * Fields and kept for later reads.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HtrtrnTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which acts as the trigger for building the
        /// column list exactly once per instance.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Only code in the same assembly can construct this model; the database given here is kept
        /// and returned unchanged by Database.
        /// </summary>
        internal HtrtrnTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same join twice makes it appear
        /// twice in Joins and in whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Hands out the live list, typed as read-only, so a reader sees joins added after
                // this call.
                return _joins;
            }        
        }

        string IDataDictionaryTable.Module => "Personnel";
        string IDataDictionaryTable.ModuleShortCode => "H";

        string IDataDictionaryTable.Caption => "Training Records";

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the column list on first access only; every later read skips straight to
                // wrapping the existing list.
                if (_fields == null)
                    InitialiseFieldList();

                // The wrapper is a view over the same list, not a copy, and callers cannot modify
                // it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Selects joins whose ChildTable is this instance, copied with ToList so later
                // AddJoin calls do not change the returned collection.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps joins whose ParentTable is this instance, again as
                // a snapshot.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        string IDataDictionaryTable.TableName => "htrtrn";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, each with a column name, two
            // identical descriptive strings and a FieldDataTypes value.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            // The cost and day-count columns use Numeric, while state further down uses Double.
            _fields.Add(new DataDictionaryAssistantField("hn_ccosts", "Course Costs", "Course Costs", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("hn_code", "Training Code", "Training Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("hn_days", "Number of Days", "Number of Days", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("hn_ecosts", "Employee Costs", "Employee Costs", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("hn_fdate", "From Date", "From Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("hn_fhalf", "Half Day is First", "Half Day is First", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("hn_group", "Group Code", "Group Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("hn_memo", "Extended Description", "Extended Description", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("hn_ref", "Employee Reference", "Employee Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("hn_result", "Result etc", "Result etc", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("hn_review", "Review Date", "Review Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("hn_suppl", "Supplier", "Supplier", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("hn_tdate", "To Date", "To Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("hn_venue", "Venue", "Venue", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.LongInteger));
            // Typed as String, unlike id below, which is a LongInteger.
            _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Double));
        }
    }
}
