/*
 * Defines a join from a NacntTableModel parent to a FassetTableModel child, matched on two
 * join-field objects. The constructor records the tables, lets each table model take this join
 * through AddJoin, and then adds the fields. The explicit interface properties report that state
 * together with a fixed JOIN_TYPE_JOIN type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_fasset_DepreciationToDateAccount_FixedAssetsAssetsDepreciationToDate: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The parent comes first in the parameter list. Swapping the arguments would cast each
        /// table to the wrong model type, which throws unless the table is null.
        /// </summary>
        internal nacnt_fasset_DepreciationToDateAccount_FixedAssetsAssetsDepreciationToDate(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((NacntTableModel)_parentTable)?.AddJoin(this);
            ((FassetTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new nacnt_fasset_DepreciationToDateAccount_FixedAssetsAssetsDepreciationToDate1());
            _fields.Add(new nacnt_fasset_DepreciationToDateAccount_FixedAssetsAssetsDepreciationToDate2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_JOIN;
    }
}
