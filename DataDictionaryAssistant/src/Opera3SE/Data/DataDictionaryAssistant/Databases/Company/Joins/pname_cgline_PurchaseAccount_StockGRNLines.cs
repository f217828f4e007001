/*
 * Represents the one-to-many join from a PnameTableModel parent to a CglineTableModel child, keyed
 * on one field pairing. Its internal constructor can be called only inside this assembly. It
 * stores the tables, hands the join to each non-null table's AddJoin and then adds the pairing.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class pname_cgline_PurchaseAccount_StockGRNLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Registration happens inside the constructor, so building a second instance with the same
        /// tables registers a second join with each of them.
        /// </summary>
        internal pname_cgline_PurchaseAccount_StockGRNLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((PnameTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CglineTableModel)_childTable).AddJoin(this);


            _fields.Add(new pname_cgline_PurchaseAccount_StockGRNLines1());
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
        /// <summary>
        /// The join type is fixed whatever tables are passed in.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OneToMany; }
        }
    }
}
