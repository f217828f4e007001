/*
 * Describes one inner join from a parent table to a child table, readable only through explicit
 * IDataDictionaryJoin members. The constructor keeps both tables, calls AddJoin on each table
 * model that is not null, and then adds the single join field that Fields returns.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmothcat_dmcomp_CRMCompanyCategory_CRMCompanies : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// Apart from null, the parent must be a DmothcatTableModel and the child a
        /// DmcompTableModel, since any other type makes the cast throw. A null table only skips its
        /// AddJoin call.
        /// </summary>
        internal dmothcat_dmcomp_CRMCompanyCategory_CRMCompanies(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmothcatTableModel)_parentTable)?.AddJoin(this);
            ((DmcompTableModel)_childTable)?.AddJoin(this);

            // Because the field is added last, Fields is still empty while AddJoin runs on each
            // table.
            _fields.Add(new dmothcat_dmcomp_CRMCompanyCategory_CRMCompanies1());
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
