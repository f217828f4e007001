/*
 * Defines the outer join from ZwximbTableModel to ZwximtseTableModel. The same parent type is used
 * by the zwximb_zwximc join, so one parent table object can be handed to AddJoin by more than one
 * join. The constructor does all the work, and the explicit IDataDictionaryJoin getters return the
 * stored values.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class zwximb_zwximtse_SystemPwxBatchHeader_PegasusWebXchangeTimesheetEmployeeDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Either argument may be null, in which case the matching AddJoin call is skipped and the
        /// property returns null. A table of the wrong type throws InvalidCastException.
        /// </summary>
        internal zwximb_zwximtse_SystemPwxBatchHeader_PegasusWebXchangeTimesheetEmployeeDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if(_parentTable != null)
            {
                ((ZwximbTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((ZwximtseTableModel)_childTable).AddJoin(this);
            }
            // Created after both AddJoin calls, so Fields is empty while they run.
            _fields.Add(new zwximb_zwximtse_SystemPwxBatchHeader_PegasusWebXchangeTimesheetEmployeeDetails1());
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
                // Returned as a constant, independent of the supplied tables.
                return TableJoinTypes.Outer;
            }
        }
        #endregion
    }
}
