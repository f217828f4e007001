/*
 * Represents an inner join from a NprojTableModel parent to a CnomlTableModel child on one join
 * field. Setup is confined to the constructor, which saves the tables, registers this join via
 * AddJoin on any non-null side, and adds the field; nothing else in the class changes that state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nproj_cnoml_NominalProject_StockNominalTransfers : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// A null table argument leaves that side unregistered and its getter returning null.
        /// </summary>
        internal nproj_cnoml_NominalProject_StockNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((NprojTableModel)_parentTable).AddJoin(this);

            // A non-null child must be a CnomlTableModel or the cast throws InvalidCastException.
            if (_childTable != null)
                ((CnomlTableModel)_childTable).AddJoin(this);

            // Added after both AddJoin calls, so Fields is empty while they run.
            _fields.Add(new JoinFields.nproj_cnoml_NominalProject_StockNominalTransfers1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                // Fixed regardless of the tables supplied.
                return TableJoinTypes.InnerJoin;
            }
        }
    }
}
