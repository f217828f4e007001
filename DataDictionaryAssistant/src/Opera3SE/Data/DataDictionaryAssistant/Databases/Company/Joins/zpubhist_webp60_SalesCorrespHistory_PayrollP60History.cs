/*
 * Describes a join from a ZpubhistTableModel parent to a Webp60TableModel child, matched on three
 * join-field objects, which is more than any other join in this document. Like the others, it
 * links itself to both tables through AddJoin during construction. It exposes its state through
 * explicit IDataDictionaryJoin members.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class zpubhist_webp60_SalesCorrespHistory_PayrollP60History: IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal zpubhist_webp60_SalesCorrespHistory_PayrollP60History(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            ((ZpubhistTableModel)_parentTable)?.AddJoin(this);
            ((Webp60TableModel)_childTable)?.AddJoin(this);

            // The three entries keep this Add order, 1 then 2 then 3, and the order is fixed once
            // the constructor returns.
            _fields.Add(new zpubhist_webp60_SalesCorrespHistory_PayrollP60History1());
            _fields.Add(new zpubhist_webp60_SalesCorrespHistory_PayrollP60History2());
            _fields.Add(new zpubhist_webp60_SalesCorrespHistory_PayrollP60History3());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;

        IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		
		/// <summary>
		/// The other joins here report JOIN_TYPE_JOIN, but this one reports
		/// JOIN_TYPE_LEFT_OUTER_JOIN. Changing it alters only what JoinType returns, not the tables
		/// or fields.
		/// </summary>
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.JOIN_TYPE_LEFT_OUTER_JOIN;
    }
}
