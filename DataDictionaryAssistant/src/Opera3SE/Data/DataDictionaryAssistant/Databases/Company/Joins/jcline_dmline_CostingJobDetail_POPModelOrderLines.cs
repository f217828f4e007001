/*
 * Defines the outer join from the JclineTableModel parent to the DmlineTableModel child.
 * Construction passes the join to both tables and fills its field list. Every later read goes
 * through the explicit IDataDictionaryJoin members, so a variable typed as this class cannot reach
 * them without a cast to the interface.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class jcline_dmline_CostingJobDetail_POPModelOrderLines : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Only code in the same assembly can construct it. A null parent or child is allowed and
        /// is simply not passed anything. Any other object must be a JclineTableModel or a
        /// DmlineTableModel respectively, or the cast throws.
        /// </summary>
        internal jcline_dmline_CostingJobDetail_POPModelOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if(_parentTable != null)
            {
                ((JclineTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((DmlineTableModel)_childTable).AddJoin(this);
            }
            // The one join field; no other code in this class adds or removes entries.
            _fields.Add(new jcline_dmline_CostingJobDetail_POPModelOrderLines1());
        }

        #region IDataDictionaryJoin
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.Outer;
            }
        }
        #endregion
    }
}
