/*
 * Describes the addslook table for the data dictionary with a fixed table name and caption, empty
 * module values, and flags that keep it out of XRL and Reporting Services. Code in the same
 * assembly creates it with its owning database, then registers joins through AddJoin. Its eight
 * column descriptions are built only when Fields is first read. Every member except Fields is
 * implemented explicitly, so callers reach them only through an IDataDictionaryTable reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class AddslookTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered for this table in either direction; ParentJoins and
        /// ChildJoins split it by which end of the join is this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal AddslookTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in the filtered views.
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
            get { return ""; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return ""; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "addslook"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "addslook"; }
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
                // The field list is built on the first read and reused afterwards; each call still
                // wraps that same list in a new read-only view.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // == on interface references compares identity, so a join counts here only if its
            // ChildTable is this exact object; ToList takes a snapshot that later AddJoin calls do
            // not change.
            get { return _joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j=>j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Each field gets its column name, two display texts (identical for every column here)
            // and a data type; columns are added in alphabetical order of name.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.WholeNumber));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("lk_code", "Lk_code", "Lk_code", FieldDataTypes.Text));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("lk_desc", "Lk_desc", "Lk_desc", FieldDataTypes.Text));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("lk_resv", "Lk_resv", "Lk_resv", FieldDataTypes.Logical));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("lk_type", "Lk_type", "Lk_type", FieldDataTypes.Text));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Float));

        }
    }
}
