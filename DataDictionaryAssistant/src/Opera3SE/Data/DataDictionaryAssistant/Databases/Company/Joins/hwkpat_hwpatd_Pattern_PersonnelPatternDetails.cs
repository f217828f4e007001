/*
 * Represents a Child-type join from an HwkpatTableModel parent to an HwpatdTableModel child,
 * carrying one join field. Creating it stores both tables and adds the join to each non-null
 * table, and the explicit IDataDictionaryJoin members afterwards just read back that state without
 * further logic.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class hwkpat_hwpatd_Pattern_PersonnelPatternDetails : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// The casts to HwkpatTableModel and HwpatdTableModel throw InvalidCastException if another
        /// table type is passed. A null table is stored but not told about the join. Because the
        /// field is added last, Fields is empty during both AddJoin calls.
        /// </summary>
        internal hwkpat_hwpatd_Pattern_PersonnelPatternDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((HwkpatTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((HwpatdTableModel)_childTable).AddJoin(this);
            _fields.Add(new hwkpat_hwpatd_Pattern_PersonnelPatternDetails1());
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
