/*
 * Defines a left join whose parent is a CnameTableModel and whose child is a JclineTableModel.
 * Construction wires everything up: the tables are stored, the join adds itself to each table that
 * is present, and one join field is created. After that, no member of the class changes this
 * state.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_jcline_StockItem_CostingJobDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal cname_jcline_StockItem_CostingJobDetails (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Each table is registered only if it is non-null. Passing a table of a different
            // model type makes the cast yield null, and the call throws a NullReferenceException.
            if (_parentTable != null)
                (_parentTable as CnameTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JclineTableModel).AddJoin (this);

            _fields.Add (new cname_jcline_StockItem_CostingJobDetails1 () as IDataDictionaryJoinField);
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        /// <summary>
        /// Hands out the backing list itself, seen through a read-only interface.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.LeftJoin; }
        }    
    }    
}
