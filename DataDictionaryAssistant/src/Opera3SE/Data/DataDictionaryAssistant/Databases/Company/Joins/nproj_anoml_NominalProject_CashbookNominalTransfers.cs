/*
 * Models an inner join from a NprojTableModel parent to an AnomlTableModel child over one join
 * field. The constructor keeps the tables, registers the join with each table that is present, and
 * adds the field after registration.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nproj_anoml_NominalProject_CashbookNominalTransfers : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal nproj_anoml_NominalProject_CashbookNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null argument skips only its own registration. The other table is still
            // registered, and the join keeps the null for that side.
            if (_parentTable != null) ((NprojTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((AnomlTableModel)_childTable).AddJoin(this);

            _fields.Add(new nproj_anoml_NominalProject_CashbookNominalTransfers1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// Fixed at Inner for every instance, whatever tables were passed in.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }
    }
}
