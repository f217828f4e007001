/*
 * Describes the optional-parent join linking the jbhead table to the jbline table. Its constructor
 * keeps both table references, passes itself to AddJoin on each non-null table model, and then
 * adds one join field. The explicit IDataDictionaryJoin members return that field along with the
 * tables and join type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for jbhead <= jbline - ( CostingBatchHeader <= CostingBatchDetails )
    public class jbhead_jbline_CostingBatchHeader_CostingBatchDetails : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal constructor: a null table is stored and skipped, whereas a non-null parent
        /// other than JbheadTableModel or child other than JblineTableModel throws
        /// InvalidCastException at the cast.
        /// </summary>
        internal jbhead_jbline_CostingBatchHeader_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((JbheadTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((JblineTableModel)_childTable).AddJoin(this);
            
            // Because this follows the AddJoin calls, Fields is empty while those calls are
            // running.
            _fields.Add(new jbhead_jbline_CostingBatchHeader_CostingBatchDetails1());
            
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
            get { return TableJoinTypes.OptionalParent; }
        }

    }
    #endregion

}
