/*
 * Defines one data dictionary join from a CnameTableModel parent to a DsprodTableModel child. The
 * constructor keeps both tables, registers this join with each non-null one, and then adds one
 * join field. All members are explicit IDataDictionaryJoin implementations, reachable only through
 * that interface.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// cname_dsprod_StockItem_POPSupplierProducts
		/// </summary>
		public class cname_dsprod_StockItem_POPSupplierProducts : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            internal cname_dsprod_StockItem_POPSupplierProducts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                // The parent must be a CnameTableModel, or the cast throws InvalidCastException. A
                // null parent skips registration.
                if (_parentTable != null)
                    ((CnameTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((DsprodTableModel)_childTable).AddJoin(this);

                _fields.Add(new cname_dsprod_StockItem_POPSupplierProducts1());
            }
            
			#region Interface Methods

			IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
			IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
            IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }

            TableJoinTypes IDataDictionaryJoin.JoinType
            {
                get
                {
                    // The join type is fixed at TableJoinTypes.Empty for every instance, whatever
                    // tables are passed in.
                    return TableJoinTypes.Empty;
                }
            }
			#endregion	
		}
}
