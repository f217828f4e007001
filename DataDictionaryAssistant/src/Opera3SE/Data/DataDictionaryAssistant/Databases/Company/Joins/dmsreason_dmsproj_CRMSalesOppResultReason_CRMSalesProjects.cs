/*
 * Joins dmsreason, the parent, to dmsproj, the child: the constructor saves both tables, registers
 * itself with each through AddJoin and appends one field pairing. The explicit IDataDictionaryJoin
 * properties later return what was saved, along with a constant InnerJoin type. Because dmsproj is
 * the child here, the cast below expects a DmsprojTableModel for linkedChildTable.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmsreason] Table [CRMSalesOppResultReason] and the [dmsproj] Table [CRMSalesProjects] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmsreason_dmsproj_CRMSalesOppResultReason_CRMSalesProjects : IDataDictionaryJoin
    {
        #region Private Members

        /// <summary>
        /// This is set once, by the constructor.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        /// <summary>
        /// The parameters come parent first, then child; swapping the arguments sends each table
        /// into the wrong cast.
        /// </summary>
        internal dmsreason_dmsproj_CRMSalesOppResultReason_CRMSalesProjects(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if (_parentTable != null) ((Tables.DmsreasonTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.DmsprojTableModel)_childTable).AddJoin(this);
            // Added last, so the list is empty while AddJoin runs.
            _fields.Add(new JoinFields.dmsreason_dmsproj_CRMSalesOppResultReason_CRMSalesProjects1());
        }
        #endregion Constructors

        #region Properties

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }

        /// <summary>
        /// Contains the single entry added in the constructor.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.InnerJoin;
            }
        }

        #endregion Properties
    }
}
