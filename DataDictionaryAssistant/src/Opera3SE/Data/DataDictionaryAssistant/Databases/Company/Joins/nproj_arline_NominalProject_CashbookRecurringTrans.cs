/*
 * Represents an inner join with a NprojTableModel parent and an ArlineTableModel child, tied by
 * one join field. The constructor saves both tables, calls AddJoin on each non-null table, and
 * then adds the field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nproj_arline_NominalProject_CashbookRecurringTrans : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nproj_arline_NominalProject_CashbookRecurringTrans(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // AddJoin receives this join while Fields is still empty, because the field is added
            // only after both registrations.
            if (_parentTable != null) ((NprojTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((ArlineTableModel)_childTable).AddJoin(this);

            _fields.Add(new nproj_arline_NominalProject_CashbookRecurringTrans1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        /// <summary>
        /// The list is exposed as IReadOnlyCollection, so interface callers get Count and
        /// enumeration but no Add method.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
