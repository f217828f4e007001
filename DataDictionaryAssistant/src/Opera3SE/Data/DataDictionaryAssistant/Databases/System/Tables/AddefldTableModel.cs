/*
 * Describes the "addefld" table, captioned "Report email fields", to the data dictionary: its
 * names, System module codes, availability flags, columns and joins. The column list is created
 * lazily on the first Fields read and reused after that. Joins are supplied from outside through
 * the internal AddJoin. The two join views filter that one list by which side of each join refers
 * to this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class AddefldTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Holds the database given to the constructor; nothing else writes it.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal AddefldTableModel(IDataDictionaryDatabase parentDatabase)
            : base()
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Joins are appended in call order without checks, so the same join may be stored more
        /// than once.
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
        /// Returns the backing list itself, typed as read-only, so it always reflects every AddJoin
        /// made so far.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        /// <summary>
        /// Module "System" pairs with the one-letter short code "Y".
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Report email fields"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "addefld"; }
        }

        /// <summary>
        /// Both availability flags are false, so callers that check them should exclude this table
        /// from XRL and Reporting Services.
        /// </summary>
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
        /// Each call wraps the same underlying list in a new read-only view; the list is filled
        /// only when _fields is still null.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Twelve columns, sorted alphabetically by column name, with the shared columns
            // (datecreated, datemodified, id, state) mixed in among the ef_ columns.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("ef_defexpr", "Field default expression", "Field default expression", FieldDataTypes.Memo));
            _fields.Add(new Core.DataDictionaryAssistantField("ef_fldname", "Field name", "Field name", FieldDataTypes.VariableText));
            _fields.Add(new Core.DataDictionaryAssistantField("ef_fldno", "Group field number", "Group field number", FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("ef_fldtext", "Field caption", "Field caption", FieldDataTypes.VariableText));
            _fields.Add(new Core.DataDictionaryAssistantField("ef_group", "Field group", "Field group", FieldDataTypes.VariableText));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.IdentityField));
            _fields.Add(new Core.DataDictionaryAssistantField("maintag", "Main Tag", "Main Tag", FieldDataTypes.VariableText));
            _fields.Add(new Core.DataDictionaryAssistantField("product", "Product", "Product", FieldDataTypes.VariableText));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new Core.DataDictionaryAssistantField("verno", "Version Number", "Version Number", FieldDataTypes.VariableText));
        }
        #endregion Fields

        #region Joins

        /// <summary>
        /// Keeps joins in which this instance is the child, matched by reference, and copies them
        /// into a new list on every call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The mirror of ParentJoins, keeping joins where this instance is the parent; a join with
        /// this table on both sides appears in both views.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        #endregion Joins
    }
}
