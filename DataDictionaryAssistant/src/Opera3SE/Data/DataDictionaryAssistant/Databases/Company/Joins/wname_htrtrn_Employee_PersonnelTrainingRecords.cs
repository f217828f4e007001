/*
 * Defines a Child-type join from a WnameTableModel parent to an HtrtrnTableModel child, connected
 * by one join field. The internal constructor stores both tables and adds the join to each
 * non-null table, and the explicit IDataDictionaryJoin getters afterwards simply read back the
 * tables, the one-entry field list and the fixed join type.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class wname_htrtrn_Employee_PersonnelTrainingRecords : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// The casts to WnameTableModel and HtrtrnTableModel throw InvalidCastException for any
        /// other table type, and a null table is kept without being registered. The single field is
        /// added after both registrations, so Fields is empty while AddJoin runs.
        /// </summary>
        internal wname_htrtrn_Employee_PersonnelTrainingRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((WnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((HtrtrnTableModel)_childTable).AddJoin(this);
            _fields.Add(new wname_htrtrn_Employee_PersonnelTrainingRecords1());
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
