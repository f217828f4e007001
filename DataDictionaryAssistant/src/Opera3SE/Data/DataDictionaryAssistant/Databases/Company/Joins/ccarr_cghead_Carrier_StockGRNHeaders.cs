/*
 * Defines the join from a CcarrTableModel parent to a CgheadTableModel child. It holds one join
 * field and always reports a full join. The constructor stores both tables, registers the join
 * with each non-null one, and then adds the field.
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
    public class ccarr_cghead_Carrier_StockGRNHeaders : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal ccarr_cghead_Carrier_StockGRNHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The explicit casts throw InvalidCastException if a table of another model type is
            // passed. A null table is stored but not registered.
            if (_parentTable != null) ((CcarrTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CgheadTableModel)_childTable).AddJoin(this);

            _fields.Add(new ccarr_cghead_Carrier_StockGRNHeaders1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// Fixed value: every instance reports FullJoin, whatever tables it was given.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
