/*
 * Models the join from a WnameTableModel parent to an HewprTableModel child. Construction fills in
 * the join in order: store both tables, register with each non-null table, add the one join field.
 * The explicit interface properties expose the tables, the field list and the constant
 * SourceOrHavingPreferringLeft join type.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_hewpr_Employee_PersonnelEmployeePatterns : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_hewpr_Employee_PersonnelEmployeePatterns(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((WnameTableModel)_parentTable).AddJoin(this);

            // The child must be an HewprTableModel. Any other table type throws here, after the
            // parent has already recorded the join.
            if (_childTable != null)
                ((HewprTableModel)_childTable).AddJoin(this);
                
            _fields.Add(new wname_hewpr_Employee_PersonnelEmployeePatterns1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Returns the live list typed as read-only. After construction it holds exactly one field.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
