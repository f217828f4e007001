/*
 * Describes the Personnel module's discipline table to the data dictionary through
 * IDataDictionaryTable. Metadata such as the table name and caption are constant values. Fields is
 * filled lazily on its first read. Joins are collected through AddJoin and split on demand into
 * parent-side and child-side views by reference comparison with this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HdiscpTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields triggers InitialiseFieldList, which runs only while
        /// the field is null.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Single store for joins on both sides; the two filtered properties never cache their
        /// results.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal HdiscpTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Adds the join as given, without deduplicating it or checking that it involves this
        /// table.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the underlying list rather than a copy, so later AddJoin calls show through it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Personnel"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "H"; } }
        string IDataDictionaryTable.Caption { get { return "Discipline"; } }
        string IDataDictionaryTable.TableName { get { return "hdiscp"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
        /// <summary>
        /// Public as well as serving the interface; on later reads it returns a fresh read-only
        /// wrapper over the list built on the first read.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Selects the joins in which this instance is the child table and copies them into
                // a new list; a join that names another instance of this class is not matched.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Same filter with the parent end, giving the joins that lead from this table to
                // its children.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Fields appear in the order added here: column name, two captions, then data type.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hd_code", "Discipline Code", "Discipline Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("hd_desc", "Description", "Description", FieldDataTypes.Character));
            // hd_memo is typed Note, while state further down is typed Memo.
            _fields.Add(new DataDictionaryAssistantField("hd_memo", "Discipline Memo", "Discipline Memo", FieldDataTypes.Note));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
        }

    }
}
