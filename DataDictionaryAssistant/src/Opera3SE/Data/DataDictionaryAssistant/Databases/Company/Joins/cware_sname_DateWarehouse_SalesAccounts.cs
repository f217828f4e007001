/*
 * Represents the data dictionary join between a cware parent table and an sname child table. The
 * constructor keeps both tables, registers this join on whichever of them is non-null, and then
 * adds its one join field. ChildTable, ParentTable, Fields and JoinType are explicit interface
 * members, so they are only reachable through IDataDictionaryJoin.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
    using System.Collections.Generic;

    /// <summary>
    /// File final_design/Company/Joins/cware_sname_DateWarehouse_SalesAccounts.cs
    /// </summary>
    public class cware_sname_DateWarehouse_SalesAccounts : IDataDictionaryJoin
    {
        #region Private Class Variables
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Fields exposes this list without copying, as an IReadOnlyCollection view.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion
        #region Internal Constructor
        /// <summary>
        /// Initializes a new instance of the Joins.cware_sname_DateWarehouse_SalesAccounts class.
        /// </summary>
        /// <remarks>
        ///	This constructor is internal so this class can only be instantiated
        ///	Internally within this assembly.
        /// </remarks>
        internal cware_sname_DateWarehouse_SalesAccounts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add this join to the parent and child tables
            if (_parentTable != null)
                ((CwareTableModel)_parentTable).AddJoin(this);

            // Each table is checked separately, so a join built with only one table is registered
            // with that table alone and reports null for the other.
            if (_childTable != null)
                ((SnameTableModel)_childTable).AddJoin(this);
            _fields.Add(new cware_sname_DateWarehouse_SalesAccounts1());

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
            // Mand is fixed for this class and does not depend on the tables given.
            get { return TableJoinTypes.Mand; }
        }
        #endregion

    }
}
