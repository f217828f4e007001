/*
 * Represents a left outer join linking a DmaddrTableModel parent to a DmcontTableModel child
 * through a single join field. The internal constructor sets the tables, lets each non-null table
 * record the join via AddJoin, and fills the field list. The read-only properties afterwards
 * return these values without further work.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmaddr_dmcont_CRMContactAddress_CRMContacts : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Holds one entry once the constructor finishes, and nothing else in the class changes it.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmaddr_dmcont_CRMContactAddress_CRMContacts(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if(_parentTable != null) ((DmaddrTableModel)_parentTable).AddJoin(this);
            // If the child is not a DmcontTableModel the cast throws, but by then the parent has
            // already been given this join.
            if(_childTable != null) ((DmcontTableModel)_childTable).AddJoin(this);
            // The field is added last, so the tables see an empty Fields collection during
            // AddJoin.
            _fields.Add(new dmaddr_dmcont_CRMContactAddress_CRMContacts1());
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
