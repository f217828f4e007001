/*
 * Supplies metadata for one sales-group table: fixed module and caption text, a physical table
 * name, both availability flags set to true, a column list built on first use, and the joins
 * registered against it. The parent database is fixed at construction. Joins arrive later through
 * AddJoin and are split on each read into those where this table is the child and those where it
 * is the parent.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class SwxsgrpTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields builds it. After that, the same list is returned
        /// every time.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region Constructor

        internal SwxsgrpTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            // There is no duplicate check, so adding the same join twice makes it appear twice in
            // every join view.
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
                // Hands back the underlying list rather than a copy, so it reflects later AddJoin
                // calls.
                return this._joins;
            }
        }

        string IDataDictionaryTable.Module => @"Sales Ledger";

        string IDataDictionaryTable.ModuleShortCode => @"S";

        string IDataDictionaryTable.Caption => @"Sales Groups";

        string IDataDictionaryTable.TableName => @"swxsgrp";

        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        #endregion

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // Wraps the cached list in a new read-only view on each call. The field objects
                // themselves are created only once.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Compares by reference against this instance. A join whose child and parent are
                // both this table appears in both ParentJoins and ChildJoins.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Built fresh on each read, so the returned collection holds only the joins
                // present at that moment.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>
            {
                new DataDictionaryAssistantField("datecreated", "Date created", @"Date created", FieldDataTypes.DateTime),
                new DataDictionaryAssistantField("datemodified", "Date modified", @"Date modified", FieldDataTypes.DateTime),
                new DataDictionaryAssistantField("id", "Unique Identifier", @"Unique Identifier", FieldDataTypes.AutoNumber),
                new DataDictionaryAssistantField("pwxid", "PWX Unique ID", @"PWX Unique ID"),
                new DataDictionaryAssistantField("state", "State", @"State", FieldDataTypes.CheckBox),
                new DataDictionaryAssistantField("sz_desc", "PWX sales group description", @"PWX sales group description"),
                new DataDictionaryAssistantField("sz_group", "PWX sales group code", @"PWX sales group code")
            };
        }
    }
}
