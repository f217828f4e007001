/*
 * Describes the "addaort" table for the data dictionary: its caption, module codes, availability
 * flags, column list and the joins that touch it. Columns are built once, on the first read of
 * Fields, and kept in _fields afterwards. Joins reach the table only through the internal AddJoin.
 * ParentJoins and ChildJoins then filter that shared list by whether this object sits on the child
 * or the parent side of each join.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class AddaortTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set only by the constructor, so Database returns whatever parent was passed in, null
        /// included.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal AddaortTableModel(IDataDictionaryDatabase parentDatabase)
            : base()
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate or side check, so a join added twice is reported twice by
        /// Joins, ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Hands back the live list rather than a copy, so joins added later through AddJoin show
        /// up in a reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Both module values are empty strings for this table, unlike tables that name a module.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return ""; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return ""; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Latest attach orders"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "addaort"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        #region Fields

        /// <summary>
        /// The only public member; the metadata properties are explicit interface implementations
        /// and are reachable only through an IDataDictionaryTable reference.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Fourteen columns in alphabetical order of column name; each entry gives the column
            // name, two caption strings and its data type.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.IdentityField));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new Core.DataDictionaryAssistantField("war_band", "War_band", "War_band", FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("war_fromdt", "War_fromdt", "War_fromdt", FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("war_min", "War_min", "War_min", FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("war_payfrq", "War_payfrq", "War_payfrq", FieldDataTypes.VariableText));
            _fields.Add(new Core.DataDictionaryAssistantField("war_rate", "War_rate", "War_rate", FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("war_rmdr", "War_rmdr", "War_rmdr", FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("war_rtperc", "War_rtperc", "War_rtperc", FieldDataTypes.Float));
            _fields.Add(new Core.DataDictionaryAssistantField("war_todt", "War_todt", "War_todt", FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("war_type", "War_type", "War_type", FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("war_usebnd", "War_usebnd", "War_usebnd", FieldDataTypes.Float));
        }
        #endregion Fields

        #region Joins

        /// <summary>
        /// The == compares references, so only joins whose ChildTable is this exact instance count;
        /// ToList takes a snapshot that later AddJoin calls do not change.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        #endregion Joins
    }
}
