/*
 * Models an Association join from an NcntrTableModel parent to a WdeptTableModel child,
 * registering itself with both tables and carrying one join field, all read through
 * IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class ncntr_wdept_NominalCostCentre_PayrollDepartments : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// A null table is kept as null and not registered, so the matching property returns null;
        /// a non-null table of another type makes the cast throw InvalidCastException.
        /// </summary>
        internal ncntr_wdept_NominalCostCentre_PayrollDepartments(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
                ((NcntrTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((WdeptTableModel)_childTable).AddJoin(this);

            // AddJoin has already run above, so the field list is still empty while each table
            // registers this join; after this line it holds exactly one entry.
            _fields.Add(new ncntr_wdept_NominalCostCentre_PayrollDepartments1());
        }

        #region IDataDictionaryJoin implementation.
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Association; } }
        #endregion
    }
}
