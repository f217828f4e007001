/*
 * Connects the dmstype table model as parent with dmsproj as child: the constructor keeps both
 * references, lets each table record the join through AddJoin, and then builds its one column
 * pairing. Afterwards the explicitly implemented IDataDictionaryJoin properties simply hand back
 * the tables, the pairing list and a fixed InnerJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmstype] Table [CRMSalesType] and the [dmsproj] Table [CRMSalesProjects] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmstype_dmsproj_CRMSalesType_CRMSalesProjects : IDataDictionaryJoin
    {
        #region Private Members

        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// The list is created empty by the field initializer, which runs before the constructor
        /// body, so it already exists when the constructor adds to it.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        /// <summary>
        /// It can be reached only from inside this assembly; pass null to leave a side unset.
        /// </summary>
        internal dmstype_dmsproj_CRMSalesType_CRMSalesProjects(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // A table of the wrong concrete type fails the cast with InvalidCastException before
            // this join is registered with it.
            if (_parentTable != null) ((Tables.DmstypeTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.DmsprojTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.dmstype_dmsproj_CRMSalesType_CRMSalesProjects1());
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
