/*
 * Describes an inner join between a NjobTableModel parent and an ArlineTableModel child using one
 * join field. Both tables are recorded, each non-null table is given the join through AddJoin, and
 * the single field is appended afterwards.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class njob_arline_NominalDepartment_CashbookRecurringTrans : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal njob_arline_NominalDepartment_CashbookRecurringTrans(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Casting to NjobTableModel and ArlineTableModel means a mismatched table type throws
            // during construction instead of producing a join over the wrong tables.
            if (_parentTable != null) ((NjobTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ArlineTableModel)_childTable).AddJoin(this);

            _fields.Add(new njob_arline_NominalDepartment_CashbookRecurringTrans1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// Holds exactly one entry once construction finishes.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
