/*
 * Models a one-to-many join from a DolineTableModel parent to a CmatchTableModel child, matched on
 * two field pairings. The constructor stores the tables, registers the join with each non-null one
 * through AddJoin, and then fills the field list. Nothing else writes to that list, so it never
 * changes afterwards.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class doline_cmatch_POPOrderLine_StockGRNLinesMatchedPOrds : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal doline_cmatch_POPOrderLine_StockGRNLinesMatchedPOrds(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((DolineTableModel)_parentTable).AddJoin(this);

            // CmatchTableModel is also the child of the many-to-many join from CglineTableModel,
            // so one CmatchTableModel can hold joins of both types.
            if (_childTable != null)
                ((CmatchTableModel)_childTable).AddJoin(this);


            // The two pairings are kept in insertion order and together describe this one join.
            _fields.Add(new doline_cmatch_POPOrderLine_StockGRNLinesMatchedPOrds1());
            _fields.Add(new doline_cmatch_POPOrderLine_StockGRNLinesMatchedPOrds2());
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
