/*
 * Declares one inner join from a SnameTableModel parent to a StranTableModel child. The
 * constructor links the join into both table models, skipping any null table, and adds one join
 * field. After that the object does not change, and its interface members only report what was
 * stored.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to StranTableModel from SnameTableModel on account.
    /// </summary>
    public class sname_stran_SalesAccountsSl_SalesTransactions : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// Always Inner, whichever tables were passed in.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Holds exactly one field after construction. No code here adds or removes fields later.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal sname_stran_SalesAccountsSl_SalesTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The casts make the argument order matter: swapping parent and child throws
            // InvalidCastException unless both arguments are null.
            if (_parentTable != null) ((SnameTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((StranTableModel)_childTable).AddJoin(this);

            _fields.Add(new sname_stran_SalesAccountsSl_SalesTransactions1());

        }

    }
}
