/*
 * Holds the outer join between a ZwximsdhTableModel parent and a ZwximsddTableModel child, with
 * one join-field object. The constructor passes the join to both tables before filling its field
 * list. The IDataDictionaryJoin members, implemented explicitly, return the stored tables, the
 * list and a fixed Outer join type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class zwximsdh_zwximsdd_PegasusWebXchangePwxOrderHeader_PegasusWebXchangePwxOrderDetails : IDataDictionaryJoin
    {
        /// <summary>
        /// Set once in the constructor, and nothing in the class changes it afterwards.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        internal zwximsdh_zwximsdd_PegasusWebXchangePwxOrderHeader_PegasusWebXchangePwxOrderDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The cast is only reached for a non-null parent, so a null parent never throws here.
            if(_parentTable != null)
            {
                ((ZwximsdhTableModel)_parentTable).AddJoin(this);
            }
            // The child's AddJoin call runs even when the parent was null.
            if (_childTable != null)
            {
                ((ZwximsddTableModel)_childTable).AddJoin(this);
            }
            _fields.Add(new zwximsdh_zwximsdd_PegasusWebXchangePwxOrderHeader_PegasusWebXchangePwxOrderDetails1());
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
                // Returns the same list instance on every call, typed as IReadOnlyCollection.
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
