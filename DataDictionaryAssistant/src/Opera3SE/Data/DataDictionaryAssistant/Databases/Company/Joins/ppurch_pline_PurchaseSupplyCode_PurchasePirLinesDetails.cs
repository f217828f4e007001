/*
 * Describes a data dictionary link from a PpurchTableModel parent to a PlineTableModel child. The
 * constructor records both tables, registers this object with each non-null one through AddJoin,
 * and then adds the single join field entry; callers read the link only through the explicit
 * IDataDictionaryJoin properties.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{    
    public class ppurch_pline_PurchaseSupplyCode_PurchasePirLinesDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal ppurch_pline_PurchaseSupplyCode_PurchasePirLinesDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null table is stored and skipped; passing a table of the wrong concrete model type
            // throws InvalidCastException at the cast.
            if (_parentTable != null)
                ((PpurchTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((PlineTableModel)_childTable).AddJoin(this);

            // The field entry is added last, so Fields is still empty while the AddJoin calls run.
            _fields.Add(new ppurch_pline_PurchaseSupplyCode_PurchasePirLinesDetails1());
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
        /// Every instance reports Base, independent of the tables it links.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Base; }
        }
        #endregion IDataDictionaryJoin
    }
}
