/*
 * Represents one inner join from a WnameTableModel parent to a WetxcTableModel child. Building an
 * instance passes it to both tables' AddJoin and attaches a single join field. After that, the
 * tables, the field list and the join type are only read back through the IDataDictionaryJoin
 * interface.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wetxc_Employee_PayrollEmpTaxCredits : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// The list is created empty with the object and filled in the constructor, so it holds
        /// exactly one join field once construction finishes.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_wetxc_Employee_PayrollEmpTaxCredits(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            // Registration happens while _fields is still empty, so AddJoin on either table
            // receives a join whose Fields count is zero at that moment.
            if (_childTable != null) ((WetxcTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wname_wetxc_Employee_PayrollEmpTaxCredits1());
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
