/*
 * Models one left join from a CnameTableModel parent table to a JccodeTableModel child table. The
 * constructor stores both tables, registers this join with each non-null one, and builds the field
 * list once. The explicit interface properties only read that state back.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_jccode_StockItem_CostingCostCodes : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal cname_jccode_StockItem_CostingCostCodes (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // A null table is kept but not registered, so its property returns null. A non-null
            // table of another type makes the as cast yield null, and AddJoin then throws.
            if (_parentTable != null)
                (_parentTable as CnameTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JccodeTableModel).AddJoin (this);

            _fields.Add (new cname_jccode_StockItem_CostingCostCodes1 () as IDataDictionaryJoinField);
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
        /// This value is fixed, whatever tables were passed in.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.LeftJoin; }
        }    
    }    
}
