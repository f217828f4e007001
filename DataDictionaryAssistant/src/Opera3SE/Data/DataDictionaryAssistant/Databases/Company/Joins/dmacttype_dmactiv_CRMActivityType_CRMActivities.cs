/*
 * Declares a join in the data dictionary where DmacttypeTableModel is the parent and
 * DmactivTableModel the child. Its internal constructor wires the join into both tables through
 * AddJoin and gives it one join field. Its explicitly implemented IDataDictionaryJoin members
 * expose the two tables, that field and a fixed LeftOuterJoin type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmacttype_dmactiv_CRMActivityType_CRMActivities : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmacttype_dmactiv_CRMActivityType_CRMActivities(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null parent skips registration. A non-null one that is not a DmacttypeTableModel
            // makes the cast throw InvalidCastException before the join reaches either table.
            if(_parentTable != null) ((DmacttypeTableModel)_parentTable).AddJoin(this);
            if(_childTable != null) ((DmactivTableModel)_childTable).AddJoin(this);
            _fields.Add(new dmacttype_dmactiv_CRMActivityType_CRMActivities1());
        }

        #region IDataDictionaryJoin Interface Implementation

        /// <summary>
        /// Explicit implementation, so these members are reachable only through an
        /// IDataDictionaryJoin reference.
        /// </summary>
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
