/*
 * Holds the left outer join between a DmcontTableModel parent and a DmactcontTableModel child,
 * matched on one join field. The constructor is internal, so only this assembly creates it. It
 * assigns the tables, adds itself to each non-null one through AddJoin, and then fills the field
 * list read by Fields.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmcont_dmactcont_CRMContact_CRMContactActivities : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmcont_dmactcont_CRMContact_CRMContactActivities(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Each table is cast to its concrete model type to reach AddJoin, so a table of any
            // other type fails the cast with InvalidCastException.
            if(_parentTable != null) ((DmcontTableModel)_parentTable).AddJoin(this);
            if(_childTable != null) ((DmactcontTableModel)_childTable).AddJoin(this);
            // Runs after registration, so Fields is empty if a table inspects it inside AddJoin.
            _fields.Add(new dmcont_dmactcont_CRMContact_CRMContactActivities1());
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

        /// <summary>
        /// Constant for this join; neither table nor the field affects it.
        /// </summary>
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
