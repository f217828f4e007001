/*
 * Defines the one-to-many join from a CnameTableModel parent to a CtranTableModel child, keyed by
 * one field pairing. Constructing it registers the join with both tables before the pairing is
 * added. Afterwards the getters only report the stored tables, that field and a fixed join type.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_ctran_StockItem_StockTransactions : IDataDictionaryJoin
    {
        /// <summary>
        /// Either table field stays null when the constructor receives null, and ChildTable or
        /// ParentTable then returns null.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cname_ctran_StockItem_StockTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((CnameTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CtranTableModel)_childTable).AddJoin(this);


            _fields.Add(new cname_ctran_StockItem_StockTransactions1());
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
        /// The join type is a constant and is not derived from the tables or the fields.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OneToMany; }
        }
    }
}
