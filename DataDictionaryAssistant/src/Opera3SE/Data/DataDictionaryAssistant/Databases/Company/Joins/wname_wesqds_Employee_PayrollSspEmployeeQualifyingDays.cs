/*
 * Defines the inner join from a WnameTableModel parent to a WesqdsTableModel child. The
 * constructor is internal, so only code in the same assembly can create an instance. It links the
 * tables to the join through AddJoin and fills Fields with one join-field object.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wesqds_Employee_PayrollSspEmployeeQualifyingDays : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Either table may be null. The join is still built, but that side gets no AddJoin call
        /// and its property returns null.
        /// </summary>
        internal wname_wesqds_Employee_PayrollSspEmployeeQualifyingDays(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WesqdsTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wname_wesqds_Employee_PayrollSspEmployeeQualifyingDays1());
        }

        /// <summary>
        /// These are explicit interface members, so ChildTable and the other properties are
        /// reachable only through an IDataDictionaryJoin reference.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        { 
            get { return TableJoinTypes.InnerJoin; }
        }
    }
}
