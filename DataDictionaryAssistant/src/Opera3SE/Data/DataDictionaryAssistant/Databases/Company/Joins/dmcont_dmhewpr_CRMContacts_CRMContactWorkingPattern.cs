/*
 * Models a single inner join between a parent table and a child table for the data dictionary,
 * reached only via the IDataDictionaryJoin interface. The constructor keeps both tables, lets each
 * non-null table model record the join, and then adds the one join field.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmcont_dmhewpr_CRMContacts_CRMContactWorkingPattern : IDataDictionaryJoin
    {
        #region Constructor

        /// <summary>
        /// The casts require the parent to be a DmcontTableModel and the child to be a
        /// DmhewprTableModel. Any other non-null type throws InvalidCastException, while a null
        /// argument only skips its AddJoin call.
        /// </summary>
        internal dmcont_dmhewpr_CRMContacts_CRMContactWorkingPattern(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            ((DmcontTableModel)_parentTable)?.AddJoin(this);
            ((DmhewprTableModel)_childTable)?.AddJoin(this);

            // Because this comes after AddJoin, Fields holds no entries while the tables register
            // the join.
            _fields.Add(new dmcont_dmhewpr_CRMContacts_CRMContactWorkingPattern1());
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
