/*
 * Models the inner join between a WnameTableModel parent and a WesppTableModel child. Construction
 * wires the join both ways: the join keeps references to the two tables, and each non-null table
 * receives the join through AddJoin.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wespp_Employee_PayrollPaterAdoptEmpDetls : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Holds the one join field created in the constructor; the Fields property returns this
        /// same list, not a copy.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_wespp_Employee_PayrollPaterAdoptEmpDetls(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WesppTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wname_wespp_Employee_PayrollPaterAdoptEmpDetls1());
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

        /// <summary>
        /// This is a fixed value, so every instance reports an inner join whatever tables were
        /// passed in.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        { 
            get { return TableJoinTypes.InnerJoin; }
        }
    }
}
