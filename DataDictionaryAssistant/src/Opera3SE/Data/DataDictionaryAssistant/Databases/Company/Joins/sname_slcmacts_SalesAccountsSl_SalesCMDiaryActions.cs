/*
 * Declares one inner join from a SnameTableModel parent to a SlcmactsTableModel child. Building it
 * wires the join into both table models, when they are present, and gives it exactly one join
 * field. Callers read the tables, field and join type back through IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to SlcmactsTableModel from SnameTableModel on account.
    /// </summary>
    public class sname_slcmacts_SalesAccountsSl_SalesCMDiaryActions : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Returns the same list instance, typed as read-only. Nothing outside the constructor
        /// changes it, so it holds one field.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal sname_slcmacts_SalesAccountsSl_SalesCMDiaryActions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((SnameTableModel)_parentTable).AddJoin(this);
            // Both tables are registered before the field is added. If AddJoin reads this join's
            // Fields, it sees an empty collection.
            if (_childTable != null) ((SlcmactsTableModel)_childTable).AddJoin(this);

            _fields.Add(new sname_slcmacts_SalesAccountsSl_SalesCMDiaryActions1());

        }

    }
}
