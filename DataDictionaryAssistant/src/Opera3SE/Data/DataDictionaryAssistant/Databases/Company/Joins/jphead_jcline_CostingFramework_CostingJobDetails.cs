/*
 * Defines a single-field left join whose parent is a JpheadTableModel and whose child is a
 * JclineTableModel. All state is set in the constructor: the tables are stored, the join registers
 * itself with each non-null table, and its one field is added. No member changes that state later.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jphead_jcline_CostingFramework_CostingJobDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal jphead_jcline_CostingFramework_CostingJobDetails (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The register calls depend on the exact model types. A mismatched non-null table
            // turns the as cast into null and the AddJoin call into a NullReferenceException.
            if (_parentTable != null)
                (_parentTable as JpheadTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JclineTableModel).AddJoin (this);

            _fields.Add (new jphead_jcline_CostingFramework_CostingJobDetails1 () as IDataDictionaryJoinField);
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
        /// The same list is returned on each call, typed as read-only.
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
