/*
 * Models an inner join between a parent table and a child table, exposed only through the
 * IDataDictionaryJoin interface. The constructor stores both tables, lets each non-null table
 * model register the join, and then appends the one join field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmreff_dmcomp_CRMReferralMethod_CRMCompanies : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// The parent must be null or a DmreffTableModel, and the child must be null or a
        /// DmcompTableModel; any other type throws InvalidCastException. A null table is kept, and
        /// its AddJoin call is skipped.
        /// </summary>
        internal dmreff_dmcomp_CRMReferralMethod_CRMCompanies(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmreffTableModel)_parentTable)?.AddJoin(this);
            ((DmcompTableModel)_childTable)?.AddJoin(this);

            // This is added after both AddJoin calls, so Fields holds nothing during registration.
            _fields.Add(new dmreff_dmcomp_CRMReferralMethod_CRMCompanies1());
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
