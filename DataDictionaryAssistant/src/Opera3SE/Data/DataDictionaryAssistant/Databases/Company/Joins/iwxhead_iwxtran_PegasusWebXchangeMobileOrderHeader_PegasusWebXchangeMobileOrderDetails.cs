/*
 * Models one outer join between two data dictionary tables for code that works through
 * IDataDictionaryJoin. The internal constructor stores both tables, hands this join to the AddJoin
 * of each table that is not null, and then adds its single join-field entry. After that, the
 * explicit interface properties only return that stored state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class iwxhead_iwxtran_PegasusWebXchangeMobileOrderHeader_PegasusWebXchangeMobileOrderDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Passing null for either table skips that side, and its property later returns null. A
        /// non-null table that is not an IwxheadTableModel (parent) or IwxtranTableModel (child)
        /// throws InvalidCastException.
        /// </summary>
        internal iwxhead_iwxtran_PegasusWebXchangeMobileOrderHeader_PegasusWebXchangeMobileOrderDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if(_parentTable != null)
            {
                ((IwxheadTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((IwxtranTableModel)_childTable).AddJoin(this);
            }
            // This runs after both AddJoin calls, so Fields is still empty while those calls run.
            _fields.Add(new iwxhead_iwxtran_PegasusWebXchangeMobileOrderHeader_PegasusWebXchangeMobileOrderDetails1());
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
                // Returns the list itself as a read-only view, not a copy.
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
