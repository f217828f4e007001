/*
 * Describes an inner join from a parent table to a child table, exposed only through explicit
 * IDataDictionaryJoin members. Construction saves both tables, then calls AddJoin on each table
 * model that is present. Last, it appends the one join field, after which the join's state does
 * not change.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmcont_dmcontprps_CRMContact_CRMContactProcessingPurposes : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// The parent must be null or a DmcontTableModel, and the child must be null or a
        /// DmcontprpsTableModel; any other type makes the cast throw. A null table skips its
        /// AddJoin call but is still returned by the interface.
        /// </summary>
        internal dmcont_dmcontprps_CRMContact_CRMContactProcessingPurposes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmcontTableModel)_parentTable)?.AddJoin(this);
            ((DmcontprpsTableModel)_childTable)?.AddJoin(this);

            // The field is appended after registration, so Fields is empty at the moment each
            // AddJoin call runs.
            _fields.Add(new dmcont_dmcontprps_CRMContact_CRMContactProcessingPurposes1());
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
