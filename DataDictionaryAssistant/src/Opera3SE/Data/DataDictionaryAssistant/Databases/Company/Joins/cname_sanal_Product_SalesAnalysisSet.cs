/*
 * Defines the join from a cname parent table to a sanal child table for the data dictionary.
 * Construction stores the two tables, hands the join to AddJoin on each non-null table, and
 * finally appends one join field. The interface members then expose these with a fixed Mand join
 * type.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
    using System.Collections.Generic;

    /// <summary>
    /// File final_design/Company/Joins/cname_sanal_Product_SalesAnalysisSet.cs
    /// </summary>
    public class cname_sanal_Product_SalesAnalysisSet : IDataDictionaryJoin
    {
        #region Private Class Variables
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Starts empty and gains exactly one entry at the end of the constructor; Fields returns
        /// this same instance.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion
        #region Internal Constructor
        /// <summary>
        /// Initializes a new instance of the Joins.cname_sanal_Product_SalesAnalysisSet class.
        /// </summary>
        /// <remarks>
        ///	This constructor is internal so this class can only be instantiated
        ///	Internally within this assembly.
        /// </remarks>
        internal cname_sanal_Product_SalesAnalysisSet(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // Assigning both tables first means each table's AddJoin sees a join whose ParentTable
            // and ChildTable are already set.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add this join to the parent and child tables
            if (_parentTable != null)
                ((CnameTableModel)_parentTable).AddJoin(this);

            // A null argument only skips registration; a non-null table that is not a
            // SanalTableModel throws InvalidCastException after the parent has already been
            // registered.
            if (_childTable != null)
                ((SanalTableModel)_childTable).AddJoin(this);
            _fields.Add(new cname_sanal_Product_SalesAnalysisSet1());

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
