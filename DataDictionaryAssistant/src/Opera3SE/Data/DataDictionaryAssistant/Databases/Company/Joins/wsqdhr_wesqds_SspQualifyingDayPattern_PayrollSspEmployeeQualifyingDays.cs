/*
 * Encodes an inner join from a WsqdhrTableModel parent to a WesqdsTableModel child. After
 * construction, the join has been passed to AddJoin on each non-null table and carries one join
 * field. ChildTable, ParentTable, Fields and JoinType are explicit interface members that return
 * this fixed state.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wsqdhr_wesqds_SspQualifyingDayPattern_PayrollSspEmployeeQualifyingDays : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The constructor is internal, so only code within this assembly creates the join. It
        /// accepts null for either table, and that side then gets no AddJoin call.
        /// </summary>
        internal wsqdhr_wesqds_SspQualifyingDayPattern_PayrollSspEmployeeQualifyingDays(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The cast to WsqdhrTableModel throws InvalidCastException for a parent of any other
            // table model type.
            if (_parentTable != null) ((WsqdhrTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WesqdsTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wsqdhr_wesqds_SspQualifyingDayPattern_PayrollSspEmployeeQualifyingDays1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        { 
            get { return TableJoinTypes.InnerJoin; }
        }
    }
}
