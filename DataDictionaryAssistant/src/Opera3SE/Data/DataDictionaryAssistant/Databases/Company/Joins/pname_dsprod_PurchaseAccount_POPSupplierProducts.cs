/*
 * Defines one data dictionary join from a PnameTableModel parent to a DsprodTableModel child. The
 * constructor stores both tables, registers this join with each non-null one, then adds its only
 * join field. Callers reach the members only through the IDataDictionaryJoin interface, since each
 * one is implemented explicitly.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// pname_dsprod_PurchaseAccount_POPSupplierProducts
		/// </summary>
		public class pname_dsprod_PurchaseAccount_POPSupplierProducts : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            internal pname_dsprod_PurchaseAccount_POPSupplierProducts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                // A non-null parent of another table type makes this cast throw
                // InvalidCastException. A null parent leaves ParentTable null and nothing
                // registered.
                if (_parentTable != null)
                    ((PnameTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((DsprodTableModel)_childTable).AddJoin(this);

                _fields.Add(new pname_dsprod_PurchaseAccount_POPSupplierProducts1());
            }
            
			#region Interface Methods

			IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
			IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
            /// <summary>
            /// Exposes the backing list as a read-only collection, holding exactly one field once
            /// construction finishes.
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
