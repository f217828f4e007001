/*
 * Describes the join from a CnameTableModel parent to a CheadTableModel child. It holds one join
 * field and always reports a full join. Its constructor stores both tables, registers with each
 * non-null one, and adds the field last.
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
    public class cname_chead_Assembly_BOMWorkOrders : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cname_chead_Assembly_BOMWorkOrders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A parent that is not a CnameTableModel, or a child that is not a CheadTableModel,
            // makes the cast throw InvalidCastException before the join field is added.
            if (_parentTable != null) ((CnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CheadTableModel)_childTable).AddJoin(this);

            _fields.Add(new cname_chead_Assembly_BOMWorkOrders1());
        }

        /// <summary>
        /// These are explicit interface implementations, reachable only through an
        /// IDataDictionaryJoin reference.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
