/*
 * Defines one data dictionary join from an HjobsTableModel parent to an HjhtrnTableModel child.
 * Building it links both sides: each non-null table is given this join through AddJoin. After
 * that, one join field is put in the field list. The explicitly implemented properties then report
 * the tables, the field and a constant join type, which is SourceOrHavingPreferringLeft.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class hjobs_hjhtrn_PersonnelJobsFile_PersonnelJobDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal hjobs_hjhtrn_PersonnelJobsFile_PersonnelJobDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((HjobsTableModel)_parentTable).AddJoin(this);

            // The child must be an HjhtrnTableModel. Any other implementation of the interface
            // makes this cast throw, and it does so after the parent has already registered the
            // join.
            if (_childTable != null)
                ((HjhtrnTableModel)_childTable).AddJoin(this);
                
            // Fields always holds exactly this one entry once the constructor has finished.
            _fields.Add(new hjobs_hjhtrn_PersonnelJobsFile_PersonnelJobDetails1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.SourceOrHavingPreferringLeft; } }
    }
}
