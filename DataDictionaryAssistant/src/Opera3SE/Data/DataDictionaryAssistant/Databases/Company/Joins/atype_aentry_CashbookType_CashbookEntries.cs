/*
 * Defines one data dictionary join, always an inner join, from an AtypeTableModel parent to an
 * AentryTableModel child with a single join field. The constructor stores both tables, registers
 * the join on each table that is not null through AddJoin, and then fills the field list; the
 * explicit IDataDictionaryJoin members only hand back that stored state.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using System.Collections.Generic;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

    public class atype_aentry_CashbookType_CashbookEntries : IDataDictionaryJoin
    {
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// A non-null table of a different model type makes the cast throw InvalidCastException; a
        /// null table stays null and is simply not registered.
        /// </summary>
        internal atype_aentry_CashbookType_CashbookEntries(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // AddJoin is called before the field is added, so at that point the join's Fields
            // collection is still empty.
            if (_parentTable != null)
                ((Tables.AtypeTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((Tables.AentryTableModel)_childTable).AddJoin(this);
            _fields.Add(new atype_aentry_CashbookType_CashbookEntries1());
        }

        #region IDataDictionaryJoin Members

        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }

        IDataDictionaryTable _parentTable = null;
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }

        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.InnerJoin; } }

        #endregion IDataDictionaryJoin Members

    }
}
