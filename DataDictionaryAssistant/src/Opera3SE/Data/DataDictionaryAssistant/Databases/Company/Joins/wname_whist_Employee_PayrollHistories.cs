/*
 * Declares the inner join linking a WnameTableModel parent to a WhistTableModel child. Its
 * constructor stores the two tables, passes itself to AddJoin on each table that was given, and
 * creates the one join field. The interface properties then return those stored values unchanged.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_whist_Employee_PayrollHistories : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The parameter order is parent, then child. Swapping non-null tables makes the parent
        /// cast to WnameTableModel throw InvalidCastException.
        /// </summary>
        internal wname_whist_Employee_PayrollHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null) ((WnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WhistTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wname_whist_Employee_PayrollHistories1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        /// <summary>
        /// Returns the internal list itself, typed as IReadOnlyCollection, so its Count is 1 for
        /// any fully constructed instance.
        /// </summary>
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
