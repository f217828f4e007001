/*
 * Describes an inner join from the Ppurch table model as parent to the Jwipr table model as child,
 * matched on a single join field. The constructor records both tables, registers with each
 * non-null one through AddJoin, and then appends the field. The explicit interface getters return
 * this stored state unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class ppurch_jwipr_PurchaseSupplyCode_CostingWorkInProgressItems : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #region Constructors

        internal ppurch_jwipr_PurchaseSupplyCode_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Registration sees both tables already assigned but no join field yet, because the
            // field is added afterwards. Null arguments skip their call, and a wrong model type
            // fails the cast.
            if (_parentTable != null) ((Tables.PpurchTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.JwiprTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.ppurch_jwipr_PurchaseSupplyCode_CostingWorkInProgressItems1());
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
        /// Exposes the constructor's list directly, holding one field.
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
