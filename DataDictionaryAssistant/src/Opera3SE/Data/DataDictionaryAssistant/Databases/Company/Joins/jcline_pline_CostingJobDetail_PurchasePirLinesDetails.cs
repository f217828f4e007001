/*
 * Holds the parent and child tables of one outer join plus its single join-field object. The
 * constructor sets both fields first, then calls AddJoin on each non-null table, then creates the
 * field entry. As a result, the table references are already in place when each table receives
 * this join.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class jcline_pline_CostingJobDetail_PurchasePirLinesDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        internal jcline_pline_CostingJobDetail_PurchasePirLinesDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The casts tie this join to JclineTableModel and PlineTableModel. A table of another
            // type makes construction fail with InvalidCastException before the join field is
            // added.
            if(_parentTable != null)
            {
                ((JclineTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((PlineTableModel)_childTable).AddJoin(this);
            }
            _fields.Add(new jcline_pline_CostingJobDetail_PurchasePirLinesDetails1());
        }

        #region IDataDictionaryJoin
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                // This is a fixed value, so the same join type is reported whichever tables were
                // supplied.
                return TableJoinTypes.Outer;
            }
        }
        #endregion
    }
}
