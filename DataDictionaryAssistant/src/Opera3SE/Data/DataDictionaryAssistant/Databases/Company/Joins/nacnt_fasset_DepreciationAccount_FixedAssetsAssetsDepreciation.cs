/*
 * Represents an inner join with NacntTableModel as parent and FassetTableModel as child;
 * construction stores both tables, calls AddJoin on each that is non-null, and then adds two
 * join-field objects exposed through Fields.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_fasset_DepreciationAccount_FixedAssetsAssetsDepreciation : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Initialized at declaration, so Fields never returns null even for a join whose tables
        /// are both null.
        /// </summary>
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nacnt_fasset_DepreciationAccount_FixedAssetsAssetsDepreciation(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
            {
                ((NacntTableModel)_parentTable).AddJoin(this);
            }

            // Each table is linked only when supplied; a null child skips this cast and call,
            // leaving only the parent's AddJoin made.
            if (_childTable != null)
            {
                ((FassetTableModel)_childTable).AddJoin(this);
            }

            // Order here sets each field's position in Fields: index 0, then index 1.
            _fields.Add(new nacnt_fasset_DepreciationAccount_FixedAssetsAssetsDepreciation1());
            _fields.Add(new nacnt_fasset_DepreciationAccount_FixedAssetsAssetsDepreciation2());
        }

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
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.innerJoin;
            }
        }
    }
}
