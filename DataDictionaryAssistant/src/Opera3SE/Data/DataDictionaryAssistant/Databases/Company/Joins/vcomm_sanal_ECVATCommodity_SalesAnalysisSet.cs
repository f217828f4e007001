namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    using System.Collections.Generic;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

    /// <summary>
    /// Class to implement <see cref="IDataDictionaryJoin"/> for [dbo].[Relationships] table using DDA.
    /// </summary>
    public class vcomm_sanal_ECVATCommodity_SalesAnalysisSet : IDataDictionaryJoin
    {
        /// <summary>
        /// The child table.
        /// </summary>
        private IDataDictionaryTable _childTable = null;

        /// <summary>
        /// The parent table.
        /// </summary>
        private IDataDictionaryTable _parentTable = null;

        /// <summary>
        /// The fields.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Initializes a new instance of the <see cref="vcomm_sanal_ECVATCommodity_SalesAnalysisSet"/> class.
        /// </summary>
        /// <param name="linkedParentTable">
        /// The linked parent table.
        /// </param>
        /// <param name="linkedChildTable">
        /// The linked Child table.
        /// </param>
        internal vcomm_sanal_ECVATCommodity_SalesAnalysisSet(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // Both table references are set before registration, so they are already in place when
            // this object is passed to AddJoin. The direct casts below throw InvalidCastException
            // if a non-null table is not of the expected model type; a null table passes the cast
            // and the ?. skips its registration.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // add this as join to both tables.
            ((VcommTableModel)_parentTable)?.AddJoin(this);
            ((SanalTableModel)_childTable)?.AddJoin(this);

            // The join field is added after registration, so the list is still empty while AddJoin
            // runs.
            _fields.Add(new vcomm_sanal_ECVATCommodity_SalesAnalysisSet1());
        }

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
                // Returns the live list itself, so callers see the same instance and the same
                // order the constructor used.
                return _fields;
            }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType 
        {
            get
            {
                // Every instance reports an inner join; nothing in this class can change it.
                return TableJoinTypes.INNERJOIN;
            }
        }
    }
}
