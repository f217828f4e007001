/*
 * Describes the seqefld table to the data dictionary as fixed metadata. Module, caption, table
 * name and both availability flags are constants. The field list is built the first time it is
 * read, and joins come from outside through AddJoin. The parent and child join views are filtered
 * from that one join list on every read, so they pick up any join added before the read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Each instance belongs to one database and keeps its own join list and field list.
    /// </summary>
    public class SeqefldTableModel : IDataDictionaryTable
    {
        #region Variables

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it, and later
        /// reads reuse the same list.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructors

        /// <summary>
        /// Only records the owning database; joins start empty and fields are not built yet.
        /// </summary>
        internal SeqefldTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Appends without checking, so a join added twice is listed twice in Joins and in
        /// whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region Interface Implementation

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the backing list itself rather than a copy, so it reflects joins added
        /// afterwards.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "System"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "Y"; } }
        string IDataDictionaryTable.Caption { get { return "Report email fields"; } }
        string IDataDictionaryTable.TableName { get { return "seqefld"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
        /// <summary>
        /// Declared public as well as serving the interface; each read wraps the same list in a new
        /// read-only view.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
        /// <summary>
        /// Keeps joins whose child table is this instance, compared by reference; each read builds
        /// a new list, so a held result misses later AddJoin calls.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }


        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the nine columns in alphabetical order of name, then state last.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ef_defexpr", "Field default expression", "Field default expression", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("ef_fldname", "Field name", "Field name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ef_fldno", "Group field number", "Group field number", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("ef_fldtext", "Field caption", "Field caption", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ef_group", "Field group", "Field group", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));
        }

        #endregion
    }
}
