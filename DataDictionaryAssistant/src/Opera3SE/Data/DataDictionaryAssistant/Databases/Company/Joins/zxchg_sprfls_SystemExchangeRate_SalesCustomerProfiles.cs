/*
 * Declares one inner join from a ZxchgTableModel parent to a SprflsTableModel child. The
 * constructor saves both tables and registers the join with each table that is not null. It then
 * adds a single join field, and the join keeps that state for the rest of its life.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to SprflsTableModel from ZxchgTableModel on curr.
    /// </summary>
    public class zxchg_sprfls_SystemExchangeRate_SalesCustomerProfiles : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        /// <summary>
        /// Set only by the constructor, from linkedParentTable.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Returns the backing List itself, typed as a read-only collection.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal zxchg_sprfls_SystemExchangeRate_SalesCustomerProfiles(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A cast failure here throws before the child is registered or the field is added, so
            // no join field is created.
            if (_parentTable != null) ((ZxchgTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((SprflsTableModel)_childTable).AddJoin(this);

            _fields.Add(new zxchg_sprfls_SystemExchangeRate_SalesCustomerProfiles1());

        }

    }
}
