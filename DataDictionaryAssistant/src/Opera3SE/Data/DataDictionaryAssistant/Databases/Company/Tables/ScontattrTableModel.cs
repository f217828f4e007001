/*
 * Describes the Sales Ledger table scontattr to the data dictionary. It holds fixed metadata such
 * as the caption and module code, builds its column list on first request, and takes joins
 * registered from outside through AddJoin. All joins sit in one list, which is split into parent
 * and child views by comparing each join's table references with this instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ScontattrTableModel : IDataDictionaryTable
    {
        #region Member variables
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once, and later reads
        /// reuse the same list.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion
        #region Constructor
        internal ScontattrTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        #endregion
        /// <summary>
        /// Stores the join unchanged with no duplicate check, so adding the same join twice makes
        /// it appear twice in every join view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #region IDataDictionaryTable implementation
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Sales Ledger";

        string IDataDictionaryTable.ModuleShortCode => "S";

        string IDataDictionaryTable.Caption => "Customer Attributes";

        string IDataDictionaryTable.TableName => "scontattr";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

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
        /// Builds a new list on each read, keeping joins whose ChildTable is this very object; a
        /// join with this table on both sides appears here and in ChildJoins, and one naming
        /// neither appears only in Joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            // Six columns in alphabetical order of name, which Fields returns in the same order.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("ca_code", "Code", "Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ca_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.CounterAutoNumber));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
        #endregion
    }
}
