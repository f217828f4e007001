/*
 * Represents one inner join whose parent is a WnameTableModel and whose child is a
 * WcrbnftTableModel. Its constructor stores the tables, registers the join with each one that is
 * not null, and adds one join field. The interface members then return those values.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wcrbnft_Employee_PayrollCompanyCarBenefits : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// A null parent or child is allowed and leaves that side unregistered; the matching
        /// property then returns null.
        /// </summary>
        internal wname_wcrbnft_Employee_PayrollCompanyCarBenefits(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((WnameTableModel)_parentTable).AddJoin(this);
             // Casting to WcrbnftTableModel means the child must be that model, otherwise
             // InvalidCastException is thrown.
             if (_childTable != null)
               ((WcrbnftTableModel)_childTable).AddJoin(this);

             _fields.Add(new wname_wcrbnft_Employee_PayrollCompanyCarBenefits1());
        }
        #region IDataDictionaryJoin Members

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        /// <summary>
        /// Hands out the internal list, typed as a read-only collection, holding the one field
        /// added in the constructor.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
