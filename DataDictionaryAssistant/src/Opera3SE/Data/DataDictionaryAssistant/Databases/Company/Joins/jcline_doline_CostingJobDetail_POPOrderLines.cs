/*
 * Defines one inner join from a JclineTableModel parent to a DolineTableModel child. The
 * constructor stores both tables, registers the join with each non-null table through AddJoin,
 * then adds its single join field; the interface members only return that stored state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jcline_doline_CostingJobDetail_POPOrderLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Only code in this assembly can build the join. A null table is stored as null and
        /// skipped, but a non-null table of another model type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal jcline_doline_CostingJobDetail_POPOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((JclineTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((DolineTableModel)_childTable).AddJoin(this);

             // Runs after both AddJoin calls, so the field list is still empty while the tables
             // register the join.
             _fields.Add(new jcline_doline_CostingJobDetail_POPOrderLines1());
        }
        #region IDataDictionaryJoin Members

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
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
