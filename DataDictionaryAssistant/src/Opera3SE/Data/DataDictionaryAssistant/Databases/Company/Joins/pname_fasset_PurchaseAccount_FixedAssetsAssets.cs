/*
 * Defines one data dictionary join from a PnameTableModel parent to a FassetTableModel child.
 * Construction keeps both tables, registers the join with whichever of them is not null, and adds
 * a single join field. Its explicitly implemented IDataDictionaryJoin members are the only way to
 * read it.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
		/// <summary>
		/// pname_fasset_PurchaseAccount_FixedAssetsAssets
		/// </summary>
		public class pname_fasset_PurchaseAccount_FixedAssetsAssets : IDataDictionaryJoin
		{
            private IDataDictionaryTable _childTable = null;
            private IDataDictionaryTable _parentTable = null;
            private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();


            /// <summary>
            /// This constructor is internal, so only code in the same assembly can create the join.
            /// </summary>
            internal pname_fasset_PurchaseAccount_FixedAssetsAssets(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
            {
                _parentTable = linkedParentTable;
                _childTable = linkedChildTable;

                // Registration happens only for a table that is present. Otherwise the table stays
                // null, and a non-null table of the wrong type makes the cast throw.
                if (_parentTable != null)
                    ((PnameTableModel)_parentTable).AddJoin(this);

                if (_childTable != null)
                    ((FassetTableModel)_childTable).AddJoin(this);

                _fields.Add(new pname_fasset_PurchaseAccount_FixedAssetsAssets1());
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
