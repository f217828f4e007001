/*
 * Describes the ctxtra table to the data dictionary through IDataDictionaryTable, with fixed
 * module, caption and name values, a column list built on first read, and a join list filled
 * through the internal AddJoin. On each read the join list is filtered, by reference comparison,
 * into the joins where this table is the child or the parent.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    public class CtxtraTableModel : IDataDictionaryTable
    {
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Stays null until Fields is first read, which is how the lazy build is detected.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Created empty with the table, so the join properties return empty collections before any
        /// join is added; it keeps insertion order and any duplicates.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal CtxtraTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Appends with no duplicate check; a join that names this table on neither side is still
        /// listed by Joins but by neither filtered property.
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
            get { return _joins; }
        }
		string IDataDictionaryTable.Module
        {
            get { return "Landed Costs"; }
        }
		string IDataDictionaryTable.ModuleShortCode
        {
            get { return "~"; }
        }
		string IDataDictionaryTable.Caption
        {
            get { return "Stock Tran. Extra"; }
        }
		string IDataDictionaryTable.TableName
        {
            get { return "ctxtra"; }
        }
		bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }
		bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }
		/// <summary>
		/// The first read builds the list, and later reads return a new read-only wrapper over that
		/// same list.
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
        /// <summary>
        /// Copied into a new list on every read, so later AddJoin calls do not change a collection
        /// already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, and that is the index order
            // Fields exposes, from 0 for ctx_code01 to 10 for state.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("ctx_code01", "Lookup Code 01", "Lookup Code 01", FieldDataTypes.String)); //0
            _fields.Add(new DataDictionaryAssistantField("ctx_ctrnid", "Parent ID", "Parent ID", FieldDataTypes.Integer)); //1
            _fields.Add(new DataDictionaryAssistantField("ctx_log01", "Record Flag 01", "Record Flag 01", FieldDataTypes.Boolean)); //2
            _fields.Add(new DataDictionaryAssistantField("ctx_type", "Record Type", "Record Type", FieldDataTypes.Byte)); //3
            _fields.Add(new DataDictionaryAssistantField("ctx_val01", "Record Value 01", "Record Value 01", FieldDataTypes.Byte)); //4
            _fields.Add(new DataDictionaryAssistantField("ctx_val02", "Record Value 02", "Record Value 02", FieldDataTypes.Byte)); //5
            _fields.Add(new DataDictionaryAssistantField("ctx_val03", "Record Value 03", "Record Value 03", FieldDataTypes.Byte)); //6
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime)); //7
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime)); //8
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer)); //9
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo)); //10
        }
    }
}
