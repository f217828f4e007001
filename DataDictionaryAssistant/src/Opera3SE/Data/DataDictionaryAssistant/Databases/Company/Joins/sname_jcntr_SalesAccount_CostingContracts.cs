/*
 * Represents a one-field left join with a SnameTableModel parent and a JcntrTableModel child.
 * Creating the object stores both tables, registers the join with each non-null table through
 * AddJoin, and adds its field. The explicit IDataDictionaryJoin members then report that setup and
 * a fixed join type.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class sname_jcntr_SalesAccount_CostingContracts : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal sname_jcntr_SalesAccount_CostingContracts (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Registration needs the exact model type. A null table is skipped, but a non-null
            // table of another type yields a null cast and a NullReferenceException.
            if (_parentTable != null)
                (_parentTable as SnameTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JcntrTableModel).AddJoin (this);

            _fields.Add (new sname_jcntr_SalesAccount_CostingContracts1 () as IDataDictionaryJoinField);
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
        /// Exposes the backing list directly behind a read-only view.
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
