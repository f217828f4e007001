/*
 * Describes the join from an HwkpatTableModel parent to an HewprTableModel child in the data
 * dictionary. The constructor does three things in order: it records both tables, registers itself
 * with each non-null table, and adds its one join field. Callers read the result only through
 * IDataDictionaryJoin, because every property is an explicit interface member.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class hwkpat_hewpr_Pattern_PersonnelEmployeePatterns : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal hwkpat_hewpr_Pattern_PersonnelEmployeePatterns(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((HwkpatTableModel)_parentTable).AddJoin(this);

            // Registration happens before the field is added, so Fields is still empty while
            // either table's AddJoin runs.
            if (_childTable != null)
                ((HewprTableModel)_childTable).AddJoin(this);
                
            _fields.Add(new hwkpat_hewpr_Pattern_PersonnelEmployeePatterns1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Hands out the underlying list typed as a read-only collection. No copy is made, so later
        /// changes to _fields would show through here.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
