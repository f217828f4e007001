/*
 * Describes the cview table of the Stock Control module to the data dictionary through
 * IDataDictionaryTable. Its fourteen columns are built on the first read of Fields, and its joins
 * come only through AddJoin. Joins returns the stored list as it is, while ParentJoins and
 * ChildJoins filter it on each read by comparing each join's child or parent table with this
 * instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    public class CviewTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Set only by the constructor and returned unchanged by the Database property; no null
        /// check is made.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Null until the first read of Fields; InitialiseFieldList then assigns it once, and later
        /// reads reuse it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Every join added to this table, in the order added; the filtered properties read from it
        /// and never change it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal CviewTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Accepts any join without checking its tables or whether it is already present, so adding
        /// the same join twice lists it twice everywhere.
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
            get { return "Stock Control"; }
        }
		string IDataDictionaryTable.ModuleShortCode
        {
            get { return "C"; }
        }
		string IDataDictionaryTable.Caption
        {
            get { return "Stock View"; }
        }
		string IDataDictionaryTable.TableName
        {
            get { return "cview"; }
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
		/// Lazily builds the column list on first access, then wraps the cached list as read-only
		/// on each call.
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
        /// Keeps joins whose ChildTable is this same instance; the result is a fresh snapshot list.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
        /// <summary>
        /// Keeps joins whose ParentTable is this instance; a join with this table on both sides
        /// appears here and in ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        private void InitialiseFieldList()
        {
            // Fourteen columns, at indices 0 to 13, sorted by column name; for example, the six
            // level columns cv_lvl1 to cv_lvl6 sit at indices 2 to 7.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("cv_code", "View Code", "View Code", FieldDataTypes.String)); //0
            _fields.Add(new DataDictionaryAssistantField("cv_default", "Default View", "Default View", FieldDataTypes.Boolean)); //1
            _fields.Add(new DataDictionaryAssistantField("cv_lvl1", "Level 1 View", "Level 1 View", FieldDataTypes.String)); //2
            _fields.Add(new DataDictionaryAssistantField("cv_lvl2", "Level 2 View", "Level 2 View", FieldDataTypes.String)); //3
            _fields.Add(new DataDictionaryAssistantField("cv_lvl3", "Level 3 View", "Level 3 View", FieldDataTypes.String)); //4
            _fields.Add(new DataDictionaryAssistantField("cv_lvl4", "Level 4 View", "Level 4 View", FieldDataTypes.String)); //5
            _fields.Add(new DataDictionaryAssistantField("cv_lvl5", "Level 5 View", "Level 5 View", FieldDataTypes.String)); //6
            _fields.Add(new DataDictionaryAssistantField("cv_lvl6", "Level 6 View", "Level 6 View", FieldDataTypes.String)); //7
            _fields.Add(new DataDictionaryAssistantField("cv_name", "View Name", "View Name", FieldDataTypes.String)); //8
            _fields.Add(new DataDictionaryAssistantField("cv_sysview", "System View", "System View", FieldDataTypes.Boolean)); //9
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime)); //10
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime)); //11
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer)); //12
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer)); //13
        }
    }
}
