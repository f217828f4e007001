/*
 * Represents the one-to-many join from a CwareTableModel parent to a CglineTableModel child over a
 * single field pairing. Its constructor links the join into each supplied table via AddJoin and
 * creates the pairing. The explicitly implemented interface members then return those stored
 * values.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cware_cgline_StockWarehouse_StockGRNLines : IDataDictionaryJoin
    {
        /// <summary>
        /// Both table fields are written once in the constructor and never reassigned.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal cware_cgline_StockWarehouse_StockGRNLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((CwareTableModel)_parentTable).AddJoin(this);

            // CglineTableModel also receives joins from the CnameTableModel, CstwhTableModel and
            // PnameTableModel joins that name it as child, so one table model collects several
            // joins.
            if (_childTable != null)
                ((CglineTableModel)_childTable).AddJoin(this);


            _fields.Add(new cware_cgline_StockWarehouse_StockGRNLines1());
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
