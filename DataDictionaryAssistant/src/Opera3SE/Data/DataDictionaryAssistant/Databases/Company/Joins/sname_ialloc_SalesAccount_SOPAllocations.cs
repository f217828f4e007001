/*
 * Models a Child-type join from an SnameTableModel parent to an IallocTableModel child, linked by
 * one join field. The internal constructor stores both tables and registers this join on each
 * non-null table, and the explicit IDataDictionaryJoin members then only return the stored tables,
 * field list and fixed type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class sname_ialloc_SalesAccount_SOPAllocations : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// The casts to SnameTableModel and IallocTableModel throw InvalidCastException when given
        /// another table type. Null tables are skipped for registration. The join field is added
        /// last, so Fields is empty during registration.
        /// </summary>
        internal sname_ialloc_SalesAccount_SOPAllocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((SnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((IallocTableModel)_childTable).AddJoin(this);
            _fields.Add(new sname_ialloc_SalesAccount_SOPAllocations1());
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
