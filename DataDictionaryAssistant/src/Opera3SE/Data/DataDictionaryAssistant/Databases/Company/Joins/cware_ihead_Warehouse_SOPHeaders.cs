/*
 * Defines a Child-type join whose parent is a CwareTableModel and whose child is an
 * IheadTableModel, linked by one join field. The internal constructor stores and registers the
 * tables, and the explicit IDataDictionaryJoin getters simply return those tables, the field list
 * and the fixed join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class cware_ihead_Warehouse_SOPHeaders : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// The parent and child are registered only when non-null, through casts to CwareTableModel
        /// and IheadTableModel that throw InvalidCastException for other table types. Fields gets
        /// its one entry only after both registrations.
        /// </summary>
        internal cware_ihead_Warehouse_SOPHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((CwareTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((IheadTableModel)_childTable).AddJoin(this);
            _fields.Add(new cware_ihead_Warehouse_SOPHeaders1());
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
