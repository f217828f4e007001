/*
 * Declares one inner join from a VcntryTableModel parent to a ZvtranTableModel child. The
 * constructor saves the two tables, passes this join to AddJoin on each table that is not null,
 * and adds one join field. The interface members then return that state without changing it.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to ZvtranTableModel from VcntryTableModel on vatrc.
    /// </summary>
    public class vcntry_zvtran_ECVATCountry_SystemVatDataCollections : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal vcntry_zvtran_ECVATCountry_SystemVatDataCollections(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // Both assignments come before registration, so the tables already hold this join when
            // AddJoin is called, and its ParentTable and ChildTable are already set.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((VcntryTableModel)_parentTable).AddJoin(this);
            // If the child argument is not null and is not a ZvtranTableModel, this cast throws
            // after the parent has already registered the join.
            if (_childTable != null) ((ZvtranTableModel)_childTable).AddJoin(this);

            _fields.Add(new vcntry_zvtran_ECVATCountry_SystemVatDataCollections1());

        }

    }
}
