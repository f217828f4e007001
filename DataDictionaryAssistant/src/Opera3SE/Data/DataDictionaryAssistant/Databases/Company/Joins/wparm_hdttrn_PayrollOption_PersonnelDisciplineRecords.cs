/*
 * Describes the data dictionary join from a WparmTableModel parent to an HdttrnTableModel child.
 * It carries one join field and uses the SourceOrHavingPreferringLeft join type. The constructor
 * records both tables and calls AddJoin on each table that is not null. It then adds the field,
 * and the explicit interface properties report that state.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wparm_hdttrn_PayrollOption_PersonnelDisciplineRecords : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wparm_hdttrn_PayrollOption_PersonnelDisciplineRecords(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((WparmTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((HdttrnTableModel)_childTable).AddJoin(this);
                
            // Added after registration, so the field list is still empty while the two AddJoin
            // calls run.
            _fields.Add(new wparm_hdttrn_PayrollOption_PersonnelDisciplineRecords1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
