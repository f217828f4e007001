/*
 * Defines an inner join from the Cware table model as parent to the Jwipr table model as child,
 * matched on one join field. Construction stores the two tables, hands this join to each non-null
 * table's AddJoin, and then appends the field. The explicit interface getters expose only that
 * fixed state, so callers must go through IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cware_jwipr_StockWarehouse_CostingWorkInProgressItems : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #region Constructors

        internal cware_jwipr_StockWarehouse_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The tables are assigned before registration, and the join field is only added
            // afterwards. Passing null leaves that side unregistered and its property null, while
            // a non-matching model type fails the cast.
            if (_parentTable != null) ((Tables.CwareTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.JwiprTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.cware_jwipr_StockWarehouse_CostingWorkInProgressItems1());
        }

        #endregion

        #region Public Properties

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        /// <summary>
        /// The same list filled in the constructor, holding exactly one field.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Inner; }
        }

        #endregion
    }
}
