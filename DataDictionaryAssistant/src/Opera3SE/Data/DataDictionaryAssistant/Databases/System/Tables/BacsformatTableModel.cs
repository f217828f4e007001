/*
 * Describes the bacsformat table, captioned "BACS Formats", as part of the System module with
 * short code "Y", and keeps it out of XRL and Reporting Services. The owning database is set once
 * by the internal constructor, and joins accumulate through AddJoin. Its eight column descriptions
 * are created on the first read of Fields and kept for later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class BacsformatTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Joins in both directions share this one list, and it is never cleared or reordered, so
        /// the order of AddJoin calls is the order callers see.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal BacsformatTableModel(IDataDictionaryDatabase parentDatabase)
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
            get { return "BACS Formats"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "bacsformat"; }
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
                // _fields stays null until this first read, so building the column descriptions
                // costs nothing if no caller ever asks for them.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Each read filters and copies the list again, so the cost grows with the number of
            // joins, and the result does not reflect joins added after the call.
            get { return _joins.Where(j=>j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Builds a new list on each run, but Fields only calls this while _fields is null, so
            // the columns are created once per table object.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("formatid", "BACS Format ID", "BACS Format ID", FieldDataTypes.Numeric));

            // The label for formattype says the value marks a row as header, body or footer; it is
            // stored as Text.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("formattype", "Header/Body/Footer", "Header/Body/Footer", FieldDataTypes.Text));

            // formula is the one Memo column in this table.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("formula", "Formula", "Formula", FieldDataTypes.Memo));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.WholeNumber));

            // sequence is Numeric like formatid, not the WholeNumber type that id uses.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sequence", "Sequence", "Sequence", FieldDataTypes.Numeric));

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Float));

        }
    }
}
