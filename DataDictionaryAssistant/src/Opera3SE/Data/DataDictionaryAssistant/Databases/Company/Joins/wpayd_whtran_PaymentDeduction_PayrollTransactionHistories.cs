/*
 * Defines a fixed one-to-many join from a WpaydTableModel parent to a WhtranTableModel child with
 * a single join field. The constructor links the join into each supplied table and then adds the
 * field, so the tables hold a reference to the join as soon as it exists. Its members are explicit
 * IDataDictionaryJoin implementations, visible only through that interface.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wpayd_whtran_PaymentDeduction_PayrollTransactionHistories: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wpayd_whtran_PaymentDeduction_PayrollTransactionHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // A null parent is allowed and just skips this registration.
            if (_parentTable != null) ((WpaydTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WhtranTableModel)_childTable).AddJoin(this);
            _fields.Add(new wpayd_whtran_PaymentDeduction_PayrollTransactionHistories1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        /// <summary>
        /// Returns the private list itself rather than a copy, typed as read-only; it holds one
        /// element.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.fcOneToMany;
    }
}
