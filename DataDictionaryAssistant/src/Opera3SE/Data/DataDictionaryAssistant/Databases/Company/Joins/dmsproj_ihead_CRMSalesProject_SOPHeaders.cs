/*
 * Represents the join from dmsproj to ihead: constructing it stores the parent and child table
 * models, registers the join with both through AddJoin, and fills its field list with one pairing.
 * The explicit IDataDictionaryJoin members return those stored references, that list and a
 * constant InnerJoin, so nothing is recomputed on each read.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmsproj] Table [CRMSalesProject] and the [ihead] Table [SOPHeaders] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmsproj_ihead_CRMSalesProject_SOPHeaders : IDataDictionaryJoin
    {
        #region Private Members

        /// <summary>
        /// This is null when the constructor received null, and ChildTable then returns null.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        internal dmsproj_ihead_CRMSalesProject_SOPHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The same join instance is passed to both tables, so the parent and child models each
            // reference this one object.
            if (_parentTable != null) ((Tables.DmsprojTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.IheadTableModel)_childTable).AddJoin(this);
            // This is the only field entry.
            _fields.Add(new JoinFields.dmsproj_ihead_CRMSalesProject_SOPHeaders1());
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
        /// Returns the backing list itself rather than a copy.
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
