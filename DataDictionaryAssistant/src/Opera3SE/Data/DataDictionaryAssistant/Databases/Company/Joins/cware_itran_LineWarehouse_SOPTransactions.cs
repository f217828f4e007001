/*
 * Models the optional-parent join from cware to itran. The constructor records the parent and
 * child, registers this join with whichever of the two table models is non-null, and adds the
 * single join field. The interface properties only expose those values.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for cware <= itran - ( LineWarehouse <= SOPTransactions )
    public class cware_itran_LineWarehouse_SOPTransactions : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Each argument may be null and is then simply not registered; a non-null parent must be a
        /// CwareTableModel and a non-null child an ItranTableModel, or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal cware_itran_LineWarehouse_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((CwareTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((ItranTableModel)_childTable).AddJoin(this);
            
            _fields.Add(new cware_itran_LineWarehouse_SOPTransactions1());
            
        }
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }
        /// <summary>
        /// Returns the same list object on every call, holding just the one field added in the
        /// constructor.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OptionalParent; }
        }

    }
    #endregion

}
