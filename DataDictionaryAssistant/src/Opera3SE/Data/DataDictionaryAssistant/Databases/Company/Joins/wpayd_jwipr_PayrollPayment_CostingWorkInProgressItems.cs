/*
 * Represents the data dictionary join from a wpayd parent table to a jwipr child table. The
 * constructor stores both tables, adds the join to each non-null table through AddJoin, and then
 * puts one join field in the list. The explicit interface members return these stored values and
 * report the join type as Mand.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
    using System.Collections.Generic;

    /// <summary>
    /// File final_design/Company/Joins/wpayd_jwipr_PayrollPayment_CostingWorkInProgressItems.cs
    /// </summary>
    public class wpayd_jwipr_PayrollPayment_CostingWorkInProgressItems : IDataDictionaryJoin
    {
        #region Private Class Variables
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// The one list instance for this join; Fields returns it unchanged as a read-only
        /// collection.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion
        #region Internal Constructor
        /// <summary>
        /// Initializes a new instance of the Joins.wpayd_jwipr_PayrollPayment_CostingWorkInProgressItems class.
        /// </summary>
        /// <remarks>
        ///	This constructor is internal so this class can only be instantiated
        ///	Internally within this assembly.
        /// </remarks>
        internal wpayd_jwipr_PayrollPayment_CostingWorkInProgressItems(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // The tables are assigned first, so each AddJoin call gets a join that already knows
            // both ends, while its field list is still empty.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add this join to the parent and child tables
            if (_parentTable != null)
                ((WpaydTableModel)_parentTable).AddJoin(this);

            // A null table is skipped and reported as null later; a table of another model type
            // throws InvalidCastException during the cast.
            if (_childTable != null)
                ((JwiprTableModel)_childTable).AddJoin(this);
            _fields.Add(new wpayd_jwipr_PayrollPayment_CostingWorkInProgressItems1());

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
