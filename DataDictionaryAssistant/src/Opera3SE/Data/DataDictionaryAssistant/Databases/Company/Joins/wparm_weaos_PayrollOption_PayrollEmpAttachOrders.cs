/*
 * Models the data dictionary join from a wparm parent table to a weaos child table. Construction
 * stores the pair, registers the join with each table that is not null, and adds one join field.
 * The explicit IDataDictionaryJoin members can then return the tables, the field list and a fixed
 * Mand type.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
    using System.Collections.Generic;

    /// <summary>
    /// File final_design/Company/Joins/wparm_weaos_PayrollOption_PayrollEmpAttachOrders.cs
    /// </summary>
    public class wparm_weaos_PayrollOption_PayrollEmpAttachOrders : IDataDictionaryJoin
    {
        #region Private Class Variables
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Returned as is from Fields; after construction it holds exactly one join field.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion
        #region Internal Constructor
        /// <summary>
        /// Initializes a new instance of the Joins.wparm_weaos_PayrollOption_PayrollEmpAttachOrders class.
        /// </summary>
        /// <remarks>
        ///	This constructor is internal so this class can only be instantiated
        ///	Internally within this assembly.
        /// </remarks>
        internal wparm_weaos_PayrollOption_PayrollEmpAttachOrders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // Both assignments come before AddJoin, so registration hands over a join already
            // pointing at its parent and child tables.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add this join to the parent and child tables
            if (_parentTable != null)
                ((WparmTableModel)_parentTable).AddJoin(this);

            // A null child skips only the child registration; any non-null table must be a
            // WeaosTableModel, or the cast throws InvalidCastException.
            if (_childTable != null)
                ((WeaosTableModel)_childTable).AddJoin(this);
            _fields.Add(new wparm_weaos_PayrollOption_PayrollEmpAttachOrders1());

        }
        #endregion
        #region IDataDictionaryJoin interface members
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
            get { return TableJoinTypes.Mand; }
        }
        #endregion

    }
}
