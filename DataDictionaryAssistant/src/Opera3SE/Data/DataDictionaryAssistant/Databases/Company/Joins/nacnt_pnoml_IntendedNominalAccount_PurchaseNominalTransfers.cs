/*
 * Represents an inner join linking a NacntTableModel parent to a PnomlTableModel child through two
 * join fields. The constructor wires the join both ways, storing each table here and calling
 * AddJoin on each non-null table so that table holds this join, then appends the two field
 * objects. Nothing changes after construction; the interface members return the stored tables, the
 * field list and a constant join type.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using System.Collections.Generic;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

    public class nacnt_pnoml_IntendedNominalAccount_PurchaseNominalTransfers : IDataDictionaryJoin
    {
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_pnoml_IntendedNominalAccount_PurchaseNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null)
                ((Tables.NacntTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((Tables.PnomlTableModel)_childTable).AddJoin(this);
            _fields.Add(new nacnt_pnoml_IntendedNominalAccount_PurchaseNominalTransfers1());
            _fields.Add(new nacnt_pnoml_IntendedNominalAccount_PurchaseNominalTransfers2());
        }

        #region IDataDictionaryJoin Members

        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }

        IDataDictionaryTable _parentTable = null;
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }

        /// <summary>
        /// Returns the list itself rather than a copy, typed as a read-only collection.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }

        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.InnerJoin; } }

        #endregion IDataDictionaryJoin Members

    }
}
