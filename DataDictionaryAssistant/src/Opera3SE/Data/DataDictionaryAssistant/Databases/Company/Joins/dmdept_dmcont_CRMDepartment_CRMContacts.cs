/*
 * Represents one inner join, with the parent and child tables both given by the caller, and
 * exposes it only through IDataDictionaryJoin. The constructor stores the tables, registers the
 * join with each one that is not null, and then fills in its single join field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmdept_dmcont_CRMDepartment_CRMContacts : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// The parent is cast to DmdeptTableModel and the child to DmcontTableModel, so any other
        /// non-null type throws. A null table is still stored; only the AddJoin call on it is
        /// skipped.
        /// </summary>
        internal dmdept_dmcont_CRMDepartment_CRMContacts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmdeptTableModel)_parentTable)?.AddJoin(this);
            ((DmcontTableModel)_childTable)?.AddJoin(this);

            // This follows both AddJoin calls, so Fields is still empty during registration.
            _fields.Add(new dmdept_dmcont_CRMDepartment_CRMContacts1());
        }

        #endregion

        #region IDataDictionaryJoin Interface Implementation

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;

        TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.Inner;

        #endregion

        #region Private Variables

        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion
    }
}
