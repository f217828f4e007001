/*
 * Sets up a data dictionary join with DmcontTableModel as parent and DmnotesTableModel as child,
 * always a left outer join over one join field. Its internal constructor records the tables and
 * registers the join with each non-null one before adding the field. The explicit interface
 * properties only read that stored state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmcont_dmnotes_CRMContact_CRMNotes : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmcont_dmnotes_CRMContact_CRMNotes(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Skipped when null, leaving ParentTable null; otherwise the cast to DmcontTableModel
            // throws InvalidCastException for a different table type.
            if(_parentTable != null) ((DmcontTableModel)_parentTable).AddJoin(this);
            if(_childTable != null) ((DmnotesTableModel)_childTable).AddJoin(this);
            // Added after both registrations, so the tables see an empty field list while AddJoin
            // runs.
            _fields.Add(new dmcont_dmnotes_CRMContact_CRMNotes1());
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
        /// No copy is made; callers get the same one-element list the constructor filled.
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
