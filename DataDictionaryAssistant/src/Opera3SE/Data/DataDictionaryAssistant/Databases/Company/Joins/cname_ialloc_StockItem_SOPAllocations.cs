/*
 * Models one Child-type join from a CnameTableModel parent to an IallocTableModel child, carrying
 * a single join field. The internal constructor stores both tables and registers the join with
 * each one, and the explicit IDataDictionaryJoin members only return that stored state.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class cname_ialloc_StockItem_SOPAllocations : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Each non-null table is cast to its concrete model type before AddJoin, so a table of any
        /// other type throws InvalidCastException. A null table is kept but not registered. The
        /// join field is appended after both registrations, so Fields is still empty while AddJoin
        /// runs.
        /// </summary>
        internal cname_ialloc_StockItem_SOPAllocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((CnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((IallocTableModel)_childTable).AddJoin(this);
            _fields.Add(new cname_ialloc_StockItem_SOPAllocations1());
        }
        IDataDictionaryTable IDataDictionaryJoin.ChildTable {
            get {
                return _childTable;
            }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable {
            get {
                return _parentTable;
            }
        }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields {
            get {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType {
            get {
                return TableJoinTypes.Child;
            }
        }
    }
}
