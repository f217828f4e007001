/*
 * Describes another join from a NacntTableModel to a FassetTableModel, with its own pair of
 * join-field objects. A NacntTableModel passed both to this constructor and to the depreciation
 * join's constructor has AddJoin called once by each. Apart from its field classes, it behaves
 * like the other join classes here.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_fasset_DisposalAdjustmentAccount_FixedAssetsAssetsDisposalAdjustment: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_fasset_DisposalAdjustmentAccount_FixedAssetsAssetsDisposalAdjustment(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((NacntTableModel)_parentTable)?.AddJoin(this);
            ((FassetTableModel)_childTable)?.AddJoin(this);

            // The two entries are stored in Add order, so Fields lists the class ending in 1
            // before the class ending in 2.
            _fields.Add(new nacnt_fasset_DisposalAdjustmentAccount_FixedAssetsAssetsDisposalAdjustment1());
            _fields.Add(new nacnt_fasset_DisposalAdjustmentAccount_FixedAssetsAssetsDisposalAdjustment2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_JOIN;
    }
}
