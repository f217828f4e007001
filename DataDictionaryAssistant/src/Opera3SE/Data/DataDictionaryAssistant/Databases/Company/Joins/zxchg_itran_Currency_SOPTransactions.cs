/*
 * Defines the optional-parent join from the zxchg table to the itran table. The constructor stores
 * parent and child, passes this join to AddJoin on each non-null table model, and then adds its
 * one join field. The explicit interface properties just return that stored state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for zxchg <= itran - ( Currency <= SOPTransactions )
    public class zxchg_itran_Currency_SOPTransactions : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Only this assembly can construct it; a null table is kept and not registered, but a
        /// non-null parent that is not a ZxchgTableModel, or child that is not an ItranTableModel,
        /// throws InvalidCastException.
        /// </summary>
        internal zxchg_itran_Currency_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((ZxchgTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((ItranTableModel)_childTable).AddJoin(this);
            
            // Added after registration, so Fields is empty during both AddJoin calls.
            _fields.Add(new zxchg_itran_Currency_SOPTransactions1());
            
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
            get { return TableJoinTypes.OptionalParent; }
        }

    }
    #endregion

}
