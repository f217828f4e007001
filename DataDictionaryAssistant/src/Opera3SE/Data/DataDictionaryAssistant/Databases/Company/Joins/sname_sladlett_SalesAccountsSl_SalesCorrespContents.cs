/*
 * Declares one inner join between a SnameTableModel parent and a SladlettTableModel child. The
 * constructor stores both tables and registers this join with each table that is not null. It then
 * adds a single join field. The explicit interface members return these values unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to SladlettTableModel from SnameTableModel on account.
    /// </summary>
    public class sname_sladlett_SalesAccountsSl_SalesCorrespContents : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        /// <summary>
        /// The parent and child are set only in the constructor, so a join built with a null table
        /// keeps reporting null.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal sname_sladlett_SalesAccountsSl_SalesCorrespContents(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Each table is cast to its concrete model, so passing any other table type throws
            // InvalidCastException. A null table is skipped and never learns of this join.
            if (_parentTable != null) ((SnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((SladlettTableModel)_childTable).AddJoin(this);

            _fields.Add(new sname_sladlett_SalesAccountsSl_SalesCorrespContents1());

        }

    }
}
