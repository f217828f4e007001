/*
 * Represents the join from a JcntrTableModel parent to a JcheadTableModel child, reported as an
 * outer join with one join field. Callers get the tables, fields and join type only through
 * IDataDictionaryJoin. Each getter returns what the constructor stored without further work.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class jcntr_jchead_Contract_CostingJobHeaders : IDataDictionaryJoin
    {
        /// <summary>
        /// Stays null when the constructor receives a null child table, and ChildTable then returns
        /// null.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        internal jcntr_jchead_Contract_CostingJobHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The parent gets this join before the child does. Each call is guarded separately, so
            // one missing side does not stop the other.
            if(_parentTable != null)
            {
                ((JcntrTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((JcheadTableModel)_childTable).AddJoin(this);
            }
            _fields.Add(new jcntr_jchead_Contract_CostingJobHeaders1());
        }

        #region IDataDictionaryJoin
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
                // Exposes the live list, which holds exactly one entry once construction
                // completes.
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.Outer;
            }
        }
        #endregion
    }
}
