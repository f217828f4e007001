/*
 * Describes the nsubt table to the data dictionary. It returns constant values for module, caption
 * and table name, plus a column list built on first access. Joins registered from outside are kept
 * in one list. Parent and child views of that list are made by testing which end of each join
 * refers to this instance, so a join belongs to a view only if this object itself is on that end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NsubtTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null means the column list has not been built yet; the Fields getter checks this before
        /// returning anything.
        /// </summary>
        List<IDataDictionaryField> _fields;


        IDataDictionaryDatabase _database = null;
        internal NsubtTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Created eagerly, so the join views return an empty collection rather than failing when
        /// no join has been added.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
        #region Trait     
        string IDataDictionaryTable.Module
        { get { return "Nominal Ledger"; } }
        string IDataDictionaryTable.ModuleShortCode
        { get { return "N"; } }
        string IDataDictionaryTable.Caption
        { get { return "Sub Types"; } }
        string IDataDictionaryTable.TableName
        { get { return "nsubt"; } }
        bool IDataDictionaryTable.IsAvailableInXRL
        { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        { get { return true; } }
        #endregion

        #region Field List construction
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Building happens at most once per instance on a single thread, because a second
                // read finds _fields already set.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }
        #endregion
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Lists joins in which this table is the child, tested by reference against this
                // instance, and returns a fresh snapshot on each read.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // A join with this instance on both ends would appear here and in ParentJoins as
                // well.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        private void InitialiseFieldList()
        {
            // The order of these Add calls sets the order Fields reports: eight columns sorted
            // alphabetically by their first argument.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("ns_balance", "Balance", "Balance", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("ns_desc", "SubType Description", "SubType Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ns_subt", "SubType", "SubType", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ns_type", "Type", "Type", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }
    }
}
