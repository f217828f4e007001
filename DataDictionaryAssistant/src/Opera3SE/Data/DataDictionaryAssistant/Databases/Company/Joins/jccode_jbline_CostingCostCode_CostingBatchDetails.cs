/*
 * Represents the optional-parent join from jccode to jbline. Constructing it stores the parent and
 * child tables, hands the join to each non-null table model's AddJoin and records one join field.
 * The explicit interface properties are plain getters over those fields.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for jccode <= jbline - ( CostingCostCode <= CostingBatchDetails )
    public class jccode_jbline_CostingCostCode_CostingBatchDetails : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Null arguments are allowed and leave that side unregistered; a non-null argument of the
        /// wrong model type fails the cast with InvalidCastException.
        /// </summary>
        internal jccode_jbline_CostingCostCode_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((JccodeTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((JblineTableModel)_childTable).AddJoin(this);
            
            _fields.Add(new jccode_jbline_CostingCostCode_CostingBatchDetails1());
            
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
        /// Fixed for this class: every instance reports OptionalParent regardless of the tables it
        /// was given.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OptionalParent; }
        }

    }
    #endregion

}
