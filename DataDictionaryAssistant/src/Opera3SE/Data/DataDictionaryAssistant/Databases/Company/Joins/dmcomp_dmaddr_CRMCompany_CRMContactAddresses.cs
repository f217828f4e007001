/*
 * Provides the data dictionary join from a DmcompTableModel parent to a DmaddrTableModel child.
 * Everything is fixed by the internal constructor, which stores the pair, registers the join on
 * each non-null side, and adds the single join field. The join type returned is always
 * LeftOuterJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmcomp_dmaddr_CRMCompany_CRMContactAddresses : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmcomp_dmaddr_CRMCompany_CRMContactAddresses(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            // Storing the tables first matters: AddJoin receives this object, and its ParentTable
            // and ChildTable are already set at that point.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Null-checked, so the join can be built with a missing table, which it then reports
            // as null.
            if(_parentTable != null) ((DmcompTableModel)_parentTable).AddJoin(this);
            if(_childTable != null) ((DmaddrTableModel)_childTable).AddJoin(this);
            _fields.Add(new dmcomp_dmaddr_CRMCompany_CRMContactAddresses1());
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
        /// Returns the internal List itself, typed as IReadOnlyCollection, with a Count of one
        /// after construction.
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
