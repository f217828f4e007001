/*
 * Describes the abatch table of the Cashbook module for the data dictionary, with the same layout
 * as the other table models: fixed metadata, a field list built the first time Fields is read, and
 * a join list filled through AddJoin from which the parent and child views are filtered.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class AbatchTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields; the same nine entries are returned on every later
        /// read.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Exposes the live list, typed as read-only, without copying it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Cashbook";
        string IDataDictionaryTable.ModuleShortCode => "A";

        string IDataDictionaryTable.Caption => "Cashbook Batch Nos";

        string IDataDictionaryTable.TableName => "abatch";

        bool IDataDictionaryTable.IsAvailableInXRL => false;

        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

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
        /// Filters on ChildTable being this exact instance, so a join built against another
        /// AbatchTableModel object is not matched.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins 
            => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins 
            => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The database reference is stored as given and returned unchanged by Database.
        /// </summary>
        internal AbatchTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// No duplicate check is made, and the join is kept even if it names neither side as this
        /// table.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Nine fields in alphabetical order of column name, ending with the datecreated,
        /// datemodified, id and state columns.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("ab_account", "Bank Account Name", "Bank Account Name", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("ab_centre", "Bank Cost Centre", "Bank Cost Centre", FieldDataTypes.CharacterSet));
            // The completed flag is the only Logical field in this table.
            _fields.Add(new DataDictionaryAssistantField("ab_complet", "Completed Flag", "Completed Flag", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("ab_entry", "Cashbook Batch Number", "Cashbook Batch Number", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("ab_type", "Cashbook Type", "Cashbook Type", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));

        }
    }
}
