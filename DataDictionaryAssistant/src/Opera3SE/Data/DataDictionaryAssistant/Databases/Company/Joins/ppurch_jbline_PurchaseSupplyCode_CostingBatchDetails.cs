/*
 * Defines the optional-parent join between the ppurch table and the jbline table. The constructor
 * saves both tables, calls AddJoin with this join on each table model that is non-null, and then
 * appends its only join field. The IDataDictionaryJoin properties are explicit and read back
 * exactly those values.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for ppurch <= jbline - ( PurchaseSupplyCode <= CostingBatchDetails )
    public class ppurch_jbline_PurchaseSupplyCode_CostingBatchDetails : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Only callable inside this assembly; a null table stays null and is not registered, but a
        /// non-null parent that is not a PpurchTableModel, or child that is not a JblineTableModel,
        /// throws InvalidCastException.
        /// </summary>
        internal ppurch_jbline_PurchaseSupplyCode_CostingBatchDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((PpurchTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((JblineTableModel)_childTable).AddJoin(this);
            
            // Added last, so both AddJoin calls see this join with an empty Fields collection.
            _fields.Add(new ppurch_jbline_PurchaseSupplyCode_CostingBatchDetails1());
            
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
