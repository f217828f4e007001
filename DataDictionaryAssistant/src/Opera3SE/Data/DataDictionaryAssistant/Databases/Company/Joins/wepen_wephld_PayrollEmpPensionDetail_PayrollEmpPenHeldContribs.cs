/*
 * Describes one link between two company table models as an IDataDictionaryJoin, with
 * WepenTableModel as the parent and WephldTableModel as the child. The internal constructor does
 * all the work. It stores both tables, registers the join with each one through AddJoin, and adds
 * a single join-field entry. After that, the explicit interface members only return that stored
 * state, and the join type is fixed to Left.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wepen_wephld_PayrollEmpPensionDetail_PayrollEmpPenHeldContribs: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// If a non-null table is not of the expected model type, the cast throws
        /// InvalidCastException. A null table skips AddJoin, but it is still stored and later
        /// returned as is.
        /// </summary>
        internal wepen_wephld_PayrollEmpPensionDetail_PayrollEmpPenHeldContribs(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((WepenTableModel)_parentTable)?.AddJoin(this);
            ((WephldTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new JoinFields.wepen_wephld_PayrollEmpPensionDetail_PayrollEmpPenHeldContribs1());
        }

        #region IDataDictionaryJoin Implementation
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
                return TableJoinTypes.Left;
            }
        }


        #endregion
    }
}
