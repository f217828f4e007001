/*
 * Sets up a left join between a JcheadTableModel parent and a JclineTableModel child, matched on
 * two join fields. Everything is fixed in the constructor, which stores the tables, registers the
 * join with each non-null table and fills the field list. The explicit interface members are plain
 * reads.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jchead_jcline_CostingJobHeader_CostingJobDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal jchead_jcline_CostingJobHeader_CostingJobDetails (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The as casts assume the exact model types. Any other non-null table yields null and
            // AddJoin throws, while a null table is simply left unregistered.
            if (_parentTable != null)
                (_parentTable as JcheadTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JclineTableModel).AddJoin (this);

            // Fields returns these two entries in this order.
            _fields.Add (new jchead_jcline_CostingJobHeader_CostingJobDetails1 () as IDataDictionaryJoinField);
            _fields.Add (new jchead_jcline_CostingJobHeader_CostingJobDetails2 () as IDataDictionaryJoinField);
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
            get { return TableJoinTypes.LeftJoin; }
        }    
    }    
}
