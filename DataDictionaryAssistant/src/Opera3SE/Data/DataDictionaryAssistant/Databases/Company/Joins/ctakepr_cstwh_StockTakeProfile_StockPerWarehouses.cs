/*
 * Defines an inner join from a CtakeprTableModel parent to a CstwhTableModel child over a single
 * join field. The constructor keeps the two tables, registers the join through AddJoin on each
 * non-null one, and then adds the field; the interface getters return that state without further
 * work.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class ctakepr_cstwh_StockTakeProfile_StockPerWarehouses : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal ctakepr_cstwh_StockTakeProfile_StockPerWarehouses(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A missing parent is tolerated: AddJoin is skipped and ParentTable later returns
            // null; a non-null parent of another type makes the cast throw InvalidCastException.
            if (_parentTable != null)
                ((CtakeprTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CstwhTableModel)_childTable).AddJoin(this);

            // Registration happens first, so during AddJoin the Fields list is still empty.
            _fields.Add(new JoinFields.ctakepr_cstwh_StockTakeProfile_StockPerWarehouses1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                // Constant; the join type does not depend on the tables.
                return TableJoinTypes.InnerJoin;
            }
        }
    }
}
