/*
 * Supplies the data-dictionary metadata for a six-field table that other code reads through
 * IDataDictionaryTable. Its fields are produced on first access to Fields and kept for reuse.
 * Joins supplied through AddJoin go into one list, which the parent and child join properties
 * filter on each read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmhighkeysTableModel : IDataDictionaryTable
    {
        #region Fields.

        /// <summary>
        /// Null until first needed; Fields fills it through InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Methods.

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Sales Pipeline Management";
        string IDataDictionaryTable.ModuleShortCode => "X";

        string IDataDictionaryTable.Caption => "High Key Values";

        string IDataDictionaryTable.TableName => "dmhighkeys";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        internal DmhighkeysTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase; 
        }

        #endregion

        #region Properties.

        /// <summary>
        /// return fields
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // After the first call the null check fails, so the same six entries are returned
                // on every later read.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Filtering by reference and copying with ToList gives a snapshot. A join with this table
        /// as both parent and child is listed here and in ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #endregion

        #region  Methods

        /// <summary>
        /// No duplicate or null check is made, and a null join later breaks both filtered join
        /// properties.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        private void InitialiseFieldList()
        {
            // Rebuilt only when the cache is null, and entries keep this order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("primarykey", "Highest Primary Key Value", "Highest Primary Key Value", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("tablename", "Table Name", "Table Name", FieldDataTypes.Text));
        }

        #endregion  
    }
}
