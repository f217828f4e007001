/*
 * Defines one data dictionary join from a CfactTableModel parent to a DsprodTableModel child. The
 * constructor stores both tables, registers the join with each one that is present, then adds its
 * single join field. Callers read it only through the explicitly implemented IDataDictionaryJoin
 * members.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// cfact_dsprod_StockProfile_POPSupplierProducts
		/// </summary>
		public class cfact_dsprod_StockProfile_POPSupplierProducts : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            internal cfact_dsprod_StockProfile_POPSupplierProducts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                // A null table is skipped, and its property then returns null. A non-null argument
                // of any other table type makes the cast throw InvalidCastException.
                if (_parentTable != null)
                    ((CfactTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((DsprodTableModel)_childTable).AddJoin(this);

                // This runs after both AddJoin calls, so the tables receive this join while its
                // Fields collection is still empty.
                _fields.Add(new cfact_dsprod_StockProfile_POPSupplierProducts1());
            }
            
			#region Interface Methods

			IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
			IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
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
