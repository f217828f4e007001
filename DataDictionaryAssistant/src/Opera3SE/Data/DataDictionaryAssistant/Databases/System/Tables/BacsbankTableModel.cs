/*
 * Describes the bacsbank table, captioned "BACS Banks", as part of the System module with short
 * code "Y", and hides it from XRL and Reporting Services. The owning database is fixed at
 * construction, and code in the same assembly appends joins through AddJoin. Its six column
 * descriptions are built lazily the first time Fields is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class BacsbankTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and grows only through AddJoin; the Joins, ParentJoins and ChildJoins views
        /// all read from it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal BacsbankTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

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
            // Returns the list itself rather than a copy, so joins added later through AddJoin
            // also show up in a collection obtained earlier.
            get { return _joins; }
        }


        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "BACS Banks"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "bacsbank"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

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
            // A join is listed here when this table is its child end. The comparison is by
            // identity, so a different model object with the same table name does not match.
            get { return _joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirrors ParentJoins by keeping joins where this object is the parent end; a join
            // with this table at both ends would appear in both lists.
            get { return _joins.Where(j=>j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // bankcode comes first only because the columns are listed alphabetically by name;
            // styleid is the one Numeric column.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("bankcode", "BACS Bank", "BACS Bank", FieldDataTypes.Text));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.WholeNumber));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Float));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("styleid", "BACS Style ID", "BACS Style ID", FieldDataTypes.Numeric));

        }
    }
}
