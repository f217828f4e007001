/*
 * Defines one data dictionary join from a ZxchgTableModel parent to a DsprodTableModel child. The
 * constructor stores both tables, registers this join with each non-null one, then adds a single
 * join field. It is read only through the explicitly implemented IDataDictionaryJoin members.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// zxchg_dsprod_Currency_POPSupplierProducts
		/// </summary>
		public class zxchg_dsprod_Currency_POPSupplierProducts : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            /// <summary>
            /// This constructor is internal, so only code in the same assembly can create the join.
            /// A non-null table of the wrong model type makes its cast throw InvalidCastException.
            /// </summary>
            internal zxchg_dsprod_Currency_POPSupplierProducts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                if (_parentTable != null)
                    ((ZxchgTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((DsprodTableModel)_childTable).AddJoin(this);

                // The field is added last, after both tables have already received this join
                // through AddJoin.
                _fields.Add(new zxchg_dsprod_Currency_POPSupplierProducts1());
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
