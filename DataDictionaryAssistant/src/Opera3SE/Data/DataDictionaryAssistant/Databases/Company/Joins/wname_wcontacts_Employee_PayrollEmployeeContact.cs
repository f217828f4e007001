/*
 * Defines a fixed join from a WnameTableModel parent to a WcontactsTableModel child over a single
 * join field, reported as fcZeroOrOneToOne. Building it wires the join into both table models.
 * Each construction registers again with whichever tables it is given.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wcontacts_Employee_PayrollEmployeeContact: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_wcontacts_Employee_PayrollEmployeeContact(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The casts tie this join to those two concrete model types. Any other
            // IDataDictionaryTable implementation makes the constructor throw.
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WcontactsTableModel)_childTable).AddJoin(this);
            _fields.Add(new wname_wcontacts_Employee_PayrollEmployeeContact1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        /// <summary>
        /// Fixed at fcZeroOrOneToOne regardless of what the tables contain.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.fcZeroOrOneToOne;
    }
}
