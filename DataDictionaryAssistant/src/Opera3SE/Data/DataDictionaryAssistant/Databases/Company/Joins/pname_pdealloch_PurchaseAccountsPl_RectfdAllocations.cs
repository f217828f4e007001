/*
 * Models one data dictionary link from a PnameTableModel parent to a PdeallochTableModel child.
 * The constructor assigns both tables, registers this object with each non-null table via AddJoin,
 * and finally adds the single join field entry; consumers read the result through the explicit
 * IDataDictionaryJoin properties.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{    
    public class pname_pdealloch_PurchaseAccountsPl_RectfdAllocations : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal pname_pdealloch_PurchaseAccountsPl_RectfdAllocations(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null table is kept as null and not registered; any other concrete table type makes
            // the cast throw InvalidCastException mid-construction.
            if (_parentTable != null)
                ((PnameTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((PdeallochTableModel)_childTable).AddJoin(this);

            // Both tables receive this object before this entry is added, so Fields is empty
            // during AddJoin.
            _fields.Add(new pname_pdealloch_PurchaseAccountsPl_RectfdAllocations1());
        }

        #region IDataDictionaryJoin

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
        /// Constant: every instance of this link reports Base.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Base; }
        }
        #endregion IDataDictionaryJoin
    }
}
