/*
 * Links a WparmTableModel parent to an HjhtrnTableModel child as a data dictionary join. It has a
 * single join field and the SourceOrHavingPreferringLeft join type. Constructing it registers the
 * join with each non-null table and then adds the field. The properties, reachable only through
 * IDataDictionaryJoin, return the stored tables and list without changing them.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wparm_hjhtrn_PayrollOption_PersonnelJobDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wparm_hjhtrn_PayrollOption_PersonnelJobDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((WparmTableModel)_parentTable).AddJoin(this);

            // The cast requires an HjhtrnTableModel. A mismatched child throws here, after the
            // parent has already registered the join.
            if (_childTable != null)
                ((HjhtrnTableModel)_childTable).AddJoin(this);
                
            _fields.Add(new wparm_hjhtrn_PayrollOption_PersonnelJobDetails1());
        }

        /// <summary>
        /// Returns whatever was passed in, including null, since the constructor does no
        /// validation.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
