/*
 * Describes a left join from a JdeptTableModel parent to a JcheadTableModel child through a single
 * join field. The constructor stores both tables, adds itself to each table that is not null, and
 * creates that field. The properties then expose the stored tables, the field list and a constant
 * join type.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class jdept_jchead_CostingDepartment_CostingJobHeaders : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal jdept_jchead_CostingDepartment_CostingJobHeaders (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // A null argument leaves that side unregistered, and its property stays null. A
            // non-null table of another type makes the cast yield null, and AddJoin then throws.
            if (_parentTable != null)
                (_parentTable as JdeptTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JcheadTableModel).AddJoin (this);

            _fields.Add (new jdept_jchead_CostingDepartment_CostingJobHeaders1 () as IDataDictionaryJoinField);
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        /// <summary>
        /// Constant left join.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.LeftJoin; }
        }    
    }    
}
