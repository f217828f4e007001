/*
 * Defines the join from a DolineTableModel parent to a PlineTableModel child using three join
 * fields. Its join type is And rather than Inner. The constructor stores and registers the
 * non-null tables first, then adds the fields. The interface properties simply return this state.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Join
    /// Join between DolineTableModel and PlineTableModel
    /// </summary>
    public class doline_pline_POPOrderLine_PurchasePirLinesDetail : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
		
        /// <summary>
        /// A null table is left unregistered and reported as null by its property. A table of
        /// another model type throws InvalidCastException.
        /// </summary>
        internal doline_pline_POPOrderLine_PurchasePirLinesDetail(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null) ((DolineTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((PlineTableModel)_childTable).AddJoin(this);

			// The three fields are appended after registration, in this order, so the join has no
			// fields while AddJoin runs.
			_fields.Add(new doline_pline_POPOrderLine_PurchasePirLinesDetail1());
			_fields.Add(new doline_pline_POPOrderLine_PurchasePirLinesDetail2());
			_fields.Add(new doline_pline_POPOrderLine_PurchasePirLinesDetail3());
        }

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
        /// This returns the constant TableJoinTypes.And for every instance, not Inner.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.And; }
        }
    }
}
