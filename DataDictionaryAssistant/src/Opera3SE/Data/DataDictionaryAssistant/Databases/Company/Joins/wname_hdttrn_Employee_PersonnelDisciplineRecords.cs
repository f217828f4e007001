/*
 * Represents the data dictionary join from a WnameTableModel parent to an HdttrnTableModel child.
 * It holds one join field and uses the SourceOrHavingPreferringLeft join type. The constructor
 * registers the new join with each non-null table through AddJoin, then adds the field. All reads
 * go through the explicit IDataDictionaryJoin properties.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_hdttrn_Employee_PersonnelDisciplineRecords : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wname_hdttrn_Employee_PersonnelDisciplineRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((WnameTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((HdttrnTableModel)_childTable).AddJoin(this);
                
            // Runs after both registrations, so at that point the tables already hold a join whose
            // Fields is empty.
            _fields.Add(new wname_hdttrn_Employee_PersonnelDisciplineRecords1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
