/*
 * Defines an inner join where a NcntrTableModel is the parent and a NacntTableModel the child,
 * joined on one field. The constructor saves both tables, registers the join on each non-null
 * table through AddJoin, and adds the single join-field object, after which the explicit
 * properties only read this state.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using System.Collections.Generic;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

    public class ncntr_nacnt_CostCentre_NominalAccounts : IDataDictionaryJoin
    {
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal ncntr_nacnt_CostCentre_NominalAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)
                ((Tables.NcntrTableModel)_parentTable).AddJoin(this);
            // Here NacntTableModel is registered on the child side, while the other joins shown
            // here use it as a parent, so the same table model can hold joins in both roles.
            if (_childTable != null)
                ((Tables.NacntTableModel)_childTable).AddJoin(this);
            _fields.Add(new ncntr_nacnt_CostCentre_NominalAccounts1());
        }

        #region IDataDictionaryJoin Members

        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }

        IDataDictionaryTable _parentTable = null;
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }

        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.InnerJoin; } }

        #endregion IDataDictionaryJoin Members

    }
}
