/*
 * Defines a fixed join with a WbankTableModel parent and a WparmTableModel child, matched on one
 * join field. Construction links the join into both tables. Callers then read the tables, the
 * single field and the join type only through IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wbank_wparm_CompanyBankAccount_PayrollOptions: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wbank_wparm_CompanyBankAccount_PayrollOptions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Passing null for either table skips that registration, and the matching property
            // later returns null.
            if (_parentTable != null) ((WbankTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WparmTableModel)_childTable).AddJoin(this);
            // Added after both AddJoin calls, so the tables receive the join before it has any
            // field.
            _fields.Add(new wbank_wparm_CompanyBankAccount_PayrollOptions1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.fcOneToMany;
    }
}
