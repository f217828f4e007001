/*
 * Describes the nominal ledger calendar header table for the data dictionary, giving it a fixed
 * module, caption, table name and availability flags. The owning database is passed to the
 * constructor. Joins are registered later through AddJoin and kept in one list. ParentJoins and
 * ChildJoins filter that list by which side of each join is this table. The field list is built on
 * first read of Fields and kept for later reads.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NclndhTableModel : IDataDictionaryTable
    {
        
        /// <summary>
        /// Stays null until Fields is first read, so the field definitions are built only on demand
        /// and then reused.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds joins where this table is either the parent or the child side; the filtered views
        /// are derived from it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal NclndhTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check is made, so adding the same join twice lists it twice in Joins and in
        /// whichever filtered view matches.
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
            // Returns the list object itself rather than a copy, so joins added later through
            // AddJoin show up in a collection already handed out.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Nominal Ledger"; }
        }
        
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "N"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "NL Calendar Header"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "nclndh"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            {
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the cached list, so callers see all the fields but cannot add
                // or remove them.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Matches by reference to this instance. A join whose ChildTable is this table appears
            // here; a join naming this table on both sides appears here and in ChildJoins. A new
            // list is built on every read.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Fields are added in name order, and Fields returns them in this same order.
            _fields = new List<IDataDictionaryField>();

            // Field: datecreated
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.TYPE_D));
            // Field: datemodified
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.TYPE_D));
            // Field: id
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.TYPE_I));
            // Field: nch_desc
            _fields.Add(new DataDictionaryAssistantField("nch_desc", "Year Description", "Year Description", FieldDataTypes.TYPE_C));
            // Field: nch_year
            _fields.Add(new DataDictionaryAssistantField("nch_year", "Year", "Year", FieldDataTypes.TYPE_N));
            // Field: nch_yedate
            _fields.Add(new DataDictionaryAssistantField("nch_yedate", "Year End Date", "Year End Date", FieldDataTypes.TYPE_D));
            // Field: sq_amdate
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.TYPE_D));
            // Field: sq_amtime
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.TYPE_C));
            // Field: sq_amuser
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.TYPE_C));
            // Field: sq_crdate
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.TYPE_D));
            // Field: sq_crtime
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.TYPE_C));
            // Field: sq_cruser
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.TYPE_C));
            // Field: state
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.TYPE_M));
        }
    }
}
