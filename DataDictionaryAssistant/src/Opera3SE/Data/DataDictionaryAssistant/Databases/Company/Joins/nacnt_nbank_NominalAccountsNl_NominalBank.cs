/*
 * Describes one Restricted join from a NacntTableModel parent to an NbankTableModel child. The
 * constructor stores both tables, registers the join with each one and fixes two join fields. Its
 * properties are explicit IDataDictionaryJoin members, so callers read the tables, fields and join
 * type only through that interface.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_nbank_NominalAccountsNl_NominalBank : IDataDictionaryJoin
    {
        private readonly IDataDictionaryTable _childTable = null;
        private readonly IDataDictionaryTable _parentTable = null;
        private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_nbank_NominalAccountsNl_NominalBank(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null table is skipped: nothing is registered and the matching property returns
            // null. A non-null table of another model type fails the cast with
            // InvalidCastException before any field is added.
            if (_parentTable != null)
                ((NacntTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((NbankTableModel)_childTable).AddJoin(this);
            // AddJoin has already been given this join, so Fields is still empty when AddJoin
            // runs.
            _fields.Add(new nacnt_nbank_NominalAccountsNl_NominalBank1());
            _fields.Add(new nacnt_nbank_NominalAccountsNl_NominalBank2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            // This is the one join in this group that reports Restricted rather than Standard.
            get { return TableJoinTypes.Restricted; }
        }
    }
}
