/*
 * Describes a Standard join from an NsubtTableModel parent to a NacntTableModel child, with two
 * join fields. The constructor saves both tables, hands the join to each non-null table through
 * AddJoin, and then appends the two field definitions. The explicit interface properties expose
 * that fixed state without changing it.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nsubt_nacnt_NominalSubType_NominalAccountsNls : IDataDictionaryJoin
    {
        private readonly IDataDictionaryTable _childTable = null;
        private readonly IDataDictionaryTable _parentTable = null;
        private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nsubt_nacnt_NominalSubType_NominalAccountsNls(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null table means no registration on that side, and the ChildTable or ParentTable
            // property will return null.
            if (_parentTable != null)
                ((NsubtTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((NacntTableModel)_childTable).AddJoin(this);
            // The two join fields go in this order, so Fields has 2 entries, the "1" field before
            // the "2" field.
            _fields.Add(new nsubt_nacnt_NominalSubType_NominalAccountsNls1());
            _fields.Add(new nsubt_nacnt_NominalSubType_NominalAccountsNls2());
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
            // Callers see the two fields added in the constructor.
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Standard; }
        }
    }
}
