/*
 * Describes the left join from a SsaleTableModel parent to a JccodeTableModel child on a single
 * join field. The constructor stores the tables, adds the join to each non-null table and creates
 * the field, and no member changes them afterwards. The interface properties read back the tables
 * and the field list.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class ssale_jccode_SalesCode_CostingCostCodes : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
            
        internal ssale_jccode_SalesCode_CostingCostCodes (IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // A null table leaves that side unregistered, with a null property. A non-null table
            // of a different model type makes the as cast yield null, and AddJoin then throws.
            if (_parentTable != null)
                (_parentTable as SsaleTableModel).AddJoin (this);
            if (_childTable != null)
                (_childTable as JccodeTableModel).AddJoin (this);

            _fields.Add (new ssale_jccode_SalesCode_CostingCostCodes1 () as IDataDictionaryJoinField);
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
        /// This value is fixed, regardless of the tables given.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.LeftJoin; }
        }    
    }    
}
