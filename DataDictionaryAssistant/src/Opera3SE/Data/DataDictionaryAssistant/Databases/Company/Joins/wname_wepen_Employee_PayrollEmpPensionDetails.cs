/*
 * Represents a Left join from a WnameTableModel parent to a WepenTableModel child in the company
 * data dictionary. Creating an instance wires it into both table models through AddJoin and gives
 * it one join-field entry. Reading it back through IDataDictionaryJoin returns those tables, that
 * single-entry list and the Left type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wepen_Employee_PayrollEmpPensionDetails: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// The direct casts require each non-null argument to be of the named model type, otherwise
        /// they throw InvalidCastException. The null-conditional call lets either table be null
        /// without an error.
        /// </summary>
        internal wname_wepen_Employee_PayrollEmpPensionDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((WnameTableModel)_parentTable)?.AddJoin(this);
            ((WepenTableModel)_childTable)?.AddJoin(this);

            _fields.Add(new JoinFields.wname_wepen_Employee_PayrollEmpPensionDetails1());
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
        /// This value is hard-coded to Left and does not depend on the tables or fields that were
        /// supplied.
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
