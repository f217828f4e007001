/*
 * Describes a Standard join from a NacntTableModel parent to an NhistTableModel child, built the
 * same way as the nbank join but typed Standard. Construction links the join into both tables and
 * records two join fields. The join then stays fixed, since nothing after the constructor changes
 * it.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_nhist_NominalAccountsNl_NominalHistories : IDataDictionaryJoin
    {
        private readonly IDataDictionaryTable _childTable = null;
        private readonly IDataDictionaryTable _parentTable = null;
        private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_nhist_NominalAccountsNl_NominalHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Each table is cast to its own model type, so passing the tables in swapped order
            // throws rather than registering.
            if (_parentTable != null)
                ((NacntTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((NhistTableModel)_childTable).AddJoin(this);
            // The two join fields are appended after both AddJoin calls, so Fields holds exactly
            // these two, in this order, once construction ends.
            _fields.Add(new nacnt_nhist_NominalAccountsNl_NominalHistories1());
            _fields.Add(new nacnt_nhist_NominalAccountsNl_NominalHistories2());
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
            // The list itself is returned as IReadOnlyCollection, so its Count is 2 here.
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Standard; }
        }
    }
}
