/*
 * Defines the join from a WnameTableModel parent to an HbenftTableModel child. Its join type is
 * OutputPreferringLeft, while the other joins shown use SourceOrHavingPreferringLeft. The
 * constructor stores the two tables and registers the join with each non-null table. It then adds
 * one join field. The explicit interface properties return that state unchanged.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_hbenft_Employee_PersonnelBenefit : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_hbenft_Employee_PersonnelBenefit(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((WnameTableModel)_parentTable).AddJoin(this);

            // This step is skipped for a null child, which leaves HbenftTableModel unaware of the
            // join while ChildTable returns null.
            if (_childTable != null)
                ((HbenftTableModel)_childTable).AddJoin(this);
                
            _fields.Add(new wname_hbenft_Employee_PersonnelBenefit1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// This is the only join type in this group that differs, and it is a constant, not stored
        /// state.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.OutputPreferringLeft; } }
    }
}
