/*
 * Defines an inner join from the Jchead table model as parent to the Jwipr table model as child,
 * made from two join fields. The constructor saves both tables, registers with each non-null table
 * by AddJoin, and then adds field 1 and then field 2. The explicit interface getters hand back
 * this state unchanged, with the list keeping the order the fields were added.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jchead_jwipr_CostingJobHeader_CostingWorkInProgressItems : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #region Constructors

        internal jchead_jwipr_CostingJobHeader_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The casts throw InvalidCastException when a table is not the expected model, and a
            // null table is left unregistered. Both tables are visible, but Fields is empty while
            // AddJoin runs.
            if (_parentTable != null) ((Tables.JcheadTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.JwiprTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.jchead_jwipr_CostingJobHeader_CostingWorkInProgressItems1());
            _fields.Add(new JoinFields.jchead_jwipr_CostingJobHeader_CostingWorkInProgressItems2());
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
        /// Returns the internal list directly, with its two fields in insertion order.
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
