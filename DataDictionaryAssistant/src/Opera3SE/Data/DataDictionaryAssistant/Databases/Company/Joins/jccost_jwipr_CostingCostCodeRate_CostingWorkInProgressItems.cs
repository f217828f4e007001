/*
 * Models an inner join from the Jccost table model as parent to the Jwipr table model as child,
 * matched on two join fields. The constructor records both tables, registers itself with each
 * non-null one through AddJoin, and then appends field 1 followed by field 2. The
 * IDataDictionaryJoin getters return that stored state, with the list keeping that field order.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jccost_jwipr_CostingCostCodeRate_CostingWorkInProgressItems : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #region Constructors

        internal jccost_jwipr_CostingCostCodeRate_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Registration happens after both tables are stored but before any field exists, so
            // Fields is empty during AddJoin. A null side is skipped, and any non-Jccost or
            // non-Jwipr model throws on the cast.
            if (_parentTable != null) ((Tables.JccostTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.JwiprTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.jccost_jwipr_CostingCostCodeRate_CostingWorkInProgressItems1());
            _fields.Add(new JoinFields.jccost_jwipr_CostingCostCodeRate_CostingWorkInProgressItems2());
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
        /// Yields the constructor's list itself, holding two fields in insertion order.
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
