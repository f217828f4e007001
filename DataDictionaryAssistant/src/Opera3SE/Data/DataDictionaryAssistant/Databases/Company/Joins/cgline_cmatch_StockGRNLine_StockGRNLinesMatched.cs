/*
 * Describes one link between a CglineTableModel parent and a CmatchTableModel child as a
 * many-to-many join made of two field pairings. The constructor stores both tables, registers the
 * new join with each non-null table through its AddJoin, then fills the field list. The interface
 * members only hand back what the constructor set.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cgline_cmatch_StockGRNLine_StockGRNLinesMatched : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cgline_cmatch_StockGRNLine_StockGRNLinesMatched(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null table is simply left unregistered, while a non-null table of another type
            // makes the cast throw InvalidCastException.
            if (_parentTable != null)
                ((CglineTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CmatchTableModel)_childTable).AddJoin(this);


            // Fields are added after both AddJoin calls, so code reading Fields from inside
            // AddJoin would find the list still empty.
            _fields.Add(new cgline_cmatch_StockGRNLine_StockGRNLinesMatched1());
            _fields.Add(new cgline_cmatch_StockGRNLine_StockGRNLinesMatched2());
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
            get { return TableJoinTypes.ManyToMany; }
        }
    }
}
