/*
 * Represents a single inner join from a parent table to a child table, reached only through
 * explicit IDataDictionaryJoin members. The constructor saves the two tables, registers the join
 * with each table model that is not null, and then adds the one join field exposed by Fields.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmspeccnd_dmcontprps_CRMGDPRSpecialCondition_CRMContactProcessingPurposes : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// The parent is cast to DmspeccndTableModel and the child to DmcontprpsTableModel, so a
        /// non-null table of another type throws InvalidCastException. A null table is stored, but
        /// no AddJoin call is made on it.
        /// </summary>
        internal dmspeccnd_dmcontprps_CRMGDPRSpecialCondition_CRMContactProcessingPurposes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmspeccndTableModel)_parentTable)?.AddJoin(this);
            ((DmcontprpsTableModel)_childTable)?.AddJoin(this);

            // The field is appended only after both AddJoin calls, so Fields is empty while the
            // tables register this join.
            _fields.Add(new dmspeccnd_dmcontprps_CRMGDPRSpecialCondition_CRMContactProcessingPurposes1());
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
