/*
 * Describes an inner-join link from a HabtrnTableModel parent to a WessptTableModel child for the
 * data dictionary. The constructor stores both tables, passes this join to AddJoin on each table
 * that is not null, and adds a single join field. After that, the link is read only through the
 * IDataDictionaryJoin interface.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class habtrn_wesspt_PersonnelAbsenceRecord_PayrollSspEmpDailyDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal habtrn_wesspt_PersonnelAbsenceRecord_PayrollSspEmpDailyDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The cast throws InvalidCastException if a non-null table of another model type is
            // passed. A null table is skipped, and the ChildTable or ParentTable property then
            // returns null.
            if (_parentTable != null) ((HabtrnTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WessptTableModel)_childTable).AddJoin(this);
            // This runs after both AddJoin calls, so when the tables receive this join its Fields
            // collection is still empty.
            _fields.Add(new JoinFields.habtrn_wesspt_PersonnelAbsenceRecord_PayrollSspEmpDailyDetails1());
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
            get { return TableJoinTypes.InnerJoin; }
        }
    }
}
