/*
 * Models an inner join whose parent is a JclineTableModel and whose child is a JwiprTableModel.
 * Construction saves the two tables, tells each non-null one about the join through AddJoin, and
 * puts one join field in the list; after that the object is read only through IDataDictionaryJoin.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jcline_jwipr_CostingJobDetail_CostingWorkInProgressItems : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Filled once in the constructor with one entry and returned directly by Fields.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal jcline_jwipr_CostingJobDetail_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((JclineTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((JwiprTableModel)_childTable).AddJoin(this);

             _fields.Add(new jcline_jwipr_CostingJobDetail_CostingWorkInProgressItems1());
        }
        #region IDataDictionaryJoin Members

        /// <summary>
        /// These members are explicit interface implementations, so they are reachable only through
        /// an IDataDictionaryJoin reference and not through the class type.
        /// </summary>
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
            // Fixed for every instance; nothing in the class can make this join anything other
            // than inner.
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
