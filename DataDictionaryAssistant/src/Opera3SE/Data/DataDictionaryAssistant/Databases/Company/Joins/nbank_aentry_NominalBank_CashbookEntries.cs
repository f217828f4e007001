/*
 * Describes an inner join from a NbankTableModel parent to an AentryTableModel child, matched on
 * two join fields. The constructor stores the two tables, has each non-null one record this join
 * via AddJoin, and then builds the field list; the explicit interface properties return that state
 * as is.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using System.Collections.Generic;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

    public class nbank_aentry_NominalBank_CashbookEntries : IDataDictionaryJoin
    {
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nbank_aentry_NominalBank_CashbookEntries(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Each cast names the exact model type, so the parent must be an NbankTableModel and
            // the child an AentryTableModel, otherwise InvalidCastException is thrown.
            if (_parentTable != null)
                ((Tables.NbankTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((Tables.AentryTableModel)_childTable).AddJoin(this);
            _fields.Add(new nbank_aentry_NominalBank_CashbookEntries1());
            _fields.Add(new nbank_aentry_NominalBank_CashbookEntries2());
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
