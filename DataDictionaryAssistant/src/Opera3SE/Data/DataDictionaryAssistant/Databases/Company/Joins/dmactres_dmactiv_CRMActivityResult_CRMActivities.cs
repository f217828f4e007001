/*
 * Models a left outer join from a DmactresTableModel parent to a DmactivTableModel child, linked
 * by one join field. Construction is the only place state is set: the two tables are assigned, the
 * join adds itself to each non-null table, and the field list gets its single entry.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmactres_dmactiv_CRMActivityResult_CRMActivities : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmactres_dmactiv_CRMActivityResult_CRMActivities(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            // Both tables are assigned before any AddJoin call, so a table that reads ParentTable
            // or ChildTable while registering already gets them.
            _childTable = linkedChildTable;

            if(_parentTable != null) ((DmactresTableModel)_parentTable).AddJoin(this);
            if(_childTable != null) ((DmactivTableModel)_childTable).AddJoin(this);
            _fields.Add(new dmactres_dmactiv_CRMActivityResult_CRMActivities1());
        }

        #region IDataDictionaryJoin Interface Implementation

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
        /// Hands out the same List behind a read-only interface rather than a copy, holding just
        /// the one field added in the constructor.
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
                return TableJoinTypes.LeftOuterJoin;
            }
        }

        #endregion IDataDictionaryJoin Interface Implementation
    }
}
