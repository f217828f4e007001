/*
 * Defines a fixed one-to-many join from a WparmTableModel parent to a WnameTableModel child,
 * matched through one join field. Its state is written only in the internal constructor, in this
 * order: store the tables, register with each, then add the field. It is read only through the
 * explicit IDataDictionaryJoin members.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wparm_wname_PayrollOption_PayrollEmployees: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wparm_wname_PayrollOption_PayrollEmployees(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Throws InvalidCastException if the parent is not a WparmTableModel, before the child
            // or the field is touched.
            if (_parentTable != null) ((WparmTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WnameTableModel)_childTable).AddJoin(this);
            _fields.Add(new wparm_wname_PayrollOption_PayrollEmployees1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        /// <summary>
        /// A fixed value; no member reads the tables to work it out.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.fcOneToMany;
    }
}
