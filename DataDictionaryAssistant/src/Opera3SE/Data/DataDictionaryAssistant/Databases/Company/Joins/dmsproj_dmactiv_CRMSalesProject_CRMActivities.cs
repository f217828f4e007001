/*
 * Wires dmsproj as parent to dmactiv as child in a single join: the constructor keeps the two
 * table references, hands this join to each table's AddJoin, and creates the one JoinFields entry
 * that names the matching columns. Read access goes solely through the explicit
 * IDataDictionaryJoin properties, which return exactly what the constructor set.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmsproj] Table [CRMSalesProject] and the [dmactiv] Table [CRMActivities] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmsproj_dmactiv_CRMSalesProject_CRMActivities : IDataDictionaryJoin
    {
        #region Private Members

        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the join; passing
        /// null for a table skips that table's registration.
        /// </summary>
        internal dmsproj_dmactiv_CRMSalesProject_CRMActivities(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Registration happens parent first, then child.
            if (_parentTable != null) ((Tables.DmsprojTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.DmactivTableModel)_childTable).AddJoin(this);
            // There is one field pairing, so Fields reports a count of one.
            _fields.Add(new JoinFields.dmsproj_dmactiv_CRMSalesProject_CRMActivities1());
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
        /// The join is InnerJoin whatever tables are supplied.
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
