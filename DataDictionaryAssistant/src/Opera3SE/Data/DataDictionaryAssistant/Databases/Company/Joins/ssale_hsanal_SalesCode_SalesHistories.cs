/*
 * Describes a Standard join from an SsaleTableModel parent to an HsanalTableModel child, with one
 * join field, alongside the sname join to the same child type. The constructor saves both tables,
 * registers the join with each non-null one, and adds the field. Later reads go through the
 * explicit IDataDictionaryJoin properties.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class ssale_hsanal_SalesCode_SalesHistories : IDataDictionaryJoin
    {
        private readonly IDataDictionaryTable _childTable = null;
        private readonly IDataDictionaryTable _parentTable = null;
        private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal ssale_hsanal_SalesCode_SalesHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Each cast fixes the argument order: an HsanalTableModel passed as the parent throws
            // rather than registering.
            if (_parentTable != null)
                ((SsaleTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((HsanalTableModel)_childTable).AddJoin(this);
            // The single join field is added after AddJoin has run on both tables, so Count
            // becomes 1 only here.
            _fields.Add(new ssale_hsanal_SalesCode_SalesHistories1());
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
            // Standard is returned on every call.
            get { return TableJoinTypes.Standard; }
        }
    }
}
