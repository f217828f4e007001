/*
 * Connects a ZwximtseTableModel parent to a ZwximtshTableModel child as an outer join.
 * ZwximtseTableModel is the child type in the zwximb_zwximtse join and the parent type here, so a
 * single table object can take part in both joins, receiving one AddJoin call from each. This
 * class's state is written only by the constructor and read through the explicit
 * IDataDictionaryJoin getters.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class zwximtse_zwximtsh_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetPaymentDeductions : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// The arguments are stored before any AddJoin call, so ParentTable and ChildTable already
        /// return them when a table receives this join.
        /// </summary>
        internal zwximtse_zwximtsh_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetPaymentDeductions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if(_parentTable != null)
            {
                ((ZwximtseTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((ZwximtshTableModel)_childTable).AddJoin(this);
            }
            // The single join-field entry, so Fields reports a count of one once the constructor
            // returns.
            _fields.Add(new zwximtse_zwximtsh_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetPaymentDeductions1());
        }

        #region IDataDictionaryJoin
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                // Gives the same constant result for every instance.
                return TableJoinTypes.Outer;
            }
        }
        #endregion
    }
}
