/*
 * Links a WparmTableModel parent to a WenrolTableModel child as a Left join. Constructing the
 * object stores both tables, registers it with each through AddJoin, and adds one join-field
 * entry. The explicit IDataDictionaryJoin members then just return those stored values.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wparm_wenrol_PayrollOption_PayrollEmpAutoEnrols: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The parent is cast to WparmTableModel and the child to WenrolTableModel, so passing
        /// another non-null type throws InvalidCastException. A null argument skips only the
        /// AddJoin call for that side.
        /// </summary>
        internal wparm_wenrol_PayrollOption_PayrollEmpAutoEnrols(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((WparmTableModel)_parentTable)?.AddJoin(this);
            ((WenrolTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new JoinFields.wparm_wenrol_PayrollOption_PayrollEmpAutoEnrols1());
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

        /// <summary>
        /// Returns the same List instance that the constructor filled, which holds one join field,
        /// rather than a copy.
        /// </summary>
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
