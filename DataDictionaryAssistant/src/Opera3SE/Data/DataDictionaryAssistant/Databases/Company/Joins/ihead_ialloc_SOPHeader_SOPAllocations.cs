/*
 * Models a Child-type join between an IheadTableModel parent and an IallocTableModel child,
 * holding a single join field. The internal constructor records and registers both tables, and the
 * explicit IDataDictionaryJoin members return that recorded state and a constant join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class ihead_ialloc_SOPHeader_SOPAllocations : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Registration happens only for non-null tables and depends on each cast succeeding, since
        /// a mismatched table type throws InvalidCastException. The join field is added after
        /// registration, so Fields is empty while AddJoin executes.
        /// </summary>
        internal ihead_ialloc_SOPHeader_SOPAllocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((IheadTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((IallocTableModel)_childTable).AddJoin(this);
            _fields.Add(new ihead_ialloc_SOPHeader_SOPAllocations1());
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
