/*
 * Describes an inner join from the Cname table model as parent to the Jwipr table model as child,
 * matched on one join field. The constructor stores both tables, registers the join with each
 * non-null table through AddJoin, and then adds its field. The getters can only be reached through
 * an IDataDictionaryJoin reference, and they return that stored state unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_jwipr_StockItem_CostingWorkInProgressItems : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #region Constructors

        internal cname_jwipr_StockItem_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Both table fields are set before either AddJoin call, but Fields is still empty at
            // that point. A null table skips registration, and a table of another model type makes
            // the cast throw InvalidCastException.
            if (_parentTable != null) ((Tables.CnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.JwiprTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.cname_jwipr_StockItem_CostingWorkInProgressItems1());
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
        /// Returns the constructor's own list rather than a copy.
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
