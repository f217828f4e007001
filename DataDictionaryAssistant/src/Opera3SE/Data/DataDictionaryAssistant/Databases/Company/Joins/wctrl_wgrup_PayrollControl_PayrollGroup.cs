/*
 * Defines the data dictionary join between a wctrl parent table and a wgrup child table. Its
 * constructor records both tables, adds the join to each non-null table through AddJoin, and then
 * appends one join field. JoinType here reports Opt rather than Mand.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
    using System.Collections.Generic;

    /// <summary>
    /// File final_design/Company/Joins/wctrl_wgrup_PayrollControl_PayrollGroup.cs
    /// </summary>
    public class wctrl_wgrup_PayrollControl_PayrollGroup : IDataDictionaryJoin
    {
        #region Private Class Variables
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Becomes a one-element list at construction and is handed out by Fields as the same
        /// instance.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion
        #region Internal Constructor
        /// <summary>
        /// Initializes a new instance of the Joins.wctrl_wgrup_PayrollControl_PayrollGroup class.
        /// </summary>
        /// <remarks>
        ///	This constructor is internal so this class can only be instantiated
        ///	Internally within this assembly.
        /// </remarks>
        internal wctrl_wgrup_PayrollControl_PayrollGroup(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // Storing the tables before the AddJoin calls lets each table receive a join whose
            // table properties are already populated.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add this join to the parent and child tables
            if (_parentTable != null)
                ((WctrlTableModel)_parentTable).AddJoin(this);

            // Null tables skip registration and come back as null from ChildTable or ParentTable;
            // a wrong model type throws InvalidCastException.
            if (_childTable != null)
                ((WgrupTableModel)_childTable).AddJoin(this);
            _fields.Add(new wctrl_wgrup_PayrollControl_PayrollGroup1());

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
            // Opt is a constant for this class and ignores which tables were supplied.
            get { return TableJoinTypes.Opt; }
        }
        #endregion

    }
}
