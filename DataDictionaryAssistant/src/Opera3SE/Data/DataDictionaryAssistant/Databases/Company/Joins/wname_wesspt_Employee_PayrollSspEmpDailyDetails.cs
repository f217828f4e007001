/*
 * Supplies the data dictionary with an inner join whose parent is a WnameTableModel and whose
 * child is a WessptTableModel. The constructor sets both table references first. It then calls
 * AddJoin on each non-null table, and finally adds the single join field that the Fields property
 * exposes.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wesspt_Employee_PayrollSspEmpDailyDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_wesspt_Employee_PayrollSspEmpDailyDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The cast to the concrete model is needed to reach AddJoin. Passing a table of any
            // other model type throws InvalidCastException here, before the join field is added.
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WessptTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wname_wesspt_Employee_PayrollSspEmpDailyDetails1());
        }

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
            // Returns InnerJoin for every instance.
            get { return TableJoinTypes.InnerJoin; }
        }
    }
}
