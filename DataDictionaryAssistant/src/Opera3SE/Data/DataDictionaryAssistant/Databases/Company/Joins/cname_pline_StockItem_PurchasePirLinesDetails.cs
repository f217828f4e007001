/*
 * Models one join in a data dictionary, from a cname parent table to a pline child table. The
 * constructor stores both tables, registers the join with each table that is not null, and then
 * adds its single join field. The explicit interface members return what was stored.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
    using System.Collections.Generic;

    /// <summary>
    /// File final_design/Company/Joins/cname_pline_StockItem_PurchasePirLinesDetails.cs
    /// </summary>
    public class cname_pline_StockItem_PurchasePirLinesDetails : IDataDictionaryJoin
    {
        #region Private Class Variables
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Fields returns this list as is, so callers get this list typed as a read-only collection
        /// rather than a copy.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion
        #region Internal Constructor
        /// <summary>
        /// Initializes a new instance of the Joins.cname_pline_StockItem_PurchasePirLinesDetails class.
        /// </summary>
        /// <remarks>
        ///	This constructor is internal so this class can only be instantiated
        ///	Internally within this assembly.
        /// </remarks>
        internal cname_pline_StockItem_PurchasePirLinesDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // The tables are stored before registration, so AddJoin receives a join that already
            // reports both tables, though its field list is still empty at that point.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add this join to the parent and child tables
            if (_parentTable != null)
                ((CnameTableModel)_parentTable).AddJoin(this);

            // A null table is skipped and later reported as null; a table of another model type
            // fails the cast with InvalidCastException.
            if (_childTable != null)
                ((PlineTableModel)_childTable).AddJoin(this);
            _fields.Add(new cname_pline_StockItem_PurchasePirLinesDetails1());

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
