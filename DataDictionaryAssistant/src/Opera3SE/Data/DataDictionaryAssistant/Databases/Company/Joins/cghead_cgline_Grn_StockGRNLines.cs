/*
 * Describes the join from a CgheadTableModel parent to a CglineTableModel child with a single join
 * field, reported as a full join. All state is set in the constructor, and the explicit interface
 * properties only expose it.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Company database Join
    /// </summary>
    public class cghead_cgline_Grn_StockGRNLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The constructor is internal, so instances are created only within this assembly; either
        /// table may be null.
        /// </summary>
        internal cghead_cgline_Grn_StockGRNLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The join is handed to AddJoin before its field is added, so during these calls
            // Fields is still an empty list.
            if (_parentTable != null) ((CgheadTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CglineTableModel)_childTable).AddJoin(this);

            _fields.Add(new cghead_cgline_Grn_StockGRNLines1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Returns the list itself typed as read-only; it holds exactly one entry after
        /// construction.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
