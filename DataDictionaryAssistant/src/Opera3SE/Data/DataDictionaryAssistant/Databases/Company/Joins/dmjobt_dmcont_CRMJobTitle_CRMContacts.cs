/*
 * Defines a single inner join between a parent table and a child table, visible only through the
 * IDataDictionaryJoin interface. Construction records both tables, registers the join on each
 * table model that is present, and then adds its one join field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmjobt_dmcont_CRMJobTitle_CRMContacts : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// The parent is cast to DmjobtTableModel and the child to DmcontTableModel; a non-null
        /// argument of another type throws InvalidCastException. A null argument is stored, and
        /// only its AddJoin call is skipped.
        /// </summary>
        internal dmjobt_dmcont_CRMJobTitle_CRMContacts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmjobtTableModel)_parentTable)?.AddJoin(this);
            ((DmcontTableModel)_childTable)?.AddJoin(this);

            // This is added after registration, so the tables see an empty Fields during AddJoin.
            _fields.Add(new dmjobt_dmcont_CRMJobTitle_CRMContacts1());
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
