/*
 * Defines a fixed join from a WnameTableModel parent to a WenrolTableModel child on one join
 * field, typed fcZeroOrOneToOne. The constructor records the two tables, announces the join to
 * each through AddJoin, and creates the field object. The interface members then return those
 * values unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wenrol_Employee_PayrollEmpAutoEnrol: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_wenrol_Employee_PayrollEmpAutoEnrol(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Skipped for a null table, which leaves ParentTable or ChildTable null for callers.
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WenrolTableModel)_childTable).AddJoin(this);
            // A new field instance is made for each join, so two joins built the same way do not
            // share field objects.
            _fields.Add(new wname_wenrol_Employee_PayrollEmpAutoEnrol1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.fcZeroOrOneToOne;
    }
}
