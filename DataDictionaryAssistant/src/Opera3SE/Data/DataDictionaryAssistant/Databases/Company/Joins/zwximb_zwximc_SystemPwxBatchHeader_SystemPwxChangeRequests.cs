/*
 * Describes one outer join between a ZwximbTableModel parent and a ZwximcTableModel child. The
 * constructor is the only place state is written: it records the two tables, passes this instance
 * to the AddJoin of each table that is present, and adds a single join-field object. After that,
 * the interface properties only read.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class zwximb_zwximc_SystemPwxBatchHeader_SystemPwxChangeRequests : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Initialised here so Fields is never null, even while the constructor's AddJoin calls run
        /// with the list still empty.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        internal zwximb_zwximc_SystemPwxBatchHeader_SystemPwxChangeRequests(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // A non-null parent that is not a ZwximbTableModel throws here, after _parentTable and
            // _childTable have already been set.
            if(_parentTable != null)
            {
                ((ZwximbTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((ZwximcTableModel)_childTable).AddJoin(this);
            }
            _fields.Add(new zwximb_zwximc_SystemPwxBatchHeader_SystemPwxChangeRequests1());
        }

        #region IDataDictionaryJoin
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                // Returns whatever the constructor received, including null.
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
                return TableJoinTypes.Outer;
            }
        }
        #endregion
    }
}
