/*
 * Represents a Child-type join between an SsaleTableModel parent and an IallocTableModel child,
 * carrying a single join field. Creating it records both tables and registers the join with each
 * non-null table, and the explicit IDataDictionaryJoin members return that state and a constant
 * Child join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class ssale_ialloc_SalesCode_SOPAllocations : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Each cast must match the concrete model type, or it throws InvalidCastException. A null
        /// table is stored but never registered. Fields receives its one entry only after both
        /// AddJoin calls have completed.
        /// </summary>
        internal ssale_ialloc_SalesCode_SOPAllocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((SsaleTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((IallocTableModel)_childTable).AddJoin(this);
            _fields.Add(new ssale_ialloc_SalesCode_SOPAllocations1());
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
