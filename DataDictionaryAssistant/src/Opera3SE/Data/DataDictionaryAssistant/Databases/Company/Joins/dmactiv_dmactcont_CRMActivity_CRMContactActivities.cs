/*
 * Defines one data dictionary join with a DmactivTableModel as parent and a DmactcontTableModel as
 * child, always a left outer join over a single join field. The internal constructor stores both
 * tables, registers the join with each one that is not null, then adds the field. The explicit
 * interface members just return what it stored.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmactiv_dmactcont_CRMActivity_CRMContactActivities : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmactiv_dmactcont_CRMActivity_CRMContactActivities(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The cast throws InvalidCastException for any other table type. A null table is kept
            // but not registered, so ParentTable then returns null.
            if(_parentTable != null) ((DmactivTableModel)_parentTable).AddJoin(this);
            if(_childTable != null) ((DmactcontTableModel)_childTable).AddJoin(this);
            // Added after both AddJoin calls, so Fields is still empty while the tables register
            // this join.
            _fields.Add(new dmactiv_dmactcont_CRMActivity_CRMContactActivities1());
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
