/*
 * Defines one data dictionary join from a CnameTableModel parent to a DrlineTableModel child.
 * Construction stores both tables, hands this join to each one that is not null, then adds one
 * join field. Its members are explicit IDataDictionaryJoin implementations, so they are reached
 * only through that interface.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// cname_drline_StockItem_POPRequisitionLines
		/// </summary>
		public class cname_drline_StockItem_POPRequisitionLines : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            internal cname_drline_StockItem_POPRequisitionLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                // Either table may be null; a null table is not registered, and the matching
                // property then returns null.
                if (_parentTable != null)
                    ((CnameTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((DrlineTableModel)_childTable).AddJoin(this);

                _fields.Add(new cname_drline_StockItem_POPRequisitionLines1());
            }
            
			#region Interface Methods

			IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
			IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
            /// <summary>
            /// Returns the list itself, typed as read-only. After construction it always holds
            /// exactly one field.
            /// </summary>
            IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }

            TableJoinTypes IDataDictionaryJoin.JoinType
            {
                get
                {
                    return TableJoinTypes.Empty;
                }
            }
			#endregion	
		}
}
