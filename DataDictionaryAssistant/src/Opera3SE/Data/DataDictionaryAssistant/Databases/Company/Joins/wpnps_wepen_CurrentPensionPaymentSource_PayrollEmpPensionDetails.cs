/*
 * Defines a Left join whose parent is a WpnpsTableModel and whose child is a WepenTableModel. When
 * it is built, the join stores both tables, registers itself with each one through AddJoin, and
 * receives a single join-field object. Callers read the tables, the fields and the fixed join type
 * only through the IDataDictionaryJoin interface.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wpnps_wepen_CurrentPensionPaymentSource_PayrollEmpPensionDetails: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// A non-null argument of any other model type makes its cast throw InvalidCastException. A
        /// null argument skips AddJoin for that side, but it is still stored.
        /// </summary>
        internal wpnps_wepen_CurrentPensionPaymentSource_PayrollEmpPensionDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((WpnpsTableModel)_parentTable)?.AddJoin(this);
            ((WepenTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new JoinFields.wpnps_wepen_CurrentPensionPaymentSource_PayrollEmpPensionDetails1());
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
        /// <summary>
        /// Constant Left, independent of the stored tables and fields.
        /// </summary>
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
