/*
 * Describes a one-to-many join from a CstwhTableModel parent to a CglineTableModel child that is
 * matched on two field pairings at once. The constructor stores the tables and calls AddJoin on
 * each one that is not null. It then appends both pairings in a fixed order, which Fields exposes
 * unchanged.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cstwh_cgline_StockPerWarehouse_StockGRNLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cstwh_cgline_StockPerWarehouse_StockGRNLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Passing any table type other than CstwhTableModel here throws at the cast, before
            // the child is registered.
            if (_parentTable != null)
                ((CstwhTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CglineTableModel)_childTable).AddJoin(this);


            // Both pairings belong to one join, so the list keeps two entries in the order they
            // were added: the 1 class first, then the 2 class.
            _fields.Add(new cstwh_cgline_StockPerWarehouse_StockGRNLines1());
            _fields.Add(new cstwh_cgline_StockPerWarehouse_StockGRNLines2());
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
