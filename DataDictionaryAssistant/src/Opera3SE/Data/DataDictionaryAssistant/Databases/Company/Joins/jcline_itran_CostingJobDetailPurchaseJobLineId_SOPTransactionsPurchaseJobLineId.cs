/*
 * Defines a join from a JclineTableModel parent to an ItranTableModel child, built on one
 * join-field object. Construction links the join into both table models through AddJoin. Callers
 * read the tables, fields and join type only through an IDataDictionaryJoin reference, because
 * each member is implemented explicitly.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jcline_itran_CostingJobDetailPurchaseJobLineId_SOPTransactionsPurchaseJobLineId: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal jcline_itran_CostingJobDetailPurchaseJobLineId_SOPTransactionsPurchaseJobLineId(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((JclineTableModel)_parentTable)?.AddJoin(this);
            ((ItranTableModel)_childTable)?.AddJoin(this);

            // This runs after both AddJoin calls, so Fields is still empty while those calls
            // execute. Within this class only the constructor adds to the list, so this is its
            // single entry.
            _fields.Add(new jcline_itran_CostingJobDetailPurchaseJobLineId_SOPTransactionsPurchaseJobLineId1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_JOIN;
    }
}
