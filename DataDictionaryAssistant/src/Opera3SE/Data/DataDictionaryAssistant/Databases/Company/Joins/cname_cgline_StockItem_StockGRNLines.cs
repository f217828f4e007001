/*
 * Links a CnameTableModel parent to a CglineTableModel child as a one-to-many join over one field
 * pairing. The internal constructor does all the work: it records the tables, hands the join to
 * each present table's AddJoin and builds the field list. After that the object does not change.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_cgline_StockItem_StockGRNLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Parent and child must be passed in this order, since each is cast to its own fixed model
        /// type before registration.
        /// </summary>
        internal cname_cgline_StockItem_StockGRNLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((CnameTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CglineTableModel)_childTable).AddJoin(this);


            _fields.Add(new cname_cgline_StockItem_StockGRNLines1());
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
            // The private list is returned directly as IReadOnlyCollection and holds exactly one
            // field here.
            get { return _fields; }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OneToMany; }
        }
    }
}
