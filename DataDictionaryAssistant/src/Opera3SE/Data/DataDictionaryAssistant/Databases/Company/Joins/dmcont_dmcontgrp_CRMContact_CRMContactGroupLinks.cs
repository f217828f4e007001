/*
 * Defines one inner join from a parent table to a child table, read only through the
 * IDataDictionaryJoin interface. The constructor stores both tables, registers the join with each
 * table model that is not null, then adds its single join field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmcont_dmcontgrp_CRMContact_CRMContactGroupLinks : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// If the parent is not null and not a DmcontTableModel, or the child is not null and not a
        /// DmcontgrpTableModel, the cast throws InvalidCastException. A null table is stored, and
        /// only its AddJoin call is skipped.
        /// </summary>
        internal dmcont_dmcontgrp_CRMContact_CRMContactGroupLinks(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmcontTableModel)_parentTable)?.AddJoin(this);
            ((DmcontgrpTableModel)_childTable)?.AddJoin(this);

            // This runs after both AddJoin calls, so Fields is still empty while the tables
            // register this join.
            _fields.Add(new dmcont_dmcontgrp_CRMContact_CRMContactGroupLinks1());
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
