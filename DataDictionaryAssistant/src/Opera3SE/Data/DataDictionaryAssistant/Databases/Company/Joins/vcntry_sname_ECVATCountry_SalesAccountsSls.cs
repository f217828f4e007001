/*
 * Declares one inner join in which a VcntryTableModel is the parent and a SnameTableModel is the
 * child. The constructor stores both tables and registers this join with each one that is present.
 * It then adds one join field, and the interface members expose the stored state as it is.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join back to SnameTableModel from VcntryTableModel on vatrc.
    /// </summary>
    public class vcntry_sname_ECVATCountry_SalesAccountsSls : IDataDictionaryJoin
    {

        // Properties
        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// Fixed to Inner for this join.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

        // Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        // Constructor
        internal vcntry_sname_ECVATCountry_SalesAccountsSls(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((VcntryTableModel)_parentTable).AddJoin(this);
            // SnameTableModel is the parent in the sname joins, but here it is the child. The same
            // model can therefore receive AddJoin calls in both roles.
            if (_childTable != null) ((SnameTableModel)_childTable).AddJoin(this);

            _fields.Add(new vcntry_sname_ECVATCountry_SalesAccountsSls1());

        }

    }
}
