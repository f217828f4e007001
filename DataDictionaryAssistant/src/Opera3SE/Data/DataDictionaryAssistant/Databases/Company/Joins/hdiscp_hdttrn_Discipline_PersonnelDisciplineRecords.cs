/*
 * Defines one link in the data dictionary from an HdiscpTableModel parent to an HdttrnTableModel
 * child, with one join field and a fixed join type. The constructor stores both tables and
 * registers the join with each table that is not null. It then adds the single field. The
 * interface properties only return that stored state and never change it.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class hdiscp_hdttrn_Discipline_PersonnelDisciplineRecords : IDataDictionaryJoin
    {
        /// <summary>
        /// Stays null when the constructor gets a null child. The join is then not registered on
        /// that side, and ChildTable reports null.
        /// </summary>
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal hdiscp_hdttrn_Discipline_PersonnelDisciplineRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((HdiscpTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((HdttrnTableModel)_childTable).AddJoin(this);
                
            _fields.Add(new hdiscp_hdttrn_Discipline_PersonnelDisciplineRecords1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
