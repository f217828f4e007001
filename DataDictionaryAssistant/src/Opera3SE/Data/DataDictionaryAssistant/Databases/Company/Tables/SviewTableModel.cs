/*
 * Describes one company-database table as metadata: its module, caption, physical name,
 * availability flags, columns and the joins that touch it. The owning database is passed in at
 * construction. Joins are added afterwards through AddJoin, so the join views show whatever has
 * been added by the time they are read. Columns are built on the first read of Fields and reused
 * after that.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class SviewTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. InitialiseFieldList fills it at that point, and
        /// the same list serves every later read.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join registered against this table, on either side. Nothing is filtered on
        /// insert, so a join added twice appears twice in Joins, ParentJoins and ChildJoins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region Constructor

        internal SviewTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or whether this table is really the join's
        /// parent or child. A join that names neither side shows in Joins but in neither
        /// ParentJoins nor ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region Data Dictionary Table

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the live list itself, not a copy, so joins added later through AddJoin
                // also appear in a collection that was handed out earlier.
                return this._joins;
            }
        }

        string IDataDictionaryTable.Module => @"Sales Ledger";

        string IDataDictionaryTable.ModuleShortCode => @"S";

        string IDataDictionaryTable.Caption => @"Sales View";

        string IDataDictionaryTable.TableName => @"sview";

        bool IDataDictionaryTable.IsAvailableInXRL => false;
        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        #endregion

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // The read-only wrapper sits over the cached list, so every caller sees the same
                // columns, in the order InitialiseFieldList declares them.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Selects joins whose child is this object, compared by reference. ToList copies
                // them, so the result is a snapshot that later AddJoin calls do not change.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins: it selects joins whose parent is this table, copied into a
                // fresh snapshot on each read.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>
            {
                new DataDictionaryAssistantField("datecreated", "Date created", @"Date created", FieldDataTypes.DateTime),
                new DataDictionaryAssistantField("datemodified", "Date modified", @"Date modified", FieldDataTypes.DateTime),
                new DataDictionaryAssistantField("id", "Id", @"Id", FieldDataTypes.AutoNumber),
                new DataDictionaryAssistantField("state", "State", @"State", FieldDataTypes.CheckBox),
                new DataDictionaryAssistantField("sv_code", "View Code", @"View Code"),
                new DataDictionaryAssistantField("sv_default", "Default View", "Default View", FieldDataTypes.Integer32),
                new DataDictionaryAssistantField("sv_lvl1", "Level 1 View", @"Level 1 View"),
                new DataDictionaryAssistantField("sv_lvl2", "Level 2 View", @"Level 2 View"),
                new DataDictionaryAssistantField("sv_lvl3", "Level 3 View", @"Level 3 View"),
                new DataDictionaryAssistantField("sv_lvl4", "Level 4 View", @"Level 4 View"),
                new DataDictionaryAssistantField("sv_lvl5", "Level 5 View", @"Level 5 View"),
                new DataDictionaryAssistantField("sv_lvl6", "Level 6 View", @"Level 6 View"),
                new DataDictionaryAssistantField("sv_name", "View Name", @"View Name"),
                new DataDictionaryAssistantField("sv_sysview", "System View", "System View", FieldDataTypes.Integer32)
            };
        }
    }
}
