/*
 * Defines the join that links a WnameTableModel parent to a WenicTableModel child, reported as a
 * Left join in every case. The constructor stores the two tables, registers this object with each
 * of them via AddJoin, and adds its one join-field object.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wenic_Employee_PayrollNics: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// This constructor is internal, so only code in the same assembly can create the join. The
        /// explicit interface members below can be reached only through an IDataDictionaryJoin
        /// reference.
        /// </summary>
        internal wname_wenic_Employee_PayrollNics(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((WnameTableModel)_parentTable)?.AddJoin(this);
            ((WenicTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new JoinFields.wname_wenic_Employee_PayrollNics1());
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
        /// Returns the backing List itself, typed as a read-only collection, so any later change to
        /// _fields is visible to callers.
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
