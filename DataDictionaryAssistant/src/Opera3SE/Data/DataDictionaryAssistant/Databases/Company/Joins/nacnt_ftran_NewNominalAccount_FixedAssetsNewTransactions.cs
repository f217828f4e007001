/*
 * Describes a join from a NacntTableModel parent to an FtranTableModel child on two join-field
 * objects. Construction stores the tables and calls AddJoin on each through a cast that is skipped
 * when that table is null. It then fills the field list that the explicit interface members later
 * return.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_ftran_NewNominalAccount_FixedAssetsNewTransactions: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_ftran_NewNominalAccount_FixedAssetsNewTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((NacntTableModel)_parentTable)?.AddJoin(this);
            ((FtranTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new nacnt_ftran_NewNominalAccount_FixedAssetsNewTransactions1());
            _fields.Add(new nacnt_ftran_NewNominalAccount_FixedAssetsNewTransactions2());
        }

        /// <summary>
        /// ChildTable and ParentTable return the references given to the constructor, which may be
        /// null. Nothing in this class reassigns them afterwards, so every read gives the same
        /// objects.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_JOIN;
    }
}
