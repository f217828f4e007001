/*
 * Represents a two-field left join from a JccostTableModel parent to a JclineTableModel child. The
 * constructor records both tables, lets each non-null table register the join through its AddJoin,
 * and then adds the two join field objects. The IDataDictionaryJoin properties return that stored
 * state unchanged.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jccost_jcline_CostingCostCodeRate_CostingJobDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal jccost_jcline_CostingCostCodeRate_CostingJobDetails (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Skipping null tables lets the join exist with one side missing. A table that is not
            // the expected model type makes the cast yield null, and the call throws.
            if (_parentTable != null)
                (_parentTable as JccostTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JclineTableModel).AddJoin (this);

            // This order matters to readers of Fields: the list keeps insertion order, so field 1
            // comes before field 2.
            _fields.Add (new jccost_jcline_CostingCostCodeRate_CostingJobDetails1 () as IDataDictionaryJoinField);
            _fields.Add (new jccost_jcline_CostingCostCodeRate_CostingJobDetails2 () as IDataDictionaryJoinField);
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
