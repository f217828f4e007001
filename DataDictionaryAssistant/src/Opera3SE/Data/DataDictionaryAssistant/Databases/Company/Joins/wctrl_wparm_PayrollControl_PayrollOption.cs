/*
 * Defines a fixed fcOneToOne join from a WctrlTableModel parent to a WparmTableModel child using a
 * single join field. The constructor casts the tables to those exact model types to call AddJoin,
 * and it fills the field list once. Nothing in the class changes afterwards.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wctrl_wparm_PayrollControl_PayrollOption: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wctrl_wparm_PayrollControl_PayrollOption(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The parent registers first, then the child. A cast failure here stops construction,
            // so any later registration and the field are skipped.
            if (_parentTable != null) ((WctrlTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WparmTableModel)_childTable).AddJoin(this);
            _fields.Add(new wctrl_wparm_PayrollControl_PayrollOption1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        /// <summary>
        /// Reports fcOneToOne, a constant independent of the stored tables.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.fcOneToOne;
    }
}
