/*
 * Builds the data dictionary join from a jchead parent table to a pline child table. The
 * constructor stores both tables, registers the join with each non-null table, and then adds two
 * join field objects in a set order. The explicit IDataDictionaryJoin members return these stored
 * values and a fixed Mand join type.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
    using System.Collections.Generic;

    /// <summary>
    /// File final_design/Company/Joins/jchead_pline_CostingJobHeader_PurchasePirLinesDetails.cs
    /// </summary>
    public class jchead_pline_CostingJobHeader_PurchasePirLinesDetails : IDataDictionaryJoin
    {
        #region Private Class Variables
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Filled in the constructor and returned directly by Fields, so the order of additions is
        /// the order callers enumerate.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion
        #region Internal Constructor
        /// <summary>
        /// Initializes a new instance of the Joins.jchead_pline_CostingJobHeader_PurchasePirLinesDetails class.
        /// </summary>
        /// <remarks>
        ///	This constructor is internal so this class can only be instantiated
        ///	Internally within this assembly.
        /// </remarks>
        internal jchead_pline_CostingJobHeader_PurchasePirLinesDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add this join to the parent and child tables
            if (_parentTable != null)
                ((JcheadTableModel)_parentTable).AddJoin(this);

            // A non-null table that is not a PlineTableModel throws InvalidCastException after the
            // join has already been registered with the parent.
            if (_childTable != null)
                ((PlineTableModel)_childTable).AddJoin(this);
            // Two field objects are added, first the one ending in 1 and then the one ending in 2,
            // giving Fields a count of two; the join already sits in both tables when these are
            // added.
            _fields.Add(new jchead_pline_CostingJobHeader_PurchasePirLinesDetails1());
            _fields.Add(new jchead_pline_CostingJobHeader_PurchasePirLinesDetails2());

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
