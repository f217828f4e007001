/*
 * Describes a Child-type join from a CwareTableModel parent to an IallocTableModel child, with
 * exactly one join field. Construction records both tables and links the join into each of them,
 * and the explicit IDataDictionaryJoin members then expose only what was stored.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class cware_ialloc_Warehouse_SOPAllocations : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Both casts require the concrete model types, and anything else throws
        /// InvalidCastException. A null argument skips registration, and the matching property then
        /// returns null. The single field is added last, after both AddJoin calls have already run.
        /// </summary>
        internal cware_ialloc_Warehouse_SOPAllocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((CwareTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((IallocTableModel)_childTable).AddJoin(this);
            _fields.Add(new cware_ialloc_Warehouse_SOPAllocations1());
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
