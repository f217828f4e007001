/*
 * Models a one-to-many join from a CnameTableModel parent to a CbatchTableModel child, matched on
 * a single field pairing. Building an instance wires it into both tables as a side effect, so each
 * construction adds one more entry to whichever tables were passed.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// All interface members are implemented explicitly, so they can be reached only through an
    /// IDataDictionaryJoin reference.
    /// </summary>
    public class cname_cbatch_StockItem_StockBatchNumbers : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cname_cbatch_StockItem_StockBatchNumbers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((CnameTableModel)_parentTable).AddJoin(this);

            // The child is checked and cast on its own, so a join may be registered with just one
            // side when the other argument is null.
            if (_childTable != null)
                ((CbatchTableModel)_childTable).AddJoin(this);


            _fields.Add(new cname_cbatch_StockItem_StockBatchNumbers1());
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
            get { return TableJoinTypes.OneToMany; }
        }
    }
}
