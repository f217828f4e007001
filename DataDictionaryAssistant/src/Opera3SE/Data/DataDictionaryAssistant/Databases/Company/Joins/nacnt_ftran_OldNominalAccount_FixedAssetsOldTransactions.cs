/*
 * Defines a join between a NacntTableModel parent and an FtranTableModel child, shaped like the
 * NewNominalAccount join but with its own two join-field objects. Once the constructor has
 * registered the join with both tables and built the list, nothing in this class changes its
 * state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_ftran_OldNominalAccount_FixedAssetsOldTransactions: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_ftran_OldNominalAccount_FixedAssetsOldTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((NacntTableModel)_parentTable)?.AddJoin(this);
            ((FtranTableModel)_childTable)?.AddJoin(this);

            // Both field objects are created with no arguments, so they receive nothing from the
            // tables passed in above.
            _fields.Add(new nacnt_ftran_OldNominalAccount_FixedAssetsOldTransactions1());
            _fields.Add(new nacnt_ftran_OldNominalAccount_FixedAssetsOldTransactions2());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		/// <summary>
		/// Returns the same JOIN_TYPE_JOIN value on every read, whatever tables or fields were
		/// supplied.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_JOIN;
    }
}
