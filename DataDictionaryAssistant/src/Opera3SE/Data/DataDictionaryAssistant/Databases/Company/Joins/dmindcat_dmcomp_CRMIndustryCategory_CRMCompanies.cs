/*
 * Holds an inner join from a parent table to a child table, accessed solely through explicit
 * IDataDictionaryJoin members. The constructor saves the two tables, registers the join on
 * whichever table models are non-null, and then adds exactly one join field, which is then exposed
 * through Fields.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmindcat_dmcomp_CRMIndustryCategory_CRMCompanies : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// A non-null parent must be a DmindcatTableModel and a non-null child must be a
        /// DmcompTableModel, or the cast throws InvalidCastException. When a table is null, it is
        /// stored and its registration is skipped.
        /// </summary>
        internal dmindcat_dmcomp_CRMIndustryCategory_CRMCompanies(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmindcatTableModel)_parentTable)?.AddJoin(this);
            ((DmcompTableModel)_childTable)?.AddJoin(this);

            // The field is added after the AddJoin calls, so Fields is empty while they run.
            _fields.Add(new dmindcat_dmcomp_CRMIndustryCategory_CRMCompanies1());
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
