/*
 * Holds an inner join between a WparmTableModel parent and a WhistTableModel child. The
 * constructor is the only place where state changes. It saves the tables, calls AddJoin with this
 * join on each non-null one, and adds the single join field returned through Fields.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wparm_whist_PayrollOption_PayrollHistories : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wparm_whist_PayrollOption_PayrollHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The parent is registered before the child, and both before the field list is filled,
            // so each table's AddJoin receives the join with an empty Fields collection.
            if (_parentTable != null) ((WparmTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((WhistTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.wparm_whist_PayrollOption_PayrollHistories1());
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
        /// Always InnerJoin for this class.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        { 
            get { return TableJoinTypes.InnerJoin; }
        }
    }
}
