/*
 * Declares a second join between the same JclineTableModel and ItranTableModel pair, again with
 * one join-field object and the JOIN_TYPE_JOIN type. Like the other join classes, it stores the
 * two tables, registers with each through AddJoin, and then builds its field list.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jcline_itran_CostingJobDetail_SOPTransactions: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal jcline_itran_CostingJobDetail_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((JclineTableModel)_parentTable)?.AddJoin(this);
            ((ItranTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new jcline_itran_CostingJobDetail_SOPTransactions1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        /// <summary>
        /// Hands out the private list itself, typed as IReadOnlyCollection, so a caller sees the
        /// one entry the constructor added.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_JOIN;
    }
}
