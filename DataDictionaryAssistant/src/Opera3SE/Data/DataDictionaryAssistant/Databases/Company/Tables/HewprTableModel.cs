/*
 * Describes one Personnel table, Employee Patterns ("hewpr"), to the data dictionary. The module,
 * caption, name and availability flags are fixed values. The columns are built on the first read
 * of Fields, and joins are supplied afterwards through AddJoin. The join list is the only state
 * that grows after construction, and ParentJoins and ChildJoins filter it by which side of each
 * join is this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel.Composition;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    public class HewprTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        
        /// <summary>
        /// Starts empty, so a table that never receives AddJoin reports empty join collections
        /// rather than null.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        
        /// <summary>
        /// Constructor
        /// </summary>
        internal HewprTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        
        /// <summary>
        /// Appends with no duplicate or null check, so a join added twice is listed twice. A null
        /// entry would make ParentJoins and ChildJoins throw when they read its table properties.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Hands back the live list, so joins added later appear through a reference obtained
        /// earlier, unlike the copies that ParentJoins and ChildJoins build.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        
        string IDataDictionaryTable.Module { get { return "Personnel"; } }

        string IDataDictionaryTable.ModuleShortCode { get { return "H"; } }

        string IDataDictionaryTable.Caption { get { return "Employee Patterns"; } }

        string IDataDictionaryTable.TableName { get { return "hewpr"; } }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built once, and each later read wraps that same list in a new
                // read-only view.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Joins whose child side is this instance, compared with ==. The result is a copy, so
            // later AddJoin calls leave it unchanged. A join naming this table on neither side
            // appears only in Joins, and one naming it on both sides appears here and in
            // ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins, keeping the joins whose parent side is this instance.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        void InitialiseFieldList()
        {
            // Fifteen columns are added in alphabetical order of column name, and each one repeats
            // the same text in both arguments after the name.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hw_code", "Pattern Code", "Pattern Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hw_date", "Date Started", "Date Started", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hw_memo", "Extended Description", "Extended Description", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("hw_ref", "Employee Ref", "Employee Ref", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.List));
        }
    }
}
