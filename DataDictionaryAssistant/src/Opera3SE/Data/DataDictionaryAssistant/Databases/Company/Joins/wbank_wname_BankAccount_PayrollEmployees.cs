/*
 * Defines a fixed join from a WbankTableModel parent to a WnameTableModel child over one join
 * field. The internal constructor stores both tables, registers the join with each non-null table,
 * and then adds the field. The explicit interface properties just return that state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wbank_wname_BankAccount_PayrollEmployees: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wbank_wname_BankAccount_PayrollEmployees(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Each non-null argument must be the cast model type, or an InvalidCastException is
            // thrown. AddJoin runs while Fields is still empty.
            if (_parentTable != null) ((WbankTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WnameTableModel)_childTable).AddJoin(this);
            _fields.Add(new wbank_wname_BankAccount_PayrollEmployees1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        /// <summary>
        /// A constant, not derived from the tables or the field.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.fcOneToMany;
    }
}
