/*
 * Gives the data dictionary assistant a fixed description of one table: its module, captions,
 * table name, availability flags and seven columns. It also keeps the joins handed to it through
 * AddJoin. Fields fills its list only when first read. ParentJoins and ChildJoins sort the stored
 * joins by which side of each join this instance sits on.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmprodtypeTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region IDataDictionaryTable Implementation

        /// <summary>
        /// Only keeps the reference; the columns are built later and the join list starts empty.
        /// </summary>
        internal DmprodtypeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        /// <summary>
        /// Exposes the stored list directly, so joins added later show up in it at once.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        string IDataDictionaryTable.Module => "Service Management";
        string IDataDictionaryTable.ModuleShortCode => "T";
        string IDataDictionaryTable.Caption => "Product Types";
        string IDataDictionaryTable.TableName => "dmprodtype";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list on the first call only; after that the cached list is reused.
                if (_fields == null)
                    InitialiseFieldList();

                // Gives a read-only wrapper over the cached list, so callers cannot change the
                // column set.
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Matches by reference on the child side and returns a fresh copy, so later AddJoin calls
        /// do not change a list already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// The mirror filter on the parent side; a self-join lands in both views.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            // Seven columns in alphabetical order, each with a column name, two labels and a type;
            // "sanalysis" is a plain NotSet text column like "code".
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("sanalysis", "Sales Analysis Code", "Sales Analysis Code", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.OpenFor));
        }

        #endregion
    }
}
