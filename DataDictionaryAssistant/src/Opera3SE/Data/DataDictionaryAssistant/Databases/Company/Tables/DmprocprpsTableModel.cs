/*
 * Describes one database table to the data dictionary assistant: its database, module, captions,
 * table name, availability flags, columns and joins. The column list is built on the first read of
 * Fields and then reused. Joins are pushed in through AddJoin and filtered on demand into parent
 * and child views, so those views hold only the joins added before they are read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmprocprpsTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty, so the join properties work before any AddJoin call; nothing stops the
        /// same join being added twice.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region IDataDictionaryTable Implementation

        internal DmprocprpsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        /// <summary>
        /// Returns the live list itself rather than a copy, so it shows joins added after the read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        string IDataDictionaryTable.Module => "Sales Pipeline Management";
        string IDataDictionaryTable.ModuleShortCode => "X";
        string IDataDictionaryTable.Caption => "Processing Purposes";
        string IDataDictionaryTable.TableName => "dmprocprps";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // A null list means the fields have not been built yet; later reads skip the build
                // and reuse the cached list.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list without copying it, so callers cannot add or
                // remove fields through the result.
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Keeps the joins whose child side is this same instance, compared by reference, and
        /// copies them into a new list on each read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// A join with this table on both sides appears here and in ParentJoins, and a join naming
        /// neither side appears in neither.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Ten entries in column-name order, each with a column name, two text labels and a data
        /// type; after this runs, Fields returns ten items.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("code", "Processing Purpose Code", "Code", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("crimoffense", "Criminal Offense Data", "Criminal Offence", FieldDataTypes.Checkbox));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("descript", "Processing Purpose Description", "Description", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("details", "Details", "Details", FieldDataTypes.OwnForm));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("lawbasis", "Lawful Basis Category", "Lawful Basis", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("specialcat", "Special Category Data", "Special Category", FieldDataTypes.Checkbox));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.OpenFor));
        }

        #endregion
    }
}
