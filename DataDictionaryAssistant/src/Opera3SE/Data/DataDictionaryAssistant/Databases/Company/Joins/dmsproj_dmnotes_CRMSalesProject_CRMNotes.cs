/*
 * Defines the left outer join from a DmsprojTableModel parent to a DmnotesTableModel child on one
 * join field. All state is set once in the internal constructor, which keeps the tables, adds the
 * join to each table that is not null, and then adds the field. The interface properties simply
 * return it.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmsproj_dmnotes_CRMSalesProject_CRMNotes : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmsproj_dmnotes_CRMSalesProject_CRMNotes(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A table that is not a DmsprojTableModel makes this cast throw InvalidCastException;
            // a null one is stored and skipped.
            if(_parentTable != null) ((DmsprojTableModel)_parentTable).AddJoin(this);
            // The child is registered after the parent, so a failed cast here leaves the parent
            // already holding this join.
            if(_childTable != null) ((DmnotesTableModel)_childTable).AddJoin(this);
            _fields.Add(new dmsproj_dmnotes_CRMSalesProject_CRMNotes1());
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
