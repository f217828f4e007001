/*
 * Models the dmsstage-to-dmsproj join: on construction it records dmsstage as parent and dmsproj
 * as child, calls AddJoin with itself on each non-null table, and adds a single field-join object.
 * All four IDataDictionaryJoin properties are explicit implementations that return the stored
 * tables, the field list and InnerJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmsstage] Table [CRMSalesStage] and the [dmsproj] Table [CRMSalesProjects] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmsstage_dmsproj_CRMSalesStage_CRMSalesProjects : IDataDictionaryJoin
    {
        #region Private Members

        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        /// <summary>
        /// Null is accepted for either table; that side is not registered and later shows up only
        /// as a null ChildTable or ParentTable.
        /// </summary>
        internal dmsstage_dmsproj_CRMSalesStage_CRMSalesProjects(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Both fields are assigned first, so ParentTable and ChildTable are valid inside
            // AddJoin; a table of the wrong type throws InvalidCastException at the cast.
            if (_parentTable != null) ((Tables.DmsstageTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.DmsprojTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.dmsstage_dmsproj_CRMSalesStage_CRMSalesProjects1());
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

        /// <summary>
        /// This is a constant, not derived from the tables.
        /// </summary>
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
