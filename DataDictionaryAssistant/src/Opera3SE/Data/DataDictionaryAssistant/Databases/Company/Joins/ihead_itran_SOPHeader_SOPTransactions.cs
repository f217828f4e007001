/*
 * Describes a Child-type join from an IheadTableModel parent to an ItranTableModel child, with
 * exactly one join field. Construction stores the two tables and adds the join to each non-null
 * one, and the explicit IDataDictionaryJoin getters expose only that stored state.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins {
    public class ihead_itran_SOPHeader_SOPTransactions : IDataDictionaryJoin {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Passing a table that is not the expected concrete model makes the cast throw
        /// InvalidCastException. A null table is accepted, left unregistered and later returned as
        /// null. The single join field is appended only after both AddJoin calls.
        /// </summary>
        internal ihead_itran_SOPHeader_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable) {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)((IheadTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)((ItranTableModel)_childTable).AddJoin(this);
            _fields.Add(new ihead_itran_SOPHeader_SOPTransactions1());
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
