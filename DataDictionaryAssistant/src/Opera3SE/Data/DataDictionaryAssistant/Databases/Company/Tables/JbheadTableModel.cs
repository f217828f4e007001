/*
 * Describes the jbhead table to the data dictionary, with fixed metadata, a column list built on
 * first read of Fields and the joins registered against it. The table is flagged as available in
 * both XRL and Reporting Services. The owning database constructs it with itself as parent and
 * then calls AddJoin, and ParentJoins and ChildJoins filter that single join list by which side
 * this instance is on. Three numeric columns carry shortlists, and each is built by its own
 * helper, which InitialiseFieldList calls at that column's place in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class JbheadTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then replaces it with the full
        /// list.
        /// </summary>
        private List<IDataDictionaryField> _fields;


        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins from either side; AddJoin appends without checking for duplicates.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal JbheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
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
            get { return "Batch Headers"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "jbhead"; }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first read builds the list; later reads return a fresh read-only
                // wrapper over that same list.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Reference comparison picks the joins where this instance is the child. The matches
            // are copied into a new list, so later AddJoin calls don't change a result already
            // handed out.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Joins where this instance is the parent table, built the same way as ParentJoins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Columns are added in alphabetical order of column name, and the three shortlist
            // columns come from helper calls placed so they keep their position in that order.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Autoincrement));
            _fields.Add(new Core.DataDictionaryAssistantField("jg_batch", "Batch", "Batch", FieldDataTypes.Text));
            _fields.Add(Field_jg_btype());
            _fields.Add(new Core.DataDictionaryAssistantField("jg_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(Field_jg_hrsmin());
            _fields.Add(Field_jg_status());
            _fields.Add(new Core.DataDictionaryAssistantField("jg_total", "Batch Total", "Batch Total", FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Time Creaded", "Time Creaded", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Binary));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
        }

        /// <summary>
        /// Builds jg_btype as a numeric column whose stored values 1 and 2 are labelled General and
        /// Timesheet. Each shortlist entry takes the stored value as a string, followed by three
        /// text values.
        /// </summary>
        private Core.DataDictionaryAssistantField Field_jg_btype()
        {
            Core.DataDictionaryAssistantField f = new Core.DataDictionaryAssistantField("jg_btype", "Type", "Type", FieldDataTypes.Numeric);
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("1", "General", "General", "General"));
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "Timesheet", "Timesheet", "Timesheet"));
            return f;
        }
        /// <summary>
        /// Same pattern for jg_hrsmin: a stored 1 reads as Unit and a 2 as Value.
        /// </summary>
        private Core.DataDictionaryAssistantField Field_jg_hrsmin()
        {
            Core.DataDictionaryAssistantField f = new Core.DataDictionaryAssistantField("jg_hrsmin", "Total Type", "Total Type", FieldDataTypes.Numeric);
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("1", "Unit", "Unit", "Unit"));
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "Value", "Value", "Value"));
            return f;
        }
        /// <summary>
        /// Builds jg_status with four shortlist entries numbered 1 to 4; for example, a stored 3
        /// maps to the Unbalanced entry.
        /// </summary>
        private Core.DataDictionaryAssistantField Field_jg_status()
        {
            Core.DataDictionaryAssistantField f = new Core.DataDictionaryAssistantField("jg_status", "Status", "Status", FieldDataTypes.Numeric);
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("1", "Posted", "Posted", "Posted"));
            // The second argument is written without a space (OnHold) while the last two read On
            // Hold, so an entry's text values need not match each other.
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "OnHold", "On Hold", "On Hold"));
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("3", "Unbalanced", "Unbalanced", "Unbalanced"));
            f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("4", "Cancelled", "Cancelled", "Cancelled"));
            return f;
        }
    }
}
