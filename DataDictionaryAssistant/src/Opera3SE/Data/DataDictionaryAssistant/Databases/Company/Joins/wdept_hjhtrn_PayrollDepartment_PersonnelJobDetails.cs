/*
 * Links a WdeptTableModel parent to an HjhtrnTableModel child as a data dictionary join. The link
 * has one join field and uses the SourceOrHavingPreferringLeft join type. On construction, each
 * table that is not null gets this join through AddJoin. The field is added after that. Passing
 * null for either table skips registration on that side only.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wdept_hjhtrn_PayrollDepartment_PersonnelJobDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wdept_hjhtrn_PayrollDepartment_PersonnelJobDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((WdeptTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((HjhtrnTableModel)_childTable).AddJoin(this);
                
            _fields.Add(new wdept_hjhtrn_PayrollDepartment_PersonnelJobDetails1());
        }

        /// <summary>
        /// The properties are explicit interface members, so they are reachable only through an
        /// IDataDictionaryJoin reference and not through the class type.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
